/*
 * Base for monitoring packets that read 24-bit big-endian meter readings out of a received byte
 * stream. The readings are reported in dB, floored at −40.
 */
using AM.Protocol.Processors.Adav;

namespace AM.Protocol.Usb
{
    public class BaseUsbMonPacket : BaseUsbPacket
    {
        protected byte[] _txByteStream;
        protected byte[] _rxByteStream;

        public BaseUsbMonPacket()
        {
        }

        protected double GetMonitoringDataType1(int dataIndex)
        {
            //Get meter value at index.
            uint intValue = Convert24BitTo32Bit(dataIndex);
            // uint.MaxValue marks a missing stream. Three bytes can reach at most 0xFFFFFF, so a
            // real reading never equals it.
            if (intValue == uint.MaxValue)
            {
                return -40.0;
            }

            double dB = AdavConverters.ConvertReadbackValueType1ToDecibels(intValue);
            // A reading of 0 gives negative infinity, and this floor turns it into −40.
            if (dB < -40.0)
            {
                return -40.0;
            }

            return dB;
        }

        protected double GetMonitoringDataType2(int dataIndex)
        {
            //Get meter value at index.
            uint intValue = Convert24BitTo32Bit(dataIndex);
            if (intValue == uint.MaxValue)
            {
                return -40.0;
            }

            double dB = AdavConverters.ConvertReadbackValueType2ToDecibels(intValue);
            if (dB < -40.0)
            {
                return -40.0;
            }

            return dB;
        }

        private uint Convert24BitTo32Bit(int dataIndex)
        {
            if (_rxByteStream == null)
                return uint.MaxValue;

            // dataIndex counts bytes after the six-byte header; bytes 01 00 00 at that position
            // give 65536. An index that runs past the stream throws.
            int index = 0x6 + dataIndex;

            uint retVal = 0;
            retVal = this._rxByteStream[index++];
            retVal <<= 8;
            retVal |= this._rxByteStream[index++];
            retVal <<= 8;
            retVal |= this._rxByteStream[index];
            return retVal;
        }
    }
}
