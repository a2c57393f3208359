using System.Threading;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Controls;
using Alletor.Framework.Dialogs;
using AM.Services;

namespace AM.Gui.Commands
{
    /// <summary>
    /// The steps that the commands share: hosting a content control in a modal dialog, and
    /// sending one request to the device.
    /// </summary>
    internal static class CommandHelper
    {
        /// <summary>
        /// Shows the content control modally in a fixed dialog with the given caption.
        /// </summary>
        public static void ShowDialog(BaseContentControl content, string caption)
        {
            using (BaseConfigDialog dlg = new BaseConfigDialog(content,
                FormBorderStyle.FixedDialog,
                null,
                false,
                false,
                caption,
                false,
                BaseContentDialog.OnCloseAction.HideWindow,
                false))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Queues the verb on the device comms service and waits for its completion. Window messages
        /// are pumped meanwhile, since the comms thread may be invoking onto this thread.
        /// </summary>
        /// <returns>The result the comms service signalled.</returns>
        public static bool SendToDevice(DeviceCommsVerb verb)
        {
            bool result = false;

            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                DeviceCommsData commsData = new DeviceCommsData();
                commsData.Verb = verb;
                commsData.CompletionRoutine += (p, success) =>
                {
                    result = success;
                    done.Set();
                };

                WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>().Notify(commsData);

                while (!done.WaitOne(10))
                {
                    Application.DoEvents();
                }
            }

            return result;
        }
    }
}
