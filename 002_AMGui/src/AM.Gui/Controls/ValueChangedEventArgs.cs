/*
 * Event data carrying one double, Value, which is zero until set.
 */
using System;

namespace AM.Gui.Controls
{
	public class ValueChangedEventArgs : EventArgs
	{
		double value = 0D;

		public ValueChangedEventArgs()
			: base()
		{
		}

		public double Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
