/*
 * Hosts a single InputEqMicLineControl inside the base config dialog and binds it to one mic/line
 * input channel. The window is sized from the control after the layout is built.
 */
using System.Drawing;
using System.Windows.Forms;

using Alletor.Framework;
using Alletor.Framework.Dialogs;

using AM.Protocol;
using AM.Protocol.Config;
using AM.Protocol.Dsp;


namespace AM.Gui.Dialogs
{
	public class InputEqMicLineDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.InputEqMicLineControl inputEqControl;
        
		public InputEqMicLineDialog()
        {
            InitializeComponent();
            // Here the designer's client size and the control size are both 705 by 378, so the
            // assignment keeps the two in step if either one changes.
            ClientSize = inputEqControl.Size;
        }

        public InputEqMicLineDialog(int chanIndex)
            : this()
        {
            // Binding happens after this() has created the control, using
            // ChannelTypes.MicLineInput and the given index.
            inputEqControl.SetBlockInformation(ChannelTypes.MicLineInput, chanIndex);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEqMicLineDialog));
            this.inputEqControl = new AM.Gui.Controls.InputEqMicLineControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.inputEqControl);
            this.panelContent.Size = new System.Drawing.Size(705, 378);
            // 
            // inputEQControl1
            // 
            this.inputEqControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputEQControl1.BackgroundImage")));
            this.inputEqControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.inputEqControl.Location = new System.Drawing.Point(0, 0);
            this.inputEqControl.Name = "inputEQControl1";
            this.inputEqControl.Size = new System.Drawing.Size(705, 378);
            this.inputEqControl.TabIndex = 0;
            // 
            // InputEQDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(705, 378);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputEQDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdEQ";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
