/*
 * Panel for one stereo input channel: a single trim knob drives both the left and right trim
 * blocks of that channel, and a level meter shows monitor readings. OnInitialUpdate sets the knob
 * range and only then subscribes to its changes. OnUpdate loads the knob from the left block while
 * blockUpdateFlag suppresses the change handler, then calls the handler itself to copy the value
 * to both blocks and transmit them. OnSave writes the knob value to both blocks. The meter follows
 * incoming monitor packets only while this channel is the main mixer's BGM channel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Alletor.Framework;
using AM.Protocol.Dsp;
using AM.Protocol.Config;
using AM.Protocol.Usb;
using AM.Gui;
using AM.Gui.Windows;
using AM.Services;
using AM_Configuration = AM.Protocol.Config.AM;

namespace AM.Gui.Controls
{
    /// <summary>
    /// Summary description for StereoInputControl.
    /// </summary>
    public class StereoInputControl : AM.Gui.Controls.BaseDspControl
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTrim;
        private AM.Gui.Controls.KnobSmallEditorControl knobTrim;
        private System.Windows.Forms.Timer metreTimer;
        private AM.Gui.Controls.MetreControl meterControl;

        public StereoInputControl()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();




        }


        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();


            this.SetupControls();

            // Subscribing after SetupControls means setting the default value there cannot write
            // to the document or transmit.
            knobTrim.ValueChanged += new EventHandler(OnKnobTrimChanged);

        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            // Until the base class marks the control configured, the document is not read.
            if (!configured)
            {
                return;
            }

            AM_Configuration amConfiguration = (AM_Configuration)this.Document;
            // chanIndex is 1-based: channel 1 maps to StereoChannels[0].
            int index = chanIndex - 1;
            // Suppresses OnKnobTrimChanged while the knob is loaded, so setting Value does not
            // write back or transmit mid-load.
            blockUpdateFlag = true;
            TrimBlock trimBlock = amConfiguration.StereoChannels[index].TrimBlocks[0];

            // Only the left block is read; every write path here sets both blocks to the same
            // value.
            knobTrim.Value = trimBlock.LevelTrim;

            blockUpdateFlag = false;

            // Run explicitly once loading is done: copies the knob value into both blocks,
            // notifies the observer and sends both blocks to the device.
            this.OnKnobTrimChanged(null, null);

        }

        public override bool OnSave()
        {
            if (!configured)
            {
                // Reports nothing saved when the control has not been configured.
                return false;
            }

            AM_Configuration amConfiguration = (AM_Configuration)this.Document;
            int index = chanIndex - 1;
            TrimBlock trimBlockLeft = amConfiguration.StereoChannels[index].TrimBlocks[0];
            TrimBlock trimBlockRight = amConfiguration.StereoChannels[index].TrimBlocks[1];

            // Left and right always receive the same value, keeping the stereo pair matched.
            trimBlockLeft.LevelTrim = knobTrim.Value;
            trimBlockRight.LevelTrim = knobTrim.Value;

            return true;
        }

        #region Misc
        /// <summary>
        /// Is called from OnInitialUpdate to set the range of the trim knob.
        /// </summary>
        private void SetupControls()
        {
            // Replaces the designer's -96 to 12 range and initial value with the TrimBlock
            // constants.
            this.knobTrim.MaxValue = TrimBlock.TRIM_MAX;
            this.knobTrim.MinValue = TrimBlock.TRIM_MIN;
            this.knobTrim.Value = TrimBlock.TRIM_DEFAULT;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKnobTrimChanged(object sender, EventArgs e)
        {
            // True only while OnUpdate is loading the knob from the document.
            if (blockUpdateFlag)
            {
                return;
            }
            AM_Configuration amConfiguration = (AM_Configuration)this.Document;

            TrimBlock trimBlockLeft = amConfiguration.StereoChannels[chanIndex - 1].TrimBlocks[0];
            TrimBlock trimBlockRight = amConfiguration.StereoChannels[chanIndex - 1].TrimBlocks[1];

            trimBlockLeft.LevelTrim = knobTrim.Value;
            trimBlockRight.LevelTrim = knobTrim.Value;

            // Observers are notified before either block is transmitted.
            NotifyObserver(DspBlockTypes.Trim);


            // Each block goes out as its own transmission, left first, then right.
            this.TransmitDspBlock(trimBlockLeft);
            this.TransmitDspBlock(trimBlockRight);


        }


        /// <param name="status"></param>
        public override void OnDeviceStatusChanged(DeviceStatus status)
        {
            base.OnDeviceStatusChanged(status);

            // Any status other than Online, Determining included, drops the meter to zero.
            switch (status)
            {
                case DeviceStatus.Online:
                    break;
                default:
                    this.meterControl.Value = 0.0;
                    break;
            }
        }


        /// <param name="packet"></param>
        public override void OnMonitorInputPacketReceived(UsbPacketMoi packet)
        {
            double lastReading;

            // Reaches through the main window's mixer to read the selected BGM channel and
            // compares it with this panel's 1-based channel number.
            if ((int)((FrameWindow)WinformsApplication.FrameWindow).mainMixerControl.mainStereoInputControl1.BgmChannel == chanIndex)
            {
                lastReading = packet.MonitorStereoIn;

            }
            else
            {
                // Channels that are not the BGM channel are fed a reading of -100 instead of the
                // packet value.
                lastReading = -100;
            }

            // The raw reading passes through MetreControl.ScaleInto40 before it is shown.
            this.meterControl.Value = MetreControl.ScaleInto40(lastReading);

            this.meterControl.UpdatePeak();
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StereoInputControl));
            this.labelTrim = new System.Windows.Forms.Label();
            this.metreTimer = new System.Windows.Forms.Timer(this.components);
            this.knobTrim = new AM.Gui.Controls.KnobSmallEditorControl();
            this.meterControl = new AM.Gui.Controls.MetreControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTrim
            // 
            this.labelTrim.AutoSize = true;
            this.labelTrim.BackColor = System.Drawing.Color.Transparent;
            this.labelTrim.ForeColor = System.Drawing.Color.White;
            this.staticControlExtender.SetLocalisationId(this.labelTrim, "");
            this.labelTrim.Location = new System.Drawing.Point(125, 39);
            this.labelTrim.Name = "labelTrim";
            this.labelTrim.Size = new System.Drawing.Size(65, 13);
            this.labelTrim.TabIndex = 3;
            this.labelTrim.Text = "IdDigitalTrim";
            // 
            // metreTimer
            // 
            this.metreTimer.Interval = 50;
            // 
            // knobTrim
            // 
            this.knobTrim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobTrim.IsLogScale = false;
            this.knobTrim.KnobRounding = 1;
            this.knobTrim.Location = new System.Drawing.Point(128, 62);
            this.knobTrim.MaxValue = 12;
            this.knobTrim.MinValue = -96;
            this.knobTrim.Name = "knobTrim";
            this.knobTrim.Size = new System.Drawing.Size(73, 81);
            this.knobTrim.TabIndex = 4;
            this.knobTrim.Value = 12;
            // 
            // meterControl
            // 
            this.meterControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("meterControl.BackgroundImage")));
            this.meterControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.meterControl.DrawPeak = false;
            this.meterControl.Inverted = false;
            this.meterControl.Location = new System.Drawing.Point(143, 162);
            this.meterControl.Name = "meterControl";
            this.meterControl.Size = new System.Drawing.Size(25, 197);
            this.meterControl.TabIndex = 5;
            this.meterControl.Value = 0;
            // 
            // StereoInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.Input;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.meterControl);
            this.Controls.Add(this.knobTrim);
            this.Controls.Add(this.labelTrim);
            this.Name = "StereoInputControl";
            this.Size = new System.Drawing.Size(292, 396);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
