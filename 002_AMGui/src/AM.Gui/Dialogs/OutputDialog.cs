/*
 * Hosts a single OutputControl inside the base config dialog and binds it to one output channel.
 * The constructor builds the layout, then fits the window to the control.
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
	public class OutputDialog : Alletor.Framework.Dialogs.BaseConfigDialog
    {
        private System.ComponentModel.IContainer components;
        private AM.Gui.Controls.OutputControl outputControl;
        
		/// <summary>
		/// Default ctor for Dialog Inspector
		/// </summary>
        public OutputDialog()
        {
            InitializeComponent();
            // The control is 292 by 396, one pixel taller than the designer's 292 by 395 client
            // size, so this assignment sets the window to 292 by 396.
            ClientSize = outputControl.Size;
        }

        public OutputDialog(int chanIndex)
            : this()
        {
            // Chaining to this() makes sure the control exists before it is tagged as an Output
            // block at chanIndex.
            outputControl.SetBlockInformation(ChannelTypes.Output, chanIndex);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputDialog));
            this.outputControl = new AM.Gui.Controls.OutputControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.outputControl);
            this.panelContent.Size = new System.Drawing.Size(292, 395);
            // 
            // outputControl
            // 
            this.outputControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("outputControl.BackgroundImage")));
            this.outputControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.outputControl.Location = new System.Drawing.Point(0, 0);
            this.outputControl.Name = "outputControl";
            this.outputControl.Size = new System.Drawing.Size(292, 396);
            this.outputControl.TabIndex = 0;
            // 
            // OutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 395);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdMicLineInput";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
