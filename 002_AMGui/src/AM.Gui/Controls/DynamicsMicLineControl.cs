using System;
using System.Windows.Forms;

using AM.Gui;
using AM.Protocol.Config;
using AM.Protocol.Dsp;
using AM.Protocol.Usb;
using AM.Services;

using AmDocument = AM.Protocol.Config.AM;

namespace AM.Gui.Controls
{
   public partial class DynamicsMicLineControl : BaseDspControl
   {
      #region Constructors

      public DynamicsMicLineControl() : base()
      {
         InitializeComponent();
      }

      #endregion

      #region Methods

      public override void OnInitialUpdate()
      {
         base.OnInitialUpdate();

         SetupControls();

         dynamicsControl.compAttack.ValueChanged += OnDspChanged;
         dynamicsControl.compRelease.ValueChanged += OnDspChanged;
         dynamicsControl.compThreshold.ValueChanged += OnDspChanged;
         dynamicsControl.compRatio.ValueChanged += OnDspChanged;
         dynamicsControl.compOutputGain.ValueChanged += OnDspChanged;
         dynamicsControl.bypassButton.Click += OnDspChanged;
         dynamicsControl.compressorGraph.GraphModified += OnGraphModified;

         ChangeFormTitle();
      }

      public override void OnUpdate()
      {
         base.OnUpdate();

         if (configured == false) return;

         AmDocument doc = (AmDocument)Document;
         int index = chanIndex - 1;

         CompressorBlock cb = doc.MicLineChannels[index].CompressorBlocks[0];

         blockUpdateFlag = true;
         dynamicsControl.compAttack.Value = cb.Attack;
         dynamicsControl.compRelease.Value = cb.Release;
         dynamicsControl.compRatio.Value = cb.Ratio;
         dynamicsControl.compThreshold.Value = cb.Threshold;
         dynamicsControl.compOutputGain.Value = cb.OutputGain;
         dynamicsControl.bypassButton.Activated = !cb.CompressorEnabled;
         blockUpdateFlag = false;

         OnDspChanged(null, null);
      }

      public override bool OnSave()
      {
         if (configured == false) return false;

         AmDocument doc = (AmDocument)Document;
         int index = chanIndex - 1;

         CompressorBlock cb = doc.MicLineChannels[index].CompressorBlocks[0];

         cb.GateRatio = 1;
         cb.GateThreshold = -90;
         cb.Attack = dynamicsControl.compAttack.Value;
         cb.Release = dynamicsControl.compRelease.Value;
         cb.Ratio = dynamicsControl.compRatio.Value;
         cb.Threshold = dynamicsControl.compThreshold.Value;
         cb.OutputGain = dynamicsControl.compOutputGain.Value;

         cb.CompressorEnabled = !dynamicsControl.bypassButton.Activated;

         return true;
      }

      private void SetupControls()
      {
         dynamicsControl.compAttack.MaxValue = 100;
         dynamicsControl.compAttack.MinValue = 10;
         dynamicsControl.compAttack.Value = 10;
         dynamicsControl.compAttack.KnobRounding = 1;

         dynamicsControl.compRelease.MaxValue = 2000;
         dynamicsControl.compRelease.MinValue = 200;
         dynamicsControl.compRelease.Value = 500;
         dynamicsControl.compRelease.KnobRounding = 1;

         dynamicsControl.compRatio.MaxValue = 20;
         dynamicsControl.compRatio.MinValue = 1;
         dynamicsControl.compRatio.Value = 2;
         dynamicsControl.compRatio.KnobRounding = 1;

         dynamicsControl.compThreshold.MaxValue = 0;
         dynamicsControl.compThreshold.MinValue = -40;
         dynamicsControl.compThreshold.Value = -20;
         dynamicsControl.compThreshold.KnobRounding = 1;

         dynamicsControl.compOutputGain.MaxValue = 24;
         dynamicsControl.compOutputGain.MinValue = -24;
         dynamicsControl.compOutputGain.Value = 0;
         dynamicsControl.compOutputGain.KnobRounding = 2;

         dynamicsControl.bypassButton.Activated = true;

         dynamicsControl.compressorGraph.RatioMax = 20;
         dynamicsControl.compressorGraph.RatioMin = 1;
         dynamicsControl.compressorGraph.ThresholdMax = 0;
         dynamicsControl.compressorGraph.ThresholdMin = -40;
         dynamicsControl.compressorGraph.PostGainMax = 24;
         dynamicsControl.compressorGraph.PostGainMin = -24;

         CompressorBlock cb = new CompressorBlock();
         cb.Ratio = 2;
         cb.Threshold = -20;
         cb.OutputGain = 0;
         dynamicsControl.compressorGraph.UpdateGraph(cb);
      }

      public override void OnDeviceStatusChanged(DeviceStatus status)
      {
         base.OnDeviceStatusChanged(status);

         switch (status)
         {
            case DeviceStatus.Online:
               break;

            // Reset meters when not connected.
            default:
               dynamicsControl.metreIn.Value = 0;
               dynamicsControl.metreGR.Value = 0;
               break;
         }
      }

      public override void OnMonitorInputPacketReceived(UsbPacketMoi packet)
      {
         if (configured == false) return;

         double internalValue = 0;
         double vuValue = 0;

         switch (chanIndex)
         {
            case 1: vuValue = packet.MonitorMicLineInput1; break;
            case 2: vuValue = packet.MonitorMicLineInput2; break;
            case 3: vuValue = packet.MonitorMicLineInput3; break;
            case 4: vuValue = packet.MonitorMicLineInput4; break;
            case 5: vuValue = packet.MonitorMicLineInput5; break;
            case 6: vuValue = packet.MonitorMicLineInput6; break;
            case 7: vuValue = packet.MonitorMicLineInput7; break;
            case 8: vuValue = packet.MonitorMicLineInput8; break;
         }

         internalValue = MetreControl.ScaleInto40(vuValue);

         dynamicsControl.metreIn.Value = internalValue;
         dynamicsControl.metreIn.UpdatePeak();

         AmDocument doc = (AmDocument)Document;

         dynamicsControl.metreGR.Value = dynamicsControl.GetGainReductionMeterLevel(
             vuValue, 
             doc.MicLineChannels[chanIndex - 1].CompressorBlocks[0]);

         dynamicsControl.metreGR.UpdatePeak();          
      }

      private void OnDspChanged(object sender, EventArgs e)
      {
         if (blockUpdateFlag == true) return;
         ignoreGraphEvents = true;

         AmDocument doc = (AmDocument)Document;

         CompressorBlock cb = doc.MicLineChannels[chanIndex - 1].CompressorBlocks[0];
         cb.Attack = dynamicsControl.compAttack.Value;
         cb.Release = dynamicsControl.compRelease.Value;
         cb.Ratio = dynamicsControl.compRatio.Value;
         cb.Threshold = dynamicsControl.compThreshold.Value;
         cb.OutputGain = dynamicsControl.compOutputGain.Value;
         cb.GateRatio = 1;
         cb.GateThreshold = -90;
         cb.CompressorEnabled = !dynamicsControl.bypassButton.Activated;

         dynamicsControl.compressorGraph.UpdateGraph(cb);
         ignoreGraphEvents = false;

         NotifyObserver(DspBlockTypes.Compressor);
         TransmitDspBlock(cb);
      }

      void OnGraphModified(object sender, EventArgs e)
      {
         if (ignoreGraphEvents == true) return;
         blockUpdateFlag = true;
         dynamicsControl.compRatio.Value = dynamicsControl.compressorGraph.GraphRatio;
         dynamicsControl.compThreshold.Value = dynamicsControl.compressorGraph.GraphThreshold;
         dynamicsControl.compOutputGain.Value= dynamicsControl.compressorGraph.GraphPostGain;
         blockUpdateFlag = false;
         OnDspChanged(null, null);
      }

      #endregion

      #region Fields

      bool ignoreGraphEvents = false;

      #endregion
   }
}
