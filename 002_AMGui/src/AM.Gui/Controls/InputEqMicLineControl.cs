/*
 * Edits the four filter bands of one mic/line input channel's equalizer in the configuration
 * document, using knobs, a bypass button and a response graph. OnInitialUpdate sets the knob
 * ranges first and only then subscribes the band handlers. OnUpdate loads the document into the
 * knobs while blockUpdateFlag mutes those handlers, then pushes all four bands in one pass. Each
 * knob change runs the handler for its band, which writes that band's knob values into the
 * matching FilterBlock, redraws that band on the graph and transmits the block. OnSave copies
 * every knob back, and gives each slot a fixed filter type: low shelf, bell, bell, high shelf.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using AM.Gui;
using AM.Gui.Controls.Audio;
using AM.Protocol.Dsp;


namespace AM.Gui.Controls
{
    /// <summary>
    /// Band n is driven by knobFreqN, knobGainN and knobQN and maps to FilterBlocks[n-1] of the
    /// channel selected by chanIndex.
    /// </summary>
    public class InputEqMicLineControl : BaseDspControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Knobs for band 1; bands 2 to 4 below follow the same frequency, Q and gain pattern.
        /// </summary>
        private KnobSmallEditorControl knobFreq1;
        private KnobSmallEditorControl knobQ1;
        private KnobSmallEditorControl knobGain1;
        private KnobSmallEditorControl knobGain2;
        private KnobSmallEditorControl knobQ2;
        private KnobSmallEditorControl knobFreq2;
        private KnobSmallEditorControl knobGain3;
        private KnobSmallEditorControl knobQ3;
        private KnobSmallEditorControl knobFreq3;
        private KnobSmallEditorControl knobGain4;
        private KnobSmallEditorControl knobQ4;
        private KnobSmallEditorControl knobFreq4;
        /// <summary>
        /// Shows the combined response; SetupControls gives it four slots, and the band handlers
        /// redraw slots 0 to 3.
        /// </summary>
        private FilterGraph filterGraph1;
        private System.Windows.Forms.Label labelFilterType2;
        private System.Windows.Forms.Label labelFilterType3;
        /// <summary>
        /// One bypass state for all four bands: the handlers and OnSave copy it into every block.
        /// </summary>
        private LedButton bypassButton;
        private System.Windows.Forms.Label labelFilterType1;
        private System.Windows.Forms.Label labelFilterType4;

        /// <summary>
        /// Default constructor
        /// </summary>
        public InputEqMicLineControl()
        {
            // The designer ranges set here (-48 to 0 on every knob) are replaced later by
            // SetupControls.
            InitializeComponent();
        }


        #region BaseDspControl overrides

        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();

            // SetupControls runs before any ValueChanged handler is attached, so assigning default
            // knob values there neither writes to the document nor transmits blocks.
            SetupControls();

            knobGain1.ValueChanged  += new EventHandler(OnFilter1Changed);
            knobFreq1.ValueChanged += new EventHandler(OnFilter1Changed);
            knobQ1.ValueChanged += new EventHandler(OnFilter1Changed);

            knobGain2.ValueChanged += new EventHandler(OnFilter2Changed);
            knobFreq2.ValueChanged += new EventHandler(OnFilter2Changed);
            knobQ2.ValueChanged += new EventHandler(OnFilter2Changed);

            knobGain3.ValueChanged += new EventHandler(OnFilter3Changed);
            knobFreq3.ValueChanged += new EventHandler(OnFilter3Changed);
            knobQ3.ValueChanged += new EventHandler(OnFilter3Changed);

            knobGain4.ValueChanged += new EventHandler(OnFilter4Changed);
            knobFreq4.ValueChanged += new EventHandler(OnFilter4Changed);
            knobQ4.ValueChanged += new EventHandler(OnFilter4Changed);

            // Bypass applies to every band, so a click re-sends all four blocks rather than one.
            bypassButton.Click += new EventHandler(OnChangeAllFilters);
            ChangeFormTitle();
        }


        public override void OnUpdate()
        {
            base.OnUpdate();

            if(!configured)
                return;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            // chanIndex is one-based: channel 1 reads MicLineChannels[0].
            int chan = chanIndex - 1;

            // Muting the band handlers stops each knob assignment from writing a half-loaded band
            // back and transmitting it; setting knobFreq1 would otherwise store the new frequency
            // together with the gain still left in knobGain1 from before.
            blockUpdateFlag = true;

            knobFreq1.Value = doc.MicLineChannels[chan].FilterBlocks[0].Frequency;
            knobFreq2.Value = doc.MicLineChannels[chan].FilterBlocks[1].Frequency;
            knobFreq3.Value = doc.MicLineChannels[chan].FilterBlocks[2].Frequency;
            knobFreq4.Value = doc.MicLineChannels[chan].FilterBlocks[3].Frequency;

            knobGain1.Value = doc.MicLineChannels[chan].FilterBlocks[0].Gain;
            knobGain2.Value = doc.MicLineChannels[chan].FilterBlocks[1].Gain;
            knobGain3.Value = doc.MicLineChannels[chan].FilterBlocks[2].Gain;
            knobGain4.Value = doc.MicLineChannels[chan].FilterBlocks[3].Gain;

            knobQ1.Value = doc.MicLineChannels[chan].FilterBlocks[0].QFactor;
            knobQ2.Value = doc.MicLineChannels[chan].FilterBlocks[1].QFactor;
            knobQ3.Value = doc.MicLineChannels[chan].FilterBlocks[2].QFactor;
            knobQ4.Value = doc.MicLineChannels[chan].FilterBlocks[3].QFactor;

            // Only the first block's bypass flag is read; from here on the button drives all four
            // bands.
            bypassButton.Activated = doc.MicLineChannels[chan].FilterBlocks[0].Bypass;

            blockUpdateFlag = false;

            // With handlers unmuted, one pass rewrites all four blocks from the loaded knobs,
            // redraws the graph, transmits each block and notifies observers once.
            OnChangeAllFilters(null,null);
        }


        public override bool OnSave()
        {
            // Returning false reports that nothing was saved.
            if(!configured)
                return false;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            int chan = chanIndex - 1;

            // Filter types come from slot position, not from any control, matching the types the
            // band handlers set.
            doc.MicLineChannels[chan].FilterBlocks[0].EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
            doc.MicLineChannels[chan].FilterBlocks[1].EqType = FilterBlock.GeneralFilterType.Bell;
            doc.MicLineChannels[chan].FilterBlocks[2].EqType = FilterBlock.GeneralFilterType.Bell;
            doc.MicLineChannels[chan].FilterBlocks[3].EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;

            doc.MicLineChannels[chan].FilterBlocks[0].Frequency = knobFreq1.Value;
            doc.MicLineChannels[chan].FilterBlocks[1].Frequency = knobFreq2.Value;
            doc.MicLineChannels[chan].FilterBlocks[2].Frequency = knobFreq3.Value;
            doc.MicLineChannels[chan].FilterBlocks[3].Frequency = knobFreq4.Value;

            doc.MicLineChannels[chan].FilterBlocks[0].Gain = knobGain1.Value;
            doc.MicLineChannels[chan].FilterBlocks[1].Gain = knobGain2.Value;
            doc.MicLineChannels[chan].FilterBlocks[2].Gain = knobGain3.Value;
            doc.MicLineChannels[chan].FilterBlocks[3].Gain = knobGain4.Value;

            doc.MicLineChannels[chan].FilterBlocks[0].QFactor = knobQ1.Value;
            doc.MicLineChannels[chan].FilterBlocks[1].QFactor = knobQ2.Value;
            doc.MicLineChannels[chan].FilterBlocks[2].QFactor = knobQ3.Value;
            doc.MicLineChannels[chan].FilterBlocks[3].QFactor = knobQ4.Value;

            // The single bypass state is written to all four blocks.
            doc.MicLineChannels[chan].FilterBlocks[0].Bypass = bypassButton.Activated;
            doc.MicLineChannels[chan].FilterBlocks[1].Bypass = bypassButton.Activated;
            doc.MicLineChannels[chan].FilterBlocks[2].Bypass = bypassButton.Activated;
            doc.MicLineChannels[chan].FilterBlocks[3].Bypass = bypassButton.Activated;

            return true;
        }

        #endregion




        void SetupControls()
        {
            // These FilterBlock limits and defaults replace the designer's -48 to 0 range;
            // frequency, gain and Q knobs get KnobRounding 0, 1 and 2.
            knobFreq1.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq1.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq1.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq1.KnobRounding = 0;

            knobFreq2.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq2.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq2.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq2.KnobRounding = 0;

            knobFreq3.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq3.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq3.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq3.KnobRounding = 0;

            knobFreq4.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq4.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq4.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq4.KnobRounding = 0;

            knobGain1.MaxValue = FilterBlock.GAIN_MAX;
            knobGain1.MinValue = FilterBlock.GAIN_MIN;
            knobGain1.Value = FilterBlock.GAIN_DEFAULT;
            knobGain1.KnobRounding = 1;

            knobGain2.MaxValue = FilterBlock.GAIN_MAX;
            knobGain2.MinValue = FilterBlock.GAIN_MIN;
            knobGain2.Value = FilterBlock.GAIN_DEFAULT;
            knobGain2.KnobRounding = 1;

            knobGain3.MaxValue = FilterBlock.GAIN_MAX;
            knobGain3.MinValue = FilterBlock.GAIN_MIN;
            knobGain3.Value = FilterBlock.GAIN_DEFAULT;
            knobGain3.KnobRounding = 1;

            knobGain4.MaxValue = FilterBlock.GAIN_MAX;
            knobGain4.MinValue = FilterBlock.GAIN_MIN;
            knobGain4.Value = FilterBlock.GAIN_DEFAULT;
            knobGain4.KnobRounding = 1;

            //Q is not available at the moment, we are using a fixed value
            knobQ1.MaxValue = FilterBlock.Q_MAX;
            knobQ1.MinValue = FilterBlock.Q_MIN;
            knobQ1.Value = FilterBlock.Q_DEFAULT;
            knobQ1.KnobRounding = 2;
            // Being hidden, knobQ1 keeps Q_DEFAULT unless OnUpdate loads another value from the
            // document, and band 1 is sent with that value.
            knobQ1.Visible = false;

            knobQ2.MaxValue = FilterBlock.Q_MAX;
            knobQ2.MinValue = FilterBlock.Q_MIN;
            knobQ2.Value = FilterBlock.Q_DEFAULT;
            // The bell bands 2 and 3 keep visible Q knobs.
            knobQ2.KnobRounding = 2;

            knobQ3.MaxValue = FilterBlock.Q_MAX;
            knobQ3.MinValue = FilterBlock.Q_MIN;
            knobQ3.Value = FilterBlock.Q_DEFAULT;
            knobQ3.KnobRounding = 2;

            //Q is not available at the moment, we are using a fixed value
            knobQ4.MaxValue = FilterBlock.Q_MAX;
            knobQ4.MinValue = FilterBlock.Q_MIN;
            knobQ4.Value = FilterBlock.Q_DEFAULT;
            knobQ4.KnobRounding = 2;
            // Band 4 is hidden like band 1, so both shelving bands carry whatever Q the knob last
            // held.
            knobQ4.Visible = false;

            bypassButton.Activated = false;

            // Four slots match the indices 0 to 3 passed to UpdateGraph by the band handlers.
            filterGraph1.FilterCount = 4;
        }


        /// <summary>
        /// Used as the bypass Click handler and called with null arguments from OnUpdate; the band
        /// handlers ignore sender and e.
        /// </summary>
        void OnChangeAllFilters(object sender, EventArgs e)
        {
            // If blockUpdateFlag were set, these calls would return at once but NotifyObserver
            // below would still run.
            OnFilter1Changed(null, null);
            OnFilter2Changed(null, null);
            OnFilter3Changed(null, null);
            OnFilter4Changed(null, null);

            // Observers are told once for the whole filter set; a single band handler never calls
            // NotifyObserver.
            NotifyObserver(Protocol.Dsp.DspBlockTypes.Filter);
        }


        void OnFilter1Changed(object sender, EventArgs e)
        {
            // blockUpdateFlag is true only while OnUpdate assigns knob values.
            if(blockUpdateFlag)
                return;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            // The block is fetched fresh on each change, so the current chanIndex decides which
            // channel is edited.
            FilterBlock block = doc.MicLineChannels[chanIndex - 1].FilterBlocks[0];

            // The type is reset on every change, so slot 0 stays a low shelf whatever the block
            // held before.
            block.EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
            block.Gain = knobGain1.Value;
            block.Frequency = knobFreq1.Value;
            block.QFactor = knobQ1.Value;
            block.Bypass = bypassButton.Activated;

            // The graph slot is redrawn from the updated block before it is transmitted.
            filterGraph1.UpdateGraph(block, 0);
            TransmitDspBlock(block);
        }


        void OnFilter2Changed(object sender, EventArgs e)
        {
            // Same guard and sequence as band 1, for slot 1.
            if(blockUpdateFlag)
                return;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            FilterBlock block = doc.MicLineChannels[chanIndex - 1].FilterBlocks[1];

            // Slots 1 and 2 are both bells; only their knobs differ.
            block.EqType = FilterBlock.GeneralFilterType.Bell;
            block.Gain = knobGain2.Value;
            block.Frequency = knobFreq2.Value;
            block.QFactor = knobQ2.Value;
            block.Bypass = bypassButton.Activated;

            filterGraph1.UpdateGraph(block, 1);
            TransmitDspBlock(block);
        }


        void OnFilter3Changed(object sender, EventArgs e)
        {
            // Same guard and sequence as band 1, for slot 2.
            if(blockUpdateFlag)
                return;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            FilterBlock block = doc.MicLineChannels[chanIndex - 1].FilterBlocks[2];

            block.EqType = FilterBlock.GeneralFilterType.Bell;
            block.Gain = knobGain3.Value;
            block.Frequency = knobFreq3.Value;
            block.QFactor = knobQ3.Value;
            block.Bypass = bypassButton.Activated;

            filterGraph1.UpdateGraph(block, 2);
            TransmitDspBlock(block);
        }


        void OnFilter4Changed(object sender, EventArgs e)
        {
            // Same guard and sequence as band 1, for slot 3.
            if(blockUpdateFlag)
                return;

            AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
            FilterBlock block = doc.MicLineChannels[chanIndex - 1].FilterBlocks[3];

            // Slot 3 is the high shelf, mirroring the low shelf in slot 0.
            block.EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;
            block.Gain = knobGain4.Value;
            block.Frequency = knobFreq4.Value;
            block.QFactor = knobQ4.Value;
            block.Bypass = bypassButton.Activated;

            filterGraph1.UpdateGraph(block, 3);
            TransmitDspBlock(block);
        }


        protected override void Dispose( bool disposing )
        {
            // components is released only on explicit disposal, while base.Dispose runs in both
            // cases.
            if( disposing && (components != null) )
                components.Dispose();
            base.Dispose( disposing );
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEqMicLineControl));
            this.labelFilterType2 = new System.Windows.Forms.Label();
            this.labelFilterType3 = new System.Windows.Forms.Label();
            this.bypassButton = new AM.Gui.Controls.LedButton();
            this.filterGraph1 = new AM.Gui.Controls.Audio.FilterGraph();
            this.knobGain4 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobQ4 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobFreq4 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobGain3 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobQ3 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobFreq3 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobGain2 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobQ2 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobFreq2 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobGain1 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobQ1 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.knobFreq1 = new AM.Gui.Controls.KnobSmallEditorControl();
            this.labelFilterType1 = new System.Windows.Forms.Label();
            this.labelFilterType4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFilterType2
            // 
            this.labelFilterType2.BackColor = System.Drawing.Color.Transparent;
            this.labelFilterType2.ForeColor = System.Drawing.Color.White;
            this.staticControlExtender.SetLocalisationId(this.labelFilterType2, "");
            this.labelFilterType2.Location = new System.Drawing.Point(161, 82);
            this.labelFilterType2.Name = "labelFilterType2";
            this.labelFilterType2.Size = new System.Drawing.Size(70, 13);
            this.labelFilterType2.TabIndex = 5;
            this.labelFilterType2.Text = "IdBell";
            this.labelFilterType2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelFilterType3
            // 
            this.labelFilterType3.BackColor = System.Drawing.Color.Transparent;
            this.labelFilterType3.ForeColor = System.Drawing.Color.White;
            this.staticControlExtender.SetLocalisationId(this.labelFilterType3, "");
            this.labelFilterType3.Location = new System.Drawing.Point(236, 82);
            this.labelFilterType3.Name = "labelFilterType3";
            this.labelFilterType3.Size = new System.Drawing.Size(70, 13);
            this.labelFilterType3.TabIndex = 9;
            this.labelFilterType3.Text = "IdBell";
            this.labelFilterType3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // bypassButton
            // 
            this.bypassButton.Activated = false;
            this.bypassButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bypassButton.BackgroundImage")));
            this.bypassButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
            this.bypassButton.CommandText = "IdBypass";
            this.bypassButton.Location = new System.Drawing.Point(600, 14);
            this.bypassButton.Name = "bypassButton";
            this.bypassButton.Size = new System.Drawing.Size(91, 36);
            this.bypassButton.TabIndex = 0;
            // 
            // filterGraph1
            // 
            this.filterGraph1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("filterGraph1.BackgroundImage")));
            this.filterGraph1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.filterGraph1.FilterCount = 0;
            this.filterGraph1.Location = new System.Drawing.Point(419, 89);
            this.filterGraph1.Name = "filterGraph1";
            this.filterGraph1.Size = new System.Drawing.Size(264, 264);
            this.filterGraph1.TabIndex = 17;
            // 
            // knobGain4
            // 
            this.knobGain4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobGain4.IsLogScale = false;
            this.knobGain4.KnobRounding = 1;
            this.knobGain4.Location = new System.Drawing.Point(317, 270);
            this.knobGain4.MaxValue = 0;
            this.knobGain4.MinValue = -48;
            this.knobGain4.Name = "knobGain4";
            this.knobGain4.Size = new System.Drawing.Size(73, 81);
            this.knobGain4.TabIndex = 16;
            this.knobGain4.Value = 0;
            // 
            // knobQ4
            // 
            this.knobQ4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobQ4.IsLogScale = false;
            this.knobQ4.KnobRounding = 1;
            this.knobQ4.Location = new System.Drawing.Point(317, 185);
            this.knobQ4.MaxValue = 0;
            this.knobQ4.MinValue = -48;
            this.knobQ4.Name = "knobQ4";
            this.knobQ4.Size = new System.Drawing.Size(73, 81);
            this.knobQ4.TabIndex = 15;
            this.knobQ4.Value = 0;
            // 
            // knobFreq4
            // 
            this.knobFreq4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobFreq4.IsLogScale = true;
            this.knobFreq4.KnobRounding = 1;
            this.knobFreq4.Location = new System.Drawing.Point(317, 100);
            this.knobFreq4.MaxValue = 0;
            this.knobFreq4.MinValue = -48;
            this.knobFreq4.Name = "knobFreq4";
            this.knobFreq4.Size = new System.Drawing.Size(73, 81);
            this.knobFreq4.TabIndex = 14;
            this.knobFreq4.Value = 0;
            // 
            // knobGain3
            // 
            this.knobGain3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobGain3.IsLogScale = false;
            this.knobGain3.KnobRounding = 1;
            this.knobGain3.Location = new System.Drawing.Point(242, 270);
            this.knobGain3.MaxValue = 0;
            this.knobGain3.MinValue = -48;
            this.knobGain3.Name = "knobGain3";
            this.knobGain3.Size = new System.Drawing.Size(73, 81);
            this.knobGain3.TabIndex = 12;
            this.knobGain3.Value = 0;
            // 
            // knobQ3
            // 
            this.knobQ3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobQ3.IsLogScale = false;
            this.knobQ3.KnobRounding = 1;
            this.knobQ3.Location = new System.Drawing.Point(242, 185);
            this.knobQ3.MaxValue = 0;
            this.knobQ3.MinValue = -48;
            this.knobQ3.Name = "knobQ3";
            this.knobQ3.Size = new System.Drawing.Size(73, 81);
            this.knobQ3.TabIndex = 11;
            this.knobQ3.Value = 0;
            // 
            // knobFreq3
            // 
            this.knobFreq3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobFreq3.IsLogScale = true;
            this.knobFreq3.KnobRounding = 1;
            this.knobFreq3.Location = new System.Drawing.Point(242, 100);
            this.knobFreq3.MaxValue = 0;
            this.knobFreq3.MinValue = -48;
            this.knobFreq3.Name = "knobFreq3";
            this.knobFreq3.Size = new System.Drawing.Size(73, 81);
            this.knobFreq3.TabIndex = 10;
            this.knobFreq3.Value = 0;
            // 
            // knobGain2
            // 
            this.knobGain2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobGain2.IsLogScale = false;
            this.knobGain2.KnobRounding = 1;
            this.knobGain2.Location = new System.Drawing.Point(167, 270);
            this.knobGain2.MaxValue = 0;
            this.knobGain2.MinValue = -48;
            this.knobGain2.Name = "knobGain2";
            this.knobGain2.Size = new System.Drawing.Size(73, 81);
            this.knobGain2.TabIndex = 8;
            this.knobGain2.Value = 0;
            // 
            // knobQ2
            // 
            this.knobQ2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobQ2.IsLogScale = false;
            this.knobQ2.KnobRounding = 1;
            this.knobQ2.Location = new System.Drawing.Point(167, 185);
            this.knobQ2.MaxValue = 0;
            this.knobQ2.MinValue = -48;
            this.knobQ2.Name = "knobQ2";
            this.knobQ2.Size = new System.Drawing.Size(73, 81);
            this.knobQ2.TabIndex = 7;
            this.knobQ2.Value = 0;
            // 
            // knobFreq2
            // 
            this.knobFreq2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobFreq2.IsLogScale = true;
            this.knobFreq2.KnobRounding = 1;
            this.knobFreq2.Location = new System.Drawing.Point(167, 100);
            this.knobFreq2.MaxValue = 0;
            this.knobFreq2.MinValue = -48;
            this.knobFreq2.Name = "knobFreq2";
            this.knobFreq2.Size = new System.Drawing.Size(73, 81);
            this.knobFreq2.TabIndex = 6;
            this.knobFreq2.Value = 0;
            // 
            // knobGain1
            // 
            this.knobGain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobGain1.IsLogScale = false;
            this.knobGain1.KnobRounding = 1;
            this.knobGain1.Location = new System.Drawing.Point(92, 270);
            this.knobGain1.MaxValue = 0;
            this.knobGain1.MinValue = -48;
            this.knobGain1.Name = "knobGain1";
            this.knobGain1.Size = new System.Drawing.Size(73, 81);
            this.knobGain1.TabIndex = 4;
            this.knobGain1.Value = 0;
            // 
            // knobQ1
            // 
            this.knobQ1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobQ1.IsLogScale = false;
            this.knobQ1.KnobRounding = 1;
            this.knobQ1.Location = new System.Drawing.Point(92, 185);
            this.knobQ1.MaxValue = 0;
            this.knobQ1.MinValue = -48;
            this.knobQ1.Name = "knobQ1";
            this.knobQ1.Size = new System.Drawing.Size(73, 81);
            this.knobQ1.TabIndex = 3;
            this.knobQ1.Value = 0;
            // 
            // knobFreq1
            // 
            this.knobFreq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.knobFreq1.IsLogScale = true;
            this.knobFreq1.KnobRounding = 1;
            this.knobFreq1.Location = new System.Drawing.Point(92, 100);
            this.knobFreq1.MaxValue = 0;
            this.knobFreq1.MinValue = -48;
            this.knobFreq1.Name = "knobFreq1";
            this.knobFreq1.Size = new System.Drawing.Size(73, 81);
            this.knobFreq1.TabIndex = 2;
            this.knobFreq1.Value = 0;
            // 
            // labelFilterType1
            // 
            this.labelFilterType1.BackColor = System.Drawing.Color.Transparent;
            this.labelFilterType1.ForeColor = System.Drawing.Color.White;
            this.staticControlExtender.SetLocalisationId(this.labelFilterType1, "");
            this.labelFilterType1.Location = new System.Drawing.Point(86, 82);
            this.labelFilterType1.Name = "labelFilterType1";
            this.labelFilterType1.Size = new System.Drawing.Size(70, 13);
            this.labelFilterType1.TabIndex = 18;
            this.labelFilterType1.Text = "IdLowShelf";
            this.labelFilterType1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelFilterType4
            // 
            this.labelFilterType4.BackColor = System.Drawing.Color.Transparent;
            this.labelFilterType4.ForeColor = System.Drawing.Color.White;
            this.staticControlExtender.SetLocalisationId(this.labelFilterType4, "");
            this.labelFilterType4.Location = new System.Drawing.Point(312, 82);
            this.labelFilterType4.Name = "labelFilterType4";
            this.labelFilterType4.Size = new System.Drawing.Size(70, 13);
            this.labelFilterType4.TabIndex = 19;
            this.labelFilterType4.Text = "IdHighShelf";
            this.labelFilterType4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // InputEqMicLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(AM.Gui.Properties.Resources.InputEq));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelFilterType4);
            this.Controls.Add(this.labelFilterType1);
            this.Controls.Add(this.bypassButton);
            this.Controls.Add(this.labelFilterType3);
            this.Controls.Add(this.labelFilterType2);
            this.Controls.Add(this.filterGraph1);
            this.Controls.Add(this.knobGain4);
            this.Controls.Add(this.knobQ4);
            this.Controls.Add(this.knobFreq4);
            this.Controls.Add(this.knobGain3);
            this.Controls.Add(this.knobQ3);
            this.Controls.Add(this.knobFreq3);
            this.Controls.Add(this.knobGain2);
            this.Controls.Add(this.knobQ2);
            this.Controls.Add(this.knobFreq2);
            this.Controls.Add(this.knobGain1);
            this.Controls.Add(this.knobQ1);
            this.Controls.Add(this.knobFreq1);
            this.Name = "InputEqMicLineControl";
            this.Size = new System.Drawing.Size(705, 378);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion    
    }
}
