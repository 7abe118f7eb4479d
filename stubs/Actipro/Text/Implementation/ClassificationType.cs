// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Implementation.ClassificationType.
namespace ActiproSoftware.Text.Implementation
{
    public class ClassificationType : IClassificationType
    {
        /// <summary>
        /// The description is ignored, unlike Actipro's class, which keeps it as Description.
        /// </summary>
        public ClassificationType(string key, string description)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
