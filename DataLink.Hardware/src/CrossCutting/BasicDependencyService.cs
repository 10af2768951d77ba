using System;
using System.Collections.Generic;

namespace DataLink.CrossCutting
{
    /// <summary>
    /// Process-wide service locator. The host registers implementations at start-up; Get returns
    /// null for a service nobody registered.
    /// </summary>
    public static class BasicDependencyService
    {
        private static readonly object _lock = new object();
        private static readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();

        /// <summary>
        /// Registers a factory whose first result is kept and handed to every caller.
        /// </summary>
        public static void RegisterSingleton<T>(Func<T> factory) where T : class
        {
            var instance = new Lazy<T>(factory);
            lock (_lock)
                _factories[typeof(T)] = () => instance.Value;
        }

        /// <summary>
        /// Registers an implementation type; every Get creates a new instance.
        /// </summary>
        public static void Register<TInterface, TImpl>() where TImpl : TInterface, new()
        {
            lock (_lock)
                _factories[typeof(TInterface)] = () => new TImpl();
        }

        public static T Get<T>() where T : class
        {
            Func<object> factory;
            lock (_lock)
            {
                if (!_factories.TryGetValue(typeof(T), out factory))
                    return null;
            }
            return (T)factory();
        }
    }
}
