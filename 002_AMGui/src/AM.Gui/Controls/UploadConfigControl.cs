/*
 * Reads the whole configuration back from the device on a background worker, sending one read
 * packet at a time and waiting for each completion. OnInitialUpdate sets up a single reusable
 * DeviceCommsData with its completion routine. OnUpdate takes the document and its read packets.
 * Each completed UsbPacketPar becomes a BaseParameter that is stored in the document and applied
 * to the main mixer control, and each UsbPacketDbr becomes a BasicBlock stored in the document.
 * Both kinds mark the document modified, and every completion releases DoWork to send the next
 * packet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Gui.Localisation;
using AM.Gui.Windows;
using AM.Protocol.Config;
using AM.Protocol.Dsp;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using Alletor.Framework.Config;
using static Alletor.Framework.WinformsApplication;

namespace AM.Gui.Controls
{
    public class UploadConfigControl : BaseWorkerProgressControl
    {
        #region Private members

        DeviceCommsData commsData;
        DeviceCommsService commsService;
        List<BaseUsbPacket> allPackets;
        bool blockFlag;
        /// <summary>
        /// Document captured in OnUpdate. OnPacketCompletion writes received data into it, so it
        /// must be set before the worker runs.
        /// </summary>
        AM.Protocol.Config.AM config;

        #endregion

        #region Constructors or Destructors

        public UploadConfigControl()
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
            commsData.CompletionRoutine += OnPacketCompletion;
        }

        public override void OnUpdate()
        {
            config = (AM.Protocol.Config.AM)Document;

            // The read packets come from the document itself, and the replies are written back
            // into the same object.
            allPackets = config.GetAllReadPackets();

            base.OnUpdate();

            labelMsg.Text = Strings.IdRetrievingConfiguration;
        }

        public override void DoWork(object sender, DoWorkEventArgs e)
        {
            // send the packets

            for (int i = 0; i < allPackets.Count; i++)
            {
                // Checked only between packets, so a read already sent is waited for before the
                // worker stops.
                if (this.backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // send the packet then wait for it to finish
                commsData.Packet = allPackets[i];
                commsData.Verb = DeviceCommsVerb.ACTION_CONFIG_UPLOAD;
                // Raised before Notify so that an early completion is not missed.
                blockFlag = true;

                commsService.Notify(commsData);

                // No timeout: the loop ends only when OnPacketCompletion clears the flag, which it
                // does for every packet type and whatever result is passed.
                while (blockFlag)
                {
                    System.Threading.Thread.Sleep(10);
                }

                // update the progress bar
                UpdateProgress(i, allPackets.Count);
            }

            // Full progress is reported only after the loop, since packet i reports i of Count; a
            // 1 s pause follows.
            UpdateProgress(allPackets.Count, allPackets.Count);
            System.Threading.Thread.Sleep(1000);
        }

        private void OnPacketCompletion(BaseUsbPacket p, bool result)
        {
            // Replies are handled by packet type. A packet of neither type only releases the
            // worker.
            if (p is UsbPacketPar)
            {
                // The parameter is both stored in the document and passed to the main mixer
                // control on the frame window.
                BaseParameter par = BaseParameter.CreateParameterFromPar(p as UsbPacketPar);
                config.SetParameter(par);

                // set the modified state
                config.IsModified = true;

                // apply the parameter to the uhi
                var fw = (FrameWindow) Alletor.Framework.WinformsApplication.FrameWindow;
	            fw.mainMixerControl.ApplyReceivedParameter(par, true);
            }

            if (p is UsbPacketDbr)
            {
                // DSP block replies only update the document; nothing is passed to the mixer.
                BasicBlock dspBlock = BasicBlock.CreateDspBlockFromDbr(p as UsbPacketDbr);
                config.SetDspBlock(dspBlock);

                // set the modified state
                config.IsModified = true;
            }

            // Cleared last, after the document update, so DoWork does not send the next packet
            // until this reply has been stored.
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
            // UploadConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "DownloadConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
