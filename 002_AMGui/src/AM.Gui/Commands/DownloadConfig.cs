using Alletor.Framework;
using AM.Gui.Controls;
using AM.Gui.Localisation;
using AM.Services;

namespace AM.Gui.Commands
{
    /// <summary>
    /// Offers to send the opened document to the device when the device is online.
    /// </summary>
    public class DownloadConfig : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            if (DeviceStatusData.DeviceInfoSet.DeviceStatus != DeviceStatus.Online)
                return false;

            // the sync service would copy the device's values into the opened document before it is sent
            WinformsApplication.ServiceControlManager.PauseService<DeviceSyncService>();

            SendConfigOrOfflineControl prompt = new SendConfigOrOfflineControl();
            CommandHelper.ShowDialog(prompt, Strings.IdDownloadConfig);

            if (prompt.Result == SendConfigOrOfflineResult.SendConfig)
                CommandHelper.ShowDialog(new DownloadConfigControl(), Strings.IdDownloadConfigToDevice);
            else if (prompt.Result == SendConfigOrOfflineResult.GoOffline)
                new DeviceOffline().Execute();

            WinformsApplication.ServiceControlManager.ResumeService<DeviceSyncService>();
            return true;
        }
    }
}
