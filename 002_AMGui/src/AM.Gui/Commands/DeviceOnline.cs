using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Gui.Controls;
using AM.Gui.Localisation;
using AM.Services;

namespace AM.Gui.Commands
{
    public class DeviceOnline : Alletor.Framework.Commands.BaseCommand
    {
        /// <summary>
        /// Whether going online offers to send or retrieve the configuration (false with /NOCONFIG).
        /// </summary>
        public static bool SendOrRetrieveConfig = true;

        public override bool Execute()
        {
            // while going online and sending or retrieving, the sync service would copy the device's values into
            // the document and the mixer before they are sent, and the monitor requests would slow the transfer
            ServiceControlManager services = WinformsApplication.ServiceControlManager;
            bool paused = services.PauseService<DeviceSyncService>();
            paused &= services.PauseService<DeviceMonitorService>();
            if (!paused)
                WinformsApplication.SystemMessageBox.Show(Strings.IdFailedToSuspendService, Strings.IdSystemMessage, MessageBoxButtons.OK);

            bool online = CommandHelper.SendToDevice(DeviceCommsVerb.ACTION_ONLINE);

            if (online && SendOrRetrieveConfig)
            {
                SendOrRetrieveConfigControl prompt = new SendOrRetrieveConfigControl();
                CommandHelper.ShowDialog(prompt, Strings.IdGoOnline);

                if (prompt.Result == SendOrRetrieveConfigResult.SendConfig)
                    CommandHelper.ShowDialog(new DownloadConfigControl(), Strings.IdDownloadConfigToDevice);
                else if (prompt.Result == SendOrRetrieveConfigResult.RetrieveConfig)
                    CommandHelper.ShowDialog(new UploadConfigControl(), Strings.IdUploadConfig);
            }

            bool resumed = services.ResumeService<DeviceSyncService>();
            resumed &= services.ResumeService<DeviceMonitorService>();
            if (!resumed)
                WinformsApplication.SystemMessageBox.Show(Strings.IdFailedToResumeService, Strings.IdSystemMessage, MessageBoxButtons.OK);

            return online;
        }
    }
}
