/*
 * Shows a live diagnostics panel: a timer started in OnInitialUpdate fires every 2000 ms and
 * copies the heartbeat counts of five device services, plus packet and IO counters read from
 * DeviceStatusData.DeviceInfoSet, into read-only edit boxes. The boxes show the "--" placeholder
 * until the first tick. A reset button calls DeviceStatusData.Reset, and the new numbers appear on
 * a later tick. OnClose stops the timer, and Dispose releases it through the components container.
 */
using System;
using Alletor.Framework.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Services;
using AM.Protocol;

namespace AM.Gui.Controls
{
	public class ServiceStatusControl : BaseContentControl
	{
		private System.ComponentModel.IContainer components;
		private AM.Gui.Controls.BackPanelControl backPanelControl1;
		private Alletor.Framework.Controls.EditControl textComms;
		private System.Windows.Forms.Label labelComms;
		private System.Windows.Forms.Label labelHeartBeats;
		private Alletor.Framework.Controls.EditControl textMonitoring;
		private System.Windows.Forms.Label labelMonitoring;
		private Alletor.Framework.Controls.EditControl textStatus;
		private System.Windows.Forms.Label labelStatus;
		private Alletor.Framework.Controls.EditControl textTimeouts;
		private System.Windows.Forms.Label labelTimeouts;
		private Alletor.Framework.Controls.EditControl textTransmitted;
		private System.Windows.Forms.Label labelTransmitted;
		private System.Windows.Forms.Label labelPackets;
		private Alletor.Framework.Controls.EditControl textReceived;
		private System.Windows.Forms.Label labelReceived;
		/// <summary>
		/// Built with the components container in InitializeComponent, so disposing components also
		/// disposes this timer.
		/// </summary>
		private System.Windows.Forms.Timer pollTimer;
		private Alletor.Framework.Controls.EditControl textSync;
		private System.Windows.Forms.Label labelSync;
		private Alletor.Framework.Controls.EditControl textNV;
		private System.Windows.Forms.Label labelNV;
		private AM.Gui.Controls.TileCommandButton resetButton;

		public ServiceStatusControl()
		{
			InitializeComponent();
		}

		public override void OnInitialUpdate()
		{
			base.OnInitialUpdate();

			// The handler only calls Reset and clears the button's selected look; the boxes keep
			// their old numbers until the next tick, which can be up to two seconds away.
			resetButton.Click += new EventHandler( delegate
			{
				DeviceStatusData.Reset();
				resetButton.IsSelected = false;
			});

			// The handler is attached here rather than in the constructor, so ticks begin only
			// once the framework has run the initial update.
			pollTimer.Tick += new EventHandler(OnPollTimerTick);
			pollTimer.Start();
		}

		public override void OnClose(CancelEventArgs e)
		{
			// The timer is stopped before the base close runs, so no tick writes to the boxes
			// while the control is closing.
			pollTimer.Stop();
			base.OnClose(e);
		}

		void OnPollTimerTick(object sender, EventArgs e)
		{
			// Each service is fetched again on every tick instead of being held in a field, so the
			// boxes follow whatever instance the manager returns at that moment.
			IService commsService = WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>();
			this.textComms.Text = commsService.HeartBeats.ToString();
			IService monitoringService = WinformsApplication.ServiceControlManager.GetService<DeviceMonitorService>();
			this.textMonitoring.Text = monitoringService.HeartBeats.ToString();
			IService statusService = WinformsApplication.ServiceControlManager.GetService<DeviceStatusService>();
			this.textStatus.Text = statusService.HeartBeats.ToString();
			IService syncService = WinformsApplication.ServiceControlManager.GetService<DeviceSyncService>();
			this.textSync.Text = syncService.HeartBeats.ToString();
			IService nvService = WinformsApplication.ServiceControlManager.GetService<DeviceNonVolatileSchedulerService>();
			this.textNV.Text = nvService.HeartBeats.ToString();
			
			this.textReceived.Text = DeviceStatusData.DeviceInfoSet.ReceivedPackets.ToString();
			this.textTransmitted.Text = DeviceStatusData.DeviceInfoSet.SentPackets.ToString();
			// Every label is padded to the same width and textTimeouts uses the fixed-width
			// Courier New font, so the colons line up in one column; the \r\n endings give the
			// multiline box its line breaks.
			this.textTimeouts.Text = string.Format(
				"Command Queue Size : {0} \r\n" +
				"USB IO Max Retries : {1} \r\n" +
				"Auto Offline Count : {2} \r\n" +
				"Last IO Retries    : {3} \r\n" +
				"Highest IO Retries : {4} \r\n" +
				"Failed Reads       : {5} \r\n" +
				"Failed Writes      : {6} \r\n" +
				"Bogus Read Packets : {7} \r\n",
				DeviceStatusData.DeviceInfoSet.QueueSize.ToString(),
				DeviceStatusData.DeviceInfoSet.MaxRetry.ToString(),
				DeviceStatusData.DeviceInfoSet.OfflineCount.ToString(),
				DeviceStatusData.DeviceInfoSet.LastRetryCount.ToString(),
				DeviceStatusData.DeviceInfoSet.MaxRetryCount.ToString(),
				DeviceStatusData.DeviceInfoSet.FailedReads.ToString(),
				DeviceStatusData.DeviceInfoSet.FailedWrites.ToString(),
				DeviceStatusData.DeviceInfoSet.BogusPackets.ToString()
				);
		}

		protected override void Dispose(bool disposing)
		{
			// components owns pollTimer, so this is where the timer is released.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.backPanelControl1 = new AM.Gui.Controls.BackPanelControl();
			this.textComms = new Alletor.Framework.Controls.EditControl();
			this.labelComms = new System.Windows.Forms.Label();
			this.labelHeartBeats = new System.Windows.Forms.Label();
			this.textMonitoring = new Alletor.Framework.Controls.EditControl();
			this.labelMonitoring = new System.Windows.Forms.Label();
			this.textStatus = new Alletor.Framework.Controls.EditControl();
			this.labelStatus = new System.Windows.Forms.Label();
			this.textTimeouts = new Alletor.Framework.Controls.EditControl();
			this.labelTimeouts = new System.Windows.Forms.Label();
			this.textTransmitted = new Alletor.Framework.Controls.EditControl();
			this.labelTransmitted = new System.Windows.Forms.Label();
			this.labelPackets = new System.Windows.Forms.Label();
			this.textReceived = new Alletor.Framework.Controls.EditControl();
			this.labelReceived = new System.Windows.Forms.Label();
			this.pollTimer = new System.Windows.Forms.Timer(this.components);
			this.textSync = new Alletor.Framework.Controls.EditControl();
			this.labelSync = new System.Windows.Forms.Label();
			this.textNV = new Alletor.Framework.Controls.EditControl();
			this.labelNV = new System.Windows.Forms.Label();
			this.resetButton = new AM.Gui.Controls.TileCommandButton();
			
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			
			this.backPanelControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.backPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backPanelControl1.Location = new System.Drawing.Point(0, 0);
			this.backPanelControl1.Name = "backPanelControl1";
			this.backPanelControl1.Size = new System.Drawing.Size(379, 474);
			this.backPanelControl1.TabIndex = 0;
			
			this.textComms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textComms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textComms.Editable = false;
			this.textComms.FieldName = "";
			this.textComms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textComms.Location = new System.Drawing.Point(181, 49);
			this.textComms.Name = "textComms";
			this.textComms.ReadOnly = true;
			this.textComms.Required = false;
			this.textComms.Size = new System.Drawing.Size(170, 20);
			this.textComms.TabIndex = 3;
			this.textComms.Text = "--";
			this.textComms.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelComms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelComms.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelComms, "");
			this.labelComms.Location = new System.Drawing.Point(41, 51);
			this.labelComms.Name = "labelComms";
			this.labelComms.Size = new System.Drawing.Size(123, 18);
			this.labelComms.TabIndex = 2;
			this.labelComms.Text = "IdCommsService";
			
			this.labelHeartBeats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelHeartBeats.ForeColor = System.Drawing.Color.Gainsboro;
			this.staticControlExtender.SetLocalisationId(this.labelHeartBeats, "");
			this.labelHeartBeats.Location = new System.Drawing.Point(27, 22);
			this.labelHeartBeats.Name = "labelHeartBeats";
			this.labelHeartBeats.Size = new System.Drawing.Size(244, 18);
			this.labelHeartBeats.TabIndex = 1;
			this.labelHeartBeats.Text = "IdServiceHeartBeats";
			this.labelHeartBeats.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			this.textMonitoring.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textMonitoring.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textMonitoring.Editable = false;
			this.textMonitoring.FieldName = "";
			this.textMonitoring.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textMonitoring.Location = new System.Drawing.Point(181, 75);
			this.textMonitoring.Name = "textMonitoring";
			this.textMonitoring.ReadOnly = true;
			this.textMonitoring.Required = false;
			this.textMonitoring.Size = new System.Drawing.Size(170, 20);
			this.textMonitoring.TabIndex = 5;
			this.textMonitoring.Text = "--";
			this.textMonitoring.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelMonitoring.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelMonitoring.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMonitoring, "");
			this.labelMonitoring.Location = new System.Drawing.Point(41, 77);
			this.labelMonitoring.Name = "labelMonitoring";
			this.labelMonitoring.Size = new System.Drawing.Size(123, 18);
			this.labelMonitoring.TabIndex = 4;
			this.labelMonitoring.Text = "IdMonitoringService";
			
			this.textStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textStatus.Editable = false;
			this.textStatus.FieldName = "";
			this.textStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textStatus.Location = new System.Drawing.Point(181, 101);
			this.textStatus.Name = "textStatus";
			this.textStatus.ReadOnly = true;
			this.textStatus.Required = false;
			this.textStatus.Size = new System.Drawing.Size(170, 20);
			this.textStatus.TabIndex = 7;
			this.textStatus.Text = "--";
			this.textStatus.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelStatus.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelStatus, "");
			this.labelStatus.Location = new System.Drawing.Point(41, 103);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(123, 18);
			this.labelStatus.TabIndex = 6;
			this.labelStatus.Text = "IdDeviceStatusService";
			
			this.textTimeouts.AcceptsReturn = true;
			this.textTimeouts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textTimeouts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textTimeouts.Editable = false;
			this.textTimeouts.FieldName = "";
			this.textTimeouts.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textTimeouts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textTimeouts.Location = new System.Drawing.Point(44, 281);
			this.textTimeouts.Multiline = true;
			this.textTimeouts.Name = "textTimeouts";
			this.textTimeouts.ReadOnly = true;
			this.textTimeouts.Required = false;
			this.textTimeouts.Size = new System.Drawing.Size(307, 135);
			this.textTimeouts.TabIndex = 16;
			this.textTimeouts.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelTimeouts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelTimeouts.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelTimeouts, "");
			this.labelTimeouts.Location = new System.Drawing.Point(41, 260);
			this.labelTimeouts.Name = "labelTimeouts";
			this.labelTimeouts.Size = new System.Drawing.Size(123, 18);
			this.labelTimeouts.TabIndex = 15;
			this.labelTimeouts.Text = "IdReadWriteTimeouts";
			
			this.textTransmitted.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textTransmitted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textTransmitted.Editable = false;
			this.textTransmitted.FieldName = "";
			this.textTransmitted.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textTransmitted.Location = new System.Drawing.Point(181, 232);
			this.textTransmitted.Name = "textTransmitted";
			this.textTransmitted.ReadOnly = true;
			this.textTransmitted.Required = false;
			this.textTransmitted.Size = new System.Drawing.Size(170, 20);
			this.textTransmitted.TabIndex = 14;
			this.textTransmitted.Text = "--";
			this.textTransmitted.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelTransmitted.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelTransmitted.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelTransmitted, "");
			this.labelTransmitted.Location = new System.Drawing.Point(41, 234);
			this.labelTransmitted.Name = "labelTransmitted";
			this.labelTransmitted.Size = new System.Drawing.Size(123, 18);
			this.labelTransmitted.TabIndex = 13;
			this.labelTransmitted.Text = "IdTransmitted";
			
			this.labelPackets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelPackets.ForeColor = System.Drawing.Color.Gainsboro;
			this.staticControlExtender.SetLocalisationId(this.labelPackets, "");
			this.labelPackets.Location = new System.Drawing.Point(27, 180);
			this.labelPackets.Name = "labelPackets";
			this.labelPackets.Size = new System.Drawing.Size(269, 18);
			this.labelPackets.TabIndex = 10;
			this.labelPackets.Text = "IdPackets";
			this.labelPackets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			this.textReceived.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textReceived.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textReceived.Editable = false;
			this.textReceived.FieldName = "";
			this.textReceived.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textReceived.Location = new System.Drawing.Point(181, 206);
			this.textReceived.Name = "textReceived";
			this.textReceived.ReadOnly = true;
			this.textReceived.Required = false;
			this.textReceived.Size = new System.Drawing.Size(170, 20);
			this.textReceived.TabIndex = 12;
			this.textReceived.Text = "--";
			this.textReceived.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelReceived.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelReceived.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelReceived, "");
			this.labelReceived.Location = new System.Drawing.Point(41, 208);
			this.labelReceived.Name = "labelReceived";
			this.labelReceived.Size = new System.Drawing.Size(123, 18);
			this.labelReceived.TabIndex = 11;
			this.labelReceived.Text = "IdReceived";
			
			this.pollTimer.Interval = 2000;
			
			this.textSync.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textSync.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textSync.Editable = false;
			this.textSync.FieldName = "";
			this.textSync.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textSync.Location = new System.Drawing.Point(181, 127);
			this.textSync.Name = "textSync";
			this.textSync.ReadOnly = true;
			this.textSync.Required = false;
			this.textSync.Size = new System.Drawing.Size(170, 20);
			this.textSync.TabIndex = 9;
			this.textSync.Text = "--";
			this.textSync.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelSync.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelSync.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelSync, "");
			this.labelSync.Location = new System.Drawing.Point(41, 129);
			this.labelSync.Name = "labelSync";
			this.labelSync.Size = new System.Drawing.Size(123, 18);
			this.labelSync.TabIndex = 8;
			this.labelSync.Text = "IdDeviceSyncService";
			
			this.textNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(68)))), ((int)(((byte)(67)))));
			this.textNV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textNV.Editable = false;
			this.textNV.FieldName = "";
			this.textNV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(131)))), ((int)(((byte)(222)))));
			this.textNV.Location = new System.Drawing.Point(181, 153);
			this.textNV.Name = "textNV";
			this.textNV.ReadOnly = true;
			this.textNV.Required = false;
			this.textNV.Size = new System.Drawing.Size(170, 20);
			this.textNV.TabIndex = 18;
			this.textNV.Text = "--";
			this.textNV.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			
			this.labelNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(75)))), ((int)(((byte)(74)))));
			this.labelNV.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelNV, "");
			this.labelNV.Location = new System.Drawing.Point(41, 155);
			this.labelNV.Name = "labelNV";
			this.labelNV.Size = new System.Drawing.Size(123, 18);
			this.labelNV.TabIndex = 17;
			this.labelNV.Text = "IdNonVolitileScheduling";
			
			this.resetButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(73)))), ((int)(((byte)(35)))));
			this.resetButton.CommandText = "Reset Statistics";
			this.resetButton.ForeColor = System.Drawing.Color.White;
			this.resetButton.Location = new System.Drawing.Point(118, 428);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(142, 18);
			this.resetButton.TabIndex = 19;
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.textNV);
			this.Controls.Add(this.labelNV);
			this.Controls.Add(this.textSync);
			this.Controls.Add(this.labelSync);
			this.Controls.Add(this.textTimeouts);
			this.Controls.Add(this.labelTimeouts);
			this.Controls.Add(this.textTransmitted);
			this.Controls.Add(this.labelTransmitted);
			this.Controls.Add(this.labelPackets);
			this.Controls.Add(this.textReceived);
			this.Controls.Add(this.labelReceived);
			this.Controls.Add(this.textStatus);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.textMonitoring);
			this.Controls.Add(this.labelMonitoring);
			this.Controls.Add(this.labelHeartBeats);
			this.Controls.Add(this.textComms);
			this.Controls.Add(this.labelComms);
			this.Controls.Add(this.backPanelControl1);
			
			this.Name = "ServiceStatusControl";
			this.Size = new System.Drawing.Size(379, 474);
			
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
