/*
 * Edits one output channel's equaliser and crossover settings in a Windows Forms panel and keeps
 * the configuration document, a frequency-response graph and the device in step. OnInitialUpdate
 * sets knob ranges and combo contents, then hooks every knob, bypass button and combo to a
 * handler. Each handler copies the control values into the matching FilterBlock or CrossoverBlock,
 * updates that block's curve on the graph and transmits the block. OnUpdate goes the other way: it
 * loads the document into the controls while blockUpdateFlag holds the handlers off, then pushes
 * everything once. OnSave writes every block from the controls without transmitting, and channels
 * 1 and 2 are treated as a pair so every write reaches both output channels 0 and 1.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

using Alletor.Framework;
using Protocol = AM.Protocol;
using Config = AM.Protocol.Config;
using Services = AM.Services;
using AM.Protocol.Dsp;
using AM.Gui.Localisation;
using AM.Gui.Controls.Audio;


#endregion

namespace AM.Gui.Controls
{
    /// <summary>
    /// Panel built on BaseDspControl, from which Document, chanIndex, configured, blockUpdateFlag,
    /// errorProvider, staticControlExtender and the transmit and notify calls come, since this
    /// class does not declare them. Nine graph slots are used: 0-5 for the six EQ bands, 6 for the
    /// all-pass filter, 7 for the low-pass crossover and 8 for the high-pass crossover.
    /// </summary>
    public class OutputEqControl : BaseDspControl
    {
		/// <summary>
		/// Container for designer-created components; Dispose releases it when it is non-null.
		/// </summary>
		System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Knobs are grouped by band: FreqN, GainN and QN drive FilterBlocks[N-1] for N from 1 to
		/// 6, knobApF and knobApQ drive the all-pass FilterBlocks[6], and knobLpF and knobHpF drive
		/// CrossoverBlocks[0] and CrossoverBlocks[1].
		/// </summary>
		KnobSmallEditorControl knobApF;
		KnobSmallEditorControl knobLpF;
		KnobSmallEditorControl knobHpF;
		KnobSmallEditorControl knobFreq1;
		KnobSmallEditorControl knobFreq3;
		KnobSmallEditorControl knobFreq2;
		KnobSmallEditorControl knobFreq4;
		KnobSmallEditorControl knobFreq6;
		KnobSmallEditorControl knobFreq5;
		KnobSmallEditorControl knobQ4;
		KnobSmallEditorControl knobQ6;
		KnobSmallEditorControl knobQ5;
		KnobSmallEditorControl knobQ1;
		KnobSmallEditorControl knobQ3;
		KnobSmallEditorControl knobQ2;
		KnobSmallEditorControl knobGain4;
		KnobSmallEditorControl knobGain6;
		KnobSmallEditorControl knobGain5;
		KnobSmallEditorControl knobGain1;
		KnobSmallEditorControl knobGain3;
		KnobSmallEditorControl knobGain2;
		KnobSmallEditorControl knobApQ;
		/// <summary>
		/// Response display with one curve per block; SetupControls sets FilterCount to 9 to cover
		/// the slot indices 0 to 8 that the handlers pass to UpdateGraph.
		/// </summary>
		FilterGraph filterGraph;
		/// <summary>
		/// Crossover type pickers whose items are display strings, so the selected type is
		/// recovered by matching text against ConvertCrossoverToString.
		/// </summary>
		ComboBoxControl comboHpf;
		ComboBoxControl comboLpf;
		/// <summary>
		/// One bypass state shared by all six EQ bands; the all-pass filter and each crossover have
		/// their own button.
		/// </summary>
		LedButton buttonBypassEq;
		LedButton buttonBypassHpf;
		/// <summary>
		/// Static captions beside the two type combos; nothing in this class changes them after
		/// layout.
		/// </summary>
		System.Windows.Forms.Label labelHpType;
		System.Windows.Forms.Label labelLpType;
		LedButton buttonBypassApf;
		LedButton buttonBypassLpf;

        /// <summary>
        /// Only builds the child controls; ranges, combo items and event wiring wait for
        /// OnInitialUpdate.
        /// </summary>
        public OutputEqControl()
        {
            InitializeComponent();
		}

        public override void OnInitialUpdate()
        {
            // Base initialisation runs first, then SetupControls, and only after that are the
            // handlers attached, so the default values assigned in SetupControls reach neither the
            // document nor the device.
            base.OnInitialUpdate();
            SetupControls();

            // Each band's three knobs share one handler, so turning any of gain, frequency or Q
            // resends the whole block for that band.
            knobGain1.ValueChanged += new EventHandler(OnFilter1Changed);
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

            knobGain5.ValueChanged += new EventHandler(OnFilter5Changed);
            knobFreq5.ValueChanged += new EventHandler(OnFilter5Changed);
            knobQ5.ValueChanged += new EventHandler(OnFilter5Changed);

            knobGain6.ValueChanged += new EventHandler(OnFilter6Changed);
            knobFreq6.ValueChanged += new EventHandler(OnFilter6Changed);
            knobQ6.ValueChanged += new EventHandler(OnFilter6Changed);

            // The EQ bypass button resends all six bands because they share one Bypass state.
            buttonBypassEq.Click += new EventHandler(OnChangeAllEqFilters);

            // Bypass buttons map to blocks by pass type: the HPF button goes to
            // CrossoverBlocks[1], the LPF button to CrossoverBlocks[0], and the APF button to
            // FilterBlocks[6].
            buttonBypassHpf.Click += new EventHandler(OnCrossover2Changed);
            buttonBypassApf.Click += new EventHandler(OnFilter7Changed);
            buttonBypassLpf.Click += new EventHandler(OnCrossover1Changed);

            // Frequency and Q knobs feed the same handlers as their bypass buttons, so each
            // handler rewrites every field of its block whichever control changed.
            knobLpF.ValueChanged += new EventHandler(OnCrossover1Changed);
            knobHpF.ValueChanged += new EventHandler(OnCrossover2Changed);
            knobApF.ValueChanged += new EventHandler(OnFilter7Changed);
            knobApQ.ValueChanged += new EventHandler(OnFilter7Changed);

            // Changing a crossover type resends that crossover with the enum value matched from
            // the new selection's text.
            comboLpf.IndexChanged += new EventHandler(OnCrossover1Changed);
            comboHpf.IndexChanged += new EventHandler(OnCrossover2Changed);

            base.ChangeFormTitle();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Before configuration there is no channel data to show, so the controls keep their
            // SetupControls defaults.
            if (!configured)
            {
                return;
            }
            
            // Document is cast to the device configuration, whose OutputChannels array is indexed
            // from 0.
            AM.Protocol.Config.AM am = (Protocol.Config.AM)Document;

            // chanIndex is 1-based. Unlike the write paths, this read uses the channel's own slot,
            // so chanIndex 2 shows output channel 1 even though edits go to both 0 and 1.
            int tmpChanIndex = chanIndex - 1;
            // Raised so that any handler fired by the Value, Activated and SelectedIndex
            // assignments below returns at once instead of writing half-loaded values back and
            // transmitting them.
            blockUpdateFlag = true;
            
            knobFreq1.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[0].Frequency;
            knobFreq2.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[1].Frequency;
            knobFreq3.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[2].Frequency;
            knobFreq4.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[3].Frequency;
            knobFreq5.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[4].Frequency;
            knobFreq6.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[5].Frequency;

            knobGain1.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[0].Gain;
            knobGain2.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[1].Gain;
            knobGain3.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[2].Gain;
            knobGain4.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[3].Gain;
            knobGain5.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[4].Gain;
            knobGain6.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[5].Gain;

            knobQ1.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[0].QFactor;
            knobQ2.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[1].QFactor;
            knobQ3.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[2].QFactor;
            knobQ4.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[3].QFactor;
            knobQ5.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[4].QFactor;
            knobQ6.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[5].QFactor;


            // The shared EQ bypass is taken from band 0 alone; OnSave and FilterChangedGeneric
            // later write this one value to all six bands.
            buttonBypassEq.Activated = am.OutputChannels[tmpChanIndex].FilterBlocks[0].Bypass;
            
            buttonBypassHpf.Activated = am.OutputChannels[tmpChanIndex].CrossoverBlocks[1].Bypass;
            buttonBypassApf.Activated = am.OutputChannels[tmpChanIndex].FilterBlocks[6].Bypass;
            buttonBypassLpf.Activated = am.OutputChannels[tmpChanIndex].CrossoverBlocks[0].Bypass;

            knobLpF.Value = am.OutputChannels[tmpChanIndex].CrossoverBlocks[0].Frequency;
            knobHpF.Value = am.OutputChannels[tmpChanIndex].CrossoverBlocks[1].Frequency;
            knobApF.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[6].Frequency;
            knobApQ.Value = am.OutputChannels[tmpChanIndex].FilterBlocks[6].QFactor;

            // If the stored type has no matching combo item, the selection is left as it was.
            SelectCrossoverTypeInCombo(comboLpf, am.OutputChannels[tmpChanIndex].CrossoverBlocks[0].EqType);
            SelectCrossoverTypeInCombo(comboHpf, am.OutputChannels[tmpChanIndex].CrossoverBlocks[1].EqType);

            // With the guard lowered, the two bulk calls push every block once: they update all
            // nine graph curves and transmit each block, to both channels when paired.
            blockUpdateFlag = false;
            OnChangeAllEqFilters(null, null);
            OnChangeAllCrossoverFilters(null, null);
        }
        
        public override bool OnSave()
        {
            // Returns false without touching the document when the control is not configured; true
            // means every block below was written.
            if (!configured)
            {
                return false;
            }

            AM.Protocol.Config.AM am = (Protocol.Config.AM)Document;
            int tmpChanIndex = chanIndex - 1;

            // Channel pairing: chanIndex 1 or 2 writes output channels 0 and 1, and any other
            // chanIndex writes only chanIndex - 1. For example chanIndex 2 gives tmpChanIndex 0
            // and nchan 2, while chanIndex 5 gives tmpChanIndex 4 and nchan 1. Each handler below
            // repeats this rule.
            int nchan = 1;
            if (chanIndex == 1 || chanIndex == 2)
            {
                tmpChanIndex = 0;
                nchan = 2;
            }

            for (int n = 0; n < nchan; n++)
            {
                var filterBlocks = am.OutputChannels[tmpChanIndex + n].FilterBlocks;
                var crossoverBlocks = am.OutputChannels[tmpChanIndex + n].CrossoverBlocks;

                // Filter types are fixed per slot and have no control: high shelf at 0, bells at
                // 1-4, low shelf at 5 and all-pass at 6, matching the switch in
                // FilterChangedGeneric.
                filterBlocks[0].EqType = FilterBlock.GeneralFilterType.ShelvingHigh2;
                filterBlocks[1].EqType = FilterBlock.GeneralFilterType.Bell;
                filterBlocks[2].EqType = FilterBlock.GeneralFilterType.Bell;
                filterBlocks[3].EqType = FilterBlock.GeneralFilterType.Bell;
                filterBlocks[4].EqType = FilterBlock.GeneralFilterType.Bell;
                filterBlocks[5].EqType = FilterBlock.GeneralFilterType.ShelvingLow2;
                filterBlocks[6].EqType = FilterBlock.GeneralFilterType.AllPass2;

                filterBlocks[0].Frequency = knobFreq1.Value;
                filterBlocks[1].Frequency = knobFreq2.Value;
                filterBlocks[2].Frequency = knobFreq3.Value;
                filterBlocks[3].Frequency = knobFreq4.Value;
                filterBlocks[4].Frequency = knobFreq5.Value;
                filterBlocks[5].Frequency = knobFreq6.Value;
                filterBlocks[6].Frequency = knobApF.Value;

                filterBlocks[0].Gain = knobGain1.Value;
                filterBlocks[1].Gain = knobGain2.Value;
                filterBlocks[2].Gain = knobGain3.Value;
                filterBlocks[3].Gain = knobGain4.Value;
                filterBlocks[4].Gain = knobGain5.Value;
                filterBlocks[5].Gain = knobGain6.Value;
                // The all-pass block has no gain control, so its gain is forced to 0.
                filterBlocks[6].Gain = 0;

                filterBlocks[0].QFactor = knobQ1.Value;
                filterBlocks[1].QFactor = knobQ2.Value;
                filterBlocks[2].QFactor = knobQ3.Value;
                filterBlocks[3].QFactor = knobQ4.Value;
                filterBlocks[4].QFactor = knobQ5.Value;
                filterBlocks[5].QFactor = knobQ6.Value;
                filterBlocks[6].QFactor = knobApQ.Value;

                // All six bands take the single EQ bypass state.
                filterBlocks[0].Bypass = buttonBypassEq.Activated;
                filterBlocks[1].Bypass = buttonBypassEq.Activated;
                filterBlocks[2].Bypass = buttonBypassEq.Activated;
                filterBlocks[3].Bypass = buttonBypassEq.Activated;
                filterBlocks[4].Bypass = buttonBypassEq.Activated;
                filterBlocks[5].Bypass = buttonBypassEq.Activated;
                filterBlocks[6].Bypass = buttonBypassApf.Activated;

                // Pass type is set on every save, so slot 0 ends up low-pass and slot 1 high-pass
                // whatever the document held before.
                crossoverBlocks[0].Bypass = buttonBypassLpf.Activated;
                crossoverBlocks[0].Frequency = knobLpF.Value;
                crossoverBlocks[0].EqType = GetCrossoverTypeFromCombo(comboLpf);
                crossoverBlocks[0].EqPassType = CrossoverBlock.CrossoverFilterPassType.LowPass;

                crossoverBlocks[1].Bypass = buttonBypassHpf.Activated;
                crossoverBlocks[1].Frequency = knobHpF.Value;
                crossoverBlocks[1].EqType = GetCrossoverTypeFromCombo(comboHpf);
                crossoverBlocks[1].EqPassType = CrossoverBlock.CrossoverFilterPassType.HighPass;
            }
            // Save only updates the in-memory document; nothing is transmitted here, unlike in the
            // change handlers.
            return true;
        }

        /// <summary>
        /// Replaces the ranges from InitializeComponent (-48 to 0 on every knob) with the limits
        /// from FilterBlock and CrossoverBlock, sets display rounding, default values and bypass
        /// states, and fills the type combos. It is called from OnInitialUpdate before any handler
        /// is attached.
        /// </summary>
        private void SetupControls()
        {
            knobFreq1.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq1.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq1.Value = FilterBlock.FREQUENCY_DEFAULT;
            // KnobRounding sets the decimals shown: 0 for frequencies, 1 for gains and 2 for Q.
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

            knobFreq5.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq5.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq5.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq5.KnobRounding = 0;

            knobFreq6.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobFreq6.MinValue = FilterBlock.FREQUENCY_MIN;
            knobFreq6.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobFreq6.KnobRounding = 0;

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

            knobGain5.MaxValue = FilterBlock.GAIN_MAX;
            knobGain5.MinValue = FilterBlock.GAIN_MIN;
            knobGain5.Value = FilterBlock.GAIN_DEFAULT;
            knobGain5.KnobRounding = 1;

            knobGain6.MaxValue = FilterBlock.GAIN_MAX;
            knobGain6.MinValue = FilterBlock.GAIN_MIN;
            knobGain6.Value = FilterBlock.GAIN_DEFAULT;
            knobGain6.KnobRounding = 1;

            knobQ1.MaxValue = FilterBlock.Q_MAX;
            knobQ1.MinValue = FilterBlock.Q_MIN;
            knobQ1.Value = FilterBlock.Q_DEFAULT;
            knobQ1.KnobRounding = 2;
            knobQ1.Visible = false;

            knobQ2.MaxValue = FilterBlock.Q_MAX;
            knobQ2.MinValue = FilterBlock.Q_MIN;
            knobQ2.Value = FilterBlock.Q_DEFAULT;
            knobQ2.KnobRounding = 2;

            knobQ3.MaxValue = FilterBlock.Q_MAX;
            knobQ3.MinValue = FilterBlock.Q_MIN;
            knobQ3.Value = FilterBlock.Q_DEFAULT;
            knobQ3.KnobRounding = 2;

            knobQ4.MaxValue = FilterBlock.Q_MAX;
            knobQ4.MinValue = FilterBlock.Q_MIN;
            knobQ4.Value = FilterBlock.Q_DEFAULT;
            knobQ4.KnobRounding = 2;

            knobQ5.MaxValue = FilterBlock.Q_MAX;
            knobQ5.MinValue = FilterBlock.Q_MIN;
            knobQ5.Value = FilterBlock.Q_DEFAULT;
            knobQ5.KnobRounding = 2;

            knobQ6.MaxValue = FilterBlock.Q_MAX;
            knobQ6.MinValue = FilterBlock.Q_MIN;
            knobQ6.Value = FilterBlock.Q_DEFAULT;
            knobQ6.KnobRounding = 2;
            // knobQ6 is hidden as well; both hidden shelf Q knobs still feed QFactor on every
            // write, so the shelves keep Q_DEFAULT or whatever OnUpdate loaded.
            knobQ6.Visible = false;

            buttonBypassEq.Activated = false;

            // The crossover knobs use CrossoverBlock limits, while the all-pass knobs below use
            // the same FilterBlock limits as the EQ bands.
            knobHpF.MaxValue = CrossoverBlock.FREQUENCY_MAX;
            knobHpF.MinValue = CrossoverBlock.FREQUENCY_MIN;
            knobHpF.Value = CrossoverBlock.FREQUENCY_DEFAULT;
            knobHpF.KnobRounding = 0;

            knobLpF.MaxValue = CrossoverBlock.FREQUENCY_MAX;
            knobLpF.MinValue = CrossoverBlock.FREQUENCY_MIN;
            knobLpF.Value = CrossoverBlock.FREQUENCY_DEFAULT;
            knobLpF.KnobRounding = 0;

            knobApF.MaxValue = FilterBlock.FREQUENCY_MAX;
            knobApF.MinValue = FilterBlock.FREQUENCY_MIN;
            knobApF.Value = FilterBlock.FREQUENCY_DEFAULT;
            knobApF.KnobRounding = 0;

            knobApQ.MaxValue = FilterBlock.Q_MAX;
            knobApQ.MinValue = FilterBlock.Q_MIN;
            knobApQ.Value = FilterBlock.Q_DEFAULT;
            knobApQ.KnobRounding = 2;

            // Both crossovers start bypassed and the all-pass starts active; OnUpdate overwrites
            // these once the control is configured.
            buttonBypassLpf.Activated = true;
            buttonBypassHpf.Activated = true;
            buttonBypassApf.Activated = false;

            // Nine curves: six EQ bands, the all-pass filter and two crossovers.
            filterGraph.FilterCount = 9;

            // Both combos get one display string per CrossoverFilterType in the order
            // Enum.GetValues returns; lookups later go by text, not by index.
            comboHpf.Items.Clear();
            comboLpf.Items.Clear();
            foreach (CrossoverBlock.CrossoverFilterType t in Enum.GetValues(typeof(CrossoverBlock.CrossoverFilterType)))
            {
                comboHpf.Items.Add(ConvertCrossoverToString(t));
                comboLpf.Items.Add(ConvertCrossoverToString(t));
            }
        }

        /// <summary>
        /// Maps each crossover type to its localised display string; an enum value without a case
        /// yields the literal &lt;ERR&gt;, which the combo-filling loop would then add as an item.
        /// </summary>
        private string ConvertCrossoverToString(CrossoverBlock.CrossoverFilterType t)
        {
            switch (t)
            {
                case CrossoverBlock.CrossoverFilterType.Bessel2:
                    return Strings.IdBessel2;
                case CrossoverBlock.CrossoverFilterType.Bessel3:
                    return Strings.IdBessel3;
                case CrossoverBlock.CrossoverFilterType.Bessel4:
                    return Strings.IdBessel4;
                case CrossoverBlock.CrossoverFilterType.Butterworth1:
                    return Strings.IdButterworth1;
                case CrossoverBlock.CrossoverFilterType.Butterworth2:
                    return Strings.IdButterworth2;
                case CrossoverBlock.CrossoverFilterType.Butterworth3:
                    return Strings.IdButterworth3;
                case CrossoverBlock.CrossoverFilterType.Butterworth4:
                    return Strings.IdButterworth4;
                case CrossoverBlock.CrossoverFilterType.LinkwitzRiley2:
                    return Strings.IdLinkwitzRiley2;
                case CrossoverBlock.CrossoverFilterType.LinkwitzRiley4:
                    return Strings.IdLinkwitzRiley4;
                default:
                    return "<ERR>";
            }
        }
        /// <summary>
        /// Inverse of ConvertCrossoverToString by exact comparison against the same localised
        /// texts; a string matching none of them falls back to Butterworth2.
        /// </summary>
        private CrossoverBlock.CrossoverFilterType ConvertStringToCrossover(string s)
        {
            if (s == Strings.IdBessel2)
            {
                return CrossoverBlock.CrossoverFilterType.Bessel2;
            }
            if (s == Strings.IdBessel3)
            {
                return CrossoverBlock.CrossoverFilterType.Bessel3;
            }
            if (s == Strings.IdBessel4)
            {
                return CrossoverBlock.CrossoverFilterType.Bessel4;
            }
            if (s == Strings.IdButterworth1)
            {
                return CrossoverBlock.CrossoverFilterType.Butterworth1;
            }
            if (s == Strings.IdButterworth2)
            {
                return CrossoverBlock.CrossoverFilterType.Butterworth2;
            }
            if (s == Strings.IdButterworth3)
            {
                return CrossoverBlock.CrossoverFilterType.Butterworth3;
            }
            if (s == Strings.IdButterworth4)
            {
                return CrossoverBlock.CrossoverFilterType.Butterworth4;
            }
            if (s == Strings.IdLinkwitzRiley2)
            {
                return CrossoverBlock.CrossoverFilterType.LinkwitzRiley2;
            }
            if (s == Strings.IdLinkwitzRiley4)
            {
                return CrossoverBlock.CrossoverFilterType.LinkwitzRiley4;
            }
            return CrossoverBlock.CrossoverFilterType.Butterworth2;
        }

        /// <summary>
        /// Resends the low-pass, high-pass and all-pass blocks in that order; each call sends its
        /// own Crossover or Filter notification.
        /// </summary>
        private void OnChangeAllCrossoverFilters(object sender, EventArgs e)
        {
            OnCrossover1Changed(null, null);
            OnCrossover2Changed(null, null);
            OnFilter7Changed(null, null);
        }

        /// <summary>
        /// Resends all six EQ bands. Each FilterChangedGeneric call already notifies
        /// DspBlockTypes.Filter, so observers get seven Filter notifications in all, and the last
        /// one comes even when blockUpdateFlag made the band calls return early.
        /// </summary>
        private void OnChangeAllEqFilters(object sender, EventArgs e)
        {
            OnFilter1Changed(null, null);
            OnFilter2Changed(null, null);
            OnFilter3Changed(null, null);
            OnFilter4Changed(null, null);
            OnFilter5Changed(null, null);
            OnFilter6Changed(null, null);
            NotifyObserver(DspBlockTypes.Filter);
        }
        

        
        /// <summary>
        /// The handlers for bands 1 to 6 pass their own knob triple; the band number is 1-based and
        /// becomes FilterBlocks index filterIndex - 1.
        /// </summary>
        private void OnFilter1Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(1, knobGain1, knobFreq1, knobQ1);
        }

        private void OnFilter2Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(2, knobGain2, knobFreq2, knobQ2);
        }

        private void OnFilter3Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(3, knobGain3, knobFreq3, knobQ3);
        }

        private void OnFilter4Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(4, knobGain4, knobFreq4, knobQ4);
        }

        private void OnFilter5Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(5, knobGain5, knobFreq5, knobQ5);
        }

        private void OnFilter6Changed(object sender, EventArgs e)
        {
            FilterChangedGeneric(6, knobGain6, knobFreq6, knobQ6);
        }

        // As I'm concerned, the knob Q1 is not properly intended for the High Shelf Filter, I took it invisible.
        private void FilterChangedGeneric(int filterIndex, KnobSmallEditorControl gain, KnobSmallEditorControl freq, KnobSmallEditorControl q)
        {
            // Writes one EQ band from its knobs into the document, updates its graph curve and
            // transmits it, for both paired channels when chanIndex is 1 or 2. While
            // blockUpdateFlag is raised it returns with no effect, and for a filterIndex outside 1
            // to 6 the switch returns before anything is written or notified.
            if (blockUpdateFlag)
            {
                return;
            }

            AM.Protocol.Config.AM am = (Protocol.Config.AM)Document;
            int tmpChanIndex = chanIndex - 1;

            int nchan = 1;
            if (chanIndex == 1 || chanIndex == 2)
            {
                tmpChanIndex = 0;
                nchan = 2;
            }

            for (int n = 0; n < nchan; n++)
            {
                FilterBlock.GeneralFilterType t;

                // Type per band follows the slot layout also used by OnSave: filterIndex 1 gives
                // ShelvingHigh2 on FilterBlocks[0], and filterIndex 4 gives Bell on
                // FilterBlocks[3].
                switch (filterIndex)
                {
                    case 1:
                        t = FilterBlock.GeneralFilterType.ShelvingHigh2;
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        t = FilterBlock.GeneralFilterType.Bell;
                        break;
                    case 6:
                        t = FilterBlock.GeneralFilterType.ShelvingLow2;
                        break;
                    default:
                        return;
                }
                FilterBlock filterBlock = am.OutputChannels[tmpChanIndex + n].FilterBlocks[filterIndex - 1];
                filterBlock.EqType = t;
                filterBlock.Gain = gain.Value;
                filterBlock.Frequency = freq.Value;
                filterBlock.QFactor = q.Value;
                // Bypass comes from the shared EQ button, not from any per-band state.
                filterBlock.Bypass = buttonBypassEq.Activated;

                // Both channels of a pair receive identical values, so the graph is drawn from the
                // first one only; transmission still happens once per channel.
                if (n == 0)
                {
                    filterGraph.UpdateGraph(filterBlock, filterIndex - 1);
                }
                TransmitDspBlock(filterBlock);
            }
            // One notification after all channels are written, not one per channel.
            NotifyObserver(DspBlockTypes.Filter);
        }

        private void OnFilter7Changed(object sender, EventArgs e)
        {
            // Same guard and pairing as FilterChangedGeneric, applied to the all-pass block in
            // FilterBlocks[6], drawn as graph slot 6.
            if (blockUpdateFlag)
            {
                return;
            }
            AM.Protocol.Config.AM am = (Protocol.Config.AM)this.Document;
            int tmpChanIndex = chanIndex - 1;

            int nchan = 1;
            if (chanIndex == 1 || chanIndex == 2)
            {
                tmpChanIndex = 0;
                nchan = 2;
            }


            for (int n = 0; n < nchan; n++)
            {
                FilterBlock filterBlock = am.OutputChannels[tmpChanIndex + n].FilterBlocks[6];
                // Type is reasserted as AllPass2 and gain as 0 on every change, as in OnSave.
                filterBlock.EqType = FilterBlock.GeneralFilterType.AllPass2;
                filterBlock.Gain = 0;
                filterBlock.Frequency = knobApF.Value;
                filterBlock.QFactor = knobApQ.Value;
                filterBlock.Bypass = buttonBypassApf.Activated;

                if (n == 0)
                {
                    filterGraph.UpdateGraph(filterBlock, 6);
                }
                TransmitDspBlock(filterBlock);
            }
            NotifyObserver(DspBlockTypes.Filter);            
        }
        
        /// <summary>
        /// Low-pass crossover handler for CrossoverBlocks[0], drawn as graph slot 7; the type comes
        /// from comboLpf by text match and the pass type is reasserted as LowPass on every change.
        /// </summary>
        private void OnCrossover1Changed(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM.Protocol.Config.AM am = (Protocol.Config.AM)Document;
            int tmpChanIndex = chanIndex - 1;

            int nchan = 1;
            if (chanIndex == 1 || chanIndex == 2)
            {
                tmpChanIndex = 0;
                nchan = 2;
            }
            
            for (int n = 0; n < nchan; n++)
            {
                CrossoverBlock lpfBlock = am.OutputChannels[tmpChanIndex + n].CrossoverBlocks[0];
                lpfBlock.Frequency = knobLpF.Value;
                lpfBlock.Bypass = buttonBypassLpf.Activated;
                lpfBlock.EqPassType = CrossoverBlock.CrossoverFilterPassType.LowPass;
                lpfBlock.EqType = GetCrossoverTypeFromCombo(comboLpf);

                if (n == 0)
                {
                    filterGraph.UpdateGraph(lpfBlock, 7);
                }
                TransmitDspBlock(lpfBlock);
            }
            NotifyObserver(DspBlockTypes.Crossover);            
        }
        
        /// <summary>
        /// High-pass counterpart of OnCrossover1Changed, using CrossoverBlocks[1], knobHpF,
        /// buttonBypassHpf and comboHpf, drawn as graph slot 8.
        /// </summary>
        private void OnCrossover2Changed(object sender, EventArgs e)
        {
            if (blockUpdateFlag)
            {
                return;
            }

            AM.Protocol.Config.AM am = (Protocol.Config.AM)Document;
            int tmpChanIndex = chanIndex - 1;

            int nchan = 1;
            if (chanIndex == 1 || chanIndex == 2)
            {
                tmpChanIndex = 0;
                nchan = 2;
            }
            
            for (int n = 0; n < nchan; n++)
            {
                CrossoverBlock hpfBlock = am.OutputChannels[tmpChanIndex + n].CrossoverBlocks[1];
                hpfBlock.Frequency = knobHpF.Value;
                hpfBlock.Bypass = buttonBypassHpf.Activated;
                hpfBlock.EqPassType = CrossoverBlock.CrossoverFilterPassType.HighPass;
                hpfBlock.EqType = GetCrossoverTypeFromCombo(comboHpf);

                if (n == 0)
                {
                    filterGraph.UpdateGraph(hpfBlock, 8);
                }
                TransmitDspBlock(hpfBlock);
            }
            NotifyObserver(DspBlockTypes.Crossover);
        }

        /// <summary>
        /// Selects the combo item whose text matches the type's display string; a type with no item
        /// (index -1) leaves the current selection unchanged.
        /// </summary>
        private void SelectCrossoverTypeInCombo(ComboBoxControl ctrl, CrossoverBlock.CrossoverFilterType type)
        {
            int idx = GetComboBoxItemIndex(ctrl, type);
            if (idx >= 0)
            {
                ctrl.SelectedIndex = idx;
            }
        }

        /// <summary>
        /// Recovers the enum value by comparing the selected item's text with each type's display
        /// string in enum order, so if two types shared one string the earlier would win; no match
        /// gives Butterworth2.
        /// </summary>
        private CrossoverBlock.CrossoverFilterType GetCrossoverTypeFromCombo(ComboBoxControl ctrl)
        {
            object o = ctrl.SelectedItem;

            foreach (CrossoverBlock.CrossoverFilterType t in Enum.GetValues(typeof(CrossoverBlock.CrossoverFilterType)))
            {
                if (o.ToString() == ConvertCrossoverToString(t))
                {
                    return t;
                }
            }
            return CrossoverBlock.CrossoverFilterType.Butterworth2;
        }

        /// <summary>
        /// Linear scan of the combo items that returns the zero-based position of the first item
        /// whose text equals the type's display string, or -1 when none does.
        /// </summary>
        private int GetComboBoxItemIndex(ComboBoxControl ctrl, CrossoverBlock.CrossoverFilterType t)
        {
            int n = 0;
            foreach (object o in ctrl.Items)
            {
                if (ConvertCrossoverToString(t) == o.ToString())
                {
                    return n;
                }
                n++;
            }
            return -1;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, while base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The ranges, rounding and values set here on every knob, and
        /// FilterCount 0 on the graph, are all overwritten by SetupControls before the handlers are
        /// attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AM.Gui.Controls.OutputEqControl));
			this.filterGraph = new AM.Gui.Controls.Audio.FilterGraph();
			this.knobApQ = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain4 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain6 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain5 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain1 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain3 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobGain2 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ4 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ6 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ5 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ1 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ3 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobQ2 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq4 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq6 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq5 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq1 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq3 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobFreq2 = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobHpF = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobLpF = new AM.Gui.Controls.KnobSmallEditorControl();
			this.knobApF = new AM.Gui.Controls.KnobSmallEditorControl();
			this.comboHpf = new AM.Gui.Controls.ComboBoxControl();
			this.comboLpf = new AM.Gui.Controls.ComboBoxControl();
			this.buttonBypassEq = new AM.Gui.Controls.LedButton();
			this.buttonBypassHpf = new AM.Gui.Controls.LedButton();
			this.labelHpType = new System.Windows.Forms.Label();
			this.labelLpType = new System.Windows.Forms.Label();
			this.buttonBypassApf = new AM.Gui.Controls.LedButton();
			this.buttonBypassLpf = new AM.Gui.Controls.LedButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// filterGraph
			// 
			this.filterGraph.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("filterGraph.BackgroundImage")));
			this.filterGraph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.filterGraph.FilterCount = 0;
			this.filterGraph.Location = new System.Drawing.Point(731, 92);
			this.filterGraph.Name = "filterGraph";
			this.filterGraph.Size = new System.Drawing.Size(264, 264);
			this.filterGraph.TabIndex = 26;
			// 
			// knobApQ
			// 
			this.knobApQ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobApQ.IsLogScale = false;
			this.knobApQ.KnobRounding = 1;
			this.knobApQ.Location = new System.Drawing.Point(126, 191);
			this.knobApQ.MaxValue = 0;
			this.knobApQ.MinValue = -48;
			this.knobApQ.Name = "knobApQ";
			this.knobApQ.Size = new System.Drawing.Size(73, 81);
			this.knobApQ.TabIndex = 4;
			this.knobApQ.Value = 0;
			// 
			// knobGain4
			// 
			this.knobGain4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain4.IsLogScale = false;
			this.knobGain4.KnobRounding = 1;
			this.knobGain4.Location = new System.Drawing.Point(523, 275);
			this.knobGain4.MaxValue = 0;
			this.knobGain4.MinValue = -48;
			this.knobGain4.Name = "knobGain4";
			this.knobGain4.Size = new System.Drawing.Size(73, 81);
			this.knobGain4.TabIndex = 24;
			this.knobGain4.Value = 0;
			// 
			// knobGain6
			// 
			this.knobGain6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain6.IsLogScale = false;
			this.knobGain6.KnobRounding = 1;
			this.knobGain6.Location = new System.Drawing.Point(665, 275);
			this.knobGain6.MaxValue = 0;
			this.knobGain6.MinValue = -48;
			this.knobGain6.Name = "knobGain6";
			this.knobGain6.Size = new System.Drawing.Size(69, 81);
			this.knobGain6.TabIndex = 26;
			this.knobGain6.Value = 0;
			// 
			// knobGain5
			// 
			this.knobGain5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain5.IsLogScale = false;
			this.knobGain5.KnobRounding = 1;
			this.knobGain5.Location = new System.Drawing.Point(594, 275);
			this.knobGain5.MaxValue = 0;
			this.knobGain5.MinValue = -48;
			this.knobGain5.Name = "knobGain5";
			this.knobGain5.Size = new System.Drawing.Size(73, 81);
			this.knobGain5.TabIndex = 25;
			this.knobGain5.Value = 0;
			// 
			// knobGain1
			// 
			this.knobGain1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain1.IsLogScale = false;
			this.knobGain1.KnobRounding = 1;
			this.knobGain1.Location = new System.Drawing.Point(310, 275);
			this.knobGain1.MaxValue = 0;
			this.knobGain1.MinValue = -48;
			this.knobGain1.Name = "knobGain1";
			this.knobGain1.Size = new System.Drawing.Size(73, 81);
			this.knobGain1.TabIndex = 21;
			this.knobGain1.Value = 0;
			// 
			// knobGain3
			// 
			this.knobGain3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain3.IsLogScale = false;
			this.knobGain3.KnobRounding = 1;
			this.knobGain3.Location = new System.Drawing.Point(453, 275);
			this.knobGain3.MaxValue = 0;
			this.knobGain3.MinValue = -48;
			this.knobGain3.Name = "knobGain3";
			this.knobGain3.Size = new System.Drawing.Size(69, 81);
			this.knobGain3.TabIndex = 23;
			this.knobGain3.Value = 0;
			// 
			// knobGain2
			// 
			this.knobGain2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobGain2.IsLogScale = false;
			this.knobGain2.KnobRounding = 1;
			this.knobGain2.Location = new System.Drawing.Point(382, 275);
			this.knobGain2.MaxValue = 0;
			this.knobGain2.MinValue = -48;
			this.knobGain2.Name = "knobGain2";
			this.knobGain2.Size = new System.Drawing.Size(73, 81);
			this.knobGain2.TabIndex = 22;
			this.knobGain2.Value = 0;
			// 
			// knobQ4
			// 
			this.knobQ4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ4.IsLogScale = false;
			this.knobQ4.KnobRounding = 1;
			this.knobQ4.Location = new System.Drawing.Point(523, 191);
			this.knobQ4.MaxValue = 0;
			this.knobQ4.MinValue = -48;
			this.knobQ4.Name = "knobQ4";
			this.knobQ4.Size = new System.Drawing.Size(73, 81);
			this.knobQ4.TabIndex = 18;
			this.knobQ4.Value = 0;
			// 
			// knobQ6
			// 
			this.knobQ6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ6.IsLogScale = false;
			this.knobQ6.KnobRounding = 1;
			this.knobQ6.Location = new System.Drawing.Point(665, 191);
			this.knobQ6.MaxValue = 0;
			this.knobQ6.MinValue = -48;
			this.knobQ6.Name = "knobQ6";
			this.knobQ6.Size = new System.Drawing.Size(69, 81);
			this.knobQ6.TabIndex = 20;
			this.knobQ6.Value = 0;
			// 
			// knobQ5
			// 
			this.knobQ5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ5.IsLogScale = false;
			this.knobQ5.KnobRounding = 1;
			this.knobQ5.Location = new System.Drawing.Point(594, 191);
			this.knobQ5.MaxValue = 0;
			this.knobQ5.MinValue = -48;
			this.knobQ5.Name = "knobQ5";
			this.knobQ5.Size = new System.Drawing.Size(73, 81);
			this.knobQ5.TabIndex = 19;
			this.knobQ5.Value = 0;
			// 
			// knobQ1
			// 
			this.knobQ1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ1.IsLogScale = false;
			this.knobQ1.KnobRounding = 1;
			this.knobQ1.Location = new System.Drawing.Point(310, 191);
			this.knobQ1.MaxValue = 0;
			this.knobQ1.MinValue = -48;
			this.knobQ1.Name = "knobQ1";
			this.knobQ1.Size = new System.Drawing.Size(73, 81);
			this.knobQ1.TabIndex = 15;
			this.knobQ1.Value = 0;
			// 
			// knobQ3
			// 
			this.knobQ3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ3.IsLogScale = false;
			this.knobQ3.KnobRounding = 1;
			this.knobQ3.Location = new System.Drawing.Point(453, 191);
			this.knobQ3.MaxValue = 0;
			this.knobQ3.MinValue = -48;
			this.knobQ3.Name = "knobQ3";
			this.knobQ3.Size = new System.Drawing.Size(69, 81);
			this.knobQ3.TabIndex = 17;
			this.knobQ3.Value = 0;
			// 
			// knobQ2
			// 
			this.knobQ2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobQ2.IsLogScale = false;
			this.knobQ2.KnobRounding = 1;
			this.knobQ2.Location = new System.Drawing.Point(382, 191);
			this.knobQ2.MaxValue = 0;
			this.knobQ2.MinValue = -48;
			this.knobQ2.Name = "knobQ2";
			this.knobQ2.Size = new System.Drawing.Size(73, 81);
			this.knobQ2.TabIndex = 16;
			this.knobQ2.Value = 0;
			// 
			// knobFreq4
			// 
			this.knobFreq4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq4.IsLogScale = true;
			this.knobFreq4.KnobRounding = 1;
			this.knobFreq4.Location = new System.Drawing.Point(523, 107);
			this.knobFreq4.MaxValue = 0;
			this.knobFreq4.MinValue = -48;
			this.knobFreq4.Name = "knobFreq4";
			this.knobFreq4.Size = new System.Drawing.Size(73, 81);
			this.knobFreq4.TabIndex = 12;
			this.knobFreq4.Value = 0;
			// 
			// knobFreq6
			// 
			this.knobFreq6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq6.IsLogScale = true;
			this.knobFreq6.KnobRounding = 1;
			this.knobFreq6.Location = new System.Drawing.Point(665, 107);
			this.knobFreq6.MaxValue = 0;
			this.knobFreq6.MinValue = -48;
			this.knobFreq6.Name = "knobFreq6";
			this.knobFreq6.Size = new System.Drawing.Size(69, 81);
			this.knobFreq6.TabIndex = 14;
			this.knobFreq6.Value = 0;
			// 
			// knobFreq5
			// 
			this.knobFreq5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq5.IsLogScale = true;
			this.knobFreq5.KnobRounding = 1;
			this.knobFreq5.Location = new System.Drawing.Point(594, 107);
			this.knobFreq5.MaxValue = 0;
			this.knobFreq5.MinValue = -48;
			this.knobFreq5.Name = "knobFreq5";
			this.knobFreq5.Size = new System.Drawing.Size(73, 81);
			this.knobFreq5.TabIndex = 13;
			this.knobFreq5.Value = 0;
			// 
			// knobFreq1
			// 
			this.knobFreq1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq1.IsLogScale = true;
			this.knobFreq1.KnobRounding = 1;
			this.knobFreq1.Location = new System.Drawing.Point(310, 107);
			this.knobFreq1.MaxValue = 0;
			this.knobFreq1.MinValue = -48;
			this.knobFreq1.Name = "knobFreq1";
			this.knobFreq1.Size = new System.Drawing.Size(73, 81);
			this.knobFreq1.TabIndex = 9;
			this.knobFreq1.Value = 0;
			// 
			// knobFreq3
			// 
			this.knobFreq3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq3.IsLogScale = true;
			this.knobFreq3.KnobRounding = 1;
			this.knobFreq3.Location = new System.Drawing.Point(453, 107);
			this.knobFreq3.MaxValue = 0;
			this.knobFreq3.MinValue = -48;
			this.knobFreq3.Name = "knobFreq3";
			this.knobFreq3.Size = new System.Drawing.Size(69, 81);
			this.knobFreq3.TabIndex = 11;
			this.knobFreq3.Value = 0;
			// 
			// knobFreq2
			// 
			this.knobFreq2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobFreq2.IsLogScale = true;
			this.knobFreq2.KnobRounding = 1;
			this.knobFreq2.Location = new System.Drawing.Point(382, 107);
			this.knobFreq2.MaxValue = 0;
			this.knobFreq2.MinValue = -48;
			this.knobFreq2.Name = "knobFreq2";
			this.knobFreq2.Size = new System.Drawing.Size(73, 81);
			this.knobFreq2.TabIndex = 10;
			this.knobFreq2.Value = 0;
			// 
			// knobHpF
			// 
			this.knobHpF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobHpF.IsLogScale = true;
			this.knobHpF.KnobRounding = 1;
			this.knobHpF.Location = new System.Drawing.Point(54, 107);
			this.knobHpF.MaxValue = 0;
			this.knobHpF.MinValue = -48;
			this.knobHpF.Name = "knobHpF";
			this.knobHpF.Size = new System.Drawing.Size(73, 81);
			this.knobHpF.TabIndex = 1;
			this.knobHpF.Value = 0;
			// 
			// knobLpF
			// 
			this.knobLpF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobLpF.IsLogScale = true;
			this.knobLpF.KnobRounding = 1;
			this.knobLpF.Location = new System.Drawing.Point(197, 107);
			this.knobLpF.MaxValue = 0;
			this.knobLpF.MinValue = -48;
			this.knobLpF.Name = "knobLpF";
			this.knobLpF.Size = new System.Drawing.Size(69, 81);
			this.knobLpF.TabIndex = 3;
			this.knobLpF.Value = 0;
			// 
			// knobApF
			// 
			this.knobApF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.knobApF.IsLogScale = true;
			this.knobApF.KnobRounding = 1;
			this.knobApF.Location = new System.Drawing.Point(126, 107);
			this.knobApF.MaxValue = 0;
			this.knobApF.MinValue = -48;
			this.knobApF.Name = "knobApF";
			this.knobApF.Size = new System.Drawing.Size(73, 81);
			this.knobApF.TabIndex = 2;
			this.knobApF.Value = 0;
			// 
			// comboHpf
			// 
			this.comboHpf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboHpf.BackgroundImage")));
			this.comboHpf.Location = new System.Drawing.Point(128, 295);
			this.comboHpf.Name = "comboHpf";
			this.comboHpf.Size = new System.Drawing.Size(123, 25);
			this.comboHpf.TabIndex = 5;
			this.comboHpf.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			// 
			// comboLpf
			// 
			this.comboLpf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboLpf.BackgroundImage")));
			this.comboLpf.Location = new System.Drawing.Point(128, 330);
			this.comboLpf.Name = "comboLpf";
			this.comboLpf.Size = new System.Drawing.Size(123, 25);
			this.comboLpf.TabIndex = 8;
			this.comboLpf.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			// 
			// buttonBypassEq
			// 
			this.buttonBypassEq.Activated = false;
			this.buttonBypassEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBypassEq.BackgroundImage")));
			this.buttonBypassEq.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassEq.CommandText = "IdBypassEq";
			this.buttonBypassEq.Location = new System.Drawing.Point(304, 14);
			this.buttonBypassEq.Name = "buttonBypassEq";
			this.buttonBypassEq.Size = new System.Drawing.Size(424, 36);
			this.buttonBypassEq.TabIndex = 0;
			// 
			// buttonBypassHpf
			// 
			this.buttonBypassHpf.Activated = false;
			this.buttonBypassHpf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBypassHpf.BackgroundImage")));
			this.buttonBypassHpf.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassHpf.CommandText = "IdBypass";
			this.buttonBypassHpf.Location = new System.Drawing.Point(40, 14);
			this.buttonBypassHpf.Name = "buttonBypassHpf";
			this.buttonBypassHpf.Size = new System.Drawing.Size(80, 36);
			this.buttonBypassHpf.TabIndex = 27;
			// 
			// labelHpType
			// 
			this.labelHpType.BackColor = System.Drawing.Color.Transparent;
			this.labelHpType.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHpType.ForeColor = System.Drawing.Color.Silver;
			this.staticControlExtender.SetLocalisationId(this.labelHpType, "");
			this.labelHpType.Location = new System.Drawing.Point(53, 300);
			this.labelHpType.Name = "labelHpType";
			this.labelHpType.Size = new System.Drawing.Size(70, 13);
			this.labelHpType.TabIndex = 28;
			this.labelHpType.Text = "IdHPType";
			this.labelHpType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelLpType
			// 
			this.labelLpType.BackColor = System.Drawing.Color.Transparent;
			this.labelLpType.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLpType.ForeColor = System.Drawing.Color.Silver;
			this.staticControlExtender.SetLocalisationId(this.labelLpType, "");
			this.labelLpType.Location = new System.Drawing.Point(53, 335);
			this.labelLpType.Name = "labelLpType";
			this.labelLpType.Size = new System.Drawing.Size(70, 13);
			this.labelLpType.TabIndex = 29;
			this.labelLpType.Text = "IdLPType";
			this.labelLpType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// buttonBypassApf
			// 
			this.buttonBypassApf.Activated = false;
			this.buttonBypassApf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBypassApf.BackgroundImage")));
			this.buttonBypassApf.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassApf.CommandText = "IdBypass";
			this.buttonBypassApf.Location = new System.Drawing.Point(114, 14);
			this.buttonBypassApf.Name = "buttonBypassApf";
			this.buttonBypassApf.Size = new System.Drawing.Size(80, 36);
			this.buttonBypassApf.TabIndex = 30;
			// 
			// buttonBypassLpf
			// 
			this.buttonBypassLpf.Activated = false;
			this.buttonBypassLpf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBypassLpf.BackgroundImage")));
			this.buttonBypassLpf.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassLpf.CommandText = "IdBypass";
			this.buttonBypassLpf.Location = new System.Drawing.Point(188, 14);
			this.buttonBypassLpf.Name = "buttonBypassLpf";
			this.buttonBypassLpf.Size = new System.Drawing.Size(80, 36);
			this.buttonBypassLpf.TabIndex = 31;
			// 
			// OutputEqControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.OutputEq;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.buttonBypassLpf);
			this.Controls.Add(this.buttonBypassApf);
			this.Controls.Add(this.buttonBypassHpf);
			this.Controls.Add(this.labelLpType);
			this.Controls.Add(this.labelHpType);
			this.Controls.Add(this.buttonBypassEq);
			this.Controls.Add(this.comboLpf);
			this.Controls.Add(this.comboHpf);
			this.Controls.Add(this.filterGraph);
			this.Controls.Add(this.knobApQ);
			this.Controls.Add(this.knobGain4);
			this.Controls.Add(this.knobGain6);
			this.Controls.Add(this.knobGain5);
			this.Controls.Add(this.knobGain1);
			this.Controls.Add(this.knobGain3);
			this.Controls.Add(this.knobGain2);
			this.Controls.Add(this.knobQ4);
			this.Controls.Add(this.knobQ6);
			this.Controls.Add(this.knobQ5);
			this.Controls.Add(this.knobQ1);
			this.Controls.Add(this.knobQ3);
			this.Controls.Add(this.knobQ2);
			this.Controls.Add(this.knobFreq4);
			this.Controls.Add(this.knobFreq6);
			this.Controls.Add(this.knobFreq5);
			this.Controls.Add(this.knobFreq1);
			this.Controls.Add(this.knobFreq3);
			this.Controls.Add(this.knobFreq2);
			this.Controls.Add(this.knobHpF);
			this.Controls.Add(this.knobLpF);
			this.Controls.Add(this.knobApF);
			this.Name = "OutputEqControl";
			this.Size = new System.Drawing.Size(1015, 378);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
    }
}
