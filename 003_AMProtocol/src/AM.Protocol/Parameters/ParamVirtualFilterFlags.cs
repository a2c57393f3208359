/*
 * Holds an eight-bit flag byte for either the virtual bass or the virtual treble filter, and maps
 * that choice to its own parameter id. Values come from defaults, from a caller-chosen filter plus
 * a raw byte array, or from a read packet whose ParamId selects the filter. GetParamWritePacket
 * sends the byte back under the id that GetParameterIndex picks.
 */
using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamVirtualFilterFlags : BaseParameter
    {
        #region Enum and Constants

        /// <summary>
        /// BASS is 0, the enum's default, so a field never assigned still selects bass.
        /// </summary>
        public enum VirtualFilterFlagsRef
        {
            BASS,
            TREBLE
        }

        public const byte VIRTUAL_FILTER_FLAGS_MAX = 255;
        public const byte VIRTUAL_FILTER_FLAGS_MIN = 0;
        public const byte VIRTUAL_FILTER_FLAGS_DEFAULT = 0;

        #endregion 

        #region Fields

        private byte _vfFlags;
        private VirtualFilterFlagsRef _vfRef;

        #endregion

        #region Ctor

        public ParamVirtualFilterFlags()
        {
            _vfFlags = VIRTUAL_FILTER_FLAGS_MIN;
            _vfRef = VirtualFilterFlagsRef.BASS;
        }

        #endregion

        #region Properties

        public byte VFFlags 
        {
            get { return (_vfFlags); }
            set 
            { 
                if (value > VIRTUAL_FILTER_FLAGS_MAX)
                    _vfFlags = VIRTUAL_FILTER_FLAGS_MAX;
                else if (value < VIRTUAL_FILTER_FLAGS_MIN)
                    _vfFlags = VIRTUAL_FILTER_FLAGS_MIN;
                else
                    _vfFlags = value;
            }
        }

        public VirtualFilterFlagsRef VFFlagsReference
        {
            get { return (_vfRef); }
            set { _vfRef = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only BASS gives the bass id; TREBLE and any other value, such as a cast 2, give the
        /// treble id.
        /// </summary>
        public override byte GetParameterIndex()
        {
            // Return the parameter based on the reference
            switch (this.VFFlagsReference)
            {
                case VirtualFilterFlagsRef.BASS:
                    return (byte)AppParams.PARAM_VIRTUAL_BASS_FLAGS ;
                case VirtualFilterFlagsRef.TREBLE:
                    return (byte)AppParams.PARAM_VIRTUAL_TREBLE_FLAGS ;
                default:
                    return (byte)AppParams.PARAM_VIRTUAL_TREBLE_FLAGS;
            }

        }

        public ParamVirtualFilterFlags(VirtualFilterFlagsRef filterRef, byte[] byteStream)
        {
            // The filter is set from the argument before the try, so it survives a failed read; a
            // null or empty array only resets the flags to 0.
            this.VFFlagsReference = filterRef;

            try
            {
                this.VFFlags = byteStream[0];
            }
            catch 
            {
                this.VFFlags = VIRTUAL_FILTER_FLAGS_MIN;    
            }
        }

        public ParamVirtualFilterFlags(UsbPacketPar par)
        {
            try
            {
                // A ParamId that is neither filter id is taken as treble, the same choice
                // GetParameterIndex makes for an unnamed reference.
                switch (par.ParamId)
                {
                    case ((byte)AppParams.PARAM_VIRTUAL_BASS_FLAGS):
                        this.VFFlagsReference = VirtualFilterFlagsRef.BASS;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_TREBLE_FLAGS):
                        this.VFFlagsReference = VirtualFilterFlagsRef.TREBLE;
                        break;
                    default:
                        this.VFFlagsReference = VirtualFilterFlagsRef.TREBLE;
                        break;
                }
                this.VFFlags = par.GetReturnedParameterData(0);
            }
            catch
            {
                // When par is null the reference is never assigned and stays at BASS, its zero
                // default, while the flags reset to 0.
                this.VFFlags = VIRTUAL_FILTER_FLAGS_MIN;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            // Sent as exactly one byte, unchanged.
            byte[] temp = new byte[1] { this.VFFlags };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion
    }
}
