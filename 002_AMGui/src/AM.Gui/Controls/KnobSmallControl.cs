using System.Drawing;
using System.Windows.Forms;

namespace AM.Gui.Controls
{
    /// <summary>
    /// The small knob of the DSP dialogs drawn on the Resources.KnobSmall bitmap; the behaviour is BaseKnobControl's.
    /// </summary>
    public class KnobSmallControl : BaseKnobControl
    {
        #region Constructor

        public KnobSmallControl()
        {
            BackgroundImage = global::AM.Gui.Properties.Resources.KnobSmall;
            BackgroundImageLayout = ImageLayout.None;
            Size = new Size(54, 53);
            CentreX = 25;
            CentreY = 24;
            InnerRadius = 12;
            OuterRadius = 20;
        }

        #endregion
    }
}
