using System;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Controls;
using Alletor.Framework.Services;
using AM.Protocol.Usb;
using AM.Services;

namespace AM.Gui.Controls
{
    /// <summary>
    /// Base class of the controls that follow the device.
    /// Passes the packets and the device status that the services report on their own threads
    /// to the virtual handlers on the UI thread, and ticks OnMetreTimerTick from a timer.
    /// </summary>
    public class BaseCommsControl : BaseConfigControl
    {
        #region Constants

        /// <summary>
        /// Interval of the metre timer in milliseconds.
        /// </summary>
        private const int METRE_TIMER_INTERVAL = 100;

        #endregion

        #region Fields

        /// <summary>
        /// The services whose events are hooked; null until OnInitialUpdate found them.
        /// </summary>
        private DeviceCommsService commsService;
        private DeviceStatusService statusService;

        /// <summary>
        /// Flag set once the services have been looked for, so that they are hooked only once.
        /// </summary>
        private bool hooked;

        /// <summary>
        /// Timer driving OnMetreTimerTick.
        /// </summary>
        private readonly System.Windows.Forms.Timer metreTimer;

        #endregion

        #region Constructor

        public BaseCommsControl()
        {
            metreTimer = new System.Windows.Forms.Timer();
            metreTimer.Interval = METRE_TIMER_INTERVAL;
            metreTimer.Tick += new EventHandler(OnMetreTimerTick);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Hooks the comms and status services' events and starts the metre timer.
        /// </summary>
        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();

            if (hooked)
                return;
            hooked = true;

            ServiceControlManager manager = WinformsApplication.ServiceControlManager;
            if (manager != null)
            {
                commsService = manager.GetService<DeviceCommsService>();
                statusService = manager.GetService<DeviceStatusService>();
            }

            if (commsService != null)
            {
                commsService.MonitorInputPacket += new PacketReceivedHandler(OnMonitorInputPacket);
                commsService.MonitorOutputPacket += new PacketReceivedHandler(OnMonitorOutputPacket);
                commsService.VirtualParameterRequestPacket += new PacketReceivedHandler(OnVirtualParameterRequestPacket);
            }

            if (statusService != null)
                statusService.DeviceStatusChanged += new DeviceStatusChangedHandler(OnDeviceStatus);

            metreTimer.Start();
        }

        /// <summary>
        /// Unhooks the services' events and stops the metre timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (commsService != null)
                {
                    commsService.MonitorInputPacket -= new PacketReceivedHandler(OnMonitorInputPacket);
                    commsService.MonitorOutputPacket -= new PacketReceivedHandler(OnMonitorOutputPacket);
                    commsService.VirtualParameterRequestPacket -= new PacketReceivedHandler(OnVirtualParameterRequestPacket);
                    commsService = null;
                }

                if (statusService != null)
                {
                    statusService.DeviceStatusChanged -= new DeviceStatusChangedHandler(OnDeviceStatus);
                    statusService = null;
                }

                metreTimer.Stop();
                metreTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Virtual handlers

        /// <summary>
        /// Called on the UI thread with each device status the status service publishes.
        /// </summary>
        public virtual void OnDeviceStatusChanged(DeviceStatus status)
        {
        }

        /// <summary>
        /// Called on the UI thread with each monitor input (MOI) packet received.
        /// </summary>
        public virtual void OnMonitorInputPacketReceived(UsbPacketMoi packet)
        {
        }

        /// <summary>
        /// Called on the UI thread with each monitor output (MOO) packet received.
        /// </summary>
        public virtual void OnMonitorOutputPacketReceived(UsbPacketMoo packet)
        {
        }

        /// <summary>
        /// Called on the UI thread with each virtual parameter request (VPR) packet received.
        /// </summary>
        public virtual void OnVirtualParameterRequestPacketReceived(UsbPacketVpr packet)
        {
        }

        /// <summary>
        /// Called by the metre timer every METRE_TIMER_INTERVAL milliseconds once the control is initialised.
        /// </summary>
        public virtual void OnMetreTimerTick(object sender, EventArgs e)
        {
        }

        #endregion

        #region Service event handlers (service threads)

        private void OnMonitorInputPacket(BaseUsbPacket packet)
        {
            UsbPacketMoi moi = packet as UsbPacketMoi;
            if (moi != null)
                RunOnUiThread(delegate { OnMonitorInputPacketReceived(moi); });
        }

        private void OnMonitorOutputPacket(BaseUsbPacket packet)
        {
            UsbPacketMoo moo = packet as UsbPacketMoo;
            if (moo != null)
                RunOnUiThread(delegate { OnMonitorOutputPacketReceived(moo); });
        }

        private void OnVirtualParameterRequestPacket(BaseUsbPacket packet)
        {
            UsbPacketVpr vpr = packet as UsbPacketVpr;
            if (vpr != null)
                RunOnUiThread(delegate { OnVirtualParameterRequestPacketReceived(vpr); });
        }

        private void OnDeviceStatus(DeviceStatus status)
        {
            RunOnUiThread(delegate { OnDeviceStatusChanged(status); });
        }

        /// <summary>
        /// Queues the action to the UI thread. Without a window handle the control is not shown
        /// and the action is dropped.
        /// </summary>
        private void RunOnUiThread(MethodInvoker action)
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            try
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    if (!IsDisposed)
                        action();
                }));
            }
            catch (InvalidOperationException)
            {
                // the handle was destroyed between the check and the call: the control is closing
            }
        }

        #endregion
    }
}
