/*
 * Draws a rotary knob as a single pointer line and turns left-button drags into a value between
 * the AngleMin and AngleMax end stops. Angles are degrees counterclockwise from the positive x
 * axis with screen y flipped, and the travel wraps through 0: with the defaults it runs from 314
 * up through 360/0 to 225, a span of 271 that Ticks divides so Value reads 0 to 1. OnMouseMove
 * updates angle from the pointer and raises ValueChanged, OnPaint draws the line from angle around
 * Origin, and SetGripperPosition sets angle from a fraction without raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    public class BaseKnobControl : UserControl
    {
        #region Fields

        /// <summary>
        /// This field contains the delegate for the ValueChanged event.
        /// </summary>
        public event ValueChangedHandler ValueChanged;

        /// <summary>
        /// Event arguments
        /// </summary>
        private readonly ValueChangedEventArgs valueChangedEventArgs = new ValueChangedEventArgs();

        /// <summary>
        /// Distances in pixels from Origin where the pointer line starts and ends; OnPaint also
        /// draws a shadow 4 pixels beyond each end.
        /// </summary>
        protected double innerRadius;
        protected double outerRadius;

        /// <summary>
        /// Seed for Origin, read only when Origin is fetched while still empty.
        /// </summary>
        protected int centreX;
        protected int centreY;

        /// <summary>
        /// Cached centre of rotation; Point.Empty means it has not yet been taken from CentreX and
        /// CentreY.
        /// </summary>
        protected Point origin;

        /// <summary>
        /// Current pointer angle in degrees; OnMouseMove keeps it in AngleMin to 360 or 0 to
        /// AngleMax.
        /// </summary>
        protected double angle;
        /// <summary>
        /// The range wraps through 0, so AngleMin is larger than AngleMax; the gap between them
        /// (225 to 314 by default) is the dead zone at the bottom of the knob.
        /// </summary>
        protected double angleMin = 314;
        protected double angleMax = 225;

        /// <summary>
        /// Divisor in CalculateValue; matching it to the span 360 - AngleMin + AngleMax (271 by
        /// default) makes Value run from 0 to 1, so it must change whenever the stops do.
        /// </summary>
        protected double ticks = 271;

        /// <summary>
        /// Pointer angle at the previous mouse event; each move measures its step from here and
        /// then replaces it.
        /// </summary>
        protected double mouseDownAngle;

        #endregion


        #region Constructor

        public BaseKnobControl()
        {
            InitializeComponent();
            origin = Point.Empty;
            // Starts at the lower stop, so Value is 0 until the knob is dragged or
            // SetGripperPosition is called.
            angle = AngleMin;
        }

        #endregion


        #region Provided public properties

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double InnerRadius
        {
            get { return innerRadius; }
            set { innerRadius = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double OuterRadius
        {
            get { return outerRadius; }
            set { outerRadius = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int CentreX
        {
            get { return centreX; }
            set { centreX = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int CentreY
        {
            get { return centreY; }
            set { centreY = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double AngleMin
        {
            get { return angleMin; }
            set { angleMin = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double AngleMax
        {
            get { return angleMax; }
            set { angleMax = value; }
        }

        [Category("Knob Bitmap"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double Ticks
        {
            get { return ticks; }
            set { ticks = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point Origin
        {
            get
            {
                // Once cached, later changes to CentreX or CentreY do not move the origin unless
                // Origin is set directly or reset to Point.Empty.
                if (origin == Point.Empty) origin = new Point(centreX, centreY);
                return (origin);
            }
            set { origin = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Value
        {
            // Recomputed from angle on each read.
            get { return CalculateValue(angle); }
        }

        #endregion


        #region Event handling

        private void OnValueChangedHandler(ValueChangedEventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        #endregion


        #region Mouse event handling

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Cursor = Cursors.Cross;
                // Records the press angle so the first move is measured from where the pointer
                // went down, not from the knob's current angle.
                mouseDownAngle = CalculateAngleFromCartesianCoOrds(e.X, e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                double movementAngle;
                double currentAngle;

                currentAngle = CalculateAngleFromCartesianCoOrds(e.X, e.Y);
                movementAngle = currentAngle - mouseDownAngle;
                // Unwraps the step across the 0/360 seam: pressing at 359 and moving to 1 gives 1
                // - 359 = -358, which the next test turns into 1 - (359 - 360) = 2.
                if (movementAngle > 180) movementAngle = (currentAngle - 360) - mouseDownAngle;
                if (movementAngle < -180) movementAngle = currentAngle - (mouseDownAngle - 360);

                mouseDownAngle = currentAngle;

                // At an end stop only moves back into range are taken: from AngleMax the step must
                // be negative with the pointer between 180 and AngleMax, and from AngleMin it must
                // be positive with the pointer at or above AngleMin, so dragging across the dead
                // zone cannot jump to the other end; the exact comparisons hold because the clamp
                // below assigns the stop values exactly.
                if (angle == angleMax)
                {
                    if (movementAngle > 0) return;
                    if (movementAngle < 0 && (currentAngle < 180 || currentAngle > angleMax)) return;
                }
                else if (angle == angleMin)
                {
                    if (movementAngle < 0) return;
                    if (movementAngle > 0 && currentAngle < angleMin) return;
                }

                angle = currentAngle;

                // Snaps a pointer in the dead zone to the nearer stop, split at 270 (straight
                // down): 250 becomes 225 and 290 becomes 314.
                if (angle > angleMax && angle <= 270) angle = angleMax;
                else if (angle > 270 && angle < angleMin) angle = angleMin;

                Invalidate();

                // The same event-args instance is reused for every raise, and the event fires on
                // every accepted move, even when clamping leaves angle where it was.
                valueChangedEventArgs.Value = CalculateValue(angle);
                OnValueChangedHandler(valueChangedEventArgs);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) Cursor = Cursors.Default;
        }

        #endregion

        #region Paint Event Handling

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Pens go widest and faintest first so each narrower, more opaque line lands on top,
            // and the 8-pixel shadow reaches 4 pixels past both ends of the solid line.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            PointF innerShadowStart = CalculatePoint(innerRadius - 4, angle, Origin);
            PointF outerShadowEnd = CalculatePoint(outerRadius + 4, angle, Origin);
            PointF innerSolid = CalculatePoint(innerRadius, angle, Origin);
            PointF outerSolid = CalculatePoint(outerRadius, angle, Origin);

            var s08 = new Pen(Color.FromArgb(38, 15, 56, 114), 8);
            var s06 = new Pen(Color.FromArgb(32, 19, 134, 230), 6);
            var s04 = new Pen(Color.FromArgb(198, 19, 137, 224), 4);
            var s02 = new Pen(Color.FromArgb(255, 19, 137, 224), 2);

            e.Graphics.DrawLine(s08, innerShadowStart.X, innerShadowStart.Y, outerShadowEnd.X, outerShadowEnd.Y);
            e.Graphics.DrawLine(s06, innerSolid.X, innerSolid.Y, outerSolid.X, outerSolid.Y);
            e.Graphics.DrawLine(s04, innerSolid.X, innerSolid.Y, outerSolid.X, outerSolid.Y);
            e.Graphics.DrawLine(s02, innerSolid.X, innerSolid.Y, outerSolid.X, outerSolid.Y);

            s08.Dispose();
            s06.Dispose();
            s04.Dispose();
            s02.Dispose();
        }

        #endregion


        #region Calculation functions

        private double CalculateAngleFromCartesianCoOrds(int x, int y)
        {
            double calculatedAngle = 0.0;

            // Splits by quadrant around Origin so each Atan gets a non-negative ratio, then maps
            // the result into 0 to 360 counterclockwise; a point straight above divides by zero to
            // +infinity, which Atan turns into 90, and straight below likewise gives 270.
            if (x >= Origin.X && y <= Origin.Y)
            {
                calculatedAngle = Math.Atan((Origin.Y - y) / (double) (x - Origin.X));
                calculatedAngle = calculatedAngle * 180.0 / Math.PI;
            }
            if (x < Origin.X && y <= Origin.Y)
            {
                calculatedAngle = Math.Atan((Origin.Y - y) / (double) (Origin.X - x));
                calculatedAngle = 180 - calculatedAngle * 180.0 / Math.PI;
            }
            if (x < Origin.X && y > Origin.Y)
            {
                calculatedAngle = Math.Atan((y - Origin.Y) / (double) (Origin.X - x));
                calculatedAngle = 180 + calculatedAngle * 180.0 / Math.PI;
            }
            if (x >= Origin.X && y > Origin.Y)
            {
                calculatedAngle = Math.Atan((y - Origin.Y) / (double) (x - Origin.X));
                calculatedAngle = 360 - calculatedAngle * 180.0 / Math.PI;
            }
            return (calculatedAngle);
        }

        /// <summary>
        /// Inverse of the angle mapping: y is subtracted from the centre because screen y points
        /// down, so angle 90 lies above Origin.
        /// </summary>
        private PointF CalculatePoint(double radius, double angle, PointF centre)
        {
            var pt = new PointF
                     {
                         X = (float) (radius*Math.Cos((angle*Math.PI)/180) + centre.X),
                         Y = (float) (centre.Y - (radius*Math.Sin((angle*Math.PI)/180)))
                     };
            return (pt);
        }

        /// <summary>
        /// With the defaults, 314 gives 0, 0 or 360 gives 46/271 ≈ 0.17, and 225 gives 271/271 = 1;
        /// an angle in the dead zone returns 0.
        /// </summary>
        private double CalculateValue(double angle)
        {
            double value = 0;
            if (angle >= angleMin && angle <= 360) value = (angle - angleMin)/ticks;
            else if (angle >= 0 && angle <= angleMax) value = (angle + (360 - angleMin))/ticks;

            return (value);
        }

        #endregion


        #region SetGripperPosition

        /// <summary>
        /// Method to set the mouse gripper position on the 
        /// knob based on actual value in percent
        /// </summary>
        public void SetGripperPosition(double percent)
        {
            // Maps a fraction from 0 to 1 back to an angle, the inverse of CalculateValue: with
            // the defaults the first 46 degrees lie above AngleMin, so 0.1 gives 27.1 and angle
            // 341.1, while 0.5 gives 135.5 and angle 89.5; the input is used unclamped.
            double AngleMinDelta = 360 - angleMin;
            double totalAngularRange = angleMax + AngleMinDelta;
            double percentAngle = percent*totalAngularRange;
            if (percentAngle <= AngleMinDelta) angle = angleMin + percentAngle;
            else angle = percentAngle - AngleMinDelta;
            Invalidate();
        }

        #endregion


        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Private members

        private IContainer components;

        /// <summary>
        /// DoubleBuffered stops the repaint that Invalidate triggers on each drag step from
        /// flickering.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "BaseKnobControl";
            Size = new Size(53, 63);
            ResumeLayout(false);
        }

        #endregion
    }
}
