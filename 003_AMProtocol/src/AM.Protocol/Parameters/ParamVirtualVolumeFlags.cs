/*
 * Holds an eight-bit flag byte for one of ten volume targets: channels 1 to 8, the
 * background-music bus or the master, each with its own parameter id. A value is made from
 * defaults, from a caller-chosen target plus a raw byte array, or from a read packet. In a read
 * packet, ParamId selects the target and the first data byte becomes the flags.
 * GetParamWritePacket asks GetParameterIndex for the id and sends the flags as one byte, so the
 * target must be set before the packet is built.
 */
using System;
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamVirtualVolumeFlags : BaseParameter
    {
        #region Enum and Constants

        /// <summary>
        /// Numbered from 0, so CHANNEL_1 is also the default of an unassigned field and MASTER is
        /// 9.
        /// </summary>
        public enum VirtualVolumeFlagsRef
        {
            CHANNEL_1,
            CHANNEL_2,
            CHANNEL_3,
            CHANNEL_4,
            CHANNEL_5,
            CHANNEL_6,
            CHANNEL_7,
            CHANNEL_8,
            BGM,
            MASTER
        }

        public const byte VIRTUAL_VOLUME_FLAGS_MAX = 255;
        public const byte VIRTUAL_VOLUME_FLAGS_MIN = 0;
        public const byte VIRTUAL_VOLUME_FLAGS_DEFAULT = 0;

        #endregion 

        #region Fields

        private byte _vvFlags;
        private VirtualVolumeFlagsRef _vvRef;

        #endregion

        #region Ctor

        public ParamVirtualVolumeFlags()
        {
            _vvFlags = VIRTUAL_VOLUME_FLAGS_MIN;
            _vvRef = VirtualVolumeFlagsRef.CHANNEL_1;
        }

        #endregion

        #region Properties

        public byte VVFlags 
        {
            get { return (_vvFlags); }
            set 
            { 
                if (value > VIRTUAL_VOLUME_FLAGS_MAX)
                    _vvFlags = VIRTUAL_VOLUME_FLAGS_MAX;
                else if (value < VIRTUAL_VOLUME_FLAGS_MIN)
                    _vvFlags = VIRTUAL_VOLUME_FLAGS_MIN;
                else
                    _vvFlags = value;
            }
        }

        public VirtualVolumeFlagsRef VVFlagsReference
        {
            get { return (_vvRef); }
            set { _vvRef = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each of the ten named targets has its own id. Only a value outside 0 to 9, which can
        /// arise from an int cast, falls to the default and is treated as master.
        /// </summary>
        public override byte GetParameterIndex()
        {
            // Return the parameter based on the reference
            switch (this.VVFlagsReference)
            {
                case VirtualVolumeFlagsRef.CHANNEL_1:
                    return (byte)AppParams.PARAM_VIRTUAL_C1_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_2:
                    return (byte)AppParams.PARAM_VIRTUAL_C2_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_3:
                    return (byte)AppParams.PARAM_VIRTUAL_C3_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_4:
                    return (byte)AppParams.PARAM_VIRTUAL_C4_FLAGS ;
                case VirtualVolumeFlagsRef.CHANNEL_5:
                    return (byte)AppParams.PARAM_VIRTUAL_C5_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_6:
                    return (byte)AppParams.PARAM_VIRTUAL_C6_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_7:
                    return (byte)AppParams.PARAM_VIRTUAL_C7_FLAGS;
                case VirtualVolumeFlagsRef.CHANNEL_8:
                    return (byte)AppParams.PARAM_VIRTUAL_C8_FLAGS;
                case VirtualVolumeFlagsRef.BGM:
                    return (byte)AppParams.PARAM_VIRTUAL_BGM_FLAGS;
                case VirtualVolumeFlagsRef.MASTER:
                    return (byte)AppParams.PARAM_VIRTUAL_MASTER_FLAGS;
                default:
                    return (byte)AppParams.PARAM_VIRTUAL_MASTER_FLAGS;
            }

        }

        /// <summary>
        /// The target comes straight from the caller and is set before reading. It stays in place
        /// even if the array is null or empty and the flags fall back to 0.
        /// </summary>
        public ParamVirtualVolumeFlags(VirtualVolumeFlagsRef volRef, byte[] byteStream)
        {
            this.VVFlagsReference = volRef;

            try
            {
                this.VVFlags = byteStream[0];
            }
            catch 
            {
                this.VVFlags = VIRTUAL_VOLUME_FLAGS_MIN;    
            }
        }

        public ParamVirtualVolumeFlags(UsbPacketPar par)
        {
            try
            {
                // Reverse of GetParameterIndex: every id it can return maps back to the same
                // target, so a read packet turned into a write packet keeps its parameter id.
                switch(par.ParamId)
                {
                    case((byte)AppParams.PARAM_VIRTUAL_C1_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_1;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C2_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_2;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C3_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_3;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C4_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_4 ;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C5_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_5;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C6_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_6;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C7_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_7;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_C8_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_8;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_BGM_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.BGM;
                        break;
                    case ((byte)AppParams.PARAM_VIRTUAL_MASTER_FLAGS):
                        this.VVFlagsReference = VirtualVolumeFlagsRef.MASTER;
                        break;
                    default:
                        // An id not in the list is read as channel 1.
                        this.VVFlagsReference = VirtualVolumeFlagsRef.CHANNEL_1;
                        break;
                }
                // Only the first returned byte is used, and any byte value is accepted.
                this.VVFlags = par.GetReturnedParameterData(0);
            }
            catch
            {
                // Reached for a null packet or unreadable data. If ParamId itself could not be
                // read, the target stays at its zero default, CHANNEL_1.
                this.VVFlags = VIRTUAL_VOLUME_FLAGS_MIN;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            // The id is taken from the current target each time, so changing VVFlagsReference
            // after construction redirects the write.
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            // The write payload is a single byte, matching the single byte read back at index 0.
            byte[] temp = new byte[1] { this.VVFlags };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion
    }
}
