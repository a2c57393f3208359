/*
 * Plots the combined magnitude response of up to ten DSP filters as vertical strokes over a fixed
 * background image. FilterCount must be assigned first because it builds one zeroed point array
 * per filter; until then UpdateGraph finds no list and returns without drawing. Each UpdateGraph
 * call recomputes one filter's response at 236 logarithmically spaced frequencies through the
 * protocol calculators. SumAllFilters then adds every filter point by point into one shared array,
 * and the control is invalidated. OnPaint draws only that summed array, one pixel column per
 * frequency, measured up or down from a fixed zero line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AM.Protocol.Dsp.Calculators;

namespace AM.Gui.Controls.Audio
{
    /// <summary>
    /// Class : FilterGraph
    /// Desc  : User control for drawing the frequency response off dsp filters.
    /// </summary>    
    public class FilterGraph : UserControl
    {
        // zero level at 126.5
        private const int START_X_PIXEL = 19;
        private const int END_X_PIXEL = 254;
        /// <summary>
        /// Columns 19 through 254 inclusive give exactly 236 pixels, matching NUM_POINTS, so point
        /// i is drawn at x = 19 + i.
        /// </summary>
        private const int NUM_POINTS = 236;
        private const float Y_MID_PIXEL = 126.5f;
        private const float Y_18DB_PIXELS = 91.5f;
        /// <summary>
        /// About 5.08 pixels per unit of response: 18 units move a stroke 91.5 pixels from the zero
        /// line at 126.5, reaching y = 35 above or y = 218 below.
        /// </summary>
        private const double Y_PIXEL_INC = (Y_18DB_PIXELS / 18.0);
        private const float TOP_Y_PIXEL = 7;
        /// <summary>
        /// Clamp limits for stroke ends; at 5.08 pixels per unit they allow roughly +23.5 upward
        /// and -23.1 downward before the stroke stops growing.
        /// </summary>
        private const float BOTTOM_Y_PIXEL = 244;
        private const byte GRAPH_TRANSPARENCY = 127;   // 50% opaque
        /// <summary>
        /// Upper bound the FilterCount setter clamps to; the lower bound is 1.
        /// </summary>
        private const int MAX_FILTERS = 10;
        /// <summary>
        /// Holds one fixed-length array of NUM_POINTS values, zeroed on construction and by Clear,
        /// so every array lines up index for index with _xPoints.
        /// </summary>
        private class FilterData
        {
            private double[] _points;

            public FilterData()
            {
                _points = new double[NUM_POINTS];
                Clear();
            }

            public void Clear()
            {
                for (int i = 0; i < _points.Length; i++)
                    _points[i] = 0.0;
            }

            public double[] Points
            {
                get { return _points; }
            }
        }

        /// <summary>
        /// One FilterData per filter, rebuilt whenever FilterCount changes; null until FilterCount
        /// is first set to a value other than 0.
        /// </summary>
        private List<FilterData> _filterList;
        /// <summary>
        /// Point-wise sum of the first _filterCount entries of _filterList, and the only data
        /// OnPaint draws.
        /// </summary>
        private FilterData _summedResponse;
        /// <summary>
        /// Starts at 0; after the first effective assignment it stays within 1 to MAX_FILTERS.
        /// </summary>
        private int _filterCount;
        /// <summary>
        /// The 236 frequencies every filter response is evaluated at, also used by
        /// FindClosestXPoint to snap filter frequencies.
        /// </summary>
        private double[] _xPoints;
        #region Auto-generated

        private IContainer components = null;

        #endregion


        // ################################################################################################
        #region Constructors
        // ################################################################################################

        /// <summary>
        /// Constructor. Tasks include:
        ///     Setup of Rectangle to recreate product of original control.
        /// </summary>
        public FilterGraph()
        {
            // InitializeComponent assigns the background image, so it must run before the client
            // size is taken from that image.
            InitializeComponent();

            this.ClientSize = this.BackgroundImage.Size;
            // Double buffering keeps the many single-pixel strokes from flickering, since the
            // graph is invalidated on every filter change.
            this.DoubleBuffered = true;

            _summedResponse = new FilterData();
            CreateXPoints();
        }

        /// <summary>
        /// Fills _xPoints with 72 points per decade using x[i] = 10 * 10^((i + 1) / 72). For
        /// example, i = 0 gives about 10.33, i = 143 gives exactly 1000, and i = 235 gives about
        /// 18,960.
        /// </summary>
        private void CreateXPoints()
        {
            _xPoints = new double[NUM_POINTS];
            for (int i = 0; i < NUM_POINTS; i++)
            {
                double step = (i + 1) / 72.0;
                _xPoints[i] = Math.Pow(10, step) * 10.0;
            }
        }

        #endregion
        // ################################################################################################
        #region Properties
        // ================================================================================================

        /// <summary>
        /// Property : FilterCount [int, read/write]
        /// Desc.    : The number of dsp filters being shown on this graph [1-MAX_FILTERS].
        /// </summary>
        public int FilterCount
        {
            get { return _filterCount; }
            set
            {
                // Assigning the current count is a no-op that keeps the stored responses. Because
                // _filterCount starts at 0, assigning 0 before anything else also returns here and
                // leaves _filterList null.
                if (value == _filterCount)
                    return;

                // Out-of-range values are clamped; for example 15 becomes 10 and -3 becomes 1.
                if (value < 1)
                    _filterCount = 1;
                else if (value > MAX_FILTERS)
                    _filterCount = MAX_FILTERS;
                else
                    _filterCount = value;

                // create the correct number of FilterData objects so we can store
                // the points for this filter.
                if (_filterList == null)
                    _filterList = new List<FilterData>();
                else
                    _filterList.Clear();

                // Every filter's previous response is discarded here, so each filter must be sent
                // through UpdateGraph again after the count changes.
                for (int i = 0; i < _filterCount; i++)
                    _filterList.Add(new FilterData());

                // The sum is zeroed too, so the graph shows only the minimal strokes near the zero
                // line until the next UpdateGraph.
                _summedResponse.Clear();
                Invalidate();
            }
        }

        #endregion
        // ################################################################################################
        #region Public Methods
        // ================================================================================================

        /// <summary>
        /// Method : UpdateGraph()
        /// Desc.  : Update a specific <FilterBlock> dsp block with the latest user changes.
        /// </summary>
        /// <param name="filter">Model SecondOrderFilter</param>
        /// <param name="filterIndex">Index [0 thru MAX_FILTERS-1].</param>
        public void UpdateGraph(AM.Protocol.Dsp.FilterBlock filter, int filterIndex)
        {
            FilterData thisFilterData;

            // An index outside 0 to FilterCount - 1, or a list not yet built, throws here; the
            // call then returns without changing the graph.
            try
            {
                thisFilterData = _filterList[filterIndex];
            }
            catch
            {
                return;
            }

            // A fresh block is filled instead of the caller's, so snapping the frequency below
            // leaves the caller's filter unchanged.
            AM.Protocol.Dsp.FilterBlock thisFilter = new AM.Protocol.Dsp.FilterBlock();

            // The frequency is replaced with the nearest value in _xPoints, so one plotted column
            // lies exactly on it.
            thisFilter.Frequency = FindClosestXPoint(filter.Frequency);
            thisFilter.Gain = filter.Gain;
            thisFilter.EqType = filter.EqType;
            thisFilter.QFactor = filter.QFactor;
            thisFilter.Bypass = filter.Bypass;  // means ignore gain value and equalize filter at unity

            // Coefficients come from the copied block at the system sample rate. MagnitudeResponse
            // then writes one value per entry of _xPoints into this filter's own array, replacing
            // its previous response.
            SecondOrderCoefficients coefficients = SecondOrderFilterCalculator.Process(thisFilter, AM.Protocol.Dsp.DspDefines.SystemSampleRate, true);
            SecondOrderFilterCalculator.MagnitudeResponse(_xPoints, thisFilterData.Points, coefficients, AM.Protocol.Dsp.DspDefines.SystemSampleRate, true);

            // The sum is rebuilt from all stored filters rather than patched, so the other
            // filters' responses are reused as they stand.
            SumAllFilters();
            Invalidate();
        }

        /// <summary>
        /// Method : UpdateGraph()
        /// Desc.  : Update a specific <CrossoverBlock> dsp block with the latest user changes.
        /// </summary>
        /// <param name="filter">AM Class CrossoverBlock</param>
        /// <param name="filterIndex">Index [0 thru MAX_FILTERS-1].</param>
        public void UpdateGraph(AM.Protocol.Dsp.CrossoverBlock filter, int filterIndex)
        {
            FilterData thisFilterData;

            // Same index rule as the FilterBlock overload: an invalid index or an unbuilt list
            // makes the call return silently.
            try
            {
                thisFilterData = _filterList[filterIndex];
            }
            catch
            {
                return;
            }

            // Only pass type, EQ type, frequency and bypass are copied. Unlike the FilterBlock
            // overload, the frequency is used as given and is not snapped to _xPoints.
            AM.Protocol.Dsp.CrossoverBlock thisFilter = new AM.Protocol.Dsp.CrossoverBlock();

            thisFilter.EqPassType = filter.EqPassType;
            thisFilter.EqType = filter.EqType;
            thisFilter.Frequency = filter.Frequency;
            thisFilter.Bypass = filter.Bypass;

            // The crossover calculator returns an array of second-order coefficient sets, and
            // MagnitudeResponse takes the whole array to fill this filter's single point array.
            SecondOrderCoefficients[] coefficients = CrossoverFilterCalculator.Process(thisFilter, AM.Protocol.Dsp.DspDefines.SystemSampleRate, true);
            CrossoverFilterCalculator.MagnitudeResponse(_xPoints, thisFilterData.Points, coefficients, AM.Protocol.Dsp.DspDefines.SystemSampleRate, true);

            SumAllFilters();
            Invalidate();
        }

        /// <summary>
        /// Snaps a frequency to a member of _xPoints. Below the first point it returns the first;
        /// at or above the last it returns the last; otherwise it returns the nearer of the two
        /// bracketing points, with ties going to the lower. For example, 1000 lies between x[143] =
        /// 1000 and x[144] ≈ 1032.5, the distance to x[143] is 0, so 1000 is returned.
        /// </summary>
        private double FindClosestXPoint(double freq)
        {
            for (int i = 0; i < _xPoints.Length; i++)
            {
                if (i == 0)
                {
                    if (freq < _xPoints[i])
                        return _xPoints[i];
                }
                else
                {
                    if (freq >= _xPoints[i - 1] && freq < _xPoints[i])
                        return (freq - _xPoints[i - 1] <= _xPoints[i] - freq) ? _xPoints[i - 1] : _xPoints[i];
                }
            }

            // Reached only when freq is at or above the last point, including exactly the last
            // frequency, because each bracket excludes its upper end.
            return _xPoints[_xPoints.Length - 1];
        }

        #endregion
        // ################################################################################################
        #region Private Methods
        // ================================================================================================

        /// <summary>
        /// Method : SumAllFilters()
        /// Desc.  : Recalculate the magnitude response summing all of the stored
        ///          filters between 1 and FilterCount.
        /// </summary>
        private void SumAllFilters()
        {
            // Zeroed first because the loop accumulates with +=; without it each update would add
            // onto the previous total.
            _summedResponse.Clear();

            // Only the first _filterCount entries are summed; the FilterCount setter keeps
            // _filterList exactly that long.
            for (int i = 0; i < _filterCount; i++)
            {
                for (int j = 0; j < NUM_POINTS; j++)
                {
                    _summedResponse.Points[j] += _filterList[i].Points[j];
                }
            }

        }

        #endregion
        // ################################################################################################
        #region Overrides
        // ================================================================================================

        /// <summary>
        /// Implement this to handle WM_PAINT messages. 
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;

            if (_summedResponse == null)
                return;

            // White at alpha 127, so strokes are half transparent over the background; the pen is
            // created per paint and disposed after the loop.
            Pen magnitudePen = new Pen(Color.FromArgb(GRAPH_TRANSPARENCY, 255, 255, 255), 1);

            for (int i = 0; i < _summedResponse.Points.Length; i++)
            {
                double rawY = _summedResponse.Points[i];

                // Values within 0.1 of zero are pushed out to ±0.1, so a flat response still draws
                // a stroke of about half a pixel (0.1 × 5.08) on the correct side of the zero
                // line.
                if (rawY >= 0.0 && rawY < 0.1)
                    rawY = 0.1;
                else if (rawY < 0.0 && rawY > -0.1)
                    rawY = -0.1;

                // Screen y grows downward, so positive values move up. For example, 6 gives 126.5
                // - 30.5 = 96, and 30 gives -26, which the clamp below raises to 7.
                float rawYPixel = Y_MID_PIXEL - (float)(Y_PIXEL_INC * rawY);

                if (rawYPixel > BOTTOM_Y_PIXEL)
                    rawYPixel = BOTTOM_Y_PIXEL;
                else if (rawYPixel < TOP_Y_PIXEL)
                    rawYPixel = TOP_Y_PIXEL;

                g.SmoothingMode = SmoothingMode.HighQuality;
                // Each point is a vertical line in its own column from the zero line to the value,
                // so the response appears as a filled area rather than a curve.
                g.DrawLine(magnitudePen, START_X_PIXEL + i, Y_MID_PIXEL, START_X_PIXEL + i, rawYPixel);
            }
            magnitudePen.Dispose();
        }

        #endregion
        // ################################################################################################
        #region Windows Forms Designer generated code
        // ================================================================================================

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent assigns no components here, so normally only the base class
            // cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FilterGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.EqBackground;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Name = "FilterGraph";
            this.Size = new System.Drawing.Size(264, 264);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
