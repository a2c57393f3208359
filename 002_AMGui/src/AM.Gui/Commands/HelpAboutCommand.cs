/*
 * Shows the application name and this assembly's version in the system message box, then always
 * returns true.
 */
using System.Windows.Forms;
using Alletor.Framework;
using AM.Gui.Localisation;

namespace AM.Gui.Commands
{
    public class HelpAboutCommand : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            // The name fills the first line; the version label and number share the second,
            // separated by a space.
            string message = string.Format("{0}\n{1} {2}",
                Strings.IdApplicationName200,
                Strings.IdSoftwareVersion,
                typeof(HelpAboutCommand).Assembly.GetName().Version);

            WinformsApplication.SystemMessageBox.Show(message, Strings.IdAbout, MessageBoxButtons.OK);
            return true;
        }
    }
}
