/*
 * Sends a single packet to the device as an online parameter write. The packet is wrapped in a
 * DeviceCommsData with the ACTION_ONLINE_PARAMETER_WRITE verb, and a one-item list is handed to
 * the non-volatile scheduler service with true.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Protocol.Usb;
using AM.Services;
using Alletor.Framework.Config;
using static Alletor.Framework.WinformsApplication;

namespace AM.Gui.Controls
{
    public class BaseParamControl : BaseCommsControl
    {
        protected void TransmitUsbParameter(BaseUsbPacket pkt)
        {
            var schedulerService = ServiceControlManager.GetService<DeviceNonVolatileSchedulerService>();

            DeviceCommsData data = new DeviceCommsData();
            data.Packet = pkt;
            data.Verb = DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE;

            List<DeviceCommsData> dataList = new List<DeviceCommsData>(1);
            dataList.Add(data);

            schedulerService.Notify(dataList, true);
        }
    }
}
