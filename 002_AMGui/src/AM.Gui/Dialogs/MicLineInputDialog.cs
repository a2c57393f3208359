/*
 * Sizes a config dialog to its mic/line input control, and the index constructor binds that
 * control to one mic/line input channel.
 */
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Dialogs;
using AM.Gui.Controls;
using AM.Protocol.Dsp;

namespace AM.Gui.Dialogs
{
    public partial class MicLineInputDialog : BaseConfigDialog
    {
        public MicLineInputDialog() : base() {
            InitializeComponent();
            // Replaces the designer's 292x395 client size with the control's 292x396.
            this.ClientSize = inputControl.Size;
        }

        public MicLineInputDialog(int chanIndex) : this()
        {
            inputControl.SetBlockInformation(ChannelTypes.MicLineInput, chanIndex);
        }
    }
}
