/*
 * Overrides the framework message box so Show displays a modal MessageBoxDialog, returns the
 * clicked button's result, and disposes the dialog afterwards.
 */
using System.Windows.Forms;

namespace AM.Gui.Dialogs
{
    public class SystemMessageBox : Alletor.Framework.Dialogs.SystemMessageBox
    {
        public override DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            using (MessageBoxDialog boxDialog = new MessageBoxDialog(message, caption, buttons))
            {
                return boxDialog.ShowDialog();
            }
        }
    }
}
