namespace AM.Gui.Windows {
    partial class FrameWindow {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameWindow));
            this.statusBarControl = new AM.Gui.Controls.StatusBarControl();
            this.mainMixerControl = new AM.Gui.Controls.MainMixerControl();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.mainMixerControl);
            this.panelContent.Controls.Add(this.statusBarControl);
            this.panelContent.Size = new System.Drawing.Size(1016, 710);
            // 
            // statusBarControl
            // 
            this.statusBarControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBarControl.BackgroundImage")));
            this.statusBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBarControl.Location = new System.Drawing.Point(0, 687);
            this.statusBarControl.Name = "statusBarControl";
            this.statusBarControl.Size = new System.Drawing.Size(1016, 23);
            this.statusBarControl.TabIndex = 1;
            this.statusBarControl.TabStop = false;
            // 
            // mainMixerControl
            // 
            this.mainMixerControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainMixerControl.BackgroundImage")));
            this.mainMixerControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mainMixerControl.Location = new System.Drawing.Point(0, -1);
            this.mainMixerControl.Name = "mainMixerControl";
            this.mainMixerControl.Size = new System.Drawing.Size(1016, 688);
            this.mainMixerControl.TabIndex = 0;
            // 
            // FrameWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrameWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal AM.Gui.Controls.StatusBarControl statusBarControl;
        internal AM.Gui.Controls.MainMixerControl mainMixerControl;
    }
}
