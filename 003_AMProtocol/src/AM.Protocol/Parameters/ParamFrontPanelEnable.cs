/*
 * Holds a flag that turns the front-panel controls on or off and exchanges it with the device as
 * one byte. A value starts from true, from a raw byte array or from a read packet. The write
 * packet carries the fixed parameter id, the inherited non-volatile write flag and the flag as 0
 * or 1.
 */
using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamFrontPanelEnable : BaseParameter
    {
        #region Private Fields

        private bool _frontPanelEnable;

        #endregion //Private Fields

        #region Ctor

        public ParamFrontPanelEnable()
        {
            _frontPanelEnable = true;
        }

        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Enabled/Disable Front Panel UI 
        /// </summary>
        public bool FrontPanelEnable
        {
            get { return (_frontPanelEnable); }
            set { _frontPanelEnable = value; }
        }

        #endregion //Properties

        #region Public Methods

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_FRONT_PANEL_ENABLE;
        }

        public ParamFrontPanelEnable(byte[] byteStream)
        {
            try
            {
                // Convert.ToBoolean treats every nonzero byte as true, so a stored 2 reads as true
                // and is written back as 1. A null or empty array falls back to enabled.
                this.FrontPanelEnable = Convert.ToBoolean(byteStream[0]);
            }
            catch
            {
                this.FrontPanelEnable = true;
            }
        }

        public ParamFrontPanelEnable(UsbPacketPar par)
        {
            try
            {
                this.FrontPanelEnable = Convert.ToBoolean(par.GetReturnedParameterData(0));
            }
            catch
            {
                this.FrontPanelEnable = true;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw(GetParameterIndex(), this.WriteParamToNvMemory);

            byte[] temp = new byte[1] { Convert.ToByte(this.FrontPanelEnable) };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion //Public Methods

    }
}
