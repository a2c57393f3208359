/*
 * Sets up the main window's device behaviour when the initial update fires. It registers and
 * starts the device services, then runs the base update and fills the View, Device and Help menus.
 * Status changes flow from the status service into the status bar, which starts at Offline.
 * Opening a document triggers a configuration download, and the heart-beats entry appears only
 * when the flag constructor enabled it.
 */
namespace AM.Gui.Windows {
    /// <summary>
    /// This class provides the Winforms <see cref="System.Windows.Forms.Form"/> which serves as the applications main 
    /// frame window.
    /// 
    /// It extends the <see cref="Alletor.Framework.FrameWindow.BaseFrameWindow"/> class to provide the basic main window 
    /// behaviour and adds a status bar and main mixer display to the client area.
    /// </summary>
    public partial class FrameWindow : Alletor.Framework.FrameWindow.BaseFrameWindow {
        /// <summary>
        /// Set only by the flag constructor; the parameterless constructor leaves it false, so no
        /// heart-beats entry is added.
        /// </summary>
        private bool enableHeartBeats;

        public FrameWindow()
            : base() {
            InitializeComponent();

            // Don't save the position of this form, since we want the window to have a fixed size
            rememberPosition = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the designer layout and fixed-position
        /// setting are applied before the flag is stored.
        /// </summary>
        public FrameWindow(bool enableHeartBeats)
            : this()
        {            
            this.enableHeartBeats = enableHeartBeats;
        }

        #region Overrides of BaseFrameWindow

        public override void OnInitialUpdate() {
            Text = "IdApplicationName200";

            // Shows Offline until the status service reports a change through the handler attached
            // below.
            statusBarControl.SetDeviceStatus(AM.Services.DeviceStatus.Offline);

            // Register device services
            AM.Services.FileInfoService fileInfoService = new AM.Services.FileInfoService();
            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(fileInfoService);

            AM.Services.DeviceCommsService deviceComms = new AM.Services.DeviceCommsService();
            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(deviceComms);

            AM.Services.DeviceStatusService deviceStatusService = new AM.Services.DeviceStatusService();
            // Attached before the service is registered and started, so statuses raised once the
            // services run are passed straight to the status bar.
            deviceStatusService.DeviceStatusChanged += new AM.Services.DeviceStatusChangedHandler(
                delegate(AM.Services.DeviceStatus status) {
                    statusBarControl.SetDeviceStatus(status);
                }
            );

            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(deviceStatusService);

            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(new AM.Services.DeviceMonitorService());
            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(new AM.Services.DeviceSyncService());
            Alletor.Framework.WinformsApplication.ServiceControlManager.AddService(new AM.Services.DeviceNonVolatileSchedulerService());            

            // Runs once, after all six services above have been registered and before the base
            // initial update.
            Alletor.Framework.WinformsApplication.ServiceControlManager.StartServices();

            base.OnInitialUpdate();

            // Add Menu Entries
            AddMenuItem(menuView, new AM.Gui.Commands.ViewEnableSetup(), Localisation.Strings.IdEnableSetup + "...");
            AddMenuItem(menuView, new Commands.ViewPriority(), Localisation.Strings.IdPriority + "...");
            AddMenuItem(menuView, new Commands.ViewTones(), Localisation.Strings.IdTones + "...");
            AddMenuItem(menuView, new Commands.ViewVoxOutput(), Localisation.Strings.IdVoxOutput + "...");
            AddMenuItem(menuView, new Commands.ViewIOChannels(), Localisation.Strings.IdAudioSetup + "...");

            // The returned item is the parent for the online, offline and firmware entries added
            // next.
            System.Windows.Forms.ToolStripMenuItem deviceMenu = InsertMenuItem(Localisation.Strings.IdDevice);
            AddMenuItem(deviceMenu, new Commands.DeviceOnline(), Localisation.Strings.IdGoOnline);
            AddMenuItem(deviceMenu, new Commands.DeviceOffline(), Localisation.Strings.IdGoOffline);
            deviceMenu.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
            AddMenuItem(deviceMenu, new Commands.UpdateFirmware(), Localisation.Strings.IdUpdateFirmware + "...");

            // Only when the flag constructor passed true does the Device menu get a second
            // separator and the heart-beats entry.
            if (enableHeartBeats)
            {
                deviceMenu.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
                AddMenuItem(deviceMenu, new Commands.DeviceHeartBeats(), Localisation.Strings.IdHeartBeats + "...");
            }

            AddMenuItem(menuHelp, new Commands.HelpAboutCommand(), Localisation.Strings.IdAbout + "...");

            // When a new document is opened then download the configuration
            Alletor.Framework.WinformsApplication.DocumentManager.DocumentOpened +=
                delegate(object sender, Alletor.Framework.Config.BaseConfigDocument document) {
                    // Runs a new DownloadConfig command for each opened document; the handler does
                    // not use its sender or document arguments.
                    new Commands.DownloadConfig().Execute();
                };

        }

        #endregion
    }
}
