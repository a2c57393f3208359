namespace AM.Gui.Dialogs
{
    partial class MessageBoxDialog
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
            this.systemMessageLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.systemMessageLabel.ForeColor = System.Drawing.Color.White;
            this.systemMessageLabel.Location = new System.Drawing.Point(12, 9);
            this.systemMessageLabel.Name = "systemMessageLabel";
            this.systemMessageLabel.Size = new System.Drawing.Size(322, 19);
            this.systemMessageLabel.TabIndex = 0;
            this.systemMessageLabel.Text = "IdSystemMessage";
            this.systemMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.messageLabel.Location = new System.Drawing.Point(12, 38);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(322, 41);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "Message";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.ClientSize = new System.Drawing.Size(346, 128);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.systemMessageLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private AM.Gui.Controls.CommandButton button1;
        private AM.Gui.Controls.CommandButton button2;
        private AM.Gui.Controls.CommandButton button3;
        private System.Windows.Forms.Label systemMessageLabel;
        private System.Windows.Forms.Label messageLabel;
    }
}
