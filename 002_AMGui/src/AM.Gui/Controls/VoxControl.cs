/*
 * Edits a document's VOX monitoring settings through one threshold knob and eight mic/line
 * buttons, each button standing for one bit of a channel mask byte. OnInitialUpdate sets the knob
 * range and wires the events. After that, each knob change or button click writes the new value
 * into the document's parameters, marks the document modified and sends that parameter's write
 * packet over USB straight away. OnUpdate goes the other way, loading the document's values into
 * the controls, and OnSave copies the controls back into the document without sending anything.
 * GetVoxMask is the one place where the eight button states are folded into the mask.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Alletor.Framework;
using Alletor.Framework.Config;

using AM.Protocol;
using AM.Protocol.Dsp;
using AM.Protocol.Parameters;
using AM.Gui.Properties;

namespace AM.Gui.Controls
{
	public class VoxControl : AM.Gui.Controls.BaseParamControl
	{

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// micLine1 to micLine8 map in order to VOX_MONITOR_CHAN1 to VOX_MONITOR_CHAN8, both in
		/// GetVoxMask and in OnUpdate.
		/// </summary>
		private AM.Gui.Controls.LedButton micLine1;
		private AM.Gui.Controls.LedButton micLine2;
		private AM.Gui.Controls.LedButton micLine3;
		private AM.Gui.Controls.LedButton micLine4;
		private AM.Gui.Controls.LedButton micLine5;
		private AM.Gui.Controls.LedButton micLine6;
		private AM.Gui.Controls.LedButton micLine7;
		private AM.Gui.Controls.LedButton micLine8;
		private System.Windows.Forms.Label labeldB;
		private System.Windows.Forms.Label labelThreshold;
		private KnobSmallEditorControl voxThreshold;

		public VoxControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();
            // Only the first four buttons are cleared here; the other four keep the state
            // InitializeComponent gave them, which is also false.
            micLine1.Activated = false;
            micLine2.Activated = false;
            micLine3.Activated = false;
            micLine4.Activated = false;

            // All eight buttons share one handler, which rebuilds the whole mask rather than
            // flipping a single bit.
            micLine1.Click += new System.EventHandler(OnMicLineClick);
            micLine2.Click += new System.EventHandler(OnMicLineClick);
            micLine3.Click += new System.EventHandler(OnMicLineClick);
            micLine4.Click += new System.EventHandler(OnMicLineClick);
            micLine5.Click += new System.EventHandler(OnMicLineClick);
            micLine6.Click += new System.EventHandler(OnMicLineClick);
            micLine7.Click += new System.EventHandler(OnMicLineClick);
            micLine8.Click += new System.EventHandler(OnMicLineClick);

            // These limits replace the -48 to 0 range set in InitializeComponent.
            voxThreshold.MinValue = ParamVoxMonitorSigLevel.VOX_MONITOR_SIGLEVEL_MIN;
            voxThreshold.MaxValue = ParamVoxMonitorSigLevel.VOX_MONITOR_SIGLEVEL_MAX;
            voxThreshold.Value = ParamVoxMonitorSigLevel.VOX_MONITOR_SIGLEVEL_DEFAULT;
            // The handler is attached only after the default value is set, so loading the default
            // neither writes to the document nor sends a packet.
            voxThreshold.ValueChanged += new EventHandler(OnVoxThresholdChanged);
        }

        void OnVoxThresholdChanged(object sender, EventArgs e)
        {
            // The explicit cast throws InvalidCastException if Document is not an
            // AM.Protocol.Config.AM.
            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            doc.Parameters.VoxMonitorSigLevel.VoxMonitorSignalLevel = voxThreshold.Value;
            doc.IsModified = true;

            // The packet is built after the level is stored, so it carries the new value.
            TransmitUsbParameter(doc.Parameters.VoxMonitorSigLevel.GetParamWritePacket());
        }

        void OnMicLineClick(object sender, EventArgs e)
        {
            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            // sender is ignored; the mask is read from all eight buttons as they stand when the
            // handler runs.
            doc.Parameters.VoxMonitorChannels.VoxMonitorChannels = GetVoxMask();
            doc.IsModified = true;

            TransmitUsbParameter(doc.Parameters.VoxMonitorChannels.GetParamWritePacket());
        }

        public override void OnUpdate()
        {

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

            voxThreshold.Value = doc.Parameters.VoxMonitorSigLevel.VoxMonitorSignalLevel;

            // Example: a mask with only the CHAN1 and CHAN3 bits set turns on micLine1 and
            // micLine3 and turns off the other six.
            byte voxMask = doc.Parameters.VoxMonitorChannels.VoxMonitorChannels;
            micLine1.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN1) != 0;
            micLine2.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN2) != 0;
            micLine3.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN3) != 0;
            micLine4.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN4) != 0;
            micLine5.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN5) != 0;
            micLine6.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN6) != 0;
            micLine7.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN7) != 0;
            micLine8.Activated = (voxMask & ParamVoxMonitorChannels.VOX_MONITOR_CHAN8) != 0;

            // The base update runs only after every control has been filled from the document.
            base.OnUpdate();
        }

        public override bool OnSave()
        {
            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

            // Unlike the event handlers, this sets neither IsModified nor sends a packet, and it
            // always returns true.
            doc.Parameters.VoxMonitorSigLevel.VoxMonitorSignalLevel = voxThreshold.Value;
            doc.Parameters.VoxMonitorChannels.VoxMonitorChannels = GetVoxMask();

            return true;
        }

        private byte GetVoxMask()
        {
            // Starting at zero means a mask of 0 when no button is active; each active button ORs
            // in its own channel bit.
            byte mask = 0;
            if (micLine1.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN1;
            if (micLine2.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN2;
            if (micLine3.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN3;
            if (micLine4.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN4;
            if (micLine5.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN5;
            if (micLine6.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN6;
            if (micLine7.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN7;
            if (micLine8.Activated) mask |= ParamVoxMonitorChannels.VOX_MONITOR_CHAN8;
            return mask;
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoxControl));
            this.labeldB = new System.Windows.Forms.Label();
            this.labelThreshold = new System.Windows.Forms.Label();
            this.voxThreshold = new AM.Gui.Controls.KnobSmallEditorControl();
            this.micLine8 = new AM.Gui.Controls.LedButton();
            this.micLine7 = new AM.Gui.Controls.LedButton();
            this.micLine6 = new AM.Gui.Controls.LedButton();
            this.micLine5 = new AM.Gui.Controls.LedButton();
            this.micLine4 = new AM.Gui.Controls.LedButton();
            this.micLine3 = new AM.Gui.Controls.LedButton();
            this.micLine2 = new AM.Gui.Controls.LedButton();
            this.micLine1 = new AM.Gui.Controls.LedButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labeldB
            // 
            this.labeldB.AutoSize = true;
            this.labeldB.BackColor = System.Drawing.Color.Transparent;
            this.labeldB.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labeldB, string.Empty);
            this.labeldB.Location = new System.Drawing.Point(175, 90);
            this.labeldB.Name = "labeldB";
            this.labeldB.Size = new System.Drawing.Size(29, 13);
            this.labeldB.TabIndex = 2;
            this.labeldB.Text = "IddB";
            // 
            // labelThreshold
            // 
            this.labelThreshold.AutoSize = true;
            this.labelThreshold.BackColor = System.Drawing.Color.Transparent;
            this.labelThreshold.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelThreshold, string.Empty);
            this.labelThreshold.Location = new System.Drawing.Point(175, 50);
            this.labelThreshold.Name = "labelThreshold";
            this.labelThreshold.Size = new System.Drawing.Size(81, 13);
            this.labelThreshold.TabIndex = 0;
            this.labelThreshold.Text = "IdVoxThreshold";
            // 
            // voxThreshold
            // 
            this.voxThreshold.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.voxThreshold.IsLogScale = false;
            this.voxThreshold.KnobRounding = 1;
            this.voxThreshold.Location = new System.Drawing.Point(113, 30);
            this.voxThreshold.MaxValue = 0D;
            this.voxThreshold.MinValue = -48D;
            this.voxThreshold.Name = "voxThreshold";
            this.voxThreshold.Size = new System.Drawing.Size(73, 81);
            this.voxThreshold.TabIndex = 11;
            this.voxThreshold.Value = 0D;
            // 
            // micLine8
            // 
            this.micLine8.Activated = false;
            this.micLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine8.BackgroundImage")));
            this.micLine8.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine8.CommandText = "IdMicLine8";
            this.micLine8.Location = new System.Drawing.Point(110, 410);
            this.micLine8.Name = "micLine8";
            this.micLine8.Size = new System.Drawing.Size(160, 36);
            this.micLine8.TabIndex = 10;
            this.micLine8.TabStop = false;
            // 
            // micLine7
            // 
            this.micLine7.Activated = false;
            this.micLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine7.BackgroundImage")));
            this.micLine7.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine7.CommandText = "IdMicLine7";
            this.micLine7.Location = new System.Drawing.Point(110, 370);
            this.micLine7.Name = "micLine7";
            this.micLine7.Size = new System.Drawing.Size(160, 36);
            this.micLine7.TabIndex = 9;
            this.micLine7.TabStop = false;
            // 
            // micLine6
            // 
            this.micLine6.Activated = false;
            this.micLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine6.BackgroundImage")));
            this.micLine6.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine6.CommandText = "IdMicLine6";
            this.micLine6.Location = new System.Drawing.Point(110, 330);
            this.micLine6.Name = "micLine6";
            this.micLine6.Size = new System.Drawing.Size(160, 36);
            this.micLine6.TabIndex = 8;
            this.micLine6.TabStop = false;
            // 
            // micLine5
            // 
            this.micLine5.Activated = false;
            this.micLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine5.BackgroundImage")));
            this.micLine5.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine5.CommandText = "IdMicLine5";
            this.micLine5.Location = new System.Drawing.Point(110, 290);
            this.micLine5.Name = "micLine5";
            this.micLine5.Size = new System.Drawing.Size(160, 36);
            this.micLine5.TabIndex = 7;
            this.micLine5.TabStop = false;
            // 
            // micLine4
            // 
            this.micLine4.Activated = false;
            this.micLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine4.BackgroundImage")));
            this.micLine4.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine4.CommandText = "IdMicLine4";
            this.micLine4.Location = new System.Drawing.Point(110, 250);
            this.micLine4.Name = "micLine4";
            this.micLine4.Size = new System.Drawing.Size(160, 36);
            this.micLine4.TabIndex = 6;
            this.micLine4.TabStop = false;
            // 
            // micLine3
            // 
            this.micLine3.Activated = false;
            this.micLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine3.BackgroundImage")));
            this.micLine3.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine3.CommandText = "IdMicLine3";
            this.micLine3.Location = new System.Drawing.Point(110, 210);
            this.micLine3.Name = "micLine3";
            this.micLine3.Size = new System.Drawing.Size(160, 36);
            this.micLine3.TabIndex = 5;
            this.micLine3.TabStop = false;
            // 
            // micLine2
            // 
            this.micLine2.Activated = false;
            this.micLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine2.BackgroundImage")));
            this.micLine2.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine2.CommandText = "IdMicLine2";
            this.micLine2.Location = new System.Drawing.Point(110, 170);
            this.micLine2.Name = "micLine2";
            this.micLine2.Size = new System.Drawing.Size(160, 36);
            this.micLine2.TabIndex = 4;
            this.micLine2.TabStop = false;
            // 
            // micLine1
            // 
            this.micLine1.Activated = false;
            this.micLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("micLine1.BackgroundImage")));
            this.micLine1.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.micLine1.CommandText = "IdMicLine1";
            this.micLine1.Location = new System.Drawing.Point(110, 130);
            this.micLine1.Name = "micLine1";
            this.micLine1.Size = new System.Drawing.Size(160, 36);
            this.micLine1.TabIndex = 3;
            this.micLine1.TabStop = false;
            // 
            // VoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = global::AM.Gui.Properties.Resources.Vox;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelThreshold);
            this.Controls.Add(this.labeldB);
            this.Controls.Add(this.voxThreshold);
            this.Controls.Add(this.micLine8);
            this.Controls.Add(this.micLine7);
            this.Controls.Add(this.micLine6);
            this.Controls.Add(this.micLine5);
            this.Controls.Add(this.micLine4);
            this.Controls.Add(this.micLine3);
            this.Controls.Add(this.micLine2);
            this.Controls.Add(this.micLine1);
            this.Name = "VoxControl";
            this.Size = new System.Drawing.Size(365, 481);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
