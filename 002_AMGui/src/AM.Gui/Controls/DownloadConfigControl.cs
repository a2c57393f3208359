/*
 * Sends the whole configuration to the device on a background worker, one packet at a time.
 * OnInitialUpdate fetches the comms service and sets up one reusable DeviceCommsData whose
 * completion routine clears blockFlag. OnUpdate collects the write packets from the document.
 * DoWork sends each packet with the ACTION_CONFIG_DOWNLOAD verb, polls every 10 ms until the
 * completion clears the flag, and reports progress. OnInitialUpdate and OnUpdate must therefore
 * both run before the worker starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Gui.Localisation;
using AM.Protocol.Config;
using AM.Protocol.Usb;
using AM.Services;
using Alletor.Framework.Config;
using static Alletor.Framework.WinformsApplication;
using System.Threading;


namespace AM.Gui.Controls
{
    public class DownloadConfigControl : BaseWorkerProgressControl
    {
        #region Private members

        /// <summary>
        /// One instance is reused for every packet, and its Packet and Verb are overwritten on each
        /// loop. Only one packet may be in flight at a time.
        /// </summary>
        DeviceCommsData commsData;
        DeviceCommsService commsService;
        List<BaseUsbPacket> allPackets;
        /// <summary>
        /// DoWork sets this before each send and OnPacketDone clears it; the worker polls it to
        /// know when to move on.
        /// </summary>
        bool blockFlag;

        #endregion

        #region Constructors or Destructors

        public DownloadConfigControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();
            commsService = ServiceControlManager.GetService<DeviceCommsService>();
            commsData = new DeviceCommsData();
            // Subscribed once here; subscribing again would add a second handler to the same
            // object.
            commsData.CompletionRoutine += OnPacketDone;
        }

        public override void OnUpdate()
        {
            var config = (AM.Protocol.Config.AM)Document;

            // The packet list is captured when the view updates, and DoWork sends this captured
            // list.
            allPackets = config.GetAllWritePackets();

            base.OnUpdate();

            labelMsg.Text = Strings.IdSendingConfiguration;
        }

        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            // send the packets
            for (int i = 0; i < allPackets.Count; i++)
            {
                // Cancellation is checked only between packets; a packet already sent is always
                // waited on first.
                if (this.backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // send the packet then wait for it to finish
                commsData.Packet = allPackets[i];
                commsData.Verb = DeviceCommsVerb.ACTION_CONFIG_DOWNLOAD;
                blockFlag = true;

                // blockFlag is raised before Notify so that a completion arriving at once is not
                // lost.
                commsService.Notify(commsData);

                // support of the Virtual Port allocation packet
                if (commsData.Packet is UsbPacketPaw)
                    Thread.Sleep(50);

                // UsbPacketPaw packets get an extra 50 ms pause before this wait. The wait has no
                // timeout, and the result flag passed to OnPacketDone is ignored, so a failed
                // packet still counts as done.
                while (blockFlag)
                {
                    System.Threading.Thread.Sleep(10);
                }

                // update the progress bar
                UpdateProgress(i, allPackets.Count);
            }

            // Packet i reports i of Count, so the bar reaches full only here; the worker then
            // pauses 1 s before returning.
            UpdateProgress(allPackets.Count, allPackets.Count);
            System.Threading.Thread.Sleep(1000);
        }

        private void OnPacketDone(BaseUsbPacket p, bool result)
        {
            // Only releases the waiting loop; neither the packet nor the result is used.
            blockFlag = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // DownloadConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DownloadConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
