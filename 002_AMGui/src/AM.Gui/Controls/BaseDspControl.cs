using System;
using System.Collections.Generic;
using AM.Gui.Localisation;
using AM.Protocol.Dsp;
using AM.Services;
using Alletor.Framework;

namespace AM.Gui.Controls
{
    /// <summary>
    /// A simple base class that stores information pertaining to the channel that's currently being edited on-device by the associated dsp control.
    /// </summary>
    public class BaseDspControl : BaseCommsControl
    {
        #region Fields

        /// <summary>
        /// Indicates the type of Dsp channel being controlled.
        /// </summary>
        protected ChannelTypes chanType;

        /// <summary>
        /// Indicates the index of the Dsp channel being controlled.
        /// </summary>
        protected int chanIndex;

        /// <summary>
        /// Constraint flag to determine if the control has actually been correctly configured.
        /// </summary>
        protected bool configured;

        /// <summary>
        /// A flag controlling whether a DSP update should be attempted.
        /// </summary>
        protected bool blockUpdateFlag;

        #endregion

        #region Public Methods

        /// <summary>
        /// Specify which DSP block the control is going to operate on.
        /// </summary>
        /// <param name="cType"></param>
        /// <param name="cIndex"></param>
        public void SetBlockInformation(ChannelTypes cType, int cIndex)
        {
            configured = false;
            switch (cType)
            {
                case ChannelTypes.MicLineInput:
                    if (cIndex < 1 || cIndex > 8)
                        throw new ArgumentException("Bad channel index for Mic/Line channel type.");
                    break;

                case ChannelTypes.StereoInput:
                    if (cIndex < 1 || cIndex > 4)
                        throw new ArgumentException("Bad channel index for Stereo channel type.");
                    break;

                case ChannelTypes.Output:
                    if (cIndex < 1 || cIndex > 4)
                        throw new ArgumentException("Bad channel index for Output channel type.");
                    break;

                default:
                    throw new ArgumentException("Channel type is unknown or incorrectly defined.");
            }
            chanType = cType;
            chanIndex = cIndex;
            configured = true;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Change the form title displayed at runtime according to which sub-control is being displayed
        /// </summary>
        protected virtual void ChangeFormTitle()
        {
            if (!configured)
                throw new Exception("DSP channel information has not been configured.");

            switch (chanType)
            {
                case ChannelTypes.MicLineInput:
                    switch (chanIndex)
                    {
                        case 1:
                            ParentForm.Text = Strings.IdMicLine1;
                            break;

                        case 2:
                            ParentForm.Text = Strings.IdMicLine2;
                            break;

                        case 3:
                            ParentForm.Text = Strings.IdMicLine3;
                            break;

                        case 4:
                            ParentForm.Text = Strings.IdMicLine4;
                            break;

                        case 5:
                            ParentForm.Text = Strings.IdMicLine5;
                            break;

                        case 6:
                            ParentForm.Text = Strings.IdMicLine6;
                            break;

                        case 7:
                            ParentForm.Text = Strings.IdMicLine7;
                            break;

                        case 8:
                            ParentForm.Text = Strings.IdMicLine8;
                            break;
                    }
                    break;

                case ChannelTypes.StereoInput:
                    switch (chanIndex)
                    {
                        case 1:
                            ParentForm.Text = Strings.IdStereo1;
                            break;

                        case 2:
                            ParentForm.Text = Strings.IdStereo2;
                            break;

                        case 3:
                            ParentForm.Text = Strings.IdStereo3;
                            break;

                        case 4:
                            ParentForm.Text = Strings.IdStereo4;
                            break;
                    }
                    break;

                case ChannelTypes.Output:
                    switch (chanIndex)
                    {
                        case 1:
                            ParentForm.Text = Strings.IdStereoLineOutput;
                            break;

                        case 2:
                            ParentForm.Text = Strings.IdOutput;
                            break;

                        case 3:
                            ParentForm.Text = Strings.IdAmplifierOutput;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Notify the ProcessingObserverService that a block has changed
        /// </summary>
        protected void NotifyObserver(DspBlockTypes dspBlockType)
        {
            if (!configured)
                throw new Exception("DSP channel information has not been configured.");

            ProcessingObserverService.NotifyService(chanType, chanIndex, dspBlockType);
        }

        /// <summary>
        /// Transmit a dsp block change to the device. 
        /// This is done through the DeviceNonVolatileSchedulerService in order to preserve any user undo/redo history.
        /// </summary>
        protected void TransmitDspBlock(BasicBlock changedBlock)
        {
            if (!configured)
                throw new Exception("DSP channel information has not been configured.");

            DeviceNonVolatileSchedulerService service = WinformsApplication.ServiceControlManager.GetService<DeviceNonVolatileSchedulerService>();

            var packets = changedBlock.GetBlockWritePackets(false);
            var data = new List<DeviceCommsData>(packets.Length);

            foreach (var packet in packets)
                data.Add(new DeviceCommsData {Packet = packet, Verb = DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_WRITE});

            service.Notify(data, false);
        }

        #endregion
    }
}
