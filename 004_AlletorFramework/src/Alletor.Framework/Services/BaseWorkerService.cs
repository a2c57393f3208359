/*
 * Runs a subclass's work on a background thread that the first CONTINUE starts. Control codes set
 * the status under syncObject, and the thread polls it on each pass. It calls OnServiceDoWork only
 * while RUNNING, sleeps defaultSleepTime milliseconds, and leaves its loop once it sees STOPPING.
 */
using System;
using System.Threading;

namespace Alletor.Framework.Services
{
    /// <summary>
    /// A service with a background thread that calls <see cref="OnServiceDoWork"/> every
    /// <see cref="defaultSleepTime"/> milliseconds while the service is running.
    /// </summary>
    public abstract class BaseWorkerService : BaseService
    {
        /// <summary>
        /// Guards serviceStatus and workerThread together, so a control code and the worker's exit
        /// check never interleave halfway.
        /// </summary>
        private readonly object syncObject = new object();
        private Thread workerThread;
        protected int defaultSleepTime;

        protected BaseWorkerService(string name, int sleepTime)
            : base(name)
        {
            defaultSleepTime = sleepTime;
        }

        public override void HandleControlCode(ServiceControlCode controlCode)
        {
            lock (syncObject)
            {
                switch (controlCode)
                {
                    case ServiceControlCode.SERVICE_CONTROL_CONTINUE:
                        serviceStatus = ServiceStatus.SERVICE_CONTROL_RUNNING;
                        // Only one worker thread exists at a time; a repeated CONTINUE, or one
                        // after a PAUSE, just sets RUNNING.
                        if (workerThread == null)
                        {
                            workerThread = new Thread(ServiceThread);
                            workerThread.IsBackground = true;
                            workerThread.Name = Name;
                            workerThread.Start();
                        }
                        break;

                    case ServiceControlCode.SERVICE_CONTROL_PAUSE:
                        serviceStatus = ServiceStatus.SERVICE_CONTROL_PAUSED;
                        break;

                    case ServiceControlCode.SERVICE_CONTROL_STOP:
                        // the worker thread reports STOPPED when it has left its loop
                        serviceStatus = workerThread == null ? ServiceStatus.SERVICE_CONTROL_STOPPED : ServiceStatus.SERVICE_CONTROL_STOPPING;
                        break;
                }
            }
        }

        /// <summary>
        /// The work done on each pass of the worker thread while the service is running.
        /// </summary>
        public abstract void OnServiceDoWork();

        private void ServiceThread()
        {
            while (true)
            {
                lock (syncObject)
                {
                    if (serviceStatus == ServiceStatus.SERVICE_CONTROL_STOPPING)
                    {
                        serviceStatus = ServiceStatus.SERVICE_CONTROL_STOPPED;
                        workerThread = null;
                        return;
                    }
                }

                // Read outside the lock, so one more OnServiceDoWork can run after a PAUSE or STOP
                // that arrives just after this check.
                if (serviceStatus == ServiceStatus.SERVICE_CONTROL_RUNNING)
                {
                    try
                    {
                        OnServiceDoWork();
                    }
                    catch (Exception ex)
                    {
                        // An exception doesn't end the loop; it is kept for LastException, and the
                        // pass still counts as a heartbeat.
                        lastException = ex;
                    }
                    heartBeats++;
                }

                // Also bounds how long a STOP waits: with a 500 ms sleep, STOPPED comes up to 500
                // ms plus one work pass later.
                Thread.Sleep(defaultSleepTime);
            }
        }
    }
}
