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
            if (!CommandHelper.SendToDevice(DeviceCommsVerb.ACTION_ONLINE))
                return false;

            if (SendOrRetrieveConfig)
            {
                SendOrRetrieveConfigControl prompt = new SendOrRetrieveConfigControl();
                CommandHelper.ShowDialog(prompt, Strings.IdGoOnline);

                if (prompt.Result == SendOrRetrieveConfigResult.SendConfig)
                    CommandHelper.ShowDialog(new DownloadConfigControl(), Strings.IdDownloadConfigToDevice);
                else if (prompt.Result == SendOrRetrieveConfigResult.RetrieveConfig)
                    CommandHelper.ShowDialog(new UploadConfigControl(), Strings.IdUploadConfig);
            }

            return true;
        }
    }
}
