/*
 * Wraps an InputEqStereoControl in a config dialog; the index constructor runs the designer setup
 * first, then binds the control to one stereo input channel.
 */
using System.Windows.Forms;
using Alletor.Framework.Dialogs;
using AM.Protocol;
using AM.Protocol.Dsp;
using AM.Gui.Controls;

namespace AM.Gui.Dialogs
{
    public partial class InputEqStereoDialog : BaseConfigDialog
    {
        public InputEqStereoDialog()
        {
            InitializeComponent();
        }

        public InputEqStereoDialog(int chanIndex)
            : this()
        {
            inputEqStereoControl.SetBlockInformation(ChannelTypes.StereoInput, chanIndex);
        }
    }
}
