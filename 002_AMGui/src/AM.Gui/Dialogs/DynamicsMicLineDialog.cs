/*
 * Hosts a single DynamicsMicLineControl inside the base config dialog and binds it to one mic/line
 * input channel. The constructor builds the layout and then sizes the window to fit the control.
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
	public class DynamicsMicLineDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.DynamicsMicLineControl dynamicsMicLineControl;
        
		/// <summary>
		/// Default ctor for Dialog Inspector
		/// </summary>
		public DynamicsMicLineDialog()
        {
            InitializeComponent();
            // This overrides the designer's client size. For example, 659 by 481 becomes the
            // control's 659 by 278.
            ClientSize = dynamicsMicLineControl.Size;
        }

        public DynamicsMicLineDialog(int chanIndex)
            : this()
        {
            // Chaining to this() ensures the control exists and the window is sized before the
            // control is bound to ChannelTypes.MicLineInput at chanIndex.
            dynamicsMicLineControl.SetBlockInformation(ChannelTypes.MicLineInput, chanIndex);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicsMicLineDialog));
            this.dynamicsMicLineControl = new AM.Gui.Controls.DynamicsMicLineControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.dynamicsMicLineControl);
            this.panelContent.Size = new System.Drawing.Size(659, 481);
            // 
            // dynamicsMicLineControl1
            // 
            this.dynamicsMicLineControl.Location = new System.Drawing.Point(0, 0);
            this.dynamicsMicLineControl.Name = "dynamicsMicLineControl1";
            this.dynamicsMicLineControl.Size = new System.Drawing.Size(659, 278);
            this.dynamicsMicLineControl.TabIndex = 0;
            // 
            // DynamicsMicLineDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(659, 481);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicsMicLineDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
