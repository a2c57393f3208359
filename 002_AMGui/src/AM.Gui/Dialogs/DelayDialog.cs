/*
 * Hosts a single Delay2Control inside the base config dialog's content panel. The channel-index
 * constructor first runs the parameterless one, so the control exists before it is bound to an
 * output channel. The window keeps the 331 by 465 client size set in the designer.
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
	public class DelayDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.Delay2Control delay2Control1;
        
		public DelayDialog()
        {
            InitializeComponent();
        }

        public DelayDialog(int chanIndex)
            : this()
        {
            // The control is tagged as an Output block, so chanIndex is an output channel index.
            delay2Control1.SetBlockInformation(ChannelTypes.Output, chanIndex);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only components is released here; the base dialog handles the rest.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DelayDialog));
            this.delay2Control1 = new AM.Gui.Controls.Delay2Control();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.delay2Control1);
            this.panelContent.Size = new System.Drawing.Size(331, 465);
            // 
            // delay2Control1
            // 
            this.delay2Control1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("delay2Control1.BackgroundImage")));
            this.delay2Control1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.delay2Control1.Location = new System.Drawing.Point(0, 0);
            this.delay2Control1.Name = "delay2Control1";
            this.delay2Control1.Size = new System.Drawing.Size(333, 467);
            this.delay2Control1.TabIndex = 0;
            // 
            // DelayDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 465);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DelayDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdDelay";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
