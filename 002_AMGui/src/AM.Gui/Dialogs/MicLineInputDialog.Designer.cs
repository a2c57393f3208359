namespace AM.Gui.Dialogs
{
    partial class MicLineInputDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicLineInputDialog));
            this.inputControl = new AM.Gui.Controls.MicLineInputControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Controls.Add(this.inputControl);
            this.panelContent.Size = new System.Drawing.Size(292, 395);
            this.inputControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputControl.BackgroundImage")));
            this.inputControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.inputControl.Location = new System.Drawing.Point(0, 0);
            this.inputControl.Name = "inputControl";
            this.inputControl.Size = new System.Drawing.Size(292, 396);
            this.inputControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 395);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MicLineInputDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdMicLineInput";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.MicLineInputControl inputControl;
    }
}
