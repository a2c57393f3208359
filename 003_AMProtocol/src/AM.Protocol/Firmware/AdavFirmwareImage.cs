using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
	/// <summary>
	/// Wrapper used to compile a firmware image.
	/// </summary>
	public class AdavFirmwareImage
	{
        private byte _versionMajor;
        private byte _versionMinor;
        private UInt16 _versionRevision;
		
		private string _parametersFileName;
		private string _programFileName;
		
        /// <summary>
        /// Every block starts with MESSAGE_BYTE_BLOCK, and the whole stream is closed by one
        /// MESSAGE_BYTE_END byte after the last block.
        /// </summary>
        private const byte MESSAGE_BYTE_BLOCK = 0x01;
        private const byte MESSAGE_BYTE_END = 0x00;

        private const byte ADAV_DEVICE_ADDR = 0x00;

        /// <summary>
        /// Target memory addresses are written high byte first into each block header: the
        /// parameter block goes to 0x1000 and the program block to 0x1400.
        /// </summary>
        private const UInt16 ADAV_PROGRAM_MEMORY = 0x1400;
        private const UInt16 ADAV_PARAMETER_MEMORY = 0x1000;
        /// <summary>
        /// The info packet is sent to 0xBF00. Data packets are addressed from 0, counting from the
        /// start of the stream.
        /// </summary>
        private const UInt16 DSP_FW_IMAGE_INFO_LOC = 0xBF00;
        private const UInt16 DSP_FW_IMAGE_LOC = 0x00;
		
        /// <summary>
        /// Constructor
        /// </summary>
		public AdavFirmwareImage()
		{
            _versionMajor = 0;
            _versionMinor = 0;
            _versionRevision = 0;
			_parametersFileName = string.Empty;
			_programFileName = string.Empty;
		}

        /// <summary>
        /// Firmware version major number
        /// </summary>
        public byte VersionMajor
        {
            get { return _versionMajor; }
            set { _versionMajor = value; }
        }

        /// <summary>
        /// Firmware version minor number
        /// </summary>
        public byte VersionMinor
        {
            get { return _versionMinor; }
            set { _versionMinor = value; }
        }

        /// <summary>
        /// Firmware version revision
        /// </summary>
        public UInt16 VersionRevision
        {
            get { return _versionRevision; }
            set { _versionRevision = value; }
        }

        /// <summary>
        /// Program HEX file name property.
        /// </summary>
        public string ProgramFileName
		{
			get{ return _programFileName; }
			set{ _programFileName = value; }
		}

        /// <summary>
        /// Parameters HEX file name property.
        /// </summary>
        public string ParametersFileName
		{
			get{ return _parametersFileName; }
			set{ _parametersFileName = value; }
		}

        /// <summary>
        /// Compiles the firmware binary image.
        /// </summary>
        /// <returns>List of USBv2 packets with compiled data to be sent to the device.</returns>
		public UsbPacketNfd[] Compile()
		{
            if (File.Exists(ProgramFileName) == false) throw new ArgumentException("AdavFirmwareImage::Compile::Program File does not exist!");
            if (File.Exists(ParametersFileName) == false) throw new ArgumentException("AdavFirmwareImage::Compile::Parameters File does not exist!");

            //First parse Program file.
            CsvHexFile programFile = new CsvHexFile(ProgramFileName);
            byte[] codeImage = programFile.ParseFile();

            // Casting to UInt16 keeps only the low 16 bits, so an image larger than 65532 bytes
            // wraps. For example, a 100 byte image gives 103, written as 0x00 then 0x67.
            UInt16 progNumUpperBytes = (UInt16)(codeImage.Length + 3); //Include the 2 CRC bytes and the program memory start address.

            //Second, parse Parameter file.
            CsvHexFile paramFile = new CsvHexFile(ParametersFileName);
            byte[] paramImage = paramFile.ParseFile();

            UInt16 paramNumUpperBytes = (UInt16)(paramImage.Length + 3); //Include the 2 CRC bytes and the program memory start address.

            // Each block is: marker, count high, count low, device address, memory address high,
            // memory address low, then the payload. The parameter block comes before the program
            // block.
            List<byte> fwByteStream = new List<byte>();

            //Create the fw byte stream, parameter block first
            fwByteStream.Add(MESSAGE_BYTE_BLOCK);
            fwByteStream.Add(GetU16UpperByte(paramNumUpperBytes));
            fwByteStream.Add(GetU16LowerByte(paramNumUpperBytes));
            fwByteStream.Add(ADAV_DEVICE_ADDR);
            fwByteStream.Add(GetU16UpperByte(ADAV_PARAMETER_MEMORY));
            fwByteStream.Add(GetU16LowerByte(ADAV_PARAMETER_MEMORY));
            fwByteStream.AddRange(paramImage);

            fwByteStream.Add(MESSAGE_BYTE_BLOCK);
            fwByteStream.Add(GetU16UpperByte(progNumUpperBytes));
            fwByteStream.Add(GetU16LowerByte(progNumUpperBytes));
            fwByteStream.Add(ADAV_DEVICE_ADDR);
            fwByteStream.Add(GetU16UpperByte(ADAV_PROGRAM_MEMORY));
            fwByteStream.Add(GetU16LowerByte(ADAV_PROGRAM_MEMORY));
            fwByteStream.AddRange(codeImage);

            // The end byte is added before the CRCs are computed, so the CRCs cover it as well.
            fwByteStream.Add(MESSAGE_BYTE_END);

            List<UsbPacketNfd> pkts = new List<UsbPacketNfd>();

            // This call must stay before the CRC bytes are appended. The info block reads
            // fwByteStream.Count, so its size field excludes the two CRC bytes, and moving the
            // call later would raise it by 2. The info packet is also the first packet returned.
            pkts.Add(this.CreateFirmwareInfoBlock(fwByteStream));

            // Both CRCs cover the whole stream, including markers, headers and the end byte. They
            // are appended type 1 first, then type 2.
            byte crctype1 = Crc8.StartCrc8Type1();
            byte crctype2 = Crc8.StartCrc8Type2();

            crctype1 = Crc8.UpdateCrc8Type1(crctype1, fwByteStream.ToArray());
            crctype2 = Crc8.UpdateCrc8Type2(crctype2, fwByteStream.ToArray());
            crctype1 = Crc8.EndCrc8Type1(crctype1);
            crctype2 = Crc8.EndCrc8Type2(crctype2);

            fwByteStream.Add(crctype1);
            fwByteStream.Add(crctype2);

            pkts.AddRange(CreateFirmwareBlocks(fwByteStream));
            
			return pkts.ToArray();
		}

        /// <summary>
        /// Create the firmware information packet.
        /// </summary>
        /// <param name="fwImage">Compiled firmware image that the info packet pertains to.</param>
        /// <returns>USBv2 packet</returns>
        private UsbPacketNfd CreateFirmwareInfoBlock(List<byte> fwImage)
        {
            UsbPacketNfd fwImageInfoPkt = new UsbPacketNfd();

            fwImageInfoPkt.StartAddress = DSP_FW_IMAGE_INFO_LOC;

            // The payload is 8 bytes: major, minor, revision high, revision low, size high, size
            // low, CRC type 1, CRC type 2. For example, version 1.2 with revision 0x0103 and a 500
            // byte stream gives 01 02 01 03 01 F4, followed by the two CRC bytes.
            List<byte> fwImageInfo = new List<byte>();
            fwImageInfo.Add(VersionMajor);
            fwImageInfo.Add(VersionMinor);
            fwImageInfo.Add(GetU16UpperByte(VersionRevision));
            fwImageInfo.Add(GetU16LowerByte(VersionRevision));

            UInt16 fwSize = (UInt16)fwImage.Count;

            fwImageInfo.Add(GetU16UpperByte(fwSize));
            fwImageInfo.Add(GetU16LowerByte(fwSize));

            // These CRCs cover only the six info bytes above, not the firmware stream.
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
        private UsbPacketNfd[] CreateFirmwareBlocks(List<byte> fwImage)
        {            
            int numBytes = fwImage.Count;
            // startAddress is both the packet address and the read index into fwImage. That holds
            // only while DSP_FW_IMAGE_LOC is 0.
            UInt16 startAddress = DSP_FW_IMAGE_LOC;

            int pktSize = 0;

            List<UsbPacketNfd> nfdpkts = new List<UsbPacketNfd>();

            //Create a firmware packet until all the bytes are exhausted
            while (numBytes > 0)
            {
                // Every packet except the last carries exactly MAXIMUM_DATA_LENGTH bytes. An empty
                // list produces no packets.
                if (numBytes >= UsbPacketNfd.MAXIMUM_DATA_LENGTH) pktSize = UsbPacketNfd.MAXIMUM_DATA_LENGTH;
                else pktSize = numBytes;

                UsbPacketNfd currPkt = new UsbPacketNfd();
                currPkt.StartAddress = startAddress;

                List<byte> data = new List<byte>();

                for (int i = 0; i < pktSize; i++)
                {
                    data.Add(fwImage[startAddress]);
                    startAddress++;
                }

                currPkt.Data = data.ToArray();

                nfdpkts.Add(currPkt);

                numBytes -= pktSize; //Update remaining number of bytes
            }

            return nfdpkts.ToArray();//Return the packets as an array of firmware packets
        }

        /// <summary>
        /// Function that extracts the upper word from a U32
        /// </summary>
        /// <param name="data">U32 integer</param>
        /// <returns>U16 integer (upper word)</returns>
        private UInt16 GetU32UpperWord(UInt32 data)
        {
            // Example: 0x12345678 gives 0x1234.
            return (UInt16)((data & 0xFFFF0000) >> 16);
        }

        /// <summary>
        /// Function that extracts the lower word from a U32
        /// </summary>
        /// <param name="data">U32 integer</param>
        /// <returns>U16 integer (lower word)</returns>
        private UInt16 GetU32LowerWord(UInt32 data)
        {
            // Example: 0x12345678 gives 0x5678.
            return (UInt16)(data & 0x0000FFFF);
        }

         /// <summary>
        /// Function that extracts the upper byte from a U16
        /// </summary>
        /// <param name="data">U16 integer</param>
        /// <returns>U8 integer (upper byte)</returns>
        private byte GetU16UpperByte(UInt16 data)
        {
            // Example: 0x1400 gives 0x14. Callers always write this byte before the lower byte.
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
