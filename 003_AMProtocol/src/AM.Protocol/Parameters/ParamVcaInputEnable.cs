/*
 * Holds a flag that enables or disables the VCA inputs and exchanges it with the device as one
 * byte under a fixed parameter id. It starts true by default. The byte-array and packet
 * constructors both fall back to true when the first byte cannot be read.
 */
using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamVcaInputEnable : BaseParameter
    {
        #region Private Fields

        private bool _vcaInputEnable;

        #endregion //Private Fields

        #region Ctor

        public ParamVcaInputEnable()
        {
            _vcaInputEnable = true;
        }

        #endregion //Ctor

        #region Properties

        /// <summary>
        /// Enable/Disable VCA inputs 
        /// </summary>
        public bool VcaInputEnable
        {
            get { return (_vcaInputEnable); }
            set { _vcaInputEnable = value; }
        }

        #endregion //Properties

        #region Public Methods

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_VCA_INPUT_ENABLE;
        }

        public ParamVcaInputEnable(byte[] byteStream)
        {
            try
            {
                // Any nonzero byte means enabled, so a stored 5 is read as true and later written
                // as 1.
                this.VcaInputEnable = Convert.ToBoolean(byteStream[0]);
            }
            catch
            {
                this.VcaInputEnable = true;
            }
        }

        public ParamVcaInputEnable(UsbPacketPar par)
        {
            try
            {
                this.VcaInputEnable = Convert.ToBoolean(par.GetReturnedParameterData(0));
            }
            catch
            {
                this.VcaInputEnable = true;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw(GetParameterIndex(), this.WriteParamToNvMemory);

            // Convert.ToByte sends false as 0 and true as 1.
            byte[] temp = new byte[1] { Convert.ToByte(this.VcaInputEnable) };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion //Public Methods

    }
}
