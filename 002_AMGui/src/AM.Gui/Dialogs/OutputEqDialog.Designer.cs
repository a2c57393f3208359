namespace AM.Gui.Dialogs
{
    partial class OutputEqDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputEqDialog));
            this.outputEqControl = new AM.Gui.Controls.OutputEqControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            this.panelContent.Controls.Add(this.outputEqControl);
            this.panelContent.Size = new System.Drawing.Size(1015, 378);
            this.outputEqControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("outputEQControl1.BackgroundImage")));
            this.outputEqControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.outputEqControl.Location = new System.Drawing.Point(0, 0);
            this.outputEqControl.Name = "outputEQControl1";
            this.outputEqControl.Size = new System.Drawing.Size(1015, 378);
            this.outputEqControl.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 378);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputEQDialog";
            this.PromptToSaveChanges = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdOutputEQ";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.OutputEqControl outputEqControl;
    }
}
