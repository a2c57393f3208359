/*
 * Shows the service status control in a modal fixed dialog and always returns true.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class DeviceHeartBeats : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new ServiceStatusControl(), Strings.IdHeartBeats);
            return true;
        }
    }
}
