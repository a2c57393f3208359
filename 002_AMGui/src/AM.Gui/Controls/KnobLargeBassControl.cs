/*
 * Specialises the large knob editor for bass on a -10 to 10 scale in whole steps, shown without
 * decimals. ValueAsParameterFilter converts between that value and a one-byte filter parameter
 * through VirtualFilterConverter.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using AM.Protocol.Parameters;

#endregion


namespace AM.Gui.Controls
{
	public class KnobLargeBassControl : KnobLargeEditorControl
	{
		private System.ComponentModel.IContainer components;

		public KnobLargeBassControl()
		{
            InitializeComponent();
            // MinValue goes first because each setter checks the other bound; starting from the
            // base defaults 0..100 this yields -10..10. Only the edit box starts at the maximum;
            // the knob position is not moved here.
            this.MinValue = -10;
            this.MaxValue = 10;
            this.editValue.NumericValue = this.maxValue;
        }

        public override void OnKnobValueChanged(object sender, ValueChangedEventArgs e)
        {
            double val = Math.Round(ConvertPercentageToValue(e.Value));
           
            this.editValue.NumericValue = val;

            OnValueChanged(this.eventArgs);
        }

		/// <summary>
		/// Gets or sets the Hex value of the Bass.
		/// </summary>
		public byte ValueAsParameterFilter 
		{
			get
			{
				return VirtualFilterConverter.GetVirtualFilterFromDb(this.editValue.NumericValue);             
			}
			// Converts the byte to the edit box value, then places the knob at the matching
			// fraction of the range.
			set 
			{
				this.editValue.NumericValue = VirtualFilterConverter.GetVirtualFilter(value);
				
                knobLargeControl1.SetGripperPosition(ConvertValueToPercentage(this.editValue.NumericValue));
            }
		}

        public override void FormatEditString()
        {
            this.editValue.Text = this.editValue.NumericValue.ToString("N0");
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
		/// Creates an empty container, so Dispose finds a non-null components to release.
		/// </summary>
		private void InitializeComponent()
		{
		this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
