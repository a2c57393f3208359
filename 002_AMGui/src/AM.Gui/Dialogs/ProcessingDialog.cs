/*
 * Hosts the processing control in a config dialog and ties its observer to the dialog's lifetime:
 * attached on Load and detached on FormClosed, both handlers wired in the designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Dialogs;
using AM.Gui.Controls;

namespace AM.Gui.Dialogs
{
    public partial class ProcessingDialog : BaseConfigDialog
    {
        public ProcessingDialog() : base() {
            InitializeComponent();
            this.ClientSize = processingControl1.Size;
        }

        private void OnDialogLoad(object sender, EventArgs e)
        {
            processingControl1.AttachObserver();
        }

        private void OnDialogClosed(object sender, FormClosedEventArgs e)
        {
            processingControl1.DetachObserver();
        }
    }
}
