/*
 * Status bar strip showing the device's connection state: an indicator image and label, Rx/Tx
 * packet counters, and a toggle button that runs the go-offline or go-online command.
 * SetDeviceStatus is the single entry point for status reports. It moves itself onto the UI
 * thread, makes the button's text and selection match the reported status, swaps the indicator
 * only when the status differs from the previous call, and refreshes the packet counters every
 * time. A click on the button reads the selection that SetDeviceStatus maintains to decide which
 * command to run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alletor.Framework;
using AM.Protocol;
using AM.Protocol.Config;
using AM.Services;
using AM.Gui.Windows;
using AM.Gui;
using AM.Gui.Commands;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for StatusBarControl.
	/// </summary>
	public class StatusBarControl : System.Windows.Forms.UserControl
	{
        #region Private Delegate
        /// <summary>
        /// Signature used to re-enter SetDeviceStatus on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void SetDeviceStatusDelegate(DeviceStatus deviceStatus);
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.PictureBox statusImage;
        private System.Windows.Forms.Label labelRx;
        private System.Windows.Forms.Label labelTx;
        private TileCommandButton connectButton;

        /// <summary>
        /// Starts at the enum's default value, so a first report of that same value leaves the
        /// designer's initial image and "IdReady" text in place.
        /// </summary>
        DeviceStatus lastDeviceStatus;

        /// <summary>
        /// Command objects are created once and reused for every click.
        /// </summary>
        DeviceOffline offlineCmd = new DeviceOffline();
        
        DeviceOnline onlineCmd = new DeviceOnline();

		public StatusBarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.connectButton.Click += new EventHandler(OnConnectButtonClick);

		}

		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		void OnConnectButtonClick(object sender, EventArgs e) 
		{
			// SetDeviceStatus selects the button only for Online, so a selected button means the
			// device is online and this click takes it offline.
			if( this.connectButton.IsSelected ) 
			{
				// Button is selected, which means offline button.
				this.connectButton.CommandText = Localisation.Strings.IdGoOnline;	// Set up button for onNline option
				offlineCmd.Execute();												// go offline
			}
			else
			{
				// Button not currently selected, so go back online
				this.connectButton.CommandText = Localisation.Strings.IdGoOffline;	//Set up button for offline option
				onlineCmd.Execute();												// go online
            }
        }

        public void SetDeviceStatus(DeviceStatus deviceStatus)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call; the return keeps the body
                // from also running on the calling thread.
                this.Invoke(new SetDeviceStatusDelegate(SetDeviceStatus), new object[] { deviceStatus });
                return;
            }

            // Update button.
            if (deviceStatus == DeviceStatus.Online)
            {
                // Button state is rewritten on every call, even when the status is unchanged, so
                // it always reflects the latest report.
                this.connectButton.CommandText = Localisation.Strings.IdGoOffline;
                this.connectButton.IsSelected = true;
            }
            else
            {
                this.connectButton.CommandText = Localisation.Strings.IdGoOnline;
                this.connectButton.IsSelected = false;
            }


            // Only update device status icon when it changes.
            if (deviceStatus != lastDeviceStatus)
            {
                switch (deviceStatus)
                {
                    case DeviceStatus.Determining:
                        // Determining and Offline share the same grey indicator and differ only in
                        // label text.
                        statusImage.Image = global::AM.Gui.Properties.Resources.IndicatorOff;
                        statusLabel.Text = Localisation.Strings.IdDeterminingStatus;

                        break;
                    case DeviceStatus.Offline:
                        statusImage.Image = global::AM.Gui.Properties.Resources.IndicatorOff;
                        statusLabel.Text = Localisation.Strings.IdOfflineNotConnected;

                        break;
                    case DeviceStatus.OfflineConnected:
                        statusImage.Image = global::AM.Gui.Properties.Resources.IndicatorRed;
                        statusLabel.Text = Localisation.Strings.IdOfflineConnected;

                        break;
                    case DeviceStatus.Online:
                        statusImage.Image = global::AM.Gui.Properties.Resources.IndicatorGreen;
                        statusLabel.Text = Localisation.Strings.IdOnline;

                        break;
                }
                // Forces the picture box to repaint with the new image.
                statusImage.Invalidate();
            }

            // Recorded after the comparison so the next call can detect a change.
            lastDeviceStatus = deviceStatus;
            // Counters are read from the shared DeviceStatusData set on every call, including
            // calls whose status matches the previous one.
            labelRx.Text = String.Format("Rx {0}", DeviceStatusData.DeviceInfoSet.ReceivedPackets.ToString());
            labelTx.Text = String.Format("Tx {0}", DeviceStatusData.DeviceInfoSet.SentPackets.ToString());
        }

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusLabel = new System.Windows.Forms.Label();
			this.labelRx = new System.Windows.Forms.Label();
			this.labelTx = new System.Windows.Forms.Label();
			this.statusImage = new System.Windows.Forms.PictureBox();
			this.connectButton = new AM.Gui.Controls.TileCommandButton();
			((System.ComponentModel.ISupportInitialize)(this.statusImage)).BeginInit();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = System.Drawing.Color.Transparent;
			this.statusLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.statusLabel.Location = new System.Drawing.Point(131, 6);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(123, 13);
			this.statusLabel.TabIndex = 1;
			this.statusLabel.Text = "IdReady";
			// 
			// labelRx
			// 
			this.labelRx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelRx.BackColor = System.Drawing.Color.Transparent;
			this.labelRx.ForeColor = System.Drawing.Color.DarkGray;
			this.labelRx.Location = new System.Drawing.Point(483, 6);
			this.labelRx.Name = "labelRx";
			this.labelRx.Size = new System.Drawing.Size(102, 13);
			this.labelRx.TabIndex = 2;
			this.labelRx.Text = "Rx";
			this.labelRx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelTx
			// 
			this.labelTx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelTx.BackColor = System.Drawing.Color.Transparent;
			this.labelTx.ForeColor = System.Drawing.Color.DarkGray;
			this.labelTx.Location = new System.Drawing.Point(375, 6);
			this.labelTx.Name = "labelTx";
			this.labelTx.Size = new System.Drawing.Size(102, 13);
			this.labelTx.TabIndex = 3;
			this.labelTx.Text = "Tx";
			this.labelTx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusImage
			// 
			this.statusImage.BackColor = System.Drawing.Color.Transparent;
			this.statusImage.BackgroundImage = global::AM.Gui.Properties.Resources.IndicatorOff;
			this.statusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.statusImage.Location = new System.Drawing.Point(110, 3);
			this.statusImage.Name = "statusImage";
			this.statusImage.Size = new System.Drawing.Size(18, 19);
			this.statusImage.TabIndex = 0;
			this.statusImage.TabStop = false;
			// 
			// connectButton
			// 
			this.connectButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(52)), ((System.Byte)(73)), ((System.Byte)(35)));
			this.connectButton.CommandText = "IdGoOnline";
			this.connectButton.ForeColor = System.Drawing.Color.DarkGray;
			this.connectButton.Location = new System.Drawing.Point(2, 4);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(100, 18);
			this.connectButton.TabIndex = 4;
			// 
			// StatusBarControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::AM.Gui.Properties.Resources.StatusBarBackground;
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.labelTx);
			this.Controls.Add(this.labelRx);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.statusImage);
			this.DoubleBuffered = true;
			this.Name = "StatusBarControl";
			this.Size = new System.Drawing.Size(589, 23);
			((System.ComponentModel.ISupportInitialize)(this.statusImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
