/*
 * Provides the delay editor for one output channel. It shows the delay on a knob in samples,
 * milliseconds, metres or feet, but always stores and sends it as a whole number of samples.
 * OnInitialUpdate sets defaults and attaches handlers. OnUpdate loads the channel's first
 * DelayBlock into the controls. OnDelayChanged writes the controls back to the document, transmits
 * the block and notifies observers. Unit changes convert through samples: GetDelayInSamples reads
 * the knob in the old units, then SetControlToUnits rescales the knob to the new ones. Two flags,
 * blockUpdateFlag (inherited) and blockButtonFlag, stop handlers from running while the code
 * itself is setting control values.
 */
using System;
using System.Windows.Forms;

using Alletor.Framework;
using Alletor.Framework.Config;

using AM.Protocol;
using AM.Protocol.Dsp;
using AM.Protocol.Config;
using AM.Protocol.Parameters;
using AM.Services;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Editing for delay.
	/// <hr>
	/// Connects to the following item in the document's DSP Comms Model:
	/// <ul>
	/// <li> Output/Input Unequalize </li>
	/// </ul>
	/// </summary>
	public class Delay2Control : BaseDspControl
	{
		/// <summary>
		/// Stops OnUnitsChanged from running again while it is still setting the unit buttons.
		/// </summary>
		private bool blockButtonFlag = false;
		/// <summary>
		/// The units the knob currently shows; GetDelayInSamples relies on it to read the knob, so
		/// SetControlToUnits updates it only after the knob has been rescaled.
		/// </summary>
		private DelayBlock.DelayUnits currentUnits = DelayBlock.DelayUnits.Samples;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelDelay;
		private LedButton bypassButton;
		private KnobSmallEditorControl knobDelay;
		private LedButton buttonDelaySamples;
		private LedButton buttonDelayTime;
		private LedButton buttonDelayMetres;
		private LedButton buttonDelayFeet;
		private UpDownControl updownTemp;
		private System.Windows.Forms.Label labelTemp;
		private System.Windows.Forms.Label labelSampleRate;
		#region Constructor, Dispose

		public Delay2Control()
		{
			// Required by Windows Form Designer
			InitializeComponent();

		}

		#endregion

		#region Standard Document View Functions

		/// <summary>
		/// Called after controls have been constructed and the
		/// controller has been attached.
		/// </summary>
		public override void OnInitialUpdate()
		{
			// Do base class functionality
			base.OnInitialUpdate();

			// Defaults are applied before the handlers are attached, so setting them does not
			// write to the document or transmit.
			SetupControls();

			// Both the knob and the bypass button go through OnDelayChanged, which always writes
			// delay, bypass, units and temperature together.
			knobDelay.ValueChanged += new EventHandler(OnDelayChanged);
			bypassButton.Click += new EventHandler(OnDelayChanged);

			buttonDelaySamples.Click += new EventHandler(OnUnitsChanged); 
			buttonDelayTime.Click += new EventHandler(OnUnitsChanged); 
			buttonDelayMetres.Click += new EventHandler(OnUnitsChanged); 
			buttonDelayFeet.Click += new EventHandler(OnUnitsChanged); 

			ChangeFormTitle();
		}


		/// <summary>
		/// Update controls from the document associated with this view
		/// </summary>
		public override void OnUpdate()
		{
			// Do base class functionality
			base.OnUpdate();

			// Until the base class marks the view as configured, there is no channel to read, so
			// the controls keep their defaults.
			if (configured == false)
			{
				return;
			}

			// Block intermediate updates
			blockUpdateFlag = true;

			// Get the document we are viewing
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Set the channel being viewed
			int chan = (chanIndex - 1);

			// chanIndex is 1-based, so chanIndex 1 reads OutputChannels[0]; only the first delay
			// block of the channel is edited.
			DelayBlock delayBlock = config.OutputChannels[chan].DelayBlocks[0];

			// Temperature and bypass are set while the flag is raised; SetControlToUnits raises
			// and clears the flag itself around the knob changes.
			updownTemp.NumericValue = delayBlock.Temperature;

			bypassButton.Activated = delayBlock.Bypass;

			// The stored sample delay is shown in the stored units, e.g. 48 samples in Millisecs
			// via ConvertSamplesDelayToMillisecs.
			SetControlToUnits(delayBlock.Units, delayBlock.Delay, delayBlock.Temperature);

			// Unblock for right now
			blockUpdateFlag = false;

			// Update external controls
			OnDelayChanged(null, null);

		}

		/// <summary>
		/// Save data in the controls to the document associated with this view.
		/// </summary>
		/// <returns>True if save was successful.</returns>
		public override bool OnSave()
		{
			// Returns false when the view is not configured, so no document access happens before
			// setup.
			if (configured == false)
			{
				return false;
			}
			
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			int chan = (chanIndex - 1);

			int chanCount = 1;

			for (int i=0; i<chanCount; i++)
			{
				DelayBlock delayBlock = config.OutputChannels[chan + i].DelayBlocks[0];
			}
			
			return true;
		}

		#endregion
		#region Components Implementation

		/// <summary>
		/// Set controls to default values.
		/// </summary>
		private void SetupControls()
		{
			// One decimal place and the DelayBlock limits replace the designer's 0 to 0 range,
			// which would not allow any temperature.
			updownTemp.NumericEditControl.DecimalPlaces = 1;
			updownTemp.NumericEditControl.MaxValue = DelayBlock.TEMPERATURE_MAX;
			updownTemp.NumericEditControl.MinValue = DelayBlock.TEMPERATURE_MIN;
			updownTemp.NumericValue = DelayBlock.TEMPERATURE_DEFAULT;
			updownTemp.Visible = false;
			labelTemp.Visible = false;
			// A new view starts with bypass on and a millisecond display of DELAY_DEFAULT until
			// OnUpdate loads the document.
			bypassButton.Activated = true;
			SetControlToUnits(DelayBlock.DelayUnits.Millisecs, DelayBlock.DELAY_DEFAULT, DelayBlock.TEMPERATURE_DEFAULT);
		}

		/// <summary>
		/// Handles Delay Unit Choice.
		/// </summary>
		/// <param name="sender"> Button selecting delay units. </param>
		/// <param name="e"> Unused. </param>
		private void OnUnitsChanged(object sender, System.EventArgs e)
		{
			// Ignores clicks raised while this handler is still setting the buttons' Activated
			// states.
			if (blockButtonFlag == true)
			{
				return;
			}
			blockButtonFlag = true;

			// The temperature is read once so the metre and feet conversions below use the same
			// value that GetDelayInSamples uses.
			double tempCelcius = updownTemp.NumericValue;

			if (sender == buttonDelaySamples)
			{
				// Clicking the button for the units already shown only lights that button again;
				// the knob is not converted.
				if (currentUnits == DelayBlock.DelayUnits.Samples)
				{
					buttonDelaySamples.Activated = true;
				}
				else
				{
					// GetDelayInSamples runs before SetControlToUnits changes currentUnits, so it
					// reads the knob in the old units, e.g. 1.00 ms becomes samples and is then
					// shown as samples.
					SetControlToUnits(DelayBlock.DelayUnits.Samples, GetDelayInSamples(), tempCelcius);
				}
			}
			else if (sender == buttonDelayTime)
			{
				if (currentUnits == DelayBlock.DelayUnits.Millisecs)
				{
					buttonDelayTime.Activated = true;
				}
				else
				{
					SetControlToUnits(DelayBlock.DelayUnits.Millisecs, GetDelayInSamples(), tempCelcius);
				}
			}
			else if (sender == buttonDelayMetres)
			{
				if (currentUnits == DelayBlock.DelayUnits.Metres)
				{
					buttonDelayMetres.Activated = true;
				}
				else
				{
					SetControlToUnits(DelayBlock.DelayUnits.Metres, GetDelayInSamples(), tempCelcius);
				}
			}
			else if (sender == buttonDelayFeet)
			{
				if (currentUnits == DelayBlock.DelayUnits.Feet)
				{
					buttonDelayFeet.Activated = true;
				}
				else
				{
					SetControlToUnits(DelayBlock.DelayUnits.Feet, GetDelayInSamples(), tempCelcius);
				}
			}
			blockButtonFlag = false;
		}

		private void OnTempChanged(object sender, System.EventArgs e)
		{
			if (blockUpdateFlag == true)
			{
				return;
			}
			blockUpdateFlag = true;

			switch(currentUnits)
			{
				case DelayBlock.DelayUnits.Metres :
					knobDelay.Value = DelayBlock.ConvertSamplesDelayToMetres(GetDelayInSamples(), updownTemp.NumericValue);
					break;

				case DelayBlock.DelayUnits.Feet :
					knobDelay.Value = DelayBlock.ConvertSamplesDelayToFeet(GetDelayInSamples(), updownTemp.NumericValue);
					break;

				default:
					blockUpdateFlag = false;
					return;
			}

			blockUpdateFlag = false;

			OnDelayChanged(null, null);
		}

		/// <summary>
		/// Handles network operations when controlling delay.
		/// </summary>
		/// <param name="sender"> Control which modified delay. </param>
		/// <param name="e"> Unused. </param>
		private void OnDelayChanged(object sender, System.EventArgs e)
		{
			// Set while SetControlToUnits or OnUpdate is changing the knob, so those changes do
			// not go back to the document or the device.
			if (blockUpdateFlag == true)
			{
				return;
			}

			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Channels 1 and 2 are linked: both OutputChannels[0] and [1] get the same values and
			// both blocks are transmitted, whichever of the two is being edited.
			if ((chanIndex == 1) || (chanIndex == 2))
			{
				DelayBlock delayBlock = config.OutputChannels[0].DelayBlocks[0]; 
				// Set the values
				delayBlock.Delay = GetDelayInSamples();
				delayBlock.Bypass = bypassButton.Activated;
				delayBlock.Units = currentUnits;
				delayBlock.Temperature = updownTemp.NumericValue;

				DelayBlock delayBlock2 = config.OutputChannels[1].DelayBlocks[0]; 
				// Set the values
				delayBlock2.Delay = GetDelayInSamples();
				delayBlock2.Bypass = bypassButton.Activated;
				delayBlock2.Units = currentUnits;
				delayBlock2.Temperature = updownTemp.NumericValue;

				// Transmit to device if appropriate
				TransmitDspBlock(delayBlock);
				TransmitDspBlock(delayBlock2);
			}
			else
			{
				// Any other channel updates only its own block, again using the 1-based chanIndex.
				DelayBlock delayBlock = config.OutputChannels[chanIndex - 1].DelayBlocks[0]; 
				// Set the values
				delayBlock.Delay = GetDelayInSamples();
				delayBlock.Bypass = bypassButton.Activated;
				delayBlock.Units = currentUnits;
				delayBlock.Temperature = updownTemp.NumericValue;

				// Transmit to device if appropriate
				TransmitDspBlock(delayBlock);
			}


			// Notify other windows
			NotifyObserver(DspBlockTypes.Delay);
		}

		/// <summary>
		/// Gets the control's delay in samples, it will convert the delay to samples.
		/// </summary>
		/// <returns> Delay in samples.</returns>
		private int GetDelayInSamples()
		{
			// Only the metre and feet conversions use the temperature, presumably through the
			// speed of sound, which depends on it; samples and milliseconds ignore it.
			double celcius = updownTemp.NumericValue;

			switch (currentUnits)
			{
				case DelayBlock.DelayUnits.Samples :
					// The knob value is rounded to the nearest whole number of samples; the knob
					// rounding for samples is 0 places.
					return (Convert.ToInt32(knobDelay.Value));

				case DelayBlock.DelayUnits.Millisecs :
					return (DelayBlock.ConvertMillisecsToSamplesDelay(knobDelay.Value));

				case DelayBlock.DelayUnits.Metres :
					return (DelayBlock.ConvertMetresToSamplesDelay(knobDelay.Value, celcius));

				case DelayBlock.DelayUnits.Feet :
					return (DelayBlock.ConvertFeetToSamplesDelay(knobDelay.Value, celcius));
			}
			// Any unit value not listed above gives a delay of 0 samples.
			return (0);
		}


		/// <summary>
		/// Set minimum, maximum and values for the delay knob according to the units.
		/// </summary>
		/// <param name="units"> Physical Units to use. </param>
		/// <param name="delayInSamples"> Delay in samples at all sample rates. </param>
		/// <param name="temperature"> Temperature in celcius used to convert to other physical units. </param>
		private void SetControlToUnits(DelayBlock.DelayUnits units, int delayInSamples, double temperature)
		{
			// Each case sets the knob range from DELAY_MIN and DELAY_MAX converted to the chosen
			// units, so the range in samples stays the same in every unit; the flag stops the
			// knob's ValueChanged from writing back while this happens.
			switch (units)
			{
				case DelayBlock.DelayUnits.Samples :
				{
					blockUpdateFlag = true;
					// Use delay in samples
					knobDelay.MaxValue = DelayBlock.DELAY_MAX;
					knobDelay.MinValue = DelayBlock.DELAY_MIN;
					knobDelay.Value = delayInSamples;
					// Samples use no decimal places, and the other units use 2.
					knobDelay.KnobRounding = 0;
					labelTemp.Visible = false;
					updownTemp.Visible = false;
					// The sample rate note is shown only in samples mode; the temperature controls
					// stay hidden in every mode.
					labelSampleRate.Visible = true;
					// The four unit buttons act as a radio group: exactly one is lit, set here
					// rather than by the buttons.
					buttonDelaySamples.Activated = true;
					buttonDelayTime.Activated = false;
					buttonDelayMetres.Activated = false;
					buttonDelayFeet.Activated = false;
					blockUpdateFlag = false;
					break;
				}

				case DelayBlock.DelayUnits.Millisecs :
				{
					blockUpdateFlag = true;
					// Use delay in Milliseconds
					knobDelay.MaxValue = DelayBlock.ConvertSamplesDelayToMillisecs(DelayBlock.DELAY_MAX);
					knobDelay.MinValue = DelayBlock.ConvertSamplesDelayToMillisecs(DelayBlock.DELAY_MIN);
					knobDelay.Value = DelayBlock.ConvertSamplesDelayToMillisecs(delayInSamples);
					knobDelay.KnobRounding = 2;
					labelTemp.Visible = false;
					updownTemp.Visible = false;
					labelSampleRate.Visible = false;
					buttonDelaySamples.Activated = false;
					buttonDelayTime.Activated = true;
					buttonDelayMetres.Activated = false;
					buttonDelayFeet.Activated = false;
					blockUpdateFlag = false;
					break;
				}

				case DelayBlock.DelayUnits.Metres :
				{
					blockUpdateFlag = true;
					// Use delay in Metres
					knobDelay.MaxValue = DelayBlock.ConvertSamplesDelayToMetres(DelayBlock.DELAY_MAX, temperature);
					knobDelay.MinValue = DelayBlock.ConvertSamplesDelayToMetres(DelayBlock.DELAY_MIN, temperature);
					knobDelay.KnobRounding = 2;
					// Metres and feet depend on the temperature argument, so the same sample delay
					// shows a different distance at a different temperature.
					knobDelay.Value = DelayBlock.ConvertSamplesDelayToMetres(delayInSamples, temperature);
					labelTemp.Visible = false;
					updownTemp.Visible = false;
					labelSampleRate.Visible = false;
					buttonDelaySamples.Activated = false;
					buttonDelayTime.Activated = false;
					buttonDelayMetres.Activated = true;
					buttonDelayFeet.Activated = false;
					blockUpdateFlag = false;
					break;
				}
				
				case DelayBlock.DelayUnits.Feet :
				{
					// Use delay in Feet
					blockUpdateFlag = true;
					knobDelay.MaxValue = DelayBlock.ConvertSamplesDelayToFeet(DelayBlock.DELAY_MAX, temperature);
					knobDelay.MinValue = DelayBlock.ConvertSamplesDelayToFeet(DelayBlock.DELAY_MIN, temperature);
					knobDelay.KnobRounding = 2;
					knobDelay.Value = DelayBlock.ConvertSamplesDelayToFeet(delayInSamples, temperature);
					labelTemp.Visible = false;
					updownTemp.Visible = false;
					labelSampleRate.Visible = false;
					buttonDelaySamples.Activated = false;
					buttonDelayTime.Activated = false;
					buttonDelayMetres.Activated = false;
					buttonDelayFeet.Activated = true;
					blockUpdateFlag = false;
					break;
				}
			}
			// Changed last, so anything that reads currentUnits during the switch still sees the
			// old units.
			currentUnits = units;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit dispose, not when called from a
			// finalizer.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Delay2Control));
			this.labelDelay = new System.Windows.Forms.Label();
			this.bypassButton = new LedButton();
			this.knobDelay = new KnobSmallEditorControl();
			this.buttonDelaySamples = new LedButton();
			this.buttonDelayTime = new LedButton();
			this.buttonDelayMetres = new LedButton();
			this.buttonDelayFeet = new LedButton();
			this.updownTemp = new UpDownControl();
			this.labelTemp = new System.Windows.Forms.Label();
			this.labelSampleRate = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// labelDelay
			// 
			this.labelDelay.BackColor = System.Drawing.Color.Transparent;
			this.labelDelay.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelDelay, "");
			this.labelDelay.Location = new System.Drawing.Point(124, 126);
			this.labelDelay.Name = "labelDelay";
			this.labelDelay.Size = new System.Drawing.Size(80, 13);
			this.labelDelay.TabIndex = 13;
			this.labelDelay.Text = "IdDelay";
			this.labelDelay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// bypassButton
			// 
			this.bypassButton.Activated = false;
			this.bypassButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bypassButton.BackgroundImage")));
			this.bypassButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.bypassButton.CommandText = "IdBypass";
			this.bypassButton.Location = new System.Drawing.Point(106, 62);
			this.bypassButton.MutexOn = false;
			this.bypassButton.Name = "bypassButton";
			this.bypassButton.Size = new System.Drawing.Size(120, 36);
			this.bypassButton.TabIndex = 12;
			// 
			// knobDelay
			// 
			this.knobDelay.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
			this.knobDelay.IsLogScale = false;
			this.knobDelay.KnobRounding = 1;
			this.knobDelay.Location = new System.Drawing.Point(136, 144);
			this.knobDelay.MaxValue = 0;
			this.knobDelay.MinValue = -48;
			this.knobDelay.Name = "knobDelay";
			this.knobDelay.Size = new System.Drawing.Size(73, 81);
			this.knobDelay.TabIndex = 19;
			this.knobDelay.Value = 0;
			// 
			// buttonDelaySamples
			// 
			this.buttonDelaySamples.Activated = false;
			this.buttonDelaySamples.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelaySamples.BackgroundImage")));
			this.buttonDelaySamples.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.buttonDelaySamples.CommandText = "IdSamples";
			this.buttonDelaySamples.Location = new System.Drawing.Point(106, 241);
			this.buttonDelaySamples.MutexOn = false;
			this.buttonDelaySamples.Name = "buttonDelaySamples";
			this.buttonDelaySamples.Size = new System.Drawing.Size(120, 36);
			this.buttonDelaySamples.TabIndex = 20;
			// 
			// buttonDelayTime
			// 
			this.buttonDelayTime.Activated = false;
			this.buttonDelayTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelayTime.BackgroundImage")));
			this.buttonDelayTime.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.buttonDelayTime.CommandText = "IdMillisecs";
			this.buttonDelayTime.Location = new System.Drawing.Point(106, 276);
			this.buttonDelayTime.MutexOn = false;
			this.buttonDelayTime.Name = "buttonDelayTime";
			this.buttonDelayTime.Size = new System.Drawing.Size(120, 36);
			this.buttonDelayTime.TabIndex = 21;
			// 
			// buttonDelayMetres
			// 
			this.buttonDelayMetres.Activated = false;
			this.buttonDelayMetres.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelayMetres.BackgroundImage")));
			this.buttonDelayMetres.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.buttonDelayMetres.CommandText = "IdMetres";
			this.buttonDelayMetres.Location = new System.Drawing.Point(106, 311);
			this.buttonDelayMetres.MutexOn = false;
			this.buttonDelayMetres.Name = "buttonDelayMetres";
			this.buttonDelayMetres.Size = new System.Drawing.Size(120, 36);
			this.buttonDelayMetres.TabIndex = 22;
			// 
			// buttonDelayFeet
			// 
			this.buttonDelayFeet.Activated = false;
			this.buttonDelayFeet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelayFeet.BackgroundImage")));
			this.buttonDelayFeet.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.buttonDelayFeet.CommandText = "IdFeet";
			this.buttonDelayFeet.Location = new System.Drawing.Point(106, 346);
			this.buttonDelayFeet.MutexOn = false;
			this.buttonDelayFeet.Name = "buttonDelayFeet";
			this.buttonDelayFeet.Size = new System.Drawing.Size(120, 36);
			this.buttonDelayFeet.TabIndex = 23;
			// 
			// updownTemp
			// 
			this.updownTemp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("updownTemp.BackgroundImage")));
			this.updownTemp.Location = new System.Drawing.Point(173, 395);
			this.updownTemp.Name = "updownTemp";
			// 
			// 
			// 
			this.updownTemp.NumericEditControl.BackColor = System.Drawing.Color.FromArgb(((byte)(23)), ((byte)(23)), ((byte)(23)));
			this.updownTemp.NumericEditControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.updownTemp.NumericEditControl.DecimalPlaces = 0;
			this.updownTemp.NumericEditControl.DependentField = "";
			this.updownTemp.NumericEditControl.Editable = true;
			this.updownTemp.NumericEditControl.FieldName = "";
			this.updownTemp.NumericEditControl.ForeColor = System.Drawing.Color.DarkGray;
			this.updownTemp.NumericEditControl.Location = new System.Drawing.Point(3, 3);
			this.updownTemp.NumericEditControl.MaxValue = 0;
			this.updownTemp.NumericEditControl.MinValue = 0;
			this.updownTemp.NumericEditControl.Name = "numericEditControl";
			this.updownTemp.NumericEditControl.Required = false;
			this.updownTemp.NumericEditControl.Size = new System.Drawing.Size(53, 20);
			this.updownTemp.NumericEditControl.TabIndex = 0;
			this.updownTemp.NumericEditControl.Text = "0";
			this.updownTemp.NumericEditControl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.updownTemp.NumericEditControl.ValidationRule = Alletor.Framework.Controls.NumericValidationRule.BetweenMinAndMax;
			this.updownTemp.NumericValue = 0;
			this.updownTemp.Size = new System.Drawing.Size(83, 26);
			this.updownTemp.TabIndex = 24;
			// 
			// labelTemp
			// 
			this.labelTemp.BackColor = System.Drawing.Color.Transparent;
			this.labelTemp.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelTemp, "");
			this.labelTemp.Location = new System.Drawing.Point(54, 400);
			this.labelTemp.Name = "labelTemp";
			this.labelTemp.Size = new System.Drawing.Size(120, 13);
			this.labelTemp.TabIndex = 25;
			this.labelTemp.Text = "IdTemperatureCelsius";
			this.labelTemp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelSampleRate
			// 
			this.labelSampleRate.BackColor = System.Drawing.Color.Transparent;
			this.labelSampleRate.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelSampleRate, "");
			this.labelSampleRate.Location = new System.Drawing.Point(62, 400);
			this.labelSampleRate.Name = "labelSampleRate";
			this.labelSampleRate.Size = new System.Drawing.Size(200, 13);
			this.labelSampleRate.TabIndex = 26;
			this.labelSampleRate.Text = "IdSampleRateInfo";
			this.labelSampleRate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Delay2Control
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.Delay;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.labelSampleRate);
			this.Controls.Add(this.labelTemp);
			this.Controls.Add(this.updownTemp);
			this.Controls.Add(this.buttonDelayFeet);
			this.Controls.Add(this.buttonDelayMetres);
			this.Controls.Add(this.buttonDelayTime);
			this.Controls.Add(this.buttonDelaySamples);
			this.Controls.Add(this.knobDelay);
			this.Controls.Add(this.labelDelay);
			this.Controls.Add(this.bypassButton);
			this.Name = "Delay2Control";
			this.Size = new System.Drawing.Size(333, 467);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		#endregion    
	}
}
