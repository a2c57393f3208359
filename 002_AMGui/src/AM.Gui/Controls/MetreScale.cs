using System.Drawing;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    /// <summary>
    /// The dB scale drawn beside the metres (see MetreControl): 0 dB at the top down to -40 dB at the bottom,
    /// labelled every 10 dB over the Resources.MetreScale background.
    /// </summary>
    public class MetreScale : UserControl
    {
        #region Constants

        /// <summary>
        /// Space in pixels between the control's top/bottom and the 0 dB/-40 dB labels.
        /// </summary>
        private const int MARGIN_Y = 6;

        #endregion

        #region Constructor

        public MetreScale()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
            BackgroundImage = global::AM.Gui.Properties.Resources.MetreScale;
            BackgroundImageLayout = ImageLayout.None;
            Size = new Size(16, 180);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            float span = Height - 2 * MARGIN_Y;

            using (Font font = new Font(Font.FontFamily, 6f))
            using (SolidBrush brush = new SolidBrush(Color.DarkGray))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                for (int dB = 0; dB >= -40; dB -= 10)
                {
                    float y = MARGIN_Y + span * -dB / 40f;
                    e.Graphics.DrawString(dB.ToString(), font, brush, new RectangleF(0, y - MARGIN_Y, Width, 2 * MARGIN_Y), format);
                }
            }
        }

        #endregion
    }
}
