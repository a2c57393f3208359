using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    /// <summary>
    /// A level metre: a column of 40 segments, one per dB from -40 dB (bottom) to 0 dB (top),
    /// lit up to the Value, green below -10 dB, yellow up to -3 dB, red above; optionally with a held peak.
    /// </summary>
    public class MetreControl : UserControl
    {
        #region Constants

        /// <summary>
        /// Number of segments, i.e. the top of the Value scale.
        /// </summary>
        internal const double SEGMENTS = 40.0;

        /// <summary>
        /// The reading in dB that maps to the bottom (0) of the scale; 0 dB maps to the top.
        /// </summary>
        private const double FLOOR_DB = -40.0;

        /// <summary>
        /// First yellow and first red segment (-10 dB and -3 dB).
        /// </summary>
        private const int YELLOW_SEGMENT = 30;
        private const int RED_SEGMENT = 37;

        /// <summary>
        /// Number of UpdatePeak calls a peak is held before it decays, and its decay per call.
        /// </summary>
        private const int PEAK_HOLD_UPDATES = 10;
        private const double PEAK_DECAY = 1.0;

        /// <summary>
        /// Space in pixels between the control's edge and the segments.
        /// </summary>
        private const int MARGIN_X = 5;
        private const int MARGIN_Y = 3;

        #endregion

        #region Fields

        private double value;
        private double peak;
        private int peakHoldCount;
        private bool drawPeak;
        private bool inverted;

        private static readonly Color[] LitColours = { Color.FromArgb(0, 210, 60), Color.FromArgb(240, 210, 0), Color.FromArgb(230, 30, 30) };
        private static readonly Color[] UnlitColours = { Color.FromArgb(0, 55, 20), Color.FromArgb(60, 55, 0), Color.FromArgb(60, 10, 10) };

        #endregion

        #region Constructor

        public MetreControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
            BackColor = Color.FromArgb(23, 23, 23);
            Size = new Size(25, 197);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The level shown, 0 (-40 dB or less) to 40 (0 dB); values outside are clipped.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double Value
        {
            get { return value; }
            set
            {
                double clipped = double.IsNaN(value) ? 0.0 : Math.Max(0.0, Math.Min(SEGMENTS, value));
                if (clipped == this.value)
                    return;

                this.value = clipped;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the held peak (see UpdatePeak) is shown as a lit segment above the bar.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DrawPeak
        {
            get { return drawPeak; }
            set
            {
                drawPeak = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the bar grows from the top down instead of from the bottom up.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Inverted
        {
            get { return inverted; }
            set
            {
                inverted = value;
                Invalidate();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Maps a reading in dB to the 0..40 scale of the metre: -40 dB or less (and -infinity) is 0, 0 dB or more is 40.
        /// </summary>
        public static double ScaleInto40(double dB)
        {
            if (double.IsNaN(dB) || dB <= FLOOR_DB)
                return 0.0;
            if (dB >= 0.0)
                return SEGMENTS;
            return dB - FLOOR_DB;
        }

        /// <summary>
        /// Updates the held peak from the current Value: a higher Value raises it at once;
        /// otherwise it is held for PEAK_HOLD_UPDATES calls, then falls by PEAK_DECAY per call down to the Value.
        /// </summary>
        public void UpdatePeak()
        {
            if (value >= peak)
            {
                peak = value;
                peakHoldCount = PEAK_HOLD_UPDATES;
            }
            else if (peakHoldCount > 0)
            {
                peakHoldCount--;
            }
            else
            {
                peak = Math.Max(value, peak - PEAK_DECAY);
            }

            if (drawPeak)
                Invalidate();
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int segments = (int)SEGMENTS;
            float pitch = (Height - 2 * MARGIN_Y) / (float)segments;
            int width = Width - 2 * MARGIN_X;
            if (pitch < 1 || width < 1)
                return;

            int lit = (int)Math.Round(value);
            int peakSegment = drawPeak ? (int)Math.Ceiling(peak) - 1 : -1;

            for (int i = 0; i < segments; i++)
            {
                int colour = i >= RED_SEGMENT ? 2 : i >= YELLOW_SEGMENT ? 1 : 0;
                bool on = i < lit || i == peakSegment;
                float top = inverted ? MARGIN_Y + i * pitch : Height - MARGIN_Y - (i + 1) * pitch;

                using (SolidBrush brush = new SolidBrush(on ? LitColours[colour] : UnlitColours[colour]))
                {
                    e.Graphics.FillRectangle(brush, MARGIN_X, top, width, Math.Max(1f, pitch - 1));
                }
            }
        }

        #endregion
    }
}
