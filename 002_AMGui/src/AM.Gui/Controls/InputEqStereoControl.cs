/*
 * Edits a stereo channel's input EQ as one low shelf and one high shelf. Each shelf is set by a
 * frequency knob and a gain knob and mirrored into two of the channel's four filter blocks.
 * OnInitialUpdate sets the knob ranges before hooking their change events. OnUpdate loads the
 * knobs while blockUpdateFlag silences those events, then pushes every block once. A knob change
 * rewrites, redraws and transmits its pair of blocks, the bypass button does this for all four,
 * and OnSave writes the same values without transmitting.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AM.Protocol.Config;
using AM.Protocol.Dsp;

#endregion

namespace AM.Gui.Controls
{
	public class InputEqStereoControl : BaseDspControl
	{
		private System.ComponentModel.IContainer components;
		private KnobSmallEditorControl knobFreq1;
		private KnobSmallEditorControl knobGain1;
		private KnobSmallEditorControl knobGain4;
		private KnobSmallEditorControl knobFreq4;
		private AM.Gui.Controls.Audio.FilterGraph filterGraph1;
		private LedButton bypassButton;
		private System.Windows.Forms.Label labelFilterType1;
		private System.Windows.Forms.Label labelFilterType4;

		public InputEqStereoControl()
        {
            InitializeComponent();
        }

        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();

            // SetupControls runs before the handlers below are attached, so assigning the default
            // knob values there rewrites and transmits nothing.
            SetupControls();
        
            knobGain1.ValueChanged += new EventHandler(OnFilter1Changed);
            knobFreq1.ValueChanged += new EventHandler(OnFilter1Changed);
   
            knobGain4.ValueChanged += new EventHandler(OnFilter4Changed);
            knobFreq4.ValueChanged += new EventHandler(OnFilter4Changed);
   

            // The single bypass LED serves both shelves, so its click rewrites all four blocks
            // rather than one pair.
            bypassButton.Click += new EventHandler(OnChangeAllFilters);

            ChangeFormTitle();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            // Until the control is configured there is no channel data to show, so the knobs keep
            // their SetupControls defaults.
            if (!configured)
            {
                return;                
            }

            AM.Protocol.Config.AM document = (AM.Protocol.Config.AM)Document;
            // chanIndex counts from 1 while StereoChannels is indexed from 0, so chanIndex 1 reads
            // StereoChannels[0].
            int chan = chanIndex - 1;

            // While set, both change handlers return at once, so the knob assignments below
            // neither write back nor transmit half-loaded blocks.
            blockUpdateFlag = true;

            knobFreq1.Value = document.StereoChannels[chan].FilterBlocks[0].Frequency;
            knobFreq4.Value = document.StereoChannels[chan].FilterBlocks[1].Frequency;

            knobGain1.Value = document.StereoChannels[chan].FilterBlocks[0].Gain;
            knobGain4.Value = document.StereoChannels[chan].FilterBlocks[1].Gain;

            // Bypass is read from block 0 only; the other three blocks take the same value on the
            // next write.
            bypassButton.Activated = document.StereoChannels[chan].FilterBlocks[0].Bypass;

            blockUpdateFlag = false;

            // Runs after the flag is cleared so both pairs are written, drawn and transmitted once
            // from the freshly loaded knobs.
            OnChangeAllFilters(null, null);
        }

		/// <summary>
		/// Returns false without touching the document when not configured; otherwise copies knob
		/// and bypass state into all four blocks and returns true.
		/// </summary>
		public override bool  OnSave()
		{
			if (!configured)
			{
				return false;
			}

			AM.Protocol.Config.AM document  = (AM.Protocol.Config.AM)Document;
			int              chan = chanIndex - 1;

			// Blocks 0 and 2 carry the low shelf from knobFreq1/knobGain1 and blocks 1 and 3 the
			// high shelf from knobFreq4/knobGain4; the types are rewritten too, so any other
			// filter type stored there is replaced.
			document.StereoChannels[chan].FilterBlocks[0].EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
			document.StereoChannels[chan].FilterBlocks[1].EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;
			document.StereoChannels[chan].FilterBlocks[2].EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
			document.StereoChannels[chan].FilterBlocks[3].EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;

			document.StereoChannels[chan].FilterBlocks[0].Frequency = knobFreq1.Value;
			document.StereoChannels[chan].FilterBlocks[1].Frequency = knobFreq4.Value;
			document.StereoChannels[chan].FilterBlocks[2].Frequency = knobFreq1.Value;
			document.StereoChannels[chan].FilterBlocks[3].Frequency = knobFreq4.Value;

			document.StereoChannels[chan].FilterBlocks[0].Gain = knobGain1.Value;
			document.StereoChannels[chan].FilterBlocks[1].Gain = knobGain4.Value;
			document.StereoChannels[chan].FilterBlocks[2].Gain = knobGain1.Value;
			document.StereoChannels[chan].FilterBlocks[3].Gain = knobGain4.Value;

			document.StereoChannels[chan].FilterBlocks[0].Bypass = bypassButton.Activated;
			document.StereoChannels[chan].FilterBlocks[1].Bypass = bypassButton.Activated;
			document.StereoChannels[chan].FilterBlocks[2].Bypass = bypassButton.Activated;
			document.StereoChannels[chan].FilterBlocks[3].Bypass = bypassButton.Activated;

			return true;
		}


		private void SetupControls()
		{
			// These FilterBlock limits and defaults replace the ranges set in InitializeComponent;
			// frequency knobs use rounding 0, gain knobs rounding 1.
			knobFreq1.MaxValue = FilterBlock.FREQUENCY_MAX;
			knobFreq1.MinValue = FilterBlock.FREQUENCY_MIN;
			knobFreq1.Value = FilterBlock.FREQUENCY_DEFAULT;
			knobFreq1.KnobRounding = 0;
			
		
			knobFreq4.MaxValue = FilterBlock.FREQUENCY_MAX;
			knobFreq4.MinValue = FilterBlock.FREQUENCY_MIN;
			knobFreq4.Value = FilterBlock.FREQUENCY_DEFAULT;
			knobFreq4.KnobRounding = 0;

			knobGain1.MaxValue = FilterBlock.GAIN_MAX;
			knobGain1.MinValue = FilterBlock.GAIN_MIN;
			knobGain1.Value = FilterBlock.GAIN_DEFAULT;
			knobGain1.KnobRounding = 1;
			
			knobGain4.MaxValue = FilterBlock.GAIN_MAX;
			knobGain4.MinValue = FilterBlock.GAIN_MIN;
			knobGain4.Value = FilterBlock.GAIN_DEFAULT;
			knobGain4.KnobRounding = 1;

			bypassButton.Activated = false;

			// setup filter graph, note this always uses 2 filters
			this.filterGraph1.FilterCount = 2;

        }

        /// <summary>
        /// Also called by OnUpdate with null arguments; after both pairs are rewritten and sent,
        /// NotifyObserver reports a filter change.
        /// </summary>
        private void OnChangeAllFilters(object sender, EventArgs e)
        {          
            OnFilter1Changed(null, null);
            OnFilter4Changed(null, null);

            NotifyObserver(DspBlockTypes.Filter);
                   
        }        

        /// <summary>
        /// Writes knobFreq1/knobGain1 and the bypass state into blocks 0 and 2 as a low shelf,
        /// draws block 0 in graph slot 0 and transmits both blocks.
        /// </summary>
        private void OnFilter1Changed(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM.Protocol.Config.AM document = (AM.Protocol.Config.AM)Document;
            FilterBlock filter1LeftChan = document.StereoChannels[chanIndex - 1].FilterBlocks[0];
            FilterBlock filter1RightChan = document.StereoChannels[chanIndex - 1].FilterBlocks[2];
            
            filter1LeftChan.EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
            filter1LeftChan.Gain = knobGain1.Value;
            filter1LeftChan.Frequency = knobFreq1.Value;
            filter1LeftChan.Bypass = bypassButton.Activated;
            
            filter1RightChan.EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
            filter1RightChan.Gain = knobGain1.Value;
            filter1RightChan.Frequency = knobFreq1.Value;
            filter1RightChan.Bypass = bypassButton.Activated;

            filterGraph1.UpdateGraph(filter1LeftChan, 0);
            
            TransmitDspBlock(filter1LeftChan);
            TransmitDspBlock(filter1RightChan);    

        }

        /// <summary>
        /// Mirrors OnFilter1Changed for the high shelf: blocks 1 and 3 get knobFreq4/knobGain4, and
        /// block 1 is drawn in graph slot 1.
        /// </summary>
        private void OnFilter4Changed(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM.Protocol.Config.AM document = (AM.Protocol.Config.AM)Document;
            FilterBlock filter4LeftChan = document.StereoChannels[chanIndex - 1].FilterBlocks[1];
            FilterBlock filter4RightChan = document.StereoChannels[chanIndex - 1].FilterBlocks[3];

            filter4LeftChan.EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;
            filter4LeftChan.Gain = knobGain4.Value;
            filter4LeftChan.Frequency = knobFreq4.Value;
            filter4LeftChan.Bypass = bypassButton.Activated;

            filter4RightChan.EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;
            filter4RightChan.Gain = knobGain4.Value;
            filter4RightChan.Frequency = knobFreq4.Value;
            filter4RightChan.Bypass = bypassButton.Activated;

            filterGraph1.UpdateGraph(filter4LeftChan, 1);

            TransmitDspBlock(filter4LeftChan);
            TransmitDspBlock(filter4RightChan);

        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputEqStereoControl));
			this.bypassButton = new AM.Gui.Controls.LedButton();
			this.filterGraph1 = new AM.Gui.Controls.Audio.FilterGraph();
			this.knobGain4 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq4 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain1 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq1 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.labelFilterType1 = new System.Windows.Forms.Label();
			this.labelFilterType4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// bypassButton
			// 
			this.bypassButton.Activated = false;
			this.bypassButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bypassButton.BackgroundImage")));
			this.bypassButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.bypassButton.CommandText = "IdBypass";
			this.bypassButton.Location = new System.Drawing.Point(439, 14);
			this.bypassButton.Name = "bypassButton";
			this.bypassButton.Size = new System.Drawing.Size(91, 36);
			this.bypassButton.TabIndex = 0;
			// 
			// filterGraph1
			// 
			this.filterGraph1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("filterGraph1.BackgroundImage")));
			this.filterGraph1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.filterGraph1.FilterCount = 0;
			this.filterGraph1.Location = new System.Drawing.Point(259, 89);
			this.filterGraph1.Name = "filterGraph1";
			this.filterGraph1.Size = new System.Drawing.Size(264, 264);
			this.filterGraph1.TabIndex = 17;
			// 
			// knobGain4
			// 
			this.knobGain4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain4.IsLogScale = false;
			this.knobGain4.KnobRounding = 1;
			this.knobGain4.Location = new System.Drawing.Point(181, 237);
			this.knobGain4.MaxValue = 0;
			this.knobGain4.MinValue = -48;
			this.knobGain4.Name = "knobGain4";
			this.knobGain4.Size = new System.Drawing.Size(73, 81);
			this.knobGain4.TabIndex = 16;
			this.knobGain4.Value = ((double)(0));
			// 
			// knobFreq4
			// 
			this.knobFreq4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq4.IsLogScale = true;
			this.knobFreq4.KnobRounding = 1;
			this.knobFreq4.Location = new System.Drawing.Point(181, 140);
			this.knobFreq4.MaxValue = 0;
			this.knobFreq4.MinValue = -48;
			this.knobFreq4.Name = "knobFreq4";
			this.knobFreq4.Size = new System.Drawing.Size(73, 81);
			this.knobFreq4.TabIndex = 14;
			this.knobFreq4.Value = ((double)(0));
			// 
			// knobGain1
			// 
			this.knobGain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain1.IsLogScale = false;
			this.knobGain1.KnobRounding = 1;
			this.knobGain1.Location = new System.Drawing.Point(96, 237);
			this.knobGain1.MaxValue = 0;
			this.knobGain1.MinValue = -48;
			this.knobGain1.Name = "knobGain1";
			this.knobGain1.Size = new System.Drawing.Size(73, 81);
			this.knobGain1.TabIndex = 4;
			this.knobGain1.Value = ((double)(0));
			// 
			// knobFreq1
			// 
			this.knobFreq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq1.IsLogScale = true;
			this.knobFreq1.KnobRounding = 1;
			this.knobFreq1.Location = new System.Drawing.Point(96, 140);
			this.knobFreq1.MaxValue = 0;
			this.knobFreq1.MinValue = -48;
			this.knobFreq1.Name = "knobFreq1";
			this.knobFreq1.Size = new System.Drawing.Size(73, 81);
			this.knobFreq1.TabIndex = 2;
			this.knobFreq1.Value = ((double)(0));
			// 
			// labelFilterType1
			// 
			this.labelFilterType1.BackColor = System.Drawing.Color.Transparent;
			this.labelFilterType1.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelFilterType1, "");
			this.labelFilterType1.Location = new System.Drawing.Point(90, 122);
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
			this.labelFilterType4.Location = new System.Drawing.Point(176, 122);
			this.labelFilterType4.Name = "labelFilterType4";
			this.labelFilterType4.Size = new System.Drawing.Size(70, 13);
			this.labelFilterType4.TabIndex = 19;
			this.labelFilterType4.Text = "IdHighShelf";
			this.labelFilterType4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// InputEqStereoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::AM.Gui.Properties.Resources.InputEq;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.labelFilterType4);
			this.Controls.Add(this.labelFilterType1);
			this.Controls.Add(this.bypassButton);
			this.Controls.Add(this.filterGraph1);
			this.Controls.Add(this.knobGain4);
			this.Controls.Add(this.knobFreq4);
			this.Controls.Add(this.knobGain1);
			this.Controls.Add(this.knobFreq1);
			this.Name = "InputEqStereoControl";
			this.Size = new System.Drawing.Size(544, 378);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
