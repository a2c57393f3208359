namespace AM.Gui.Dialogs
{
    partial class InputEqStereoDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEqStereoDialog));
            this.inputEqStereoControl = new AM.Gui.Controls.InputEqStereoControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Controls.Add(this.inputEqStereoControl);
            this.panelContent.Size = new System.Drawing.Size(544, 378);
            this.inputEqStereoControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputEqStereoControl.BackgroundImage")));
            this.inputEqStereoControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.inputEqStereoControl.Location = new System.Drawing.Point(0, 0);
            this.inputEqStereoControl.Name = "inputEqStereoControl";
            this.inputEqStereoControl.Size = new System.Drawing.Size(544, 378);
            this.inputEqStereoControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(544, 378);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputEqStereoDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdEQ";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.InputEqStereoControl inputEqStereoControl;
    }
}
