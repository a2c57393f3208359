using System;
using System.Collections.Generic;
using System.IO;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// Wrapper used to compile a firmware image.
    /// </summary>
    public class MicroFirmwareImage
    {
        /// <summary>
        /// The version fields are read-only and are set only by Compile, so they stay 0 until
        /// Compile gets past the size check.
        /// </summary>
        private byte _versionMajor;
        private byte _versionMinor;
        private UInt16 _versionRevision;
        
        private string _binFileName;

        /// <summary>
        /// The range is inclusive: 0xEBFF - 0x1A00 + 1 = 0xD200 (53760) bytes are copied.
        /// </summary>
        private const UInt16 START_ADDR = 0x1A00;
        private const UInt16 END_ADDR = 0xEBFF;

        /// <summary>
        /// The info packet goes to 0xDF00. Data packets are addressed from 0 within the extracted
        /// range.
        /// </summary>
        private const UInt16 MICRO_FW_IMAGE_INFO_LOC = 0xDF00;
        private const UInt16 MICRO_FW_IMAGE_LOC = 0x00;

        /// <summary>
        /// Constructor
        /// </summary>
        public MicroFirmwareImage()
        {
            _versionMajor = 0;
            _versionMinor = 0;
            _versionRevision = 0;
            _binFileName = string.Empty;
        }

        /// <summary>
        /// Firmware version major number
        /// </summary>
        public byte VersionMajor
        {
            get { return _versionMajor; }
        }

        /// <summary>
        /// Firmware version minor number
        /// </summary>
        public byte VersionMinor
        {
            get { return _versionMinor; }
        }

        /// <summary>
        /// Firmware version revision
        /// </summary>
        public UInt16 VersionRevision
        {
            get { return _versionRevision; }
        }

        /// <summary>
        /// BIN file name property.
        /// </summary>
        public string BinFileName
        {
            get { return _binFileName; }
            set { _binFileName = value; }
        }

        /// <summary>
        /// Compiles the firmware binary image.
        /// </summary>
        /// <returns>List of USBv2 packets with compiled data to be sent to the device.</returns>
        public UsbPacketNfm[] Compile()
        {
            if (File.Exists(_binFileName) == false) throw new ArgumentException("MicroFirmwareImage::Compile::Program File does not exist!");
            
            BinFile file = new BinFile(BinFileName);
            
            byte[] data = file.ParseFile();

            List<byte> fwimage = new List<byte>();

            // The file must be exactly 64 KB so that the fixed offsets below stay inside the
            // array. Any other length throws before anything is extracted.
            if (data.Length != 0x10000) throw new ArgumentException("MicroFirmwareImage::Compile::Image is not 64KB!");

            //Extract the data from the binary file that is only valid.
            for (int i = START_ADDR; i <= END_ADDR; i++)
            {
                fwimage.Add(data[i]);
            }

            //Extract the major, minor, and revision data from the image
            _versionMajor = data[0xEB80 + 0x0000];
            _versionMinor = data[0xEB80 + 0x0001];
            // The revision is big-endian: bytes 0x01, 0x02 give 258. The largest value, 255 * 256
            // + 255 = 65535, still fits a UInt16.
            _versionRevision = Convert.ToUInt16((data[0xEB80 + 0x0002] * 256) + data[0xEB80 + 0x0003]);

            List<UsbPacketNfm> pkts = new List<UsbPacketNfm>();

            // The CRCs cover only the 0xD200 extracted bytes and are appended after them.
            byte crctype1 = Crc8.StartCrc8Type1();
            byte crctype2 = Crc8.StartCrc8Type2();

            crctype1 = Crc8.UpdateCrc8Type1(crctype1, fwimage.ToArray());
            crctype2 = Crc8.UpdateCrc8Type2(crctype2, fwimage.ToArray());
            crctype1 = Crc8.EndCrc8Type1(crctype1);
            crctype2 = Crc8.EndCrc8Type2(crctype2);

            fwimage.Add(crctype1);
            fwimage.Add(crctype2);

            // The 53762 bytes (image plus CRCs) split into 840 packets of 64 bytes and one packet
            // of 2 bytes.
            pkts.AddRange(CreateFirmwareBlocks(fwimage));

            // Here the info packet comes last, after all data packets, which is the reverse of the
            // ADAV image.
            pkts.Add(this.CreateFirmwareInfoBlock(fwimage));

            return pkts.ToArray();
        }

        /// <summary>
        /// Create the firmware information packet.
        /// </summary>
        /// <param name="fwImage">firmware image that the info packet pertains to.</param>
        /// <returns>USBv2 packet</returns>
        private UsbPacketNfm CreateFirmwareInfoBlock(List<byte> fwImage)
        {
            UsbPacketNfm fwImageInfoPkt = new UsbPacketNfm();

            fwImageInfoPkt.StartAddress = MICRO_FW_IMAGE_INFO_LOC;

            List<byte> fwImageInfo = new List<byte>();
            fwImageInfo.Add(VersionMajor);
            fwImageInfo.Add(VersionMinor);
            fwImageInfo.Add(GetU16UpperByte(VersionRevision));
            fwImageInfo.Add(GetU16LowerByte(VersionRevision));

            // This fixed size equals the length of the START_ADDR to END_ADDR range and excludes
            // the two CRC bytes. It has to change whenever either address changes.
            UInt16 fwSize = 0xD200;

            fwImageInfo.Add(GetU16UpperByte(fwSize));
            fwImageInfo.Add(GetU16LowerByte(fwSize));

            byte crctype1 = Crc8.StartCrc8Type1();
            byte crctype2 = Crc8.StartCrc8Type2();

            crctype1 = Crc8.UpdateCrc8Type1(crctype1, fwImageInfo.ToArray());
            crctype2 = Crc8.UpdateCrc8Type2(crctype2, fwImageInfo.ToArray());
            crctype1 = Crc8.EndCrc8Type1(crctype1);
            crctype2 = Crc8.EndCrc8Type2(crctype2);

            fwImageInfo.Add(crctype1);
            fwImageInfo.Add(crctype2);

            fwImageInfoPkt.Data = fwImageInfo.ToArray();

            return fwImageInfoPkt;
        }

        /// <summary>
        /// Create all the firmware packets.
        /// </summary>
        /// <returns>USBv2 packets</returns>
        private UsbPacketNfm[] CreateFirmwareBlocks(List<byte> fwImage)
        {
            int numBytes = fwImage.Count;
            // Packet addresses are offsets into the extracted image (0, 64, 128, ...), not
            // positions in the 64 KB file. startAddress also serves as the index into fwImage.
            UInt16 startAddress = MICRO_FW_IMAGE_LOC;

            int pktSize = 0;

            List<UsbPacketNfm> nfmpkts = new List<UsbPacketNfm>();

            //Create a firmware packet until all the bytes are exhausted
            while (numBytes > 0)
            {
                if (numBytes >= UsbPacketNfm.MAXIMUM_DATA_LENGTH) pktSize = UsbPacketNfm.MAXIMUM_DATA_LENGTH;
                else pktSize = numBytes;

                UsbPacketNfm currPkt = new UsbPacketNfm();
                currPkt.StartAddress = startAddress;

                List<byte> data = new List<byte>();

                for (int i = 0; i < pktSize; i++)
                {
                    data.Add(fwImage[startAddress]);
                    startAddress++;
                }

                currPkt.Data = data.ToArray();

                nfmpkts.Add(currPkt);

                numBytes -= pktSize; //Update remaining number of bytes
            }

            return nfmpkts.ToArray();//Return the packets as an array of firmware packets
        }

        /// <summary>
        /// Function that extracts the upper byte from a U16
        /// </summary>
        /// <param name="data">U16 integer</param>
        /// <returns>U8 integer (upper byte)</returns>
        private byte GetU16UpperByte(UInt16 data)
        {
            return (byte)((data & 0xFF00) >> 8);
        }

        /// <summary>
        /// Function that extracts the lower byte from a U16
        /// </summary>
        /// <param name="data">U16 integer</param>
        /// <returns>U8 integer (lower byte)</returns>
        private byte GetU16LowerByte(UInt16 data)
        {
            return (byte)(data & 0x00FF);
        }
    }
}
