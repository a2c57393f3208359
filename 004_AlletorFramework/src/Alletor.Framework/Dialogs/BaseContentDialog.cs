/*
 * Form that hosts content controls in a filling panel and drives their life cycle. On load each
 * hosted content is initialised and then updated. On closing each one is asked whether it may
 * close and, if modified, whether to save. Only direct children of panelContent that are
 * BaseContentControls take part, and closeAction decides whether a modeless dialog closes or only
 * hides.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework.Controls;
using Alletor.Framework.Localisation;

namespace Alletor.Framework.Dialogs
{
    /// <summary>
    /// A dialog hosting <see cref="BaseContentControl"/>s in its panelContent: it runs their
    /// OnInitialUpdate and OnUpdate when it loads and their OnClose when it closes.
    /// </summary>
    public class BaseContentDialog : Form
    {
        public enum OnCloseAction
        {
            CloseWindow,
            HideWindow
        }

        protected Panel panelContent;
        protected OnCloseAction closeAction = OnCloseAction.CloseWindow;
        private bool promptToSaveChanges = true;

        public BaseContentDialog()
        {
            panelContent = new Panel();
            panelContent.Dock = DockStyle.Fill;
            panelContent.Name = "panelContent";
            Controls.Add(panelContent);
        }

        [Category(BaseEditControl.DESIGNER_CATEGORY),
        Browsable(true),
        DefaultValue(true),
        Description("Asks whether to save the changes of the content when the dialog closes.")]
        public bool PromptToSaveChanges
        {
            get { return promptToSaveChanges; }
            set { promptToSaveChanges = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // The caption is passed to the localisation provider and replaced by what it
                // returns.
                Text = WinformsApplication.LocalisationProvider.GetString(Text);

                foreach (Control control in panelContent.Controls)
                {
                    BaseContentControl content = control as BaseContentControl;
                    if (content != null)
                    {
                        // OnInitialUpdate runs before OnUpdate, and both run before base.OnLoad
                        // raises the Load event, so Load handlers see content that is already
                        // filled.
                        content.OnInitialUpdate();
                        content.OnUpdate();
                    }
                }
            }

            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first, so if a handler cancels there, no content is
            // asked.
            base.OnFormClosing(e);

            foreach (Control control in panelContent.Controls)
            {
                BaseContentControl content = control as BaseContentControl;
                if (content == null || e.Cancel)
                    continue;

                CancelEventArgs args = new CancelEventArgs();
                content.OnClose(args);
                e.Cancel = args.Cancel;

                if (!e.Cancel && promptToSaveChanges && content.IsModified)
                {
                    DialogResult result = WinformsApplication.SystemMessageBox.Show(string.Format(Strings.IdAskToSave, Text),
                        Strings.IdSaveChanges,
                        MessageBoxButtons.YesNoCancel);

                    // Yes closes only if OnSave(true) succeeds, No closes without saving, and
                    // Cancel keeps the dialog open. Once the close is cancelled, the check above
                    // skips the remaining contents.
                    e.Cancel = result == DialogResult.Cancel || (result == DialogResult.Yes && !content.OnSave(true));
                }
            }

            // a modal dialog is only hidden when it closes; a modeless one is disposed unless it is to be hidden
            if (!e.Cancel && !Modal && closeAction == OnCloseAction.HideWindow)
            {
                e.Cancel = true;
                // The contents have already accepted closing and any save, so the same checks and
                // prompts run again the next time this hidden dialog is closed.
                Hide();
            }
        }
    }
}
