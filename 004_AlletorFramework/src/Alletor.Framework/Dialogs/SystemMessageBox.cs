using System.Windows.Forms;

namespace Alletor.Framework.Dialogs
{
    /// <summary>
    /// Shows the application's messages and questions; a program can derive from it to show its own dialog.
    /// </summary>
    public class SystemMessageBox
    {
        /// <summary>
        /// Callers act on the returned DialogResult, so an override must return the button the user
        /// chose.
        /// </summary>
        public virtual DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(message, caption, buttons);
        }
    }
}
