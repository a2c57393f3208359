using System.Drawing;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    /// <summary>
    /// The large knob (volume, bass, treble) drawn on the Resources.KnobLarge bitmap; the behaviour is BaseKnobControl's.
    /// </summary>
    public class KnobLargeControl : BaseKnobControl
    {
        #region Constructor

        public KnobLargeControl()
        {
            BackgroundImage = global::AM.Gui.Properties.Resources.KnobLarge;
            BackgroundImageLayout = ImageLayout.None;
            Size = new Size(103, 100);
            CentreX = 49;
            CentreY = 44;
            InnerRadius = 32;
            OuterRadius = 39;
        }

        #endregion
    }
}
