/*
 * Binds the first compressor block of one mic/line channel in the document to the knobs, bypass
 * button and graph of a Dynamics2BaseControl, and drives its meters from monitor packets.
 * OnInitialUpdate sets ranges and defaults, then attaches handlers. OnUpdate loads the block into
 * the knobs, and OnSave writes the knobs back. Knob and bypass changes go through OnDspChanged,
 * which updates the block, redraws the graph, notifies observers and transmits the block. Graph
 * edits are pushed into the knobs first. The flags blockUpdateFlag and ignoreGraphEvents keep
 * these two paths from feeding each other in a loop.
 */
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

      /// <summary>
      /// The defaults in SetupControls are assigned before any handler is attached, so change
      /// events they may raise reach no handler.
      /// </summary>
      public override void OnInitialUpdate()
      {
         base.OnInitialUpdate();

         SetupControls();

         dynamicsControl.compAttack.ValueChanged += OnDspChanged;
         dynamicsControl.compRelease.ValueChanged += OnDspChanged;
         dynamicsControl.compThreshold.ValueChanged += OnDspChanged;
         dynamicsControl.compRatio.ValueChanged += OnDspChanged;
         dynamicsControl.compOutputGain.ValueChanged += OnDspChanged;
         // Bypass shares the knob handler. The block's CompressorEnabled is always the inverse of
         // the button's Activated.
         dynamicsControl.bypassButton.Click += OnDspChanged;
         // Graph edits use their own handler, which copies the graph values into the knobs before
         // the block is written.
         dynamicsControl.compressorGraph.GraphModified += OnGraphModified;

         ChangeFormTitle();
      }

      public override void OnUpdate()
      {
         base.OnUpdate();

         if (configured == false) return;

         AmDocument doc = (AmDocument)Document;
         // chanIndex counts from 1, so channel 1 maps to MicLineChannels[0].
         int index = chanIndex - 1;

         CompressorBlock cb = doc.MicLineChannels[index].CompressorBlocks[0];

         // OnDspChanged reads every knob. Without this flag, setting Attack first would copy the
         // not-yet-loaded Release knob over the block's Release.
         blockUpdateFlag = true;
         dynamicsControl.compAttack.Value = cb.Attack;
         dynamicsControl.compRelease.Value = cb.Release;
         dynamicsControl.compRatio.Value = cb.Ratio;
         dynamicsControl.compThreshold.Value = cb.Threshold;
         dynamicsControl.compOutputGain.Value = cb.OutputGain;
         dynamicsControl.bypassButton.Activated = !cb.CompressorEnabled;
         blockUpdateFlag = false;

         // A single call after loading redraws the graph, notifies observers and transmits the
         // loaded block.
         OnDspChanged(null, null);
      }

      public override bool OnSave()
      {
         // Returns false and writes nothing until the control is configured.
         if (configured == false) return false;

         AmDocument doc = (AmDocument)Document;
         int index = chanIndex - 1;

         CompressorBlock cb = doc.MicLineChannels[index].CompressorBlocks[0];

         // These gate values are fixed: no control here edits them, and OnDspChanged writes the
         // same pair.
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

      /// <summary>
      /// Knobs and graph take their limits from the same CompressorBlock constants, so both cover
      /// the same ranges. Output gain uses KnobRounding 2, and the other knobs use 1.
      /// </summary>
      private void SetupControls()
      {
         dynamicsControl.compAttack.MaxValue = CompressorBlock.ATTACK_MAX;
         dynamicsControl.compAttack.MinValue = CompressorBlock.ATTACK_MIN;
         dynamicsControl.compAttack.Value = CompressorBlock.ATTACK_DEFAULT;
         dynamicsControl.compAttack.KnobRounding = 1;

         dynamicsControl.compRelease.MaxValue = CompressorBlock.RELEASE_MAX;
         dynamicsControl.compRelease.MinValue = CompressorBlock.RELEASE_MIN;
         dynamicsControl.compRelease.Value = CompressorBlock.RELEASE_DEFAULT;
         dynamicsControl.compRelease.KnobRounding = 1;

         dynamicsControl.compRatio.MaxValue = CompressorBlock.RATIO_MAX;
         dynamicsControl.compRatio.MinValue = CompressorBlock.RATIO_MIN;
         dynamicsControl.compRatio.Value = CompressorBlock.RATIO_DEFAULT;
         dynamicsControl.compRatio.KnobRounding = 1;

         dynamicsControl.compThreshold.MaxValue = CompressorBlock.THRESHOLD_MAX;
         dynamicsControl.compThreshold.MinValue = CompressorBlock.THRESHOLD_MIN;
         dynamicsControl.compThreshold.Value = CompressorBlock.THRESHOLD_DEFAULT;
         dynamicsControl.compThreshold.KnobRounding = 1;

         dynamicsControl.compOutputGain.MaxValue = CompressorBlock.OUTPUTGAIN_MAX;
         dynamicsControl.compOutputGain.MinValue = CompressorBlock.OUTPUTGAIN_MIN;
         dynamicsControl.compOutputGain.Value = CompressorBlock.OUTPUTGAIN_DEFAULT;
         dynamicsControl.compOutputGain.KnobRounding = 2;

         // The bypass starts lit, so the compressor shows as disabled until OnUpdate loads the
         // document state.
         dynamicsControl.bypassButton.Activated = true;

         dynamicsControl.compressorGraph.RatioMax = CompressorBlock.RATIO_MAX;
         dynamicsControl.compressorGraph.RatioMin = CompressorBlock.RATIO_MIN;
         dynamicsControl.compressorGraph.ThresholdMax = CompressorBlock.THRESHOLD_MAX;
         dynamicsControl.compressorGraph.ThresholdMin = CompressorBlock.THRESHOLD_MIN;
         dynamicsControl.compressorGraph.PostGainMax = CompressorBlock.OUTPUTGAIN_MAX;
         dynamicsControl.compressorGraph.PostGainMin = CompressorBlock.OUTPUTGAIN_MIN;

         // A throwaway block with default values draws the first curve. It is never stored in the
         // document.
         CompressorBlock cb = new CompressorBlock();
         cb.Ratio = CompressorBlock.RATIO_DEFAULT;
         cb.Threshold = CompressorBlock.THRESHOLD_DEFAULT;
         cb.OutputGain = CompressorBlock.OUTPUTGAIN_DEFAULT;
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
         // Packets that arrive before configuration are dropped.
         if (configured == false) return;

         double internalValue = 0;
         double vuValue = 0;

         // Only channels 1 to 8 have a reading. Any other chanIndex leaves vuValue at 0.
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

         // The input meter gets the scaled level. The gain-reduction meter gets the raw vuValue
         // together with the channel's block.
         internalValue = MetreControl.ScaleInto40(vuValue);

         dynamicsControl.metreIn.Value = internalValue;
         dynamicsControl.metreIn.UpdatePeak();

         AmDocument doc = (AmDocument)Document;

         dynamicsControl.metreGR.Value = dynamicsControl.GetGainReductionMeterLevel(
             vuValue, 
             doc.MicLineChannels[chanIndex - 1].CompressorBlocks[0]);

         dynamicsControl.metreGR.UpdatePeak();          
      }

      /// <summary>
      /// Copies all five knobs and the bypass into the document's block, redraws the graph, and
      /// then notifies observers and transmits the block. Transmission follows every knob or bypass
      /// change unless blockUpdateFlag is set.
      /// </summary>
      private void OnDspChanged(object sender, EventArgs e)
      {
         // Set while knobs are loaded in bulk, so that one explicit call afterwards replaces one
         // call per knob.
         if (blockUpdateFlag == true) return;
         // UpdateGraph may raise GraphModified. This flag stops OnGraphModified from pushing the
         // graph values back into the knobs during the redraw.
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

      /// <summary>
      /// Pushes the graph's ratio, threshold and post gain into the knobs with blockUpdateFlag set.
      /// Moving the curve then sends one transmission instead of three partial ones.
      /// </summary>
      void OnGraphModified(object sender, EventArgs e)
      {
         if (ignoreGraphEvents == true) return;
         blockUpdateFlag = true;
         dynamicsControl.compRatio.Value = dynamicsControl.compressorGraph.GraphRatio;
         dynamicsControl.compThreshold.Value = dynamicsControl.compressorGraph.GraphThreshold;
         dynamicsControl.compOutputGain.Value= dynamicsControl.compressorGraph.GraphPostGain;
         blockUpdateFlag = false;
         // Writes the new knob values to the block and transmits them, clearing ignoreGraphEvents
         // once the graph is redrawn.
         OnDspChanged(null, null);
      }

      #endregion

      #region Fields

      /// <summary>
      /// True only while OnDspChanged redraws the graph.
      /// </summary>
      bool ignoreGraphEvents = false;

      #endregion
   }
}
