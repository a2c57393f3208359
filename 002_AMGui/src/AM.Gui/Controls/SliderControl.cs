/*
 * Implements a vertical slider that maps the Y position of a thumb bitmap, drawn over a background
 * image, to a double between MinimumValue and MaximumValue. Dragging with the left mouse button or
 * pressing Up/Down moves the thumb through ScrollThumbTrack. That method clamps the thumb to the
 * track, repaints and raises ValueChanged with the Value computed from the position. Setting Value
 * or calling SetThumbTrackPosition runs the inverse mapping and only repaints, so no event is
 * raised for changes made in code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework;

namespace AM.Gui.Controls
{
	public class Sliderx18Control : UserControl
	{
		public event ValueChangedHandler				ValueChanged;

		private bool									thumbTrackEnabled = true;
		private	Bitmap									thumbTrack;
		/// <summary>
		/// One instance is reused for every event, so a handler that keeps the args object will see
		/// its Value overwritten by later moves.
		/// </summary>
		private ValueChangedEventArgs					valueChangedEventArgs = new ValueChangedEventArgs();
		private Point									thumbTrackPos;
		private double									minValue = 1.0;
		private double									maxValue = 100.0;

		const int										TRACK_TOP = 21;
		const int										TRACK_BOTTOM = 191;
		/// <summary>
		/// 191 - 21 - 2*4 = 162 pixels of usable travel. C# constants may refer to constants
		/// declared after them, so using TRACK_OFFSET here is fine.
		/// </summary>
		const int										TRACK_LENGTH = TRACK_BOTTOM - TRACK_TOP - 2 * TRACK_OFFSET;
		const int										TRACK_OFFSET = 4;

		const int										THUMBTRACK_LEFT = 4;
		const int										THUMBTRACK_HEIGHT = 9;

		private System.ComponentModel.IContainer        components;

		public Sliderx18Control()
		{
			InitializeComponent();

			thumbTrack = Properties.Resources.SliderThumbTrack;
			// The thumb starts at the top limit (Y 25), which Value maps to the maximum.
			thumbTrackPos = new Point(THUMBTRACK_LEFT,TRACK_TOP+TRACK_OFFSET);
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double MaximumValue
		{
			get
			{
				return maxValue;
			}
			set
			{
				maxValue = value;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public double MinimumValue
		{
			get
			{
				return minValue;
			}
			set
			{
				minValue = value;
			}

		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if(e.Button == MouseButtons.Left)
			{
				Cursor = Cursors.Cross;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			if(e.Button == MouseButtons.Left)
			{
				// The offset is subtracted so the thumb sits relative to the cursor; any Y is
				// allowed here because ScrollThumbTrack clamps it.
				thumbTrackPos.Y = e.Y - TRACK_OFFSET;
				ScrollThumbTrack();
			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			if(e.Button == MouseButtons.Left)
			{
				Cursor = Cursors.Default;
			}
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			if(e.KeyCode == Keys.Up)
			{
				// A smaller Y is higher on the track, so Up raises Value by one pixel's worth,
				// which is 99/162 per step with the default 1 to 100 range.
				thumbTrackPos.Y-=1;
				ScrollThumbTrack();
			}
			else if(e.KeyCode == Keys.Down)
			{
				thumbTrackPos.Y+=1;
				ScrollThumbTrack();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if(thumbTrackEnabled == true)
			{
				// The thumb is drawn at a fixed 34 by 9 pixels; when disabled, only the drawing is
				// skipped, and mouse and keys still move the hidden position and raise
				// ValueChanged.
				e.Graphics.DrawImage(thumbTrack,thumbTrackPos.X,thumbTrackPos.Y,34,THUMBTRACK_HEIGHT);
			}
		}

		private void OnValueChangedHandler(ValueChangedEventArgs e)
		{
			if(ValueChanged != null)
			{
				ValueChanged(this,e);
			}
		}

		private void ScrollThumbTrack()
		{
			// Clamps Y to the range 25 to 187, the positions Value maps to the maximum and the
			// minimum.
			if(thumbTrackPos.Y <= TRACK_TOP +TRACK_OFFSET)
			{
				thumbTrackPos.Y = TRACK_TOP +TRACK_OFFSET;
			}
			else if(thumbTrackPos.Y >= TRACK_BOTTOM - TRACK_OFFSET)
			{
				thumbTrackPos.Y = TRACK_BOTTOM - TRACK_OFFSET;
			}
			Invalidate();

			// The event is raised even when clamping leaves the position unchanged, such as
			// dragging past an end.
			valueChangedEventArgs.Value = Value;

			OnValueChangedHandler(valueChangedEventArgs);
		}

		public void	SetThumbTrackPosition(double value)
		{
			double valueRange = Math.Abs(maxValue - minValue);			
			// The input is clamped to the range; with the defaults, 50.5 gives delta 49.5 and
			// percentage 0.5, so Y = (int)(191 - 81) - 4 = 106.
			double delta = Math.Max(0.0, Math.Min(value - minValue, valueRange));
			double percentage = delta / valueRange;

			thumbTrackPos.Y = (int)(TRACK_BOTTOM  - (percentage * TRACK_LENGTH)) - TRACK_OFFSET;

			Invalidate();
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool	ThumbTrackEnabled
		{
			get
			{
				return thumbTrackEnabled;
			}
			set
			{
				thumbTrackEnabled = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double Value
		{
			get
			{
				// This is the inverse of SetThumbTrackPosition: Y 106 gives offset 106 + 4 - 191 =
				// -81 and percentage 0.5, so the result is 1 + 0.5 * 99 = 50.5. Y 187 gives the
				// minimum.
				int offset = thumbTrackPos.Y + TRACK_OFFSET - TRACK_BOTTOM;
				double offsetPercentage = -((double)offset / TRACK_LENGTH);

                double valueRange = Math.Abs(maxValue - minValue);				

				return	minValue +   offsetPercentage * valueRange;
			}

			set
			{
				SetThumbTrackPosition(value);
			}
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				// The thumb bitmap set in the constructor is disposed together with the control.
				thumbTrack.Dispose();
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
			this.SuspendLayout();
			// 
			// Sliderx18Control 
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.Slider; 
			this.BackgroundImageLayout = ImageLayout.None; 
			this.DoubleBuffered = true; 
			this.Name = "Sliderx18Control"; 
			this.Size = new Size(41, 214); 
			this.ResumeLayout(false);
		} 
		#endregion

		#endregion
	}
}
