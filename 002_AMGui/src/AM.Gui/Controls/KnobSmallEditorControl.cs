/*
 * Pairs a small knob with a numeric text box and keeps the two showing the same value between
 * MinValue and MaxValue. A validated entry in the box is clamped, formatted, moved onto the knob
 * and reported through ValueChanged. Turning the knob writes a rounded value back into the box and
 * raises the same event. Both directions map between a value and a knob fraction, either linearly
 * or on a base-10 log scale, where the fraction is inverted so MaxValue sits at 0 and MinValue at
 * 1.
 */
using System;
using System.ComponentModel;

namespace AM.Gui.Controls
{
	public class KnobSmallEditorControl : System.Windows.Forms.UserControl
	{
		private Alletor.Framework.Controls.NumericEditControl editValue;
		private KnobSmallControl knobSmallControl1;
		private double maxValue;
		private bool isLogScale;

		private System.ComponentModel.Container components = null;

		public KnobSmallEditorControl()
		{
			InitializeComponent();
			// Field initializers run before this body, so the box starts with the range -48 to 0,
			// which matches the designer settings.
			editValue.MinValue = MinValue;
			editValue.MaxValue = MaxValue;
			editValue.Validated += new EventHandler(OnEditValueValidated);
			knobSmallControl1.ValueChanged += new ValueChangedHandler(OnKnobValueChanged);
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double MinValue
		{
			get
			{
				return this.minValue;
			}
			// Clamps against the current MaxValue, so when moving the range upward set MaxValue
			// first; with Max 0, setting MinValue to 10 stores 0.
			set
			{
				if (value >= MaxValue)
				{
					this.minValue = MaxValue;
				}
				else
				{
					this.minValue = value;
				}

				editValue.MinValue = this.minValue;
				if (editValue.NumericValue < this.minValue)
				{
					editValue.NumericValue = this.minValue;
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double MaxValue
		{
			get
			{
				return this.maxValue;
			}
			// Mirror of MinValue: with Min -48, setting MaxValue to -60 stores -48.
			set
			{
				if (value <= MinValue)
				{
					this.maxValue = MinValue;
				}
				else
				{
					this.maxValue = value;
				}

				editValue.MaxValue = this.maxValue;
				if (editValue.NumericValue > this.maxValue)
				{
					editValue.NumericValue = this.maxValue;
				}
			}
		}

		private double minValue = -48.0;

		// Eventing
		public event EventHandler ValueChanged;
		System.EventArgs eventArgs = new System.EventArgs();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public int KnobRounding
		{
			get
			{
				return this.roundingPoints;
			}
			// Decimal places are kept between 0 and 10 and also drive the text box and the
			// rounding of knob values.
			set
			{
				if (value < 0)
				{
					this.roundingPoints = 0;
				}
				else if (value > 10)
				{
					this.roundingPoints = 10;
				}
				else
				{
					this.roundingPoints = value;
				}

				editValue.DecimalPlaces = roundingPoints;
			}
		}

		private int roundingPoints = 1;

		private void OnEditValueValidated(object sender, EventArgs e)
		{
			if (editValue.NumericValue > MaxValue)
			{
				editValue.NumericValue = MaxValue;
			}
			else if (editValue.NumericValue < MinValue)
			{
				editValue.NumericValue = MinValue;
			}
			// With roundingPoints 1, a value of -12.345 is shown as "-12.3".
			string format = string.Format("N{0}", roundingPoints);
			editValue.Text = editValue.NumericValue.ToString(format);
			editValue.SelectAll();
			knobSmallControl1.SetGripperPosition(this.ConvertValueToPercentage(editValue.NumericValue));
			OnValueChanged(e);
		}

		private void OnKnobValueChanged(object sender, ValueChangedEventArgs e)
		{
			// Rounding here keeps the box at the same precision that the validation handler
			// displays.
			editValue.NumericValue = Math.Round(this.ConvertPercentageToValue(e.Value), roundingPoints);
			OnValueChanged(eventArgs);
		}

		public void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
			{
				this.ValueChanged(this, e);
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double Value
		{
			get
			{
				return editValue.NumericValue;
			}
			set
			{
				editValue.NumericValue = value;
				knobSmallControl1.SetGripperPosition(this.ConvertValueToPercentage(value));
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsLogScale
		{
			get
			{
				return isLogScale;
			}
			set
			{
				isLogScale = value;
			}
		}

		/// <summary>
		/// Linear example with the range -48 to 0: a value of -12 gives (36 / 48) = 0.75, returned
		/// as 0.25. The log branch needs MinValue and MaxValue nonzero and of the same sign, or
		/// Log10 gives NaN or infinity.
		/// </summary>
		double ConvertValueToPercentage(double value)
		{
			if (isLogScale)
			{
				double logRange = Math.Log10(MaxValue / MinValue);
				double logDiff = Math.Log10((value / MinValue));
				return 1.0 - (logDiff / logRange);
			}
			else
			{
				double range = MaxValue - MinValue;
				return 1.0 - ((value - MinValue) / range) ;
			}
		}

		/// <summary>
		/// Inverse of ConvertValueToPercentage: pct 0.25 on -48 to 0 gives -48 + 0.75 × 48 = -12;
		/// log example with 20 to 20000 and pct 2/3 gives 20 × 10^1 = 200.
		/// </summary>
		double ConvertPercentageToValue(double pct)
		{
			if (isLogScale)
			{
				double logRange = Math.Log10( MaxValue / MinValue );
				double val = Math.Pow(10.0, ((1.0-pct)*logRange));
				return  val * MinValue;
			}
			else
			{
				double range = MaxValue - MinValue;
				return MinValue + ((1.0 - pct) * range);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnobSmallEditorControl));
            this.editValue = new Alletor.Framework.Controls.NumericEditControl();
            this.knobSmallControl1 = new AM.Gui.Controls.KnobSmallControl();
            this.SuspendLayout();
            // 
            // editValue
            // 
            this.editValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
            this.editValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.editValue.DecimalPlaces = 2;
            this.editValue.DependentField = "";
            this.editValue.Editable = true;
            this.editValue.FieldName = "";
            this.editValue.ForeColor = System.Drawing.Color.DarkGray;
            this.editValue.Location = new System.Drawing.Point(5, 58);
            this.editValue.MaxValue = 0;
            this.editValue.MinValue = -48;
            this.editValue.Name = "editValue";
            this.editValue.Required = false;
            this.editValue.Size = new System.Drawing.Size(47, 20);
            this.editValue.TabIndex = 1;
            this.editValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.editValue.ValidationRule = Alletor.Framework.Controls.NumericValidationRule.None;
            // 
            // knobSmallControl1
            // 
            this.knobSmallControl1.AngleMax = 225;
            this.knobSmallControl1.AngleMin = 314;
            this.knobSmallControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("knobSmallControl1.BackgroundImage")));
            this.knobSmallControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.knobSmallControl1.CentreX = 25;
            this.knobSmallControl1.CentreY = 24;
            this.knobSmallControl1.InnerRadius = 12;
            this.knobSmallControl1.Location = new System.Drawing.Point(2, 3);
            this.knobSmallControl1.Name = "knobSmallControl1";
            this.knobSmallControl1.OuterRadius = 20;
            this.knobSmallControl1.Size = new System.Drawing.Size(54, 53);
            this.knobSmallControl1.TabIndex = 2;
            this.knobSmallControl1.Ticks = 271;
            // 
            // KnobSmallEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.Controls.Add(this.knobSmallControl1);
            this.Controls.Add(this.editValue);
            this.DoubleBuffered = true;
            this.Name = "KnobSmallEditorControl";
            this.Size = new System.Drawing.Size(73, 81);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
