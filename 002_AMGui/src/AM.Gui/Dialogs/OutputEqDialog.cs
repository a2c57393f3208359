/*
 * Sizes a config dialog to fit its output control, and the index constructor binds that control to
 * one output channel through SetBlockInformation.
 */
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Dialogs;
using AM.Gui.Controls;
using AM.Protocol.Dsp;

namespace AM.Gui.Dialogs
{
    public partial class OutputEqDialog : BaseConfigDialog
    {
        public OutputEqDialog() : base() {
            InitializeComponent();
            this.ClientSize = outputEqControl.Size;
        }

        public OutputEqDialog(int chanIndex)
            : this()
        {
            outputEqControl.SetBlockInformation(ChannelTypes.Output, chanIndex);
        }
    }
}
