/*
 * Keeps a service's name and status and moves the status when a control code arrives. The
 * exception and heartbeat fields are protected so that a subclass such as BaseWorkerService can
 * update them.
 */
using System;

namespace Alletor.Framework.Services
{
    /// <summary>
    /// A service that follows the control codes of the <see cref="ServiceControlManager"/>.
    /// </summary>
    public class BaseService : IService
    {
        private string name;
        /// <summary>
        /// Volatile, so a status written by one thread, such as a control code, is seen by another
        /// thread polling it. A new service reports STOPPED until a CONTINUE arrives.
        /// </summary>
        protected volatile ServiceStatus serviceStatus = ServiceStatus.SERVICE_CONTROL_STOPPED;
        protected Exception lastException;
        protected uint heartBeats;

        public BaseService(string name)
        {
            this.name = name;
        }

        public virtual void HandleControlCode(ServiceControlCode controlCode)
        {
            // Codes other than these three leave the status as it is.
            switch (controlCode)
            {
                case ServiceControlCode.SERVICE_CONTROL_CONTINUE:
                    serviceStatus = ServiceStatus.SERVICE_CONTROL_RUNNING;
                    break;

                case ServiceControlCode.SERVICE_CONTROL_PAUSE:
                    serviceStatus = ServiceStatus.SERVICE_CONTROL_PAUSED;
                    break;

                case ServiceControlCode.SERVICE_CONTROL_STOP:
                    serviceStatus = ServiceStatus.SERVICE_CONTROL_STOPPED;
                    break;
            }
        }

        public Exception LastException
        {
            get { return lastException; }
        }

        public string Name
        {
            get { return name; }
        }

        public ServiceStatus ReportStatus
        {
            get { return serviceStatus; }
        }

        public uint HeartBeats
        {
            get { return heartBeats; }
        }
    }
}
