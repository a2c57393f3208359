using System;
using System.Windows.Forms;

using AM.Protocol.Dsp;
using AM.Protocol.Usb;
using AM.Services;
using AM_Configuration = AM.Protocol.Config.AM;

namespace AM.Gui.Controls
{
    /// <summary>
    /// The input stage of one mic/line channel: digital trim, polarity invert and the input metre.
    /// </summary>
    public class MicLineInputControl : BaseDspControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTrim;
        private AM.Gui.Controls.KnobSmallEditorControl knobTrim;
        private AM.Gui.Controls.LedButton polarityButton;
        private AM.Gui.Controls.MetreControl meterControl;

        public MicLineInputControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();

            this.SetupControls();

            knobTrim.ValueChanged += new EventHandler(OnKnobTrimChanged);
            polarityButton.Click += new EventHandler(OnInvertChanged);

            ChangeFormTitle();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if (!configured)
            {
                return;
            }

            // chanIndex is 1-based, while MicLineChannels is indexed from 0, so channel 1 reads
            // slot 0.
            MicLineChannelAM channel = ((AM_Configuration)this.Document).MicLineChannels[chanIndex - 1];

            // While the flag is set, the trim and polarity handlers return at once. Loading values
            // into the controls therefore neither marks the document modified nor sends blocks to
            // the device.
            blockUpdateFlag = true;
            knobTrim.Value = channel.TrimBlocks[0].LevelTrim;
            polarityButton.Activated = channel.InvertBlocks[0].Invert;
            blockUpdateFlag = false;
        }

        public override bool OnSave()
        {
            if (!configured)
            {
                return false;
            }

            MicLineChannelAM channel = ((AM_Configuration)this.Document).MicLineChannels[chanIndex - 1];

            channel.TrimBlocks[0].LevelTrim = knobTrim.Value;
            channel.InvertBlocks[0].Invert = polarityButton.Activated;

            return true;
        }

        #region Misc

        /// <summary>
        /// Is called from OnInitialUpdate to set the range of the trim knob.
        /// </summary>
        private void SetupControls()
        {
            // These limits replace the range set in InitializeComponent, so the TrimBlock
            // constants decide what the knob allows.
            this.knobTrim.MaxValue = TrimBlock.TRIM_MAX;
            this.knobTrim.MinValue = TrimBlock.TRIM_MIN;
            this.knobTrim.Value = TrimBlock.TRIM_DEFAULT;

            this.polarityButton.Activated = false;
        }

        /// <summary>
        /// Writes the trim into the document and sends it to the device.
        /// </summary>
        private void OnKnobTrimChanged(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM_Configuration amConfiguration = (AM_Configuration)this.Document;
            TrimBlock trimBlock = amConfiguration.MicLineChannels[chanIndex - 1].TrimBlocks[0];

            // the knob also reports when its edit box is validated unchanged (e.g. on closing)
            if (trimBlock.LevelTrim == knobTrim.Value)
            {
                return;
            }

            trimBlock.LevelTrim = knobTrim.Value;
            // Only a real change reaches this point, so an unchanged edit box never marks the
            // document as modified.
            amConfiguration.IsModified = true;

            // Observers are told before the block goes to the device. Both steps use the block
            // already updated in the document.
            NotifyObserver(DspBlockTypes.Trim);
            this.TransmitDspBlock(trimBlock);
        }

        /// <summary>
        /// Writes the polarity into the document and sends it to the device.
        /// </summary>
        private void OnInvertChanged(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM_Configuration amConfiguration = (AM_Configuration)this.Document;
            InvertBlock invertBlock = amConfiguration.MicLineChannels[chanIndex - 1].InvertBlocks[0];

            invertBlock.Invert = polarityButton.Activated;
            amConfiguration.IsModified = true;

            NotifyObserver(DspBlockTypes.Inverter);
            this.TransmitDspBlock(invertBlock);
        }

        /// <param name="status"></param>
        public override void OnDeviceStatusChanged(DeviceStatus status)
        {
            base.OnDeviceStatusChanged(status);

            // Any status other than Online zeroes the metre, so the last reading does not stay on
            // screen while no packets arrive.
            if (status != DeviceStatus.Online)
            {
                this.meterControl.Value = 0.0;
            }
        }

        /// <param name="packet"></param>
        public override void OnMonitorInputPacketReceived(UsbPacketMoi packet)
        {
            // Packets that arrive before the control is configured are ignored.
            if (!configured)
            {
                return;
            }

            double reading = 0.0;

            // Only channels 1 to 8 have a monitor field. Any other chanIndex leaves the reading at
            // 0.
            switch (chanIndex)
            {
                case 1: reading = packet.MonitorMicLineInput1; break;
                case 2: reading = packet.MonitorMicLineInput2; break;
                case 3: reading = packet.MonitorMicLineInput3; break;
                case 4: reading = packet.MonitorMicLineInput4; break;
                case 5: reading = packet.MonitorMicLineInput5; break;
                case 6: reading = packet.MonitorMicLineInput6; break;
                case 7: reading = packet.MonitorMicLineInput7; break;
                case 8: reading = packet.MonitorMicLineInput8; break;
            }

            // The raw packet value goes through MetreControl.ScaleInto40 before display, and the
            // peak is refreshed on every packet.
            this.meterControl.Value = MetreControl.ScaleInto40(reading);
            this.meterControl.UpdatePeak();
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTrim = new System.Windows.Forms.Label();
            this.polarityButton = new AM.Gui.Controls.LedButton();
            this.knobTrim = new AM.Gui.Controls.KnobSmallEditorControl();
            this.meterControl = new AM.Gui.Controls.MetreControl();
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
            this.labelTrim.TabIndex = 1;
            this.labelTrim.Text = "IdDigitalTrim";
            this.labelTrim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // polarityButton
            // 
            this.polarityButton.Activated = false;
            this.polarityButton.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
            this.polarityButton.CommandText = "IdInvert";
            this.polarityButton.Location = new System.Drawing.Point(140, 56);
            this.polarityButton.Name = "polarityButton";
            this.polarityButton.Size = new System.Drawing.Size(91, 36);
            this.polarityButton.TabIndex = 0;
            // 
            // knobTrim
            // 
            this.knobTrim.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobTrim.IsLogScale = false;
            this.knobTrim.KnobRounding = 1;
            this.knobTrim.Location = new System.Drawing.Point(148, 119);
            this.knobTrim.MaxValue = 12;
            this.knobTrim.MinValue = -96;
            this.knobTrim.Name = "knobTrim";
            this.knobTrim.Size = new System.Drawing.Size(73, 81);
            this.knobTrim.TabIndex = 2;
            this.knobTrim.Value = 0;
            // 
            // meterControl
            // 
            this.meterControl.DrawPeak = false;
            this.meterControl.Inverted = false;
            this.meterControl.Location = new System.Drawing.Point(72, 44);
            this.meterControl.Name = "meterControl";
            this.meterControl.Size = new System.Drawing.Size(25, 214);
            this.meterControl.TabIndex = 3;
            this.meterControl.TabStop = false;
            this.meterControl.Value = 0;
            // 
            // MicLineInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.Input;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.meterControl);
            this.Controls.Add(this.knobTrim);
            this.Controls.Add(this.labelTrim);
            this.Controls.Add(this.polarityButton);
            this.Name = "MicLineInputControl";
            this.Size = new System.Drawing.Size(292, 396);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
