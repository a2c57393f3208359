/*
 * Shows the tones control in a modal fixed dialog and always returns true.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class ViewTones : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new TonesControl(), Strings.IdTones);
            return true;
        }
    }
}
