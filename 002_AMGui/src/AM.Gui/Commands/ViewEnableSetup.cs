/*
 * Shows the enable setup control in a modal fixed dialog and always returns true.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class ViewEnableSetup : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new EnableSetupControl(), Strings.IdEnableSetup);
            return true;
        }
    }
}
