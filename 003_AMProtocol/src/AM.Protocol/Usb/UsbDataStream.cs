namespace AM.Protocol.Usb {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Builds a framed ASCII packet: START_BYTE, then 3 raw command chars, then each data byte as
    /// two uppercase hex chars, then a 2-char checksum and END_BYTE.
    /// </summary>
    public class UsbDataStream {
        public const string PACKET_ACK = "ACK";
        public const string PACKET_DBW = "DBW";
        public const string PACKET_DBR = "DBR";
        public const string PACKET_NAK = "NAK";
        public const string PACKET_NFD = "NFD";
        public const string PACKET_PAW = "PAW";
        public const string PACKET_PAR = "PAR";
        public const string PACKET_MOI = "MOI";
        public const string PACKET_MOO = "MOO";
        public const string PACKET_VPR = "VPR";
        public const string PACKET_NFM = "NFM";
        public const string PACKET_TAS = "TAS";
        public const string PACKET_RES = "RES";
        private const byte ASCII_NUM_BASE = 0x30;
        private const byte ASCII_LETTER_BASE_UC = 0x41;
        private const byte ASCII_LETTER_BASE_LC = 0x61; 

        public const byte START_BYTE = 0x7b;
        public const byte END_BYTE = 0x7d;
        public const byte USB_MAX_PACKET_LENGTH = 145;
        /// <summary>
        /// ASCII header 8 = start byte + 3 command chars + 4 hex chars. Footer 3 = 2 checksum chars
        /// + END_BYTE. The binary header and footer count the same fields after hex decoding.
        /// </summary>
        public const byte USB_PACKET_ASCII_HEADER_LENGTH = 8;
        public const byte USB_PACKET_ASCII_FOOTER_LENGTH = 3;
        public const byte USB_PACKET_BIN_HEADER_LENGTH = 6;
        public const byte USB_PACKET_BIN_FOOTER_LENGTH = 2;

        private List<byte> _bs;

        public UsbDataStream() {
            _bs = new List<byte>();
        }

        /// <summary>
        /// Returns the byte array representation of the USB "packet" from this instance of the class
        /// </summary>
        public byte[] ToByteStream() {
            return _bs.ToArray();
        }

        /// <summary>
        /// Initializes the byte array to represent the start of the USB "packet"
        /// </summary>
        public void StartPacket() {
            // Clearing lets one instance build successive packets. StartPacket must come first,
            // because the checksum sums everything in the list.
            _bs.Clear();
            _bs.Add(START_BYTE);
        }

        /// <summary>
        /// Calculates and adds the validation checksum and the end byte to the byte array to represent the USB "packet"
        /// </summary>
        public void EndPacket() {
            // The checksum is taken before its own chars and END_BYTE are appended. It therefore
            // covers the start byte through the last data char, as ASCII bytes.
            byte checksum = CalculateChecksum();
            _bs.Add(GetMsbAsciiChar(checksum));
            _bs.Add(GetLsbAsciiChar(checksum));
            _bs.Add(END_BYTE);
        }

        /// <summary>
        /// Calculates a one byte checksum that can be used to validate a transmission
        /// </summary>
        public byte CalculateChecksum() {
            byte checksum = 0;

            for (int i = 0; i < _bs.Count; i++) {
                // Byte addition wraps modulo 256 in the default unchecked context. For example,
                // 0x7B + 0x90 gives 0x0B.
                checksum += _bs[i];
            }

            return checksum;
        }

        /// <summary>
        /// Adds the three byte command array to the bytestream
        /// </summary>
        /// <param name="command"></param>
        public void AddCommandString(string command) {
            // A null command throws NullReferenceException here. The command must be exactly 3
            // chars.
            if (command.Length != 3) {
                throw new ArgumentException("UsbPacketBuilder::AddCommandString::Command length is not equal to 3!");
            }

            // Command chars go out raw, not hex-encoded. A char above 0xFF keeps only its low 8
            // bits.
            _bs.Add((byte)command[0]);
            _bs.Add((byte)command[1]);
            _bs.Add((byte)command[2]);
        }

        /// <summary>
        /// Adds the two byte transaction id to the bytestream
        /// </summary>
        /// <param name="id"></param>
        public void AddTransactionId(UInt16 id) {
            // The id goes out as 4 hex chars, high byte first. For example, 0x1234 gives "1234".
            AddData(id);
        }

        /// <summary>
        /// Adds a single byte converted to two ascii bytes
        /// </summary>
        public void AddData(byte data) {
            _bs.Add(GetMsbAsciiChar(data));
            _bs.Add(GetLsbAsciiChar(data));
        }

        /// <summary>
        /// Adds an array of bytes, each one converted to two ascii bytes in the bytestream
        /// </summary>
        /// <param name="data"></param>
        public void AddData(byte[] data) {
            foreach (byte b in data) {
                _bs.Add(GetMsbAsciiChar(b));
                _bs.Add(GetLsbAsciiChar(b));
            }
        }

        /// <summary>
        /// Adds a boolean value converted to two ascii bytes (0x00 or 0x01) 
        /// (Remember that bytes are stored through this process, not bits)
        /// </summary>
        public void AddData(bool data) {
            byte b = (byte)(data ? 0x01 : 0x00);
            AddData(b);
        }

        /// <summary>
        /// Adds the low byte of a single char converted into two ascii bytes
        /// </summary>
        public void AddData(char data) {
            byte b = (byte)data;
            _bs.Add(GetMsbAsciiChar(b));
            _bs.Add(GetLsbAsciiChar(b));
        }

        /// <summary>
        /// Adds a UInt16 converted to 4 bytes of ascii characters
        /// </summary>
        public void AddData(UInt16 data) {
            // High byte first. For example, 0xABCD gives "ABCD".
            byte[] converted = ConvertUInt16ToBytes(data);
            
            _bs.Add(GetMsbAsciiChar(converted[0]));
            _bs.Add(GetLsbAsciiChar(converted[0]));
            _bs.Add(GetMsbAsciiChar(converted[1]));
            _bs.Add(GetLsbAsciiChar(converted[1]));
        }

        /// <summary>
        /// Adds a UInt32 converted to 8 bytes of ascii characters
        /// </summary>
        public void AddData(UInt32 data) {
            // High byte first. For example, 0x0A0B0C0D gives "0A0B0C0D".
            byte[] converted = ConvertUInt32ToBytes(data);

            _bs.Add(GetMsbAsciiChar(converted[0]));
            _bs.Add(GetLsbAsciiChar(converted[0]));
            _bs.Add(GetMsbAsciiChar(converted[1]));
            _bs.Add(GetLsbAsciiChar(converted[1]));
            _bs.Add(GetMsbAsciiChar(converted[2]));
            _bs.Add(GetLsbAsciiChar(converted[2]));
            _bs.Add(GetMsbAsciiChar(converted[3]));
            _bs.Add(GetLsbAsciiChar(converted[3]));
        }

        
        public static byte[] ConvertUInt16ToBytes(UInt16 data) {
            byte[] bytes = new byte[2];
            bytes[0] = (byte)((data & 0xff00) >> 8);
            bytes[1] = (byte)(data & 0xff);
            return bytes;
        }

        public static byte[] ConvertUInt32ToBytes(UInt32 data) {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)((data & 0xff000000) >> 24);
            bytes[1] = (byte)((data & 0xff0000) >> 16);
            bytes[2] = (byte)((data & 0xff00) >> 8);
            bytes[3] = (byte)(data & 0xff);
            return bytes;
        }

        /// <summary>
        /// Reads 4 bytes big-endian starting at index. The array must have at least index + 4
        /// elements.
        /// </summary>
        public static UInt32 ConvertBytesToUInt32(byte[] bs, int index) {
            UInt32 value = bs[index];
            value <<= 8;
            value |= bs[index+1];
            value <<= 8;
            value |= bs[index+2];
            value <<= 8;
            value |= bs[index+3];

            return value;
        }

        public static byte GetMsbAsciiChar(byte data) {
            // The high nibble comes first. For example, 0xA7 gives 'A' then '7'.
            return ConvertDigitToChar((byte)(data >> 4));
        }

        public static byte GetLsbAsciiChar(byte data) {
            return ConvertDigitToChar((byte)(data & 0x0f));
        }

        /// <summary>
        /// Converts two digits worth of ascii characters (0 - 9 A - F) into a byte value.
        /// </summary>
        public static byte ConvertAsciiPairToBinary(char[] data) {
            byte rVal = 0;

            // data must hold at least 2 chars. Only the first two are read.
            rVal = (byte)(ConvertCharToDigit(data[0]) << 4);
            rVal += ConvertCharToDigit(data[1]);

            return rVal;
        }

        public static byte ConvertAsciiPairToBinary(byte b1, byte b2) {
            byte rVal = 0;

            // Bytes are treated as chars, so any non-hex input counts as 0. For example, "G5"
            // gives 0x05.
            rVal = (byte)(ConvertCharToDigit((char)b1) << 4);
            rVal += ConvertCharToDigit((char)b2);

            return rVal;
        }

        public static byte ConvertDigitToChar(byte digit) {
            // Output is always uppercase. GetMsbAsciiChar and GetLsbAsciiChar pass nibbles of
            // 0..15 only, so they never yield '?'.
            if (digit < 10) {
                return (byte)(ASCII_NUM_BASE + digit);
            } else if (digit < 16) {
                return (byte)(ASCII_LETTER_BASE_UC + (digit - 10));
            } else {
                return 0x3f; // character code for '?'
            }
        }

        public static byte ConvertCharToDigit(char ch) {
            if ((ch >= '0') && (ch <= '9')) {
                return (byte)(ch - ASCII_NUM_BASE);
            } else if ((ch >= 'A') && (ch <= 'F')) {
                // For example, 'C' (0x43) + 10 - 0x41 gives 12.
                return (byte)((ch + 0xA) - ASCII_LETTER_BASE_UC);
            } else if ((ch >= 'a') && (ch <= 'f')) {
                return (byte)((ch + 0xA) - ASCII_LETTER_BASE_LC);
            } else {
                // A malformed character decodes silently as 0 rather than failing.
                return 0;
            }
        }

    }


}
