namespace AM.Protocol.Firmware
{
    /// <summary>
    /// The two CRC-8 checks used on firmware images and DSP block data.
    /// Type 1 = CRC-8 (polynomial 0x07, initial value 0x00, not reflected, no final XOR).
    /// Type 2 = CRC-8/MAXIM, Dallas 1-Wire (polynomial 0x31 reflected = 0x8C, initial value 0x00, no final XOR).
    /// A CRC is computed as Start, then Update over the data (in one or several parts), then End.
    /// </summary>
    public static class Crc8
    {
        private const byte TYPE1_POLYNOMIAL = 0x07;
        private const byte TYPE1_INITIAL = 0x00;
        private const byte TYPE1_FINAL_XOR = 0x00;

        private const byte TYPE2_POLYNOMIAL_REFLECTED = 0x8C;
        private const byte TYPE2_INITIAL = 0x00;
        private const byte TYPE2_FINAL_XOR = 0x00;

        /// <summary>
        /// Initial value of a type 1 CRC.
        /// </summary>
        public static byte StartCrc8Type1()
        {
            return TYPE1_INITIAL;
        }

        /// <summary>
        /// Runs a type 1 CRC over the data (most significant bit first).
        /// </summary>
        /// <param name="crc">CRC so far.</param>
        /// <param name="data">Data to add.</param>
        /// <returns>The updated CRC.</returns>
        public static byte UpdateCrc8Type1(byte crc, byte[] data)
        {
            // Data is processed byte by byte. Calling this on parts in order, feeding each
            // returned crc into the next call, gives the same result as one call over the joined
            // data. Empty data returns crc unchanged.
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    // The cast to byte drops the bit shifted out at the top. Over the single byte
                    // 0x01 the result is 0x07.
                    if ((crc & 0x80) != 0)
                        crc = (byte)((crc << 1) ^ TYPE1_POLYNOMIAL);
                    else
                        crc = (byte)(crc << 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Final value of a type 1 CRC.
        /// </summary>
        public static byte EndCrc8Type1(byte crc)
        {
            // With a zero final XOR the value comes back unchanged.
            return (byte)(crc ^ TYPE1_FINAL_XOR);
        }

        /// <summary>
        /// Initial value of a type 2 CRC.
        /// </summary>
        public static byte StartCrc8Type2()
        {
            return TYPE2_INITIAL;
        }

        /// <summary>
        /// Runs a type 2 CRC over the data (least significant bit first).
        /// </summary>
        /// <param name="crc">CRC so far.</param>
        /// <param name="data">Data to add.</param>
        /// <returns>The updated CRC.</returns>
        public static byte UpdateCrc8Type2(byte crc, byte[] data)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    // Over the single byte 0x01 the result is 0x5E.
                    if ((crc & 0x01) != 0)
                        crc = (byte)((crc >> 1) ^ TYPE2_POLYNOMIAL_REFLECTED);
                    else
                        crc = (byte)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Final value of a type 2 CRC.
        /// </summary>
        public static byte EndCrc8Type2(byte crc)
        {
            return (byte)(crc ^ TYPE2_FINAL_XOR);
        }
    }
}
