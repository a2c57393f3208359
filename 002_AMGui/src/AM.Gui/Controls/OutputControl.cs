/*
 * Edits one output channel's digital trim, mute and polarity invert in the AM configuration
 * document, and passes each changed block to TransmitDspBlock. It also drives level meters from
 * monitor packets. chanIndex is 1-based: values 1 and 2 form a linked pair, so every edit writes
 * the same setting into OutputChannels[0] and [1], while any other value edits
 * OutputChannels[chanIndex - 1] alone. OnInitialUpdate sets up the controls, OnUpdate loads the
 * document into them, and OnSave writes them back.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Alletor.Framework.Controls;
using AM.Protocol.Dsp;
using AM.Gui.Localisation;
using AM.Services;
using AM.Protocol;
using Alletor.Framework.Dialogs;
using Alletor.Framework;
using AM.Protocol.Usb;
using AM.Protocol.Config;

namespace AM.Gui.Controls
{
	public class OutputControl : BaseDspControl
	{
		public OutputControl()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void OnInitialUpdate()
		{
			base.OnInitialUpdate();
			// SetupControls runs before the handlers are attached, so its default values never
			// reach the document or TransmitDspBlock.
			SetupControls();

			// register event handlers...
			knobTrim.ValueChanged += new EventHandler(OnVolumeChanged);
			polarityButton.Click += new EventHandler(OnInvertChanged);
			muteButton.Click += new EventHandler(OnVolumeChanged);

			if (configured)
			{
			    // Channel 3 shows a single meter, matching OnMonitorOutputPacketReceived, which
			    // drives only the left meter for it.
			    meterControlRight.Visible = chanIndex != 3;
			}

		    ChangeFormTitle();
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if(!configured)
			{
				return;
			}
		    AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
		    // Values are read from the channel at chanIndex - 1 only, even for the linked pair.
		    // For example, with chanIndex 2 the settings of OutputChannels[1] are loaded, and the
		    // handler calls below then copy them into both channels.
		    int index = chanIndex - 1;

		    // Any handler call made while the controls are being loaded returns early, so the
		    // document is not written from half-set controls.
		    blockUpdateFlag = true;

			// trim
			VolumeBlock volumeBlock = doc.OutputChannels[index].VolumeBlocks[0];
			knobTrim.Value = volumeBlock.Volume;
			muteButton.Activated = volumeBlock.Muted;

			// invert
			InvertBlock invertBlock = doc.OutputChannels[index].InvertBlocks[0];
			polarityButton.Activated = invertBlock.Invert;

			blockUpdateFlag = false;

			// Update everything
			OnInvertChanged(null, null);
			// Called directly once the flag is cleared, so the loaded values are transmitted once
			// and the volume observer is notified.
			OnVolumeChanged(null, null);
		}

		public override bool OnSave()
		{
			// Returns false without touching the document when not configured; returns true after
			// writing otherwise.
			if(!configured)
			{
				return false;
			}

			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

			// Same split as the handlers: channels 1 and 2 write both linked channels with
			// identical values.
			if ((chanIndex == 1) || (chanIndex == 2))
			{
				VolumeBlock volumeBlockLeft = doc.OutputChannels[0].VolumeBlocks[0];
				VolumeBlock volumeBlockRight = doc.OutputChannels[1].VolumeBlocks[0];

				InvertBlock invertBlockLeft = doc.OutputChannels[0].InvertBlocks[0];
				InvertBlock invertBlockRight = doc.OutputChannels[1].InvertBlocks[0];

				volumeBlockLeft.Volume = knobTrim.Value;
				volumeBlockRight.Volume = knobTrim.Value;

                volumeBlockLeft.Muted = muteButton.Activated;
                volumeBlockRight.Muted = muteButton.Activated;

				invertBlockLeft.Invert = polarityButton.Activated;
				invertBlockRight.Invert = polarityButton.Activated;
				
			}
			else
			{
				int index = chanIndex - 1;

				VolumeBlock volumeBlock = doc.OutputChannels[index].VolumeBlocks[0];
				volumeBlock.Volume = knobTrim.Value;
				volumeBlock.Muted = muteButton.Activated;

				InvertBlock invertBlock = doc.OutputChannels[index].InvertBlocks[0];
				invertBlock.Invert = polarityButton.Activated;
			}

			return true;
		}

		#region Event Handlers

		private void SetupControls()
		{
			// The designer's -48 to 0 range is replaced by the VolumeBlock limits before the
			// default value is applied.
			knobTrim.MaxValue = VolumeBlock.VOLUME_MAX;
			knobTrim.MinValue = VolumeBlock.VOLUME_MIN;
			knobTrim.Value = VolumeBlock.VOLUME_DEFAULT;
			
			polarityButton.Activated = false;

			muteButton.Activated = false;
		}

		private void OnInvertChanged(object sender, EventArgs e)
		{
			// Unlike OnVolumeChanged, this handler sends no observer notification.
			if(blockUpdateFlag) return;
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

			InvertBlock leftBlock;
			InvertBlock rightBlock;

			// which side?
			if ((chanIndex == 1) || (chanIndex == 2))
			{
				leftBlock = doc.OutputChannels[0].InvertBlocks[0];
				rightBlock = doc.OutputChannels[1].InvertBlocks[0];

				leftBlock.Invert = polarityButton.Activated;
				rightBlock.Invert = polarityButton.Activated;

				// Both halves of the pair are sent, left then right.
				TransmitDspBlock(leftBlock);
				TransmitDspBlock(rightBlock);
			}
			else
			{
				// Mono Channel
				InvertBlock invertBlock = doc.OutputChannels[chanIndex - 1].InvertBlocks[0];

				invertBlock.Invert = polarityButton.Activated;

				TransmitDspBlock(invertBlock);
			}
		}

		/// <summary>
		/// Also handles mute, since the mute button shares this handler and both values live in the
		/// same VolumeBlock.
		/// </summary>
		private void OnVolumeChanged(object sender, EventArgs e)
		{
			if(blockUpdateFlag) return;
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

			// which side?
			if ((chanIndex == 1) || (chanIndex == 2))
			{
				VolumeBlock leftBlock = doc.OutputChannels[0].VolumeBlocks[0];
				VolumeBlock rightBlock = doc.OutputChannels[1].VolumeBlocks[0];

				leftBlock.Volume = knobTrim.Value;
				leftBlock.Muted = muteButton.Activated;

				rightBlock.Volume = knobTrim.Value;
				rightBlock.Muted = muteButton.Activated;
	
				TransmitDspBlock(leftBlock);
				TransmitDspBlock(rightBlock);
			}
			else
			{
				VolumeBlock volumeBlock = doc.OutputChannels[chanIndex - 1].VolumeBlocks[0];

				volumeBlock.Volume = knobTrim.Value;
				volumeBlock.Muted = muteButton.Activated;

				TransmitDspBlock(volumeBlock);
			}	

			// notify that this has changed...
			NotifyObserver(DspBlockTypes.Volume);
		}

		#endregion

        /// <summary>
        /// Handle changes to the device connect status
        /// </summary>
        public override void OnDeviceStatusChanged(DeviceStatus status)
        {
            base.OnDeviceStatusChanged(status);

            switch (status)
            {
                case DeviceStatus.Online:
                    break;
                
                default:
                    // Any status other than Online clears both meters to zero.
                    meterControlLeft.Value = 0;
                    meterControlRight.Value = 0;
                    break;
            }
        }

        /// <summary>
        /// Handle an incoming Monitor Output packet
        /// this controls the level displayed on the meters
        /// </summary>
        public override void OnMonitorOutputPacketReceived(UsbPacketMoo packet)
        {
            // Channels 1 and 2 show line-out left and right; channel 3 shows the mono amp output
            // on the left meter. Any other chanIndex leaves the meters unchanged.
            switch (chanIndex)
            {
                case 1:
                case 2:
                    this.meterControlLeft.Value = MetreControl.ScaleInto40(packet.MonitorLineOutLeft);
                    this.meterControlLeft.UpdatePeak();

                    this.meterControlRight.Value = MetreControl.ScaleInto40(packet.MonitorLineOutRight);
                    this.meterControlRight.UpdatePeak();
                    break;

                case 3:
                    this.meterControlLeft.Value = MetreControl.ScaleInto40(packet.MonitorAmpOutMono);
                    this.meterControlLeft.UpdatePeak();
                    break;
            }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputControl));
			this.labelTrim = new System.Windows.Forms.Label();
			this.polarityButton = new AM.Gui.Controls.LedButton();
			this.meterControlLeft = new AM.Gui.Controls.MetreControl();
			this.knobTrim = new AM.Gui.Controls.KnobSmallEditorControl();
			this.muteButton = new AM.Gui.Controls.LedButton();
			this.meterControlRight = new AM.Gui.Controls.MetreControl();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// labelTrim
			// 
			this.labelTrim.BackColor = System.Drawing.Color.Transparent;
			this.labelTrim.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelTrim, "");
			this.labelTrim.Location = new System.Drawing.Point(138, 101);
			this.labelTrim.Name = "labelTrim";
			this.labelTrim.Size = new System.Drawing.Size(80, 13);
			this.labelTrim.TabIndex = 13;
			this.labelTrim.Text = "IdDigitalTrim";
			this.labelTrim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// polarityButton
			// 
			this.polarityButton.Activated = false;
			this.polarityButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("polarityButton.BackgroundImage")));
			this.polarityButton.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.polarityButton.CommandText = "IdInvert";
			this.polarityButton.Location = new System.Drawing.Point(140, 56);
			this.polarityButton.Name = "polarityButton";
			this.polarityButton.Size = new System.Drawing.Size(91, 36);
			this.polarityButton.TabIndex = 12;
			// 
			// meterControlLeft
			// 
			this.meterControlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("meterControlLeft.BackgroundImage")));
			this.meterControlLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.meterControlLeft.DrawPeak = false;
			this.meterControlLeft.Inverted = false;
			this.meterControlLeft.Location = new System.Drawing.Point(72, 44);
			this.meterControlLeft.Name = "meterControlLeft";
			this.meterControlLeft.Size = new System.Drawing.Size(25, 214);
			this.meterControlLeft.TabIndex = 18;
			this.meterControlLeft.Value = 0;
			// 
			// knobTrim
			// 
			this.knobTrim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobTrim.IsLogScale = false;
			this.knobTrim.KnobRounding = 1;
			this.knobTrim.Location = new System.Drawing.Point(158, 119);
			this.knobTrim.MaxValue = 0;
			this.knobTrim.MinValue = -48;
			this.knobTrim.Name = "knobTrim";
			this.knobTrim.Size = new System.Drawing.Size(73, 81);
			this.knobTrim.TabIndex = 19;
			this.knobTrim.Value = 0;
			// 
			// muteButton
			// 
			this.muteButton.Activated = false;
			this.muteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("muteButton.BackgroundImage")));
			this.muteButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.muteButton.CommandText = "IdMute";
			this.muteButton.Location = new System.Drawing.Point(140, 206);
			this.muteButton.Name = "muteButton";
			this.muteButton.Size = new System.Drawing.Size(91, 36);
			this.muteButton.TabIndex = 20;
			// 
			// meterControlRight
			// 
			this.meterControlRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("meterControlRight.BackgroundImage")));
			this.meterControlRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.meterControlRight.DrawPeak = false;
			this.meterControlRight.Inverted = false;
			this.meterControlRight.Location = new System.Drawing.Point(97, 44);
			this.meterControlRight.Name = "meterControlRight";
			this.meterControlRight.Size = new System.Drawing.Size(25, 214);
			this.meterControlRight.TabIndex = 21;
			this.meterControlRight.Value = 0;
			// 
			// OutputControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.Input;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.meterControlRight);
			this.Controls.Add(this.muteButton);
			this.Controls.Add(this.knobTrim);
			this.Controls.Add(this.meterControlLeft);
			this.Controls.Add(this.labelTrim);
			this.Controls.Add(this.polarityButton);
			this.Name = "OutputControl";
			this.Size = new System.Drawing.Size(292, 396);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion 

		#region Disposable Boilerplate
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelTrim;
		private AM.Gui.Controls.LedButton polarityButton;
		private AM.Gui.Controls.MetreControl meterControlLeft;
		private AM.Gui.Controls.KnobSmallEditorControl knobTrim;
		private AM.Gui.Controls.LedButton muteButton;
		private AM.Gui.Controls.MetreControl meterControlRight;
		#endregion
	}
}
