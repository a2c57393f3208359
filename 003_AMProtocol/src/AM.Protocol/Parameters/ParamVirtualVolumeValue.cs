/*
 * Converts between decibels and the device's one-byte virtual-volume scale, and holds such a byte
 * for one of ten volume targets, each with its own parameter id. The static converter maps
 * half-decibel steps onto byte values, with 201 meaning 0 dB. The parameter class reads the byte
 * from a raw array or a read packet and clamps it to at most 249. It writes the byte back as one
 * byte under the id chosen by its target.
 */
using System;
using AM.Protocol.Usb;
using AM.Protocol.Processors.Adav;

namespace AM.Protocol.Parameters
{
    public static class VirtualVolumeConverter
    {
        #region Static Fields

        /// <summary>
        /// These are public static fields rather than constants, so any code that assigns them
        /// changes the limits and the 0 dB point for every caller.
        /// </summary>
        public static int VOLUME_SLIDER_MIN = 9;
        public static int VOLUME_SLIDER_MAX = 225;
        public static int VOLUME_SLIDER_DEFAULT = 201;

        /// <summary>
        /// The decibel range is -100 to 24 dB, and GetClosestVirtualVolume clamps to it.
        /// GetVirtualVolume also uses the lower limit as the offset in its formula.
        /// </summary>
        private static double VOLUME_DB_MIN = -100.0;
        private static double VOLUME_DB_MAX = 24.0;
        #endregion

        #region Public Methods

        /// <summary>
        /// Two steps per decibel around 201: -10 dB gives -20 + 201 = 181, and 0.75 dB truncates
        /// 1.5 to 1, giving 202. No clamping is done here, so a result outside 0 to 255, such as
        /// -19 from -110 dB, makes Convert.ToByte throw OverflowException.
        /// </summary>
        public static byte GetVirtualVolumeFromDb(double value)
        {
            int temp = (int)Math.Truncate(value * 2.0);
            temp = temp + VOLUME_SLIDER_DEFAULT;
            
            return (Convert.ToByte(temp));
        }

        /// <summary>
        /// Inverse mapping after clamping the input to 9 to 225: 181 gives 180 / 2 - 100 = -10 dB
        /// and 201 gives 0 dB. The limits 9 and 225 give -96 and 12 dB.
        /// </summary>
        public static double GetVirtualVolume(int value)
        {
            int temp;

            // Virtual volumes are a value between 9 and 225
            if (value < VOLUME_SLIDER_MIN)
            {
                temp = VOLUME_SLIDER_MIN;
            }
            else if (value > VOLUME_SLIDER_MAX)
            {
                temp = VOLUME_SLIDER_MAX;
            }
            else
            {
                temp = value;
            }

            // The input is an integer halved, so results are exact multiples of 0.5, and the
            // two-place rounding leaves them unchanged.
            double db = Convert.ToDouble(temp - 1) / 2.0 + VOLUME_DB_MIN;

            return Math.Round(db, 2);
        }

        /// <summary>
        /// Clamps to -100 to 24 dB, then snaps to a half-decibel step by truncating twice the value
        /// toward zero. For example, -10.3 dB becomes -20.6, then -20, then -10.0 dB, and 3.7 dB
        /// becomes 3.5 dB, so negatives move up and positives move down.
        /// </summary>
        public static double GetClosestVirtualVolume(double value)
        {
            double temp;

            if (value < VOLUME_DB_MIN)
            {
                temp = VOLUME_DB_MIN;
            }
            else if (value > VOLUME_DB_MAX)
            {
                temp = VOLUME_DB_MAX;
            }
            else
            {
                temp = value;
            }

            temp = temp * 2.0;
            return Math.Truncate(temp) / 2.0;
        }
        #endregion
    }

    public class ParamVirtualVolumeValue : BaseParameter
    {
        #region Enum and Constants

        /// <summary>
        /// Starts at 0: CHANNEL_1 equals an unassigned field's value and MASTER is 9.
        /// </summary>
        public enum VirtualVolumeValueRef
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

        /// <summary>
        /// The default of 201 is the byte that VirtualVolumeConverter treats as 0 dB.
        /// </summary>
        public const byte VIRTUAL_VOLUME_VALUE_MAX = 249;
        public const byte VIRTUAL_VOLUME_VALUE_MIN = 0;
        public const byte VIRTUAL_VOLUME_VALUE_DEFAULT = 201;

        #endregion Enum and Constants

        #region Fields

        private byte _vvValue;
        private VirtualVolumeValueRef _vvRef;

        #endregion

        #region Ctor

        public ParamVirtualVolumeValue()
        {
            _vvValue = VIRTUAL_VOLUME_VALUE_DEFAULT;
            _vvRef = VirtualVolumeValueRef.CHANNEL_1;
        }

        #endregion

        #region Properties

        public byte VVValue 
        {
            get { return (_vvValue); }
            set 
            { 
                // Anything above 249 is stored as 249, so a read byte of 250 to 255 is kept and
                // later written as 249.
                if (value > VIRTUAL_VOLUME_VALUE_MAX)
                    _vvValue = VIRTUAL_VOLUME_VALUE_MAX;
                else if (value < VIRTUAL_VOLUME_VALUE_MIN)
                    _vvValue = VIRTUAL_VOLUME_VALUE_MIN;
                else
                    _vvValue = value;
            }
        }

        public VirtualVolumeValueRef VVValueReference
        {
            get { return (_vvRef); }
            set { _vvRef = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each named target gets its own id; an out-of-range cast value falls to the master id.
        /// </summary>
        public override byte GetParameterIndex()
        {
            // Return the parameter based on the reference
            switch (this.VVValueReference)
            {
                case VirtualVolumeValueRef.CHANNEL_1:
                    return (byte)AppParams.PARAM_VIRTUAL_C1_VALUE;

                case VirtualVolumeValueRef.CHANNEL_2:
                    return (byte)AppParams.PARAM_VIRTUAL_C2_VALUE;

                case VirtualVolumeValueRef.CHANNEL_3:
                    return (byte)AppParams.PARAM_VIRTUAL_C3_VALUE;

                case VirtualVolumeValueRef.CHANNEL_4:
                    return (byte)AppParams.PARAM_VIRTUAL_C4_VALUE;

                case VirtualVolumeValueRef.CHANNEL_5:
                    return (byte)AppParams.PARAM_VIRTUAL_C5_VALUE;

                case VirtualVolumeValueRef.CHANNEL_6:
                    return (byte)AppParams.PARAM_VIRTUAL_C6_VALUE;

                case VirtualVolumeValueRef.CHANNEL_7:
                    return (byte)AppParams.PARAM_VIRTUAL_C7_VALUE;

                case VirtualVolumeValueRef.CHANNEL_8:
                    return (byte)AppParams.PARAM_VIRTUAL_C8_VALUE;

                case VirtualVolumeValueRef.BGM:
                    return (byte)AppParams.PARAM_VIRTUAL_BGM_VALUE;

                case VirtualVolumeValueRef.MASTER:
                    return (byte)AppParams.PARAM_VIRTUAL_MASTER_VALUE;

                default:
                    return (byte)AppParams.PARAM_VIRTUAL_MASTER_VALUE;
            }
        }

        /// <summary>
        /// The target is taken from the caller before reading, so it stays set even when the array
        /// is null or empty. In that case the volume falls back to 201 rather than 0.
        /// </summary>
        public ParamVirtualVolumeValue(VirtualVolumeValueRef volRef, byte[] byteStream)
        {
            this.VVValueReference = volRef;

            try
            {
                this.VVValue = byteStream[0];
            }
            catch 
            {
                this.VVValue = VIRTUAL_VOLUME_VALUE_DEFAULT;    
            }
        }

        public ParamVirtualVolumeValue(UsbPacketPar par)
        {
            try
            {
                // Maps each id that GetParameterIndex can return back to its target; any other id
                // is read as channel 1.
                switch(par.ParamId)
                {
                    case ((byte)AppParams.PARAM_VIRTUAL_C1_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_1;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C2_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_2;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C3_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_3;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C4_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_4;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C5_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_5;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C6_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_6;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_C7_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_7;
                        break
                            ;
                    case ((byte)AppParams.PARAM_VIRTUAL_C8_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_8;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_BGM_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.BGM;
                        break;

                    case ((byte)AppParams.PARAM_VIRTUAL_MASTER_VALUE):
                        this.VVValueReference = VirtualVolumeValueRef.MASTER;
                        break;

                    default:
                        this.VVValueReference = VirtualVolumeValueRef.CHANNEL_1;
                        break;
                }
                this.VVValue = par.GetReturnedParameterData(0);
            }
            catch
            {
                // Covers a null packet or unreadable data. If ParamId could not be read, the
                // target stays at its zero default, CHANNEL_1, and the volume resets to 201.
                this.VVValue = VIRTUAL_VOLUME_VALUE_DEFAULT;
            }
        }

         public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            byte[] temp = new byte[1] { this.VVValue };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion
    }
}
