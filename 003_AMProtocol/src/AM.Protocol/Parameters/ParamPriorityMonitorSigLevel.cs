/*
 * Holds a priority-monitor signal level in decibels, kept within -60 to -10 dB, and converts it to
 * and from the four data bytes the device uses. Reading joins the four returned bytes into one
 * 32-bit word, converts it to decibels through AdavConverters and stores the result through the
 * clamping setter. Writing runs the opposite conversion and splits the word back into four bytes,
 * most significant first.
 */
using System;
using AM.Protocol.Usb;
using AM.Protocol.Processors.Adav;

namespace AM.Protocol.Parameters
{
    public class ParamPriorityMonitorSigLevel : BaseParameter
    {
        #region Constants

        public const double PRIORITY_MONITOR_SIGLEVEL_MAX = -10.0;
        public const double PRIORITY_MONITOR_SIGLEVEL_MIN = -60.0;
        public const double PRIORITY_MONITOR_SIGLEVEL_DEFAULT = -35.0;

        #endregion //Constants

        #region Fields

        private double _priorityMonitorSignalLevel;

        #endregion

        #region Ctor

        public ParamPriorityMonitorSigLevel()
        {
            _priorityMonitorSignalLevel = PRIORITY_MONITOR_SIGLEVEL_DEFAULT;
        }

        #endregion

        #region Properties

        public double PriorityMonitorSignalLevel
        {
            get { return (_priorityMonitorSignalLevel); }
            set
            {
                // Out-of-range values are pinned to the nearer limit rather than rejected: -5
                // becomes -10 and -70 becomes -60, and this also applies to a converted readback.
                if (value > PRIORITY_MONITOR_SIGLEVEL_MAX)
                    _priorityMonitorSignalLevel = PRIORITY_MONITOR_SIGLEVEL_MAX;
                else if (value < PRIORITY_MONITOR_SIGLEVEL_MIN)
                    _priorityMonitorSignalLevel = PRIORITY_MONITOR_SIGLEVEL_MIN;
                else
                    _priorityMonitorSignalLevel = value;
            }
        }

        #endregion

        #region Methods

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_PRIORITY_MONITOR_SIGLEVEL;
        }

        /// <summary>
        /// only need the parameter for readback value
        /// </summary>
        /// <param name="par"></param>
        public ParamPriorityMonitorSigLevel(UsbPacketPar par)
        {
            try
            {
                // Big-endian assembly: returned bytes 0x12, 0x34, 0x56, 0x78 give 0x12345678, with
                // each shift making room for the next byte.
                UInt32 temp = par.GetReturnedParameterData(0);
                temp <<= 8; temp |= par.GetReturnedParameterData(1);
                temp <<= 8; temp |= par.GetReturnedParameterData(2);
                temp <<= 8; temp |= par.GetReturnedParameterData(3);
                this.PriorityMonitorSignalLevel = AdavConverters.ConvertReadbackValueType2ToDecibels(temp);
            }
            catch
            {
                // Any failure while reading or converting leaves the level at -35 dB.
                this.PriorityMonitorSignalLevel = PRIORITY_MONITOR_SIGLEVEL_DEFAULT;
            }
        }

        public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;
            
            byte[] temp = new byte[4];
            UInt32 intermediateData = AdavConverters.ConvertDecibelsToReadbackValueType2(this.PriorityMonitorSignalLevel);
            // Each byte is masked and shifted so that temp[0] holds the top byte, the same order
            // in which the read constructor reassembles them.
            temp[0] = (Byte)((intermediateData & 0xFF000000) >> 24);
            temp[1] = (Byte)((intermediateData & 0x00FF0000) >> 16);
            temp[2] = (Byte)((intermediateData & 0x0000FF00) >> 8);
            temp[3] = (Byte)((intermediateData & 0x000000FF) >> 0);

            packet.Data = temp;

            return (packet);
        }
        #endregion
    }
}
