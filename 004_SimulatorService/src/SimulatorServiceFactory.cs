using System;
using System.Collections.Generic;

namespace SimulatorService
{
    /// <summary>
    /// Hands out one shared service of each type, created on first request on SimulatorApi.Parameters.
    /// </summary>
    public sealed class SimulatorServiceFactory
    {
        public static SimulatorServiceFactory Instance { get; } = new SimulatorServiceFactory();

        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        private SimulatorServiceFactory()
        {
        }

        public T GetService<T>() where T : class, new()
        {
            if (!_services.TryGetValue(typeof(T), out var service))
            {
                service = new T();
                _services[typeof(T)] = service;
            }
            return (T)service;
        }
    }
}
