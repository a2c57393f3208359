/*
 * Shows the priority control in a modal fixed dialog and always returns true.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class ViewPriority : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new PriorityControl(), Strings.IdPriority);
            return true;
        }
    }
}
