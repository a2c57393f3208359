/*
 * Holds a VOX monitor signal level in dBFS, which its setter clamps to the range -60 to -10. A PAR
 * reply supplies four big-endian bytes, and the type-2 readback conversion in AdavConverters turns
 * them into decibels. A write packet runs the inverse conversion and sends the result as four
 * big-endian bytes. Both the default constructor and a failed parse leave the level at -35.
 */
using AM.Protocol.Processors.Adav;

namespace AM.Protocol.Parameters
{
    public class ParamVoxMonitorSigLevel : BaseParameter
    {
        public const double VOX_MONITOR_SIGLEVEL_MAX = -10.00;
        public const double VOX_MONITOR_SIGLEVEL_MIN = -60.00;
        public const double VOX_MONITOR_SIGLEVEL_DEFAULT = -35.00;

        private double _voxMonitorSignalLevel;

        public ParamVoxMonitorSigLevel()
        {
            _voxMonitorSignalLevel = VOX_MONITOR_SIGLEVEL_DEFAULT;
        }

        public double VoxMonitorSignalLevel
        {
            get { return _voxMonitorSignalLevel; }
            set
            {
                // A reading of 0 converts to negative infinity and clips to -60. NaN fails both
                // comparisons and is stored unchanged.
                if (value > VOX_MONITOR_SIGLEVEL_MAX)
                {
                    //Clip to max.
                    _voxMonitorSignalLevel = VOX_MONITOR_SIGLEVEL_MAX;
                }
                else if (value < VOX_MONITOR_SIGLEVEL_MIN)
                {
                    //Clip to min.
                    _voxMonitorSignalLevel = VOX_MONITOR_SIGLEVEL_MIN;
                }
                else
                {
                    _voxMonitorSignalLevel = value;
                }
            }
        }

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_VOX_MONITOR_SIGLEVEL;
        }

        public ParamVoxMonitorSigLevel(Usb.UsbPacketPar par)
        {
            try
            {
                // Bytes 0 to 3 are assembled most significant first, so 00 00 24 6B gives 0x246B =
                // 9323.
                uint intValue = par.GetReturnedParameterData(0);
                intValue <<= 8;
                intValue |= par.GetReturnedParameterData(1);
                intValue <<= 8;
                intValue |= par.GetReturnedParameterData(2);
                intValue <<= 8;
                intValue |= par.GetReturnedParameterData(3);
                this.VoxMonitorSignalLevel = AdavConverters.ConvertReadbackValueType2ToDecibels(intValue);
            }
            catch
            {
                this.VoxMonitorSignalLevel = VOX_MONITOR_SIGLEVEL_DEFAULT;
            }
        }

        public override Usb.BaseUsbPacket GetParamWritePacket()
        {
            Usb.UsbPacketPaw packet = new Usb.UsbPacketPaw();
            packet.ParamId = this.GetParameterIndex();

            byte[] data = new byte[4];
            // For -35 dB: 10^(-1.75) ≈ 0.017783, times 524287 ≈ 9323.3, which rounds to 9323 and
            // is sent as 00 00 24 6B.
            uint tmpV = AdavConverters.ConvertDecibelsToReadbackValueType2(this.VoxMonitorSignalLevel);
            data[0] = (byte)((tmpV & 0xFF000000) >> 24);
            data[1] = (byte)((tmpV & 0x00FF0000) >> 16);
            data[2] = (byte)((tmpV & 0x0000FF00) >> 8);
            data[3] = (byte)(tmpV & 0x000000FF);
            packet.Data = data;
            return packet;
        }
    }
}
