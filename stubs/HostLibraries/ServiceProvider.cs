// Stand-in for the host's service provider library: services registered and looked up by GUID.
using System;
using System.Collections.Generic;

namespace torneTec.Common.ServiceProvider
{
    /// <summary>
    /// Registry of the host's services by interface GUID. Every class news its own provider, so
    /// all instances share one registry.
    /// </summary>
    public class ServiceProvider
    {
        private static readonly Dictionary<Guid, object> services = new Dictionary<Guid, object>();

        /// <summary>
        /// Registers a service under a GUID, replacing any service registered under it before.
        /// </summary>
        public void RegisterService(object service, Guid serviceGuid)
        {
            lock (services)
            {
                services[serviceGuid] = service;
            }
        }

        /// <summary>
        /// Gets the service registered under a GUID, or null when there is none.
        /// </summary>
        public object GetService(Guid serviceGuid)
        {
            lock (services)
            {
                object service;
                services.TryGetValue(serviceGuid, out service);
                return service;
            }
        }
    }
}
