/*
 * Layout for a prompt shown when the system goes online: a message label, a button to send the
 * GUI's settings and a button to load them from the device, plus an animated progress bar. It
 * contains only designer setup; nothing in this class handles the buttons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    public class SyncRequestControl : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label systemMessageLabel;
        private LedButton buttonSendFromGui;
        private LedButton buttonGetFromDevice;
        /// <summary>
        /// Set to Marquee style, so it animates continuously rather than showing a percentage.
        /// </summary>
        private ProgressBar progressBar1;


        public SyncRequestControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncRequestControl));
            this.systemMessageLabel = new System.Windows.Forms.Label();
            this.buttonSendFromGui = new AM.Gui.Controls.LedButton();
            this.buttonGetFromDevice = new AM.Gui.Controls.LedButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // systemMessageLabel
            // 
            this.systemMessageLabel.ForeColor = System.Drawing.Color.White;
            this.systemMessageLabel.Location = new System.Drawing.Point(13, 16);
            this.systemMessageLabel.Name = "systemMessageLabel";
            this.systemMessageLabel.Size = new System.Drawing.Size(322, 19);
            this.systemMessageLabel.TabIndex = 1;
            this.systemMessageLabel.Text = "IdSystemGoingOnline";
            // 
            // buttonSendFromGui
            // 
            this.buttonSendFromGui.Activated = false;
            this.buttonSendFromGui.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSendFromGui.BackgroundImage")));
            this.buttonSendFromGui.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.buttonSendFromGui.CommandText = "IdSendFromGui";
            this.buttonSendFromGui.Location = new System.Drawing.Point(16, 49);
            this.buttonSendFromGui.Name = "buttonSendFromGui";
            this.buttonSendFromGui.Size = new System.Drawing.Size(310, 36);
            this.buttonSendFromGui.TabIndex = 2;
            // 
            // buttonGetFromDevice
            // 
            this.buttonGetFromDevice.Activated = false;
            this.buttonGetFromDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGetFromDevice.BackgroundImage")));
            this.buttonGetFromDevice.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.buttonGetFromDevice.CommandText = "IdLoadFromDevice";
            this.buttonGetFromDevice.Location = new System.Drawing.Point(16, 91);
            this.buttonGetFromDevice.Name = "buttonGetFromDevice";
            this.buttonGetFromDevice.Size = new System.Drawing.Size(310, 36);
            this.buttonGetFromDevice.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(26, 145);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(300, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 4;
            // 
            // SyncRequestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonGetFromDevice);
            this.Controls.Add(this.buttonSendFromGui);
            this.Controls.Add(this.systemMessageLabel);
            this.Name = "SyncRequestControl";
            this.Size = new System.Drawing.Size(426, 198);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
