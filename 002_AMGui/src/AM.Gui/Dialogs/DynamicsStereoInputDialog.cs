/*
 * Hosts a single DynamicsStereoInputControl inside the base config dialog and binds it to one
 * stereo input channel. Unlike the other dialogs, InitializeComponent loads no resources, so no
 * icon is set. The window is then resized to match the control.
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
	public class DynamicsStereoInputDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.DynamicsStereoInputControl dynamicsStereoInputControl;
        
		/// <summary>
		/// Default ctor for Dialog Inspector
		/// </summary>
		public DynamicsStereoInputDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The 658 by 481 client size from the designer becomes the control's 658 by 278.
            ClientSize = dynamicsStereoInputControl.Size;
        }

        public DynamicsStereoInputDialog(int chanIndex)
            : this()
        {
            // The channel-index constructor chains to this(), so the control is created and sized
            // before SetBlockInformation marks it as a StereoInput block at chanIndex.
            dynamicsStereoInputControl.SetBlockInformation(ChannelTypes.StereoInput, chanIndex);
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
            this.dynamicsStereoInputControl = new AM.Gui.Controls.DynamicsStereoInputControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.dynamicsStereoInputControl);
            this.panelContent.Size = new System.Drawing.Size(658, 481);
            // 
            // dynamicsStereoInputControl
            // 
            this.dynamicsStereoInputControl.Location = new System.Drawing.Point(0, 0);
            this.dynamicsStereoInputControl.Name = "dynamicsStereoInputControl";
            this.dynamicsStereoInputControl.Size = new System.Drawing.Size(658, 278);
            this.dynamicsStereoInputControl.TabIndex = 0;
            // 
            // DynamicsStereoInputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(658, 481);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicsStereoInputDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
