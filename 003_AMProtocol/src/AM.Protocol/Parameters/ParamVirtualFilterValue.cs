/*
 * Holds a bass or treble filter setting as a byte kept within 0 to 20 and converts it to and from
 * protocol packets. The reference property picks the parameter id, 31 for BASS and 32 for TREBLE.
 * Both the base class read packet and the write packet here carry that id. The packet constructor
 * sets the reference from the incoming id and then loads the first returned data byte through the
 * clamping setter.
 */
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamVirtualFilterValue : BaseParameter
    {
        public enum VirtualFilterValueRef
        {
            BASS = 0,
            TREBLE = 1
        }

        public const byte VIRTUAL_FILTER_VALUE_MAX = 20;
        public const byte VIRTUAL_FILTER_VALUE_MIN = 0;
        public const byte VIRTUAL_FILTER_VALUE_DEFAULT = 10;

        public ParamVirtualFilterValue()
        {
            _vfValue = VIRTUAL_FILTER_VALUE_DEFAULT;
            _vfRef = VirtualFilterValueRef.BASS;
        }

        private byte _vfValue;
        private VirtualFilterValueRef _vfRef;

        public byte VFValue
        {
            get { return _vfValue; }
            // Values above 20 are stored as 20, so 25 becomes 20. Values from 0 to 20 are kept as
            // given.
            set 
            { 
                if(value > ParamVirtualFilterValue.VIRTUAL_FILTER_VALUE_MAX)
                {
                    _vfValue = ParamVirtualFilterValue.VIRTUAL_FILTER_VALUE_MAX;
                }
                else if(value < ParamVirtualFilterValue.VIRTUAL_FILTER_VALUE_MIN)
                {
                    _vfValue = ParamVirtualFilterValue.VIRTUAL_FILTER_VALUE_MIN;
                }
                else
                {
                    _vfValue = value;
                }
            }
        }

        public VirtualFilterValueRef VFValueReference
        {
            get { return _vfRef; }
            set { _vfRef = value; }
        }

        #region BaseParameter
        public override byte GetParameterIndex()
        {
            // Any reference other than BASS, including an undefined enum value, gives the treble
            // id 32.
            switch(VFValueReference)
            {
                case VirtualFilterValueRef.BASS:
                    return (byte)BaseParameter.AppParams.PARAM_VIRTUAL_BASS_VALUE;
                case VirtualFilterValueRef.TREBLE:
                default:
                    return (byte)BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_VALUE;
            }
        }
        #endregion

        // constructors
        public ParamVirtualFilterValue(VirtualFilterValueRef filterRef, byte[] byteStream)
        {
            VFValueReference = filterRef;
            // A null or empty byteStream throws inside the try. The catch then sets the value to
            // 10 and keeps the reference already assigned.
            try
            {
                VFValue = byteStream[0];
            }
            catch
            {
                VFValue = VIRTUAL_FILTER_VALUE_DEFAULT;
            }
        }

        public ParamVirtualFilterValue(UsbPacketPar par)
        {
            // Any id other than 31 becomes TREBLE. If reading the returned data throws, only the
            // value is reset to 10, and the reference chosen before the failure stays.
            try
            {
                switch((BaseParameter.AppParams)par.ParamId)
                {
                    case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_VALUE:
                        VFValueReference = VirtualFilterValueRef.BASS;
                        break;
                    case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_VALUE:
                    default:
                        VFValueReference = VirtualFilterValueRef.TREBLE;
                        break;
                }
                VFValue = par.GetReturnedParameterData(0);
            }
            catch
            {
                VFValue = VIRTUAL_FILTER_VALUE_DEFAULT;
            }
        }

        /// <summary>
        /// The packet carries the id from the reference, the NV-memory flag and one data byte. For
        /// example, treble set to 15 sends id 32 with data {15}.
        /// </summary>
        public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw par = new UsbPacketPaw();
            par.ParamId = this.GetParameterIndex();
            par.WriteParamToNVMemory = this.WriteParamToNvMemory;
            byte[] data = new byte[1];
            data[0] = VFValue;
            par.Data = data;
            return par;
        }
    }
}
