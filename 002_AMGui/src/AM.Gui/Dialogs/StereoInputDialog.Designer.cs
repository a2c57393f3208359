namespace AM.Gui.Dialogs
{
    partial class StereoInputDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StereoInputDialog));
            this.stInputControl = new AM.Gui.Controls.StereoInputControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Controls.Add(this.stInputControl);
            this.panelContent.Size = new System.Drawing.Size(292, 396);
            this.stInputControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stInputControl.BackgroundImage")));
            this.stInputControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.stInputControl.Location = new System.Drawing.Point(0, 0);
            this.stInputControl.Name = "stInputControl";
            this.stInputControl.Size = new System.Drawing.Size(292, 396);
            this.stInputControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 396);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StereoInputDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdStereoInput";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.StereoInputControl stInputControl;
    }
}
