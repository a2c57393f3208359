/*
 * Keeps a registry of IService instances and drives them by sending control codes, finding each
 * service by its exact runtime type. Pausing and resuming send a code, then keep sending
 * INTERROGATE and reading ReportStatus until the target status appears or 10 seconds pass.
 * Starting or stopping one service sends a code only when its status differs from the target,
 * while the bulk versions send the code to every service without checking. WaitForServicesToStop
 * reports which services have not yet reached STOPPED.
 */
using System;
using System.Collections.Generic;

namespace Alletor.Framework.Services
{
    public class ServiceControlManager
    {
        private const string SCUM = "Service Control Manager";

        #region Class Members
        /// <summary>
        /// Services are held in registration order, and every lookup returns the first one whose
        /// type matches.
        /// </summary>
        List<IService>            allServices            = new List<IService>();
        #endregion

        public void AddService(IService service)
        {			
			// Contains uses Equals, so adding the same instance twice is ignored, but a second
			// instance of an already registered type is still added and can never be found by
			// GetService.
			if (!allServices.Contains(service))
			{
                allServices.Add(service);	
			}
        }

        public List<Type> AllServices
        {
            get
            {
                // The list holds one runtime type per registered service, in registration order.
                List<Type> serviceTypes = new List<Type>(allServices.Count);

                for (int count = 0; count < allServices.Count; count++)
                {
                    serviceTypes.Add(allServices[count].GetType());
                }

                return serviceTypes;
            }
        }

        /// <summary>
        /// Matching uses GetType equality, not assignability, so asking for an interface or base
        /// class finds nothing; the result is null when no service matches.
        /// </summary>
        private IService GetService(Type serviceType)
        {
            IService current = null;

            for (int loop = 0; loop < allServices.Count; loop++)
            {
                if (allServices[loop].GetType() == serviceType)
                {
                    current = allServices[loop];
                    break;
                }
            }
            return current;
        }

        public T GetService<T>()
        {
            // T must be the concrete class of the service; when nothing matches, a reference-type
            // T gets null, and a value-type T throws when null is unboxed.
            return (T)GetService(typeof(T));
        }

        public ServiceStatus GetServiceStatus(Type serviceType)
        {
            // There is no null check, so an unregistered type throws NullReferenceException when
            // ReportStatus is read.
            IService current = GetService(serviceType);
            return current.ReportStatus;
        }

        public bool PauseService<T>()
        {
            return PauseService(typeof(T));
        }

        public bool PauseService(Type serviceType)
        {
            bool result = false;

            //Obtain start time
            DateTime whenstarted = DateTime.Now;

            IService current = GetService(serviceType);
            
            // An unregistered type returns false without sending any code.
            if (current == null)
                return result;

            // INTERROGATE follows PAUSE so that ReportStatus reflects the service's response
            // before the first check.
            current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_PAUSE);

            current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_INTERROGATE);

            // are we paused?
            result = (current.ReportStatus == ServiceStatus.SERVICE_CONTROL_PAUSED);

            // The loop polls with no delay until the status is PAUSED; the 10000 ms limit counts
            // from before the lookup. For example, a service that pauses after 3 s yields true,
            // and one that never pauses yields false just after 10 s.
            while (!result)
            {
                // request status
                current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_INTERROGATE);

                // has it paused?
                result = (current.ReportStatus == ServiceStatus.SERVICE_CONTROL_PAUSED);

                if (!result)
                {
                    // 10 seconds elapsed? Service not responding quick enough. Abort.
                    if ((DateTime.Now - whenstarted).TotalMilliseconds > 10000)
                        break;
                }
            }
            return result;
        }

        public bool ResumeService<T>()
        {
            return ResumeService(typeof(T));
        }

        public bool ResumeService(Type serviceType)
        {
            bool result = false;

            //Obtain start time
            DateTime whenstarted = DateTime.Now;

            IService current = GetService(serviceType);

            if (current == null)
                return result;

            // CONTINUE serves both to resume a paused service and to start a stopped one.
            current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_CONTINUE);

            current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_INTERROGATE);

            // are we running?
            result = (current.ReportStatus == ServiceStatus.SERVICE_CONTROL_RUNNING);

            // Same timed busy-poll as in PauseService, here waiting for RUNNING.
            while (!result)
            {
                // request status
                current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_INTERROGATE);

                // has it started?
                result = (current.ReportStatus == ServiceStatus.SERVICE_CONTROL_RUNNING);

                if (!result)
                {
                    // 10 seconds elapsed? Service not responding quick enough. Abort.
                    if ((DateTime.Now - whenstarted).TotalMilliseconds > 10000)
                        break;
                }
            }
            return result;
        }

		public void StartServices()
		{
			for (int loop = 0; loop < allServices.Count; loop++)
			{
				// CONTINUE is sent to each service in registration order, with no status check and
				// no wait for the services to start.
				allServices[loop].HandleControlCode(ServiceControlCode.SERVICE_CONTROL_CONTINUE);
			}
		}

        public void StartService(Type serviceType)
        {
            IService current = GetService(serviceType);

            // Any status other than RUNNING, including PAUSED, gets CONTINUE; an unregistered type
            // throws here.
            if (current.ReportStatus != ServiceStatus.SERVICE_CONTROL_RUNNING)
            {
                current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_CONTINUE);
            }
        }

        public void StopService(Type serviceType)
        {
            IService current = GetService(serviceType);

            // STOP is sent only when the status isn't already STOPPED; an unregistered type throws
            // here.
            if (current.ReportStatus != ServiceStatus.SERVICE_CONTROL_STOPPED)
            {
                current.HandleControlCode(ServiceControlCode.SERVICE_CONTROL_STOP);
            }
        }

		public void StopServices()
		{
			for (int loop = 0; loop < allServices.Count; loop++)
			{
				// STOP is sent to every service regardless of its current status, and the method
				// returns without waiting.
				allServices[loop].HandleControlCode(ServiceControlCode.SERVICE_CONTROL_STOP);
			}
		}

        /// <summary>
        /// Waits for the services to stop.
        /// </summary>
        /// <param name="servicesWaiting">The services to wait for.</param>
        /// <returns>Returns true if any service has not yet stopped, false otherwise</returns>
        public bool WaitForServicesToStop(ref List<IService> servicesWaiting)
        {
            bool stopped = true;
            // The caller's list is cleared and refilled in place, so afterwards it holds only the
            // current holdouts; it must not be null.
            servicesWaiting.Clear();

            for (int loop = 0; loop < allServices.Count; loop++)
            {
                if (allServices[loop].ReportStatus != ServiceStatus.SERVICE_CONTROL_STOPPED)
                {
                    servicesWaiting.Add(allServices[loop]);
                    stopped = false;
                }
            }
            // With three services and one still STOPPING, the list ends up holding that one
            // service and the method returns true.
            return !stopped;
        }
    }
}
