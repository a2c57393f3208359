/*
 * Hosts a single DynamicsOutputControl inside the base config dialog and binds it to one output
 * channel. The constructor builds the layout and then sizes the window to the control.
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
	public class DynamicsOutputDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.DynamicsOutputControl dynamicsOutputControl;
        
		/// <summary>
		/// Default ctor for Dialog Inspector
		/// </summary>
		public DynamicsOutputDialog()
        {
            InitializeComponent();
            // This replaces the designer's 658 by 481 client size with the control's 658 by 278,
            // so the window fits the control.
            ClientSize = dynamicsOutputControl.Size;
        }

        public DynamicsOutputDialog(int chanIndex)
            : this()
        {
            // Runs after this(), so the control is already created when it is tagged as an Output
            // block at chanIndex.
            dynamicsOutputControl.SetBlockInformation(ChannelTypes.Output, chanIndex);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicsOutputDialog));
            this.dynamicsOutputControl = new AM.Gui.Controls.DynamicsOutputControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.dynamicsOutputControl);
            this.panelContent.Size = new System.Drawing.Size(658, 481);
            // 
            // dynamicsOutputControl
            // 
            this.dynamicsOutputControl.Location = new System.Drawing.Point(0, 0);
            this.dynamicsOutputControl.Name = "dynamicsOutputControl";
            this.dynamicsOutputControl.Size = new System.Drawing.Size(658, 278);
            this.dynamicsOutputControl.TabIndex = 0;
            // 
            // DynamicsOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(658, 481);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicsOutputDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdLineOutputDynamics";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
