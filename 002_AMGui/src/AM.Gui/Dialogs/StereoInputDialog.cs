/*
 * Sizes a config dialog to fit its stereo input control, and the index constructor binds that
 * control to one stereo input channel through SetBlockInformation.
 */
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Dialogs;
using AM.Gui.Controls;
using AM.Protocol.Dsp;

namespace AM.Gui.Dialogs
{
    public partial class StereoInputDialog : BaseConfigDialog
    {
        public StereoInputDialog() : base() {
            InitializeComponent();
            this.ClientSize = stInputControl.Size;
        }

        public StereoInputDialog(int chanIndex)
            : this()
        {
            stInputControl.SetBlockInformation(ChannelTypes.StereoInput, chanIndex);
        }
    }
}
