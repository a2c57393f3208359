using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Controls;

namespace Alletor.Framework.Dialogs
{
    /// <summary>
    /// A dialog editing the configuration document through the content controls it hosts.
    /// </summary>
    public class BaseConfigDialog : BaseContentDialog
    {
        public BaseConfigDialog()
        {
        }

        /// <summary>
        /// Creates a dialog hosting the content, whose client area has the size of the content.
        /// </summary>
        public BaseConfigDialog(BaseContentControl content, FormBorderStyle borderStyle, Icon icon, bool maximizeBox, bool minimizeBox,
            string caption, bool promptToSaveChanges, BaseContentDialog.OnCloseAction closeAction, bool showInTaskbar)
            : this()
        {
            // Applies the window settings before the content is added.
            FormBorderStyle = borderStyle;
            if (icon != null)
                Icon = icon;
            MaximizeBox = maximizeBox;
            MinimizeBox = minimizeBox;
            Text = caption;
            PromptToSaveChanges = promptToSaveChanges;
            // Takes effect only when the dialog is shown modeless.
            this.closeAction = closeAction;
            ShowInTaskbar = showInTaskbar;

            // The client size is taken from the content before it is docked; once docked with
            // Fill, the content takes the size of the panel instead.
            ClientSize = content.Size;
            content.Dock = DockStyle.Fill;
            panelContent.Controls.Add(content);
        }
    }
}
