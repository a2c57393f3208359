/*
 * Requests and parses a block of volume, filter and status settings. The default constructor
 * builds and caches a request with transaction id 0 and no payload. The byte-stream constructor
 * keeps a decoded reply. GetDataAsAppParameters builds 27 parameter objects from it, one per
 * payload byte in a fixed order, and two further bytes give the thermal and fault states. A parsed
 * instance never builds a request, so its ByteStream is null.
 */
using System;
using AP = AM.Protocol.Parameters;

namespace AM.Protocol.Usb
{
    public class UsbPacketVpr : BaseUsbPacket
    {
        public const string COMMAND_ID = UsbDataStream.PACKET_VPR;
        public const int MAXIMUM_DATA_LENGTH = 64;

        UsbDataStream _dataStream;
        byte[] _txByteStream;
        byte[] _rxByteStream;

        public UsbPacketVpr()
        {
            _cmdStr = "VPR";
            _dataStream = new UsbDataStream();
            // The request has no data between the transaction id and the end byte.
            _dataStream.StartPacket();
            _dataStream.AddCommandString("VPR");
            _dataStream.AddTransactionId(0x00);
            _dataStream.EndPacket();
            // The request is built once, and ByteStream returns this same array every time.
            _txByteStream = _dataStream.ToByteStream();
        }

        /// <summary>
        /// index counts payload bytes after the six-byte header. A missing stream or an index past
        /// the end yields 0xFF rather than throwing.
        /// </summary>
        private byte[] GetRxDataAtIndex(int index)
        {
            // A one-byte array is returned because the parameter constructors below take their raw
            // value as an array.
            byte[] data = new byte[1];
            if (this._rxByteStream == null)
            {
                data[0] = Byte.MaxValue;
            }
            try
            {
                // Index 0x1A, for example, reads byte 32 of the decoded stream.
                data[0] = this._rxByteStream[index + 6];
            }
            catch
            {
                data[0] = Byte.MaxValue;
            }
            return data;
        }

        public AP.BaseParameter[] GetDataAsAppParameters()
        {
            // Payload bytes 0x00 to 0x1A fill slots 0 to 26 in order: nine volume values, then
            // bass and treble, then master. The same twelve follow as flags, and then active BGM,
            // VCA input enable and front panel enable.
            AP.BaseParameter[] parameters = new AP.BaseParameter[27];
            parameters[0] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_1, GetRxDataAtIndex(0x00));
            parameters[1] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_2, GetRxDataAtIndex(0x01));
            parameters[2] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_3, GetRxDataAtIndex(0x02));
            parameters[3] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_4, GetRxDataAtIndex(0x03));
            parameters[4] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_5, GetRxDataAtIndex(0x04));
            parameters[5] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_6, GetRxDataAtIndex(0x05));
            parameters[6] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_7, GetRxDataAtIndex(0x06));
            parameters[7] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_8, GetRxDataAtIndex(0x07));
            parameters[8] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.BGM, GetRxDataAtIndex(0x08));
            parameters[9] = new AP.ParamVirtualFilterValue(AP.ParamVirtualFilterValue.VirtualFilterValueRef.BASS, GetRxDataAtIndex(0x09));
            parameters[10] = new AP.ParamVirtualFilterValue(AP.ParamVirtualFilterValue.VirtualFilterValueRef.TREBLE, GetRxDataAtIndex(0x0A));
            parameters[11] = new AP.ParamVirtualVolumeValue(AP.ParamVirtualVolumeValue.VirtualVolumeValueRef.MASTER, GetRxDataAtIndex(0x0B));
            parameters[12] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_1, GetRxDataAtIndex(0x0C));
            parameters[13] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_2, GetRxDataAtIndex(0x0D));
            parameters[14] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_3, GetRxDataAtIndex(0x0E));
            parameters[15] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_4, GetRxDataAtIndex(0x0F));
            parameters[16] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_5, GetRxDataAtIndex(0x10));
            parameters[17] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_6, GetRxDataAtIndex(0x11));
            parameters[18] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_7, GetRxDataAtIndex(0x12));
            parameters[19] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_8, GetRxDataAtIndex(0x13));
            parameters[20] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.BGM, GetRxDataAtIndex(0x14));
            parameters[21] = new AP.ParamVirtualFilterFlags(AP.ParamVirtualFilterFlags.VirtualFilterFlagsRef.BASS, GetRxDataAtIndex(0x15));
            parameters[22] = new AP.ParamVirtualFilterFlags(AP.ParamVirtualFilterFlags.VirtualFilterFlagsRef.TREBLE, GetRxDataAtIndex(0x16));
            parameters[23] = new AP.ParamVirtualVolumeFlags(AP.ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.MASTER, GetRxDataAtIndex(0x17));
            parameters[24] = new AP.ParamActiveBgm(GetRxDataAtIndex(0x18));
            parameters[25] = new AP.ParamVcaInputEnable(GetRxDataAtIndex(0x19));
            
            //Front panel enable.
            parameters[26] = new AP.ParamFrontPanelEnable(GetRxDataAtIndex(0x1A));
            return parameters;
        }

        public bool GetThermalModeData()
        {
            try
            {
                // Byte 27 follows the 27 parameter bytes, and any nonzero value is true. A missing
                // reply is read as 0xFF, so it also gives true.
                return Convert.ToBoolean(GetRxDataAtIndex(27)[0]);
            }
            catch
            {
                return false;
            }
        }

        public bool GetFaultModeData()
        {
            try
            {
                // Reads byte 28 the same way as the thermal flag.
                return Convert.ToBoolean(GetRxDataAtIndex(28)[0]);
            }
            catch
            {
                return false;
            }
        }

        public UsbPacketVpr(byte[] byteStream)
        {
            // Only the reply is kept here; _txByteStream stays null.
            _rxByteStream = byteStream;
            _cmdStr = "VPR";
        }

        public override byte[] ByteStream
        {
            get { return _txByteStream; }
        }
    }
}
