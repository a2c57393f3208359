/*
 * Shows the VOX output control in a modal fixed dialog and always returns true.
 */
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class ViewVoxOutput : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            CommandHelper.ShowDialog(new VoxControl(), Strings.IdVoxOutput);
            return true;
        }
    }
}
