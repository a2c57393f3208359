/*
 * Queues the offline verb on the device comms service and returns the success it signals.
 */
using AM.Services;

namespace AM.Gui.Commands
{
    public class DeviceOffline : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            return CommandHelper.SendToDevice(DeviceCommsVerb.ACTION_OFFLINE);
        }
    }
}
