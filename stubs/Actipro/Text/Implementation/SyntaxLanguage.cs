// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Implementation.SyntaxLanguage (the language service registry).
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Text.Implementation
{
    public class SyntaxLanguage : ISyntaxLanguage
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// The key is ignored, unlike Actipro's SyntaxLanguage, which keeps it as Key.
        /// </summary>
        public SyntaxLanguage(string key)
        {
        }

        public static ISyntaxLanguage PlainText { get; } = new SyntaxLanguage("PlainText");

        public void RegisterService<T>(T service) where T : class
        {
            if (service == null)
                services.Remove(typeof(T));
            else
                services[typeof(T)] = service;
        }

        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out var service) ? (T)service : null;
    }
}
