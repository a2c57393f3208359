/*
 * Edits the compressor settings of an output channel through a Dynamics2BaseControl holding knobs,
 * a bypass button, a compressor graph and two meters. Ranges and defaults are set before any
 * handler is attached. OnUpdate loads the document block into the knobs with blockUpdateFlag set,
 * then calls OnDspChanged once; that call writes the knobs back into the document, notifies
 * observers, transmits and redraws the graph. Channels 1 and 2 are a linked pair written to output
 * channels 0 and 1 alike, while channel 3 is written alone. Graph edits feed back into the knobs
 * and then into OnDspChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Protocol.Config;
using AM.Protocol.Dsp;
using AM.Protocol.Usb;
using AM.Gui.Windows;
using AM.Services;

namespace AM.Gui.Controls
{
  /// <summary>
  /// Output-channel compressor panel; blockUpdateFlag, configured, chanIndex and Document come from
  /// the base class.
  /// </summary>
  public class DynamicsOutputControl : BaseDspControl
  {
    /// <summary>
    /// Set while OnDspChanged runs, so a GraphModified raised during the graph refresh does not
    /// write the graph's values back into the knobs.
    /// </summary>
    private bool ignoreGraphEvents = false;

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Hosts every knob, the bypass button, the compressor graph, and the input and gain-reduction
    /// meters this class reads and writes.
    /// </summary>
    private AM.Gui.Controls.Dynamics2BaseControl dynamicsControl;

    public DynamicsOutputControl( )
    {
      InitializeComponent();
    }

    /// <summary>
    /// SetupControls runs before the handlers are attached, so the defaults it assigns do not
    /// trigger OnDspChanged or any transmission.
    /// </summary>
    public override void OnInitialUpdate( )
    {
      base.OnInitialUpdate();
      SetupControls();

      this.dynamicsControl.compAttack.ValueChanged += new EventHandler( this.OnDspChanged );
      this.dynamicsControl.compRelease.ValueChanged += new EventHandler( this.OnDspChanged );
      this.dynamicsControl.compThreshold.ValueChanged += new EventHandler( this.OnDspChanged );
      this.dynamicsControl.compRatio.ValueChanged += new EventHandler( this.OnDspChanged );
      this.dynamicsControl.compOutputGain.ValueChanged += new EventHandler( this.OnDspChanged );
      // The bypass button raises Click rather than ValueChanged. OnDspChanged reads its Activated
      // state, where activated means the compressor is disabled.
      this.dynamicsControl.bypassButton.Click += new EventHandler( this.OnDspChanged );
      this.dynamicsControl.compressorGraph.GraphModified += new EventHandler( this.OnGraphModified );

      ChangeFormTitle();
    }

    /// <summary>
    /// Loads from output channel chanIndex - 1 only. For the linked pair, channel 2 reads index 1,
    /// and the following OnDspChanged writes those values to both index 0 and index 1.
    /// </summary>
    public override void OnUpdate( )
    {
      base.OnUpdate();
      if ( !this.configured )
        return;

      AM.Protocol.Config.AM am = (AM.Protocol.Config.AM)Document;
      int chanIndx = chanIndex - 1;

      CompressorBlock comp = am.OutputChannels[chanIndx].CompressorBlocks[0];

      // Suppresses the five ValueChanged handlers while the knobs are loaded, so the block is not
      // written and transmitted once per knob.
      this.blockUpdateFlag = true;

      this.dynamicsControl.compAttack.Value = comp.Attack;
      this.dynamicsControl.compRelease.Value = comp.Release;
      this.dynamicsControl.compRatio.Value = comp.Ratio;      
      this.dynamicsControl.compThreshold.Value = comp.Threshold;
      this.dynamicsControl.compOutputGain.Value = comp.OutputGain;
      this.dynamicsControl.bypassButton.Activated = !comp.CompressorEnabled;

      this.blockUpdateFlag = false;

      // A single write-back after loading pushes the loaded values to the document and device,
      // copies them to the pair partner and redraws the graph.
      OnDspChanged(null, null);
    }

    /// <summary>
    /// Writes the knob values into the document without transmitting; before the control is
    /// configured it returns false and changes nothing.
    /// </summary>
    public override bool OnSave( )
    {
      if ( !this.configured )
        return false;

      AM.Protocol.Config.AM am = (AM.Protocol.Config.AM)Document;
      int chanIndx = chanIndex - 1;
      int numChannelsToSave = 1;
      
      // For example, chanIndex 2 starts at index 0 and the loop covers OutputChannels[0] and [1],
      // while chanIndex 3 covers only OutputChannels[2].
      if ( chanIndex == 1 || chanIndex == 2 )
      {
        chanIndx = 0;
        numChannelsToSave = 2;
      }

      for ( int i = 0; i < numChannelsToSave; i++ )
      {
        CompressorBlock comp = am.OutputChannels[ chanIndx + i ].CompressorBlocks[0];

        // Gate ratio and gate threshold are written as the fixed values 1.0 and -90.0 on every
        // save; no knob controls them.
        comp.GateRatio = 1.0;
        comp.GateThreshold = -90.0;
        comp.Attack = this.dynamicsControl.compAttack.Value;
        comp.Release = this.dynamicsControl.compRelease.Value;
        comp.Ratio = this.dynamicsControl.compRatio.Value;
        comp.Threshold = this.dynamicsControl.compThreshold.Value;
        comp.OutputGain = this.dynamicsControl.compOutputGain.Value;
        comp.CompressorEnabled = !this.dynamicsControl.bypassButton.Activated;       

      }

      return true;
    }

    /// <summary>
    /// Gives each knob its range from the CompressorBlock limits, then its default value, with
    /// rounding 1 except 2 for output gain.
    /// </summary>
    private void SetupControls( )
    {
      this.dynamicsControl.compAttack.MaxValue = CompressorBlock.ATTACK_MAX;
      this.dynamicsControl.compAttack.MinValue = CompressorBlock.ATTACK_MIN;
      this.dynamicsControl.compAttack.Value = CompressorBlock.ATTACK_DEFAULT;
      this.dynamicsControl.compAttack.KnobRounding = 1;

      this.dynamicsControl.compRelease.MaxValue = CompressorBlock.RELEASE_MAX;
      this.dynamicsControl.compRelease.MinValue = CompressorBlock.RELEASE_MIN;
      this.dynamicsControl.compRelease.Value = CompressorBlock.RELEASE_DEFAULT;
      this.dynamicsControl.compRelease.KnobRounding = 1;

      this.dynamicsControl.compRatio.MaxValue = CompressorBlock.RATIO_MAX;
      this.dynamicsControl.compRatio.MinValue = CompressorBlock.RATIO_MIN;
      this.dynamicsControl.compRatio.Value = CompressorBlock.RATIO_DEFAULT;
      this.dynamicsControl.compRatio.KnobRounding = 1;
      
      this.dynamicsControl.compThreshold.MaxValue = CompressorBlock.THRESHOLD_MAX;
      this.dynamicsControl.compThreshold.MinValue = CompressorBlock.THRESHOLD_MIN;
      this.dynamicsControl.compThreshold.Value = CompressorBlock.THRESHOLD_DEFAULT;
      this.dynamicsControl.compThreshold.KnobRounding = 1;

      this.dynamicsControl.compOutputGain.MaxValue = CompressorBlock.OUTPUTGAIN_MAX;
      this.dynamicsControl.compOutputGain.MinValue = CompressorBlock.OUTPUTGAIN_MIN;
      this.dynamicsControl.compOutputGain.Value = CompressorBlock.OUTPUTGAIN_DEFAULT;
      this.dynamicsControl.compOutputGain.KnobRounding = 2;

      // Starts with bypass active, meaning the compressor is disabled, until OnUpdate loads the
      // document state.
      this.dynamicsControl.bypassButton.Activated = true;

      // The graph gets the same ratio, threshold and post-gain limits as the knobs, so values
      // passed between them share one range.
      this.dynamicsControl.compressorGraph.RatioMax = CompressorBlock.RATIO_MAX;
      this.dynamicsControl.compressorGraph.RatioMin = CompressorBlock.RATIO_MIN;
      this.dynamicsControl.compressorGraph.ThresholdMax = CompressorBlock.THRESHOLD_MAX;
      this.dynamicsControl.compressorGraph.ThresholdMin = CompressorBlock.THRESHOLD_MIN;
      this.dynamicsControl.compressorGraph.PostGainMax = CompressorBlock.OUTPUTGAIN_MAX;
      this.dynamicsControl.compressorGraph.PostGainMin = CompressorBlock.OUTPUTGAIN_MIN;

      // A throwaway block with only ratio, threshold and output gain set draws the default curve;
      // it is not part of the document.
      CompressorBlock comp = new CompressorBlock();

      comp.Ratio = CompressorBlock.RATIO_DEFAULT;
      comp.Threshold = CompressorBlock.THRESHOLD_DEFAULT;
      comp.OutputGain = CompressorBlock.OUTPUTGAIN_DEFAULT;

      this.dynamicsControl.compressorGraph.UpdateGraph( comp );
    }

    public override void OnDeviceStatusChanged( DeviceStatus status )
    {
      base.OnDeviceStatusChanged( status );

      // Any status other than Online zeroes both meters.
      if ( status != DeviceStatus.Online )
      {
        this.dynamicsControl.metreIn.Value = 0.0;
        this.dynamicsControl.metreGR.Value = 0.0;
      }

    }

    //  --  Monitor Output packets  --
    public override void OnMonitorOutputPacketReceived( UsbPacketMoo packet )
    {
      // Packets are ignored until the control is configured.
      if ( !this.configured )
        return;

      double newValue = 0.0;  

      double rawLevel = 0.0;

      // Any chanIndex other than 1, 2 or 3 leaves rawLevel at 0.0.
      switch ( chanIndex )
      {
        case 1:
        case 2:
          // For the linked pair, the input meter shows the larger of the left and right compressor
          // input levels.
          if ( packet.MonitorLineOutRightCompIn > packet.MonitorLineOutLeftCompIn )
            rawLevel = packet.MonitorLineOutRightCompIn;
          else
            rawLevel = packet.MonitorLineOutLeftCompIn;

          break;
        case 3:
          rawLevel = packet.MonitorAmpOutMonoCompIn;
          break;
      }

      // The input meter gets the value scaled by ScaleInto40, while the gain-reduction meter below
      // is computed from the unscaled level.
      newValue = MetreControl.ScaleInto40( rawLevel );
      this.dynamicsControl.metreIn.Value = newValue;
      this.dynamicsControl.metreIn.UpdatePeak();
      AM.Protocol.Config.AM am = (AM.Protocol.Config.AM)this.Document;
      // Gain reduction uses block chanIndex - 1; after OnDspChanged, both blocks of a pair hold
      // the same settings.
      this.dynamicsControl.metreGR.Value = this.dynamicsControl.GetGainReductionMeterLevel( rawLevel, am.OutputChannels[ chanIndex - 1 ].CompressorBlocks[0] );
      this.dynamicsControl.metreGR.UpdatePeak();
    }

    /// <summary>
    /// Shared handler for knob changes, bypass clicks, OnUpdate and graph edits.
    /// </summary>
    private void OnDspChanged( object sender, EventArgs e )
    {
      // record slider event so as not to generate MDA commands in transmit process
      if ( this.blockUpdateFlag )
        return;

      // Set before writing so that any GraphModified raised during the graph refresh below is
      // ignored; it is cleared at the end.
      this.ignoreGraphEvents = true;
      
      AM.Protocol.Config.AM am = (AM.Protocol.Config.AM)Document;
      int chanIndx = chanIndex - 1;
      int numChannelsToSave = 1;
      
      if ( chanIndex == 1 || chanIndex == 2 )
      {
        chanIndx = 0;
        numChannelsToSave = 2;
      }

      CompressorBlock comp = null;

      // Each block in the pair is written, announced and transmitted separately, so one change to
      // a linked pair sends two blocks.
      for ( int i = 0; i < numChannelsToSave; i++ )
      {
        comp = am.OutputChannels[ chanIndx + i ].CompressorBlocks[0];

        comp.Attack = this.dynamicsControl.compAttack.Value;
        comp.Release = this.dynamicsControl.compRelease.Value;
        comp.Ratio = this.dynamicsControl.compRatio.Value;
        comp.Threshold = this.dynamicsControl.compThreshold.Value;
        comp.OutputGain = this.dynamicsControl.compOutputGain.Value;
        comp.GateRatio = 1.0;
        comp.GateThreshold = -90.0;
        comp.CompressorEnabled = !this.dynamicsControl.bypassButton.Activated;

        NotifyObserver( DspBlockTypes.Compressor );
        TransmitDspBlock( comp );

      }
      
      // comp is the last block written and is never null here, because the loop runs at least
      // once; both blocks of a pair hold the same values.
      this.dynamicsControl.compressorGraph.UpdateGraph( comp );

      this.ignoreGraphEvents = false;   
    }

    /// <summary>
    /// Copies the graph's ratio, threshold and post gain into the knobs under blockUpdateFlag, then
    /// runs OnDspChanged once. Attack, release and bypass keep their knob values.
    /// </summary>
    private void OnGraphModified( object sender, EventArgs e )
    {
      if ( this.ignoreGraphEvents )
        return;

      this.blockUpdateFlag = true;

      this.dynamicsControl.compRatio.Value = this.dynamicsControl.compressorGraph.GraphRatio;
      this.dynamicsControl.compThreshold.Value = this.dynamicsControl.compressorGraph.GraphThreshold;
      this.dynamicsControl.compOutputGain.Value = this.dynamicsControl.compressorGraph.GraphPostGain;

      this.blockUpdateFlag = false;

      OnDspChanged( null, null );
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Designer layout: one Dynamics2BaseControl at the origin fills the panel, and errorProvider
    /// is a base-class member initialised around it.
    /// </summary>
    private void InitializeComponent( )
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicsOutputControl));
      this.dynamicsControl = new AM.Gui.Controls.Dynamics2BaseControl();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // dynamics2BaseControl1
      // 
      this.dynamicsControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamics2BaseControl1.BackgroundImage")));
      this.dynamicsControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.dynamicsControl.Location = new System.Drawing.Point(0, 0);
      this.dynamicsControl.Name = "dynamics2BaseControl1";
      this.dynamicsControl.Size = new System.Drawing.Size(659, 278);
      this.dynamicsControl.TabIndex = 0;
      // 
      // DynamicsOutputControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.dynamicsControl);
      this.Name = "DynamicsOutputControl";
      this.Size = new System.Drawing.Size(658, 278);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
