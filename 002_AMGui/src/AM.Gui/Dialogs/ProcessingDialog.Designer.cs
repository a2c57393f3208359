namespace AM.Gui.Dialogs
{
    partial class ProcessingDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingDialog));
            this.processingControl1 = new AM.Gui.Controls.ProcessingControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Controls.Add(this.processingControl1);
            this.panelContent.Size = new System.Drawing.Size(992, 616);
            this.processingControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("processingControl1.BackgroundImage")));
            this.processingControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.processingControl1.Location = new System.Drawing.Point(0, 0);
            this.processingControl1.Name = "processingControl1";
            this.processingControl1.Size = new System.Drawing.Size(992, 616);
            this.processingControl1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(992, 616);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessingDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdAudioSetup";
            this.Load += new System.EventHandler(this.OnDialogLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnDialogClosed);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.ProcessingControl processingControl1;
    }
}
