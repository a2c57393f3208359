/*
 * Shows the firmware parameter control in a modal fixed dialog, returning true however the dialog
 * closes.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class UpdateFirmware : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new FirmwareParameterControl(), Strings.IdUpdateFirmware);
            return true;
        }
    }
}
