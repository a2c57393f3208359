/*
 * Configures the large knob editor as a volume control from -96 to 12 in half steps, converting to
 * and from a byte parameter through VirtualVolumeConverter. Knob turns and typed values both end
 * on a multiple of 0.5 and are shown with two decimals.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AM.Protocol.Parameters;

#endregion

namespace AM.Gui.Controls
{
	public class KnobLargeVolumeControl : KnobLargeEditorControl
	{
		private System.ComponentModel.IContainer components;

		public KnobLargeVolumeControl()
		{
			InitializeComponent();
            this.MinValue = -96;
            this.MaxValue = 12;
            this.editValue.NumericValue = this.maxValue;
        }


        /// <summary>
        /// Snaps the knob value to the nearest 0.5 rather than a whole number, so the box can
        /// receive values such as -12.5.
        /// </summary>
        public override void OnKnobValueChanged(object sender, ValueChangedEventArgs e)
        {
            double val = CalculateHalfDbIncrement(ConvertPercentageToValue(e.Value));

            this.editValue.NumericValue = val;

            OnValueChanged(this.eventArgs);
        }

		public byte ValueAsParameterVolume 
		{
			get
			{
                return VirtualVolumeConverter.GetVirtualVolumeFromDb(this.editValue.NumericValue);
			}

			set 
			{
                this.editValue.NumericValue = VirtualVolumeConverter.GetVirtualVolume(value);
                
				knobLargeControl1.SetGripperPosition(ConvertValueToPercentage(this.editValue.NumericValue));
            }
		}

        /// <summary>
        /// Snaps the box value before display, so after validation a typed 3.3 becomes 3.5, shows
        /// as "3.50", and puts the knob at 1 - 99.5/108, about 0.079.
        /// </summary>
        public override void FormatEditString()
        {
            this.editValue.NumericValue = this.CalculateHalfDbIncrement(this.editValue.NumericValue);
            
            this.editValue.Text = this.editValue.NumericValue.ToString("N2");
            this.editValue.SelectAll();
        }
        #region components 
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		
		/// <summary>
		/// As with the treble editor, only the edit box takes part in tab navigation.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // knobLargeControl1
            // 
            this.knobLargeControl1.TabStop = false;
            // 
            // editValue
            // 
            this.editValue.TabIndex = 1;
            // 
            // muteButton
            // 
            this.muteButton.TabIndex = 2;
            this.muteButton.TabStop = false;
            // 
            // KnobLargeVolumeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "KnobLargeVolumeControl";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
        #endregion

    }
}
