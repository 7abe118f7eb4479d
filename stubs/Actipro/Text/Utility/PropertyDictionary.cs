// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Utility.PropertyDictionary.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Utility
{
    public class PropertyDictionary : Dictionary<object, object>
    {
        public delegate T Creator<T>();

        public T GetOrCreateSingleton<T>(object key, Creator<T> creator) where T : class
        {
            if (TryGetValue(key, out var value) && value is T existing)
                return existing;
            var created = creator();
            this[key] = created;
            return created;
        }
    }
}
