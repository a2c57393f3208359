/*
 * Defines the control codes sent to a service, the statuses it reports, and the IService contract
 * that ServiceControlManager drives. Stop and stopped are both zero, so an unset
 * ServiceControlCode or ServiceStatus value reads as the stop code or the stopped status.
 */
using System;

namespace Alletor.Framework.Services
{
    public enum ServiceControlCode
    {
        SERVICE_CONTROL_STOP            = 0x00000000,
        SERVICE_CONTROL_PAUSE           = 0x00000001,
        SERVICE_CONTROL_CONTINUE        = 0x00000002,
        SERVICE_CONTROL_INTERROGATE     = 0x00000003,
    }

    public enum ServiceStatus
    {
        SERVICE_CONTROL_STOPPED         = 0x00000000,
        SERVICE_CONTROL_STOPPING        = 0x00000001,
        SERVICE_CONTROL_PAUSED          = 0x00000002,
        SERVICE_CONTROL_RUNNING         = 0x00000003,
        SERVICE_CONTROL_INDETERMINATE   = 0x00000004,
    }

    public interface IService
    {
        void HandleControlCode(ServiceControlCode controlCode);
        Exception LastException { get; }
        string Name { get; }
        ServiceStatus ReportStatus { get; }
        uint HeartBeats { get; }
    }
}
