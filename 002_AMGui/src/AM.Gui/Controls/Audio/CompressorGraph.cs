/*
 * Draws an interactive compressor transfer graph over a background image and lets the user reshape
 * it with the mouse. The curve is held as threshold, ratio and post gain. UpdateGraph fills these
 * from a DSP block, and mouse drags change them and raise GraphModified. A left-button drag that
 * starts inside the circle at the knee moves threshold and post gain, and a right-button drag sets
 * the ratio. Painting and hit testing both go through the conversion methods, which map -60..0 dB
 * on each axis onto a 160-pixel square.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AM.Protocol.Dsp;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;
using Region = System.Drawing.Region;
using SmoothingMode = System.Drawing.Drawing2D.SmoothingMode;

namespace AM.Gui.Controls.Audio
{
    public class CompressorGraph : System.Windows.Forms.UserControl
    {
        #region Variables

        /// <summary>
        /// Left edge of the plot area in client pixels. With NUM_X_POINTS it gives the span 17 to
        /// 177 used by ConvertValueToX, while ConvertXToValue clamps at END_X_PIXEL.
        /// </summary>
        private const int START_X_PIXEL = 17;
        private const int END_X_PIXEL = 176;
        private const int NUM_X_POINTS = 160;

        /// <summary>
        /// Top of the plot area. Higher dB values are drawn nearer this row, so 0 dB lands at pixel
        /// 7 and -60 dB at 167.
        /// </summary>
        private const int START_Y_PIXEL = 7;
        private const int END_Y_PIXEL = 166;
        private const int NUM_Y_POINTS = 160;

        /// <summary>
        /// Both axes cover -60 to 0 dB. The conversion methods clamp every value into this range
        /// before mapping it, so any point outside it is pinned to an edge.
        /// </summary>
        private const double Y_START_VALUE = -60.0;
        private const double Y_END_VALUE = 0.0;
        private const double X_START_VALUE = -60.0;
        private const double X_END_VALUE = 0.0;

        /// <summary>
        /// Side in pixels of the square around the knee, drawn as the target circle and tested for
        /// hits in OnMouseDown.
        /// </summary>
        private const float TARGET_CIRCLE_SIZE = 20.0f;

        /// <summary>
        /// Alpha values for the dashed bypass diagonal and for the curve pen; the bypass line is
        /// drawn fainter.
        /// </summary>
        private const byte BYPASS_LINE_TRANSPARENCY = 64;
        private const byte CL_LINE_TRANSPARENCY = 128;

        /// <summary>
        /// Current curve. Threshold is in dB on the input axis, and post gain is the dB offset of
        /// the knee above the threshold, so the knee sits at (threshold, threshold + post gain).
        /// </summary>
        double _clRatio;
        double _clThreshold;
        double _clPostGain;

        /// <summary>
        /// These limits are applied only while dragging; values from UpdateGraph are taken as they
        /// are. _thresholdMax has no initializer and so starts at 0 dB.
        /// </summary>
        double _ratioMin = 1.0;
        double _ratioMax = 32.0;

        double _thresholdMin = -48.0;
        double _thresholdMax;

        double _postGainMin = -18.0;
        double _postGainMax = 18.0;

        /// <summary>
        /// Set by OnMouseDown on a hit and cleared by OnMouseUp. _lastMouseButton picks which drag
        /// mode OnMouseMove applies.
        /// </summary>
        bool _mouseDragging;
        MouseButtons _lastMouseButton;

        /// <summary>
        /// Raised after a mouse drag changes the curve but not after UpdateGraph, so a host can
        /// push values in without getting them echoed back.
        /// </summary>
        public event EventHandler GraphModified;

        #endregion

        #region Constructors

        public CompressorGraph()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which assigns the background image. The client area
            // is then sized to the image so the plot constants line up with it.
            this.ClientSize = this.BackgroundImage.Size;

            this.DoubleBuffered = true;

            // Default curve: knee at -24 dB in and -30 dB out, ratio 16 to 1.
            this._clRatio      = 16.0;
            this._clThreshold  = -24.0;
            this._clPostGain   = -6.0;

            this._mouseDragging = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting a limit repaints but does not clamp the current threshold; the new limit takes
        /// effect on the next left drag.
        /// </summary>
        public double ThresholdMin
        {
            get
            {
                return this._thresholdMin;
            }

            set
            {
                this._thresholdMin = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A drag can never produce a threshold above 0 dB because ConvertXToValue tops out there,
        /// so a larger maximum changes nothing.
        /// </summary>
        public double ThresholdMax
        {
            get
            {
                return this._thresholdMax;
            }

            set
            {
                this._thresholdMax = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Ratio limits used by the right-button drag. A solved ratio is clamped into them, and a
        /// pointer at or below the knee sets the ratio straight to RatioMax.
        /// </summary>
        public double RatioMin
        {
            get
            {
                return this._ratioMin;
            }

            set
            {
                this._ratioMin = value;
                this.Invalidate();
            }
        }

        public double RatioMax
        {
            get
            {
                return this._ratioMax;
            }

            set
            {
                this._ratioMax = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Post gain limits used by the left drag, which clamps the offset between the pointer's
        /// output value and the new threshold.
        /// </summary>
        public double PostGainMin
        {
            get
            {
                return this._postGainMin;
            }

            set
            {
                this._postGainMin = value;
                this.Invalidate();
            }
        }

        public double PostGainMax
        {
            get
            {
                return this._postGainMax;
            }

            set
            {
                this._postGainMax = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Read-only. These change through UpdateGraph or dragging, and a GraphModified handler
        /// reads them to learn the new curve.
        /// </summary>
        public double GraphThreshold
        {
            get
            {
                return this._clThreshold;
            }
        }
          
        public double GraphRatio
        {
            get
            {
                return this._clRatio;
            }
        }

        public double GraphPostGain
        {
            get
            {
                return this._clPostGain;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the block's ratio, threshold and output gain without checking them against the
        /// Min/Max limits, then repaints. No GraphModified event is raised.
        /// </summary>
        public void UpdateGraph(CompressorBlock comp)
        {
            this._clRatio      = comp.Ratio;
            this._clThreshold  = comp.Threshold;
            this._clPostGain   = comp.OutputGain;
            this.Invalidate();
        }

        /// <summary>
        /// Same copy and repaint as the CompressorBlock overload, for StCompressorBlock.
        /// </summary>
        public void UpdateGraph(StCompressorBlock comp)
        {
            this._clRatio      = comp.Ratio;
            this._clThreshold  = comp.Threshold;
            this._clPostGain   = comp.OutputGain;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A drag only starts when the press lands in the 20-pixel square around the knee; for
            // the default curve that is x 103 to 123 and y 77 to 97.
            RectangleF bounds = this.GetTargetCircleBounds();
            PointF pt = new PointF(e.X, e.Y);

            // check if inside circle
            if (!bounds.Contains(pt)) return;

            // Other buttons are ignored, so _lastMouseButton only holds Left or Right while
            // dragging.
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) {
                return;
            }

            this._mouseDragging = true;
            this._lastMouseButton = e.Button;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!this._mouseDragging) return;

            // Left drag: the pointer's input value becomes the threshold within
            // ThresholdMin..ThresholdMax, and the pointer's output value minus that threshold
            // becomes the post gain within PostGainMin..PostGainMax. For example, a pointer at
            // pixel (113, 55) reads -24 dB in and -18 dB out, giving threshold -24 and post gain
            // 6.
            if (this._lastMouseButton == MouseButtons.Left)
            {
                // drag the target graph around

                // convert from pixel domain to value domain
                double newXValue = this.ConvertXToValue(e.X);
                double newYValue = this.ConvertYToValue(e.Y);

                if (newXValue < this._thresholdMin)
                {
                    this._clThreshold = this._thresholdMin;
                }
                else if (newXValue > this._thresholdMax)
                {
                    this._clThreshold = this._thresholdMax;
                }
                else
                {
                    this._clThreshold = newXValue;
                }

                // Uses the already clamped threshold, so when the threshold sits at a limit the
                // knee still follows the pointer vertically as far as the gain limits allow.
                double threshOut = newYValue - this._clThreshold;

                if (threshOut < this._postGainMin)
                {
                    this._clPostGain = this._postGainMin;
                }
                else if (threshOut > this._postGainMax)
                {
                    this._clPostGain = this._postGainMax;
                }
                else
                {
                    this._clPostGain = threshOut;
                }

                this.Invalidate();

                if (this.GraphModified != null) {
                    this.GraphModified(this, new EventArgs());
                }
            }

            // Right drag: at or below the knee's pixel row the ratio snaps to RatioMax, giving a
            // flat line. Above the knee and at or right of it, the ratio is solved from the
            // pointer. Above and left of the knee nothing changes.
            if (this._lastMouseButton == MouseButtons.Right)
            {
                // check for special conditions
                float yPixel = this.ConvertValueToY(this._clThreshold + this._clPostGain);
                float xPixel = this.ConvertValueToX(this._clThreshold);

                if (e.Y >= (int)yPixel)
                {
                    // do not allow ratios larger than the maximum
                    if (this._clRatio != this._ratioMax)
                    {
                        // The inequality check stops repeated moves below the knee from repainting
                        // and raising GraphModified each time.
                        this._clRatio = this._ratioMax;
                        this.Invalidate();

                        if (this.GraphModified != null) {
                            this.GraphModified(this, new EventArgs());
                        }
                    }
                }
                else if(e.X >= (int)xPixel)
                {
                    // get coordinates of mouse position in the data domain
                    double yOut = this.ConvertYToValue(e.Y);
                    double xOut = this.ConvertXToValue(e.X);

                    // solve compression equation for ratio
                    // yOut = (xOut - T)/ratio + G + T
                    double newRatio = (xOut - this._clThreshold) / (yOut - (this._clThreshold + this._clPostGain));

                    // Example: threshold -24 and post gain -6 put the knee at -30. A pointer at 0
                    // dB in and -28.5 dB out gives 24 / 1.5 = 16, which is then clamped into
                    // RatioMin..RatioMax.
                    if (newRatio > this._ratioMax)
                    {
                        this._clRatio = this._ratioMax;
                    }
                    else if (newRatio < this._ratioMin)
                    {
                        this._clRatio = this._ratioMin;
                    }
                    else
                    {
                        this._clRatio = newRatio;
                    }

                    this.Invalidate();

                    if (this.GraphModified != null) {
                        this.GraphModified(this, new EventArgs());
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release anywhere ends the drag; nothing changes again until the next press inside
            // the circle.
            this._mouseDragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;

            // limit drawing to graph extents
            Region clipRegion = new Region(new RectangleF(START_X_PIXEL,
                                                              START_Y_PIXEL,
                                                              NUM_X_POINTS,
                                                              NUM_Y_POINTS));
            // Clipping to the 160-pixel plot square keeps the thick curve and the circle from
            // painting over the margins of the background image.
            graphics.Clip = clipRegion;
            clipRegion.Dispose();

            // set high quality drawing
            graphics.SmoothingMode = SmoothingMode.HighQuality;

            // The bypass diagonal is drawn first so the curve is painted over it.
            this.DrawBypassTransfer(graphics);

            this.DrawCompressionCurve(graphics);
        }

        /// <summary>
        /// Faint dashed 1:1 line from (-60, -60) to (0, 0), which is pixels (17, 167) to (177, 7),
        /// showing the unprocessed transfer for comparison.
        /// </summary>
        private void DrawBypassTransfer(Graphics g)
        {
            Pen p = new Pen(Color.FromArgb(BYPASS_LINE_TRANSPARENCY, 255, 255, 255), 2.0f);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            float p1X = this.ConvertValueToX(X_START_VALUE);
            float p2X = this.ConvertValueToX(X_END_VALUE);

            float p1Y = this.ConvertValueToY(Y_START_VALUE);
            float p2Y = this.ConvertValueToY(Y_END_VALUE);

            g.DrawLine(p, p1X, p1Y, p2X, p2Y);

            p.Dispose();
        }

        /// <summary>
        /// Draws the curve as two straight segments meeting at the knee. Below the knee, output =
        /// input + post gain; above it, output rises by 1/ratio dB per dB of input. It then draws
        /// the target circle and dotted guides from the knee to both axes.
        /// </summary>
        private void DrawCompressionCurve(Graphics g)
        {
            double kneeX = this._clThreshold;
            double kneeY = this._clThreshold + this._clPostGain;

            double startX = X_START_VALUE;
            // Picks the lower-left end of the line y = x + post gain on the plot edge. With post
            // gain -6 the start is (-54, -66), which ConvertValueToY clamps to the bottom edge at
            // x = -54. With post gain 6 it is (-60, -54) on the left edge.
            if (this._clPostGain < 0.0)
                startX -= this._clPostGain;

            double startY = X_START_VALUE + this._clPostGain;
            double endX = Y_END_VALUE;
            // At 0 dB input the output is knee + (0 - threshold) / ratio; the defaults give -30 +
            // 24 / 16 = -28.5.
            double endY = this._clThreshold + this._clPostGain + (Y_END_VALUE - this._clThreshold) / this._clRatio;
            // If that end lies above the top, the segment is cut where it reaches 0 dB output. For
            // example, threshold -24, post gain 18 and ratio 1 give endY 18, so endX becomes 1 *
            // (0 - (-6)) - 24 = -18.
            if (endY > Y_END_VALUE)
            {
                endY = Y_END_VALUE;
                endX = this._clRatio * (Y_END_VALUE - kneeY) + this._clThreshold;
            }

            Pen p = new Pen(Color.FromArgb(CL_LINE_TRANSPARENCY, Color.White), 4.0f);

            // draw pretty target courve
            g.DrawLine(p, this.ConvertValueToX(startX), this.ConvertValueToY(startY), 
                          this.ConvertValueToX(kneeX), this.ConvertValueToY(kneeY));
            g.DrawLine(p, this.ConvertValueToX(kneeX), this.ConvertValueToY(kneeY), 
                          this.ConvertValueToX(endX), this.ConvertValueToY(endY));

            RectangleF rect = this.GetTargetCircleBounds();

            // draw threshold/post gain target circle
            p.Width = 2.0f;
            // Circle drawn with the same pen at width 2; its rectangle is the same one OnMouseDown
            // tests for hits.
            g.DrawArc(p, rect, 0, 360);

            // connect threshoid/post gain target circle with dotted lines
            p.Width = 2.0f;
            // Dotted guides mark the threshold on the input axis and the knee's output level on
            // the output axis.
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            g.DrawLine(p, this.ConvertValueToX(kneeX), this.ConvertValueToY(Y_START_VALUE),
                          this.ConvertValueToX(kneeX), this.ConvertValueToY(kneeY));

            g.DrawLine(p, this.ConvertValueToX(X_START_VALUE), this.ConvertValueToY(kneeY),
                          this.ConvertValueToX(kneeX), this.ConvertValueToY(kneeY));

            p.Dispose();
        }

        private RectangleF GetTargetCircleBounds()
        {
            // Centred on the knee in pixels, offset by half of TARGET_CIRCLE_SIZE. The default
            // knee (-24, -30) maps to (113, 87), giving a 20 by 20 rectangle at (103, 77).
            RectangleF bounds = new RectangleF(this.ConvertValueToX(this._clThreshold) - TARGET_CIRCLE_SIZE / 2,
                                               this.ConvertValueToY(this._clThreshold + this._clPostGain) - TARGET_CIRCLE_SIZE / 2,
                                               TARGET_CIRCLE_SIZE,
                                               TARGET_CIRCLE_SIZE);

            return bounds;
        }

        #region Conversion Methods

        /// <summary>
        /// Clamps to -60..0, divides by the 60 dB span to get -1..0, then maps with (1 - |t|) * 160
        /// + 17: -60 gives 17, -24 gives 113 and 0 gives 177.
        /// </summary>
        private float ConvertValueToX(double xval)
        {
            double pval;

            // clip values to fit in data domain
            if (xval < X_START_VALUE)
            {
                pval = X_START_VALUE;
            }
            else if (xval > X_END_VALUE)
            {
                pval = X_END_VALUE;
            }
            else
            {
                pval = xval;
            }

            // convert data value to pixel domain
            

            // first convert to an offest from zero which is a value from -1 to 1
            double xtemp = pval / (X_END_VALUE - X_START_VALUE);

            // next, convert to a pixel offset, we subtract because the domain is opposite
            // the pixel offset, increasing left, increasing right
            double xpixel = (1.0 - System.Math.Abs(xtemp)) * NUM_X_POINTS;

            // add pixel start
            xpixel += START_X_PIXEL;

            // build return value
            return (float)xpixel;
        }

        /// <summary>
        /// Clamps to -60..0 and maps with |v / 60| * 160 + 7, so 0 dB is pixel 7 at the top and -60
        /// dB is 167 at the bottom; -30 gives 87.
        /// </summary>
        private float ConvertValueToY(double yval)
        {
            double pval;

            // clip values to fit in data domain
            if (yval < Y_START_VALUE)
            {
                pval = Y_START_VALUE;
            }
            else if (yval > Y_END_VALUE)
            {
                pval = Y_END_VALUE;
            }
            else
            {
                pval = yval;
            }

            // convert data value to pixel domain
            

            // first convert to an offest from zero which is a value from -1 to 1
            double ytemp = pval / (Y_END_VALUE - Y_START_VALUE);

            // next, convert to a pixel offset, where the minimum value (Y_START_VALUE) will be
            // at the top of the pixels (zero)
            double ypixel = System.Math.Abs(ytemp) * NUM_Y_POINTS;

            // add pixel start
            ypixel += START_Y_PIXEL;

            // build return value
            return (float)ypixel;
        }

        /// <summary>
        /// Inverse of ConvertValueToX for pointer positions. At or left of pixel 17 it gives -60,
        /// at or right of 176 it gives 0, and otherwise (x - 17) / 160 * 60 - 60, so pixel 113
        /// gives -24.
        /// </summary>
        private double ConvertXToValue(int x)
        {
            // convert to value of mouse position

            // get pixel location in global graph pixel domain
            if (x <= START_X_PIXEL)
            {
                return X_START_VALUE;
            }
            else if (x >= END_X_PIXEL)
            {
                return X_END_VALUE;
            }

            // first subtract pixel coordinate to put data inside graph area from 0 to NUM_X_POINTS
            double xtemp = (x - START_X_PIXEL) / (double)NUM_X_POINTS;

            // convert to the global value domain
            double xresult = (X_END_VALUE - X_START_VALUE) * xtemp + X_START_VALUE;

            return xresult;
        }

        /// <summary>
        /// Inverse of ConvertValueToY. At or above pixel 7 it gives 0 dB, at or below 166 it gives
        /// -60, and otherwise 60 * (1 - (y - 7) / 160) - 60, so pixel 55 gives -18.
        /// </summary>
        private double ConvertYToValue(int y)
        {
            // get pixel location in global graph pixel domain
            if (y <= START_Y_PIXEL)
            {
                return Y_END_VALUE;
            }
            else if (y >= END_Y_PIXEL)
            {
                return Y_START_VALUE;
            }

            // first subtract pixel coordinate to put data inside graph area from 0 to NUM_Y_POINTS
            double ytemp = (y - START_Y_PIXEL) / (double)NUM_Y_POINTS;

            // convert to the global value domain
            double yresult = (Y_END_VALUE - Y_START_VALUE) * (1.0 - ytemp) + Y_START_VALUE;

            return yresult;
        }

        #endregion

        #endregion

        #region Component Designer Stuff

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.SuspendLayout();
            // 
            // CompressorGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = AM.Gui.Properties.Resources.CompressorBackground;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Name = "CompressorGraph";
            this.Size = new System.Drawing.Size(188, 188);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
