/*
 * Holds which background-music channel is selected and exchanges it with the device as a single
 * byte under a fixed parameter id. A value is built from defaults, from a raw byte array or from a
 * parameter-read packet. GetParamWritePacket turns it back into a one-byte write packet.
 */
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamActiveBgm : BaseParameter
    {
        #region Enums

        /// <summary>
        /// Numbered from 0, so BGM_OFF travels as 0 and BGM_4 as 4.
        /// </summary>
        public enum BgmChannel
        {
            BGM_OFF = 0,
            BGM_1,
            BGM_2,
            BGM_3,
            BGM_4
        }

        #endregion //Enums

        #region Private Fields

        private BgmChannel _activeBgmChannel;

        #endregion //Private Fields

        #region Ctor

        public ParamActiveBgm()
        {
            _activeBgmChannel = BgmChannel.BGM_OFF;
        }

        #endregion //Ctor

        #region Properties

        public BgmChannel ActiveBgmChannel
        {
            get { return _activeBgmChannel; }
            set { _activeBgmChannel = value; }
        }

        #endregion //Properties

        #region Public Methods

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_ACTIVE_BGM;

        }

        public ParamActiveBgm(byte[] byteStream)
        {
            try
            {
                // A byte outside 0 to 4 is cast without error and kept as an unnamed enum value;
                // only a null array or a missing first byte reaches the fallback.
                this.ActiveBgmChannel = (BgmChannel)byteStream[0];
            }
            catch
            {
                this.ActiveBgmChannel = BgmChannel.BGM_OFF;
            }
        }

        public ParamActiveBgm(UsbPacketPar par)
        {
            try
            {
                this.ActiveBgmChannel = (BgmChannel)par.GetReturnedParameterData(0);
            }
            catch
            {
                this.ActiveBgmChannel = BgmChannel.BGM_OFF;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            byte[] temp = new byte[1] { (byte)this.ActiveBgmChannel };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion //Public Methods

    }
}
