/*
 * Combines a rotary knob, a numeric edit box and a mute LED into one editor whose value is held in
 * the edit box and bounded by MinValue and MaxValue. Turning the knob converts its position to a
 * value and writes it to the box. Typing into the box clamps and formats the number on validation,
 * then moves the knob to match. Both paths end in ValueChanged, and subclasses override the knob
 * handler, FormatEditString and the range.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alletor.Framework.Controls;

#endregion

namespace AM.Gui.Controls
{
	public class KnobLargeEditorControl : UserControl
	{
        #region Private Fields

        protected KnobLargeControl knobLargeControl1;
		protected NumericEditControl editValue;
		protected LedButton muteButton;

		protected EventArgs eventArgs = new EventArgs();

		protected double minValue;
		/// <summary>
		/// Each range setter compares against the current opposite bound, so order matters: from
		/// 0..100, setting MaxValue -10 first clamps it to 0, while setting MinValue -20 first and
		/// then MaxValue -10 gives -20..-10.
		/// </summary>
		protected double maxValue = 100;

		/// <summary>
		/// Set while OnEditValueValidated clamps and reformats the box, so a Validated raised again
		/// during that work returns at once.
		/// </summary>
		protected bool blockValidation;
		private System.ComponentModel.IContainer components;

		#endregion

        #region Properties
		[ Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool MuteButtonVisible
		{
			get
			{
				return muteButton.Visible;
			}
			set
			{
				muteButton.Visible = value;
			}
		}

		[ Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public double MinValue 
		{
			get 
			{
				return minValue;
			}
			// Keeps minValue at or below maxValue: with maxValue 10, assigning 15 stores 10. The
			// edit box limit follows the stored value.
			set 
			{
				if (value >= maxValue)
				{
					minValue = maxValue;
				} 
				else 
				{
					minValue       = value;
				}
				editValue.MinValue = minValue;
			}
		}

		[ Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public double MaxValue 
		{
			get
			{
				return maxValue;
			}
			set 
			{
				if (value <= minValue) 
				{
					maxValue = minValue;
				} 
				else 
				{
					maxValue = value;
                }
				editValue.MaxValue = maxValue;
			}
		}
	
		/// <summary>
		/// Reads the knob rather than the edit box and rounds to a whole number; writing sets both
		/// the box and the knob position.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual double Value 
		{ 
			get 
			{
			    return Math.Round(ConvertPercentageToValue(knobLargeControl1.Value));
			}
			set 
			{
				editValue.NumericValue = value;
				knobLargeControl1.SetGripperPosition(ConvertValueToPercentage(value));
			}
		}
    
        /// <summary>
        /// Returns the mute LED button.
        /// </summary>
        public LedButton MuteButton
        {
            get
            {
                return this.muteButton;
            }
        }

        #endregion

        #region Events

        public event EventHandler ValueChanged;

        public event EventHandler MuteClicked;

        #endregion

        #region Constructor

		public KnobLargeEditorControl()
		{
            InitializeComponent();

            // Replaces the designer's -96..12 editor limits with the 0..100 defaults and starts
            // the box at the maximum; subclasses reset these after choosing their range.
            this.editValue.MinValue = minValue;
            this.editValue.MaxValue = maxValue;
            this.editValue.NumericValue = maxValue;

            this.editValue.Validated += new EventHandler(OnEditValueValidated);
            this.knobLargeControl1.ValueChanged +=new ValueChangedHandler(OnKnobValueChanged);
            this.muteButton.Click +=new EventHandler(OnMuteButtonClick);
                 
		}

        #endregion


        #region Methods


        /// <summary>
        /// Clamps the box into range (a typed 20 with maximum 12 becomes 12), formats it, then
        /// moves the knob and raises ValueChanged with the validation's own EventArgs.
        /// </summary>
        public virtual void OnEditValueValidated(object sender, EventArgs e)
        {
            if (blockValidation)
            {
                return;
            }

            blockValidation = true;
            
            if (this.editValue.NumericValue > this.MaxValue)
            {
                this.editValue.NumericValue = this.MaxValue;
            }
            else if (this.editValue.NumericValue < this.MinValue)
            {
                this.editValue.NumericValue = this.MinValue;
            }

            FormatEditString();
                
            blockValidation = false;

            this.knobLargeControl1.SetGripperPosition(ConvertValueToPercentage(this.editValue.NumericValue));
            
            OnValueChanged(e);

        }

        public virtual void FormatEditString()
        {
            this.editValue.Text = this.editValue.NumericValue.ToString("N2");
            this.editValue.SelectAll();        
        }
        
        /// <summary>
        /// Rounds the knob's value to a whole number (Math.Round sends 2.5 to 2) and raises
        /// ValueChanged with the shared eventArgs instance.
        /// </summary>
        public virtual void OnKnobValueChanged(object sender, ValueChangedEventArgs e)
        {
            double val = Math.Round(ConvertPercentageToValue(e.Value));

            this.editValue.NumericValue = val;

            OnValueChanged(this.eventArgs);
        }

		/// <summary>
		/// Raises MuteClicked with the mute button, not this control, as the sender.
		/// </summary>
		public virtual void OnMuteButtonClick(object sender, EventArgs e)
		{
            if (this.MuteClicked != null)
            {
                this.MuteClicked(this.muteButton, EventArgs.Empty);
            }
		}

        public virtual void OnValueChanged(EventArgs e)
        {
			if (this.ValueChanged != null)
			{
				this.ValueChanged( this, e );
			}
        }


        /// <summary>
        /// Maps a value to a knob fraction where MaxValue gives 0 and MinValue gives 1; with
        /// -96..12, the value -42 gives 1 - 54/108 = 0.5.
        /// </summary>
        protected double ConvertValueToPercentage(double value)
        {
            double range = Math.Abs(this.MaxValue - this.MinValue);
            
            return (1 - ((value - MinValue) / range));
        }

        /// <summary>
        /// Inverse of ConvertValueToPercentage: with -96..12, fraction 0.25 gives -96 + 0.75 * 108
        /// = -15.
        /// </summary>
        protected double ConvertPercentageToValue(double pct)
        {
            double range = Math.Abs(this.MaxValue - this.MinValue);
          
            return this.MinValue + ( (1.0-pct) * range) ;
        }

        /// <summary>
        /// Snaps to the nearest 0.5 by rounding twice the value: 3.3 becomes 3.5, and because
        /// Math.Round rounds halves to even, 3.25 becomes 3.0.
        /// </summary>
        protected double CalculateHalfDbIncrement(double value)
        {
           return  Math.Round((value * 2.0))/2.0;
        }

		public bool EditorHasFocus
		{
			get
			{
				return this.editValue.Focused;
			}
		}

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

        #endregion


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnobLargeEditorControl));
            this.knobLargeControl1 = new AM.Gui.Controls.KnobLargeControl();
            this.editValue = new Alletor.Framework.Controls.NumericEditControl();
            this.muteButton = new AM.Gui.Controls.LedButton();
            this.SuspendLayout();
            // 
            // knobLargeControl1
            // 
            this.knobLargeControl1.AngleMax = 225;
            this.knobLargeControl1.AngleMin = 314;
            this.knobLargeControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("knobLargeControl1.BackgroundImage")));
            this.knobLargeControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.knobLargeControl1.CentreX = 49;
            this.knobLargeControl1.CentreY = 44;
            this.knobLargeControl1.InnerRadius = 32;
            this.knobLargeControl1.Location = new System.Drawing.Point(5, 3);
            this.knobLargeControl1.Name = "knobLargeControl1";
            this.knobLargeControl1.OuterRadius = 39;
            this.knobLargeControl1.Size = new System.Drawing.Size(103, 100);
            this.knobLargeControl1.TabIndex = 0;
            this.knobLargeControl1.Ticks = 271;
            // 
            // editValue
            // 
            this.editValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
            this.editValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.editValue.DecimalPlaces = 2;
            this.editValue.DependentField = "";
            this.editValue.Editable = true;
            this.editValue.FieldName = "Db";
            this.editValue.ForeColor = System.Drawing.Color.DarkGray;
            this.editValue.Location = new System.Drawing.Point(29, 109);
            this.editValue.MaxValue = 12;
            this.editValue.MinValue = -96;
            this.editValue.Name = "editValue";
            this.editValue.Required = true;
            this.editValue.Size = new System.Drawing.Size(55, 20);
            this.editValue.TabIndex = 2;
            this.editValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.editValue.ValidationRule = Alletor.Framework.Controls.NumericValidationRule.BetweenMinAndMax;
            // 
            // muteButton
            // 
            this.muteButton.Activated = false;
            this.muteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("muteButton.BackgroundImage")));
            this.muteButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
            this.muteButton.CommandText = "IdMute";
            this.muteButton.Location = new System.Drawing.Point(4, 135);
            this.muteButton.Name = "muteButton";
            this.muteButton.Size = new System.Drawing.Size(103, 36);
            this.muteButton.TabIndex = 3;
            // 
            // KnobLargeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.ControlBackground;
            this.Controls.Add(this.muteButton);
            this.Controls.Add(this.editValue);
            this.Controls.Add(this.knobLargeControl1);
            this.DoubleBuffered = true;
            this.Name = "KnobLargeEditorControl";
            this.Size = new System.Drawing.Size(112, 172);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
