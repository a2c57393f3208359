/*
 * Turns a received ASCII-hex stream into a packet object. BuildPacket checks the length and start
 * byte, ConvertToBinaryPacket decodes the stream, and the three command letters pick the packet
 * class. Only VPR, DBR, MOI, MOO and PAR produce an object; every other command, or any failed
 * check, returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AM.Protocol.Usb
{
    public static class PacketFactory
    {
        public static BaseUsbPacket BuildPacket(byte[] rawStream)
        {
            if ((rawStream == null) || (rawStream.Length == 0))
                return null;

            //Smallest command packet is 11 characters.
            if (rawStream.Length < 11)
                return null;

            if (rawStream[0] != UsbDataStream.START_BYTE)
                return null;

            // Decoding keeps the layout the packet classes read from: start byte, three command
            // letters, two decoded bytes, then the payload from index 6.
            byte[] binaryPacket = ConvertToBinaryPacket(rawStream);
            if (binaryPacket == null)
                return null;

            BaseUsbPacket result = null;
            string cmd = Encoding.UTF8.GetString(binaryPacket, 1, 3);
            switch (cmd)
            {
                case("ACK"):
                    break;
                case("VPR"):
                    result = new UsbPacketVpr(binaryPacket);
                    break;
                case("DBR"):
                    result = new UsbPacketDbr(binaryPacket);
                    break;
                case("DBW"):
                    break;
                case("MOI"):
                    result = new UsbPacketMoi(binaryPacket);
                    break;
                case("MOO"):
                    result = new UsbPacketMoo(binaryPacket);
                    break;
                case("NAK"):
                    break;
                case("NFD"):
                    break;
                case("PAR"):
                    result = new UsbPacketPar(binaryPacket);
                    break;
                case("PAW"):
                    break;
            }
            return result;
        }

        private static byte[] ConvertToBinaryPacket(byte[] asciiData)
        {
            List<byte> packetData = new List<byte>();
            try
            {
                int index = 0;
                // The start byte and the three command letters are copied without decoding.
                packetData.Add(asciiData[index++]);
                packetData.Add(asciiData[index++]);
                packetData.Add(asciiData[index++]);
                packetData.Add(asciiData[index++]);
                // The next four characters become two binary bytes, at indexes 4 and 5.
                packetData.Add(UsbDataStream.ConvertAsciiPairToBinary(asciiData[index], asciiData[index + 1]));
                index += 2;
                packetData.Add(UsbDataStream.ConvertAsciiPairToBinary(asciiData[index], asciiData[index + 1]));
                index += 2;

                // Pairs are decoded until END_BYTE appears at a pair boundary; it is then copied
                // raw and ends the packet. Without END_BYTE, decoding runs to the end of the
                // input. An odd leftover character makes the read go past the array, so decoding
                // fails.
                while (index < asciiData.Length)
                {
                    if (asciiData[index] == UsbDataStream.END_BYTE)
                    {
                        packetData.Add(asciiData[index]);
                        break;
                    }
                    packetData.Add(UsbDataStream.ConvertAsciiPairToBinary(asciiData[index], asciiData[index + 1]));
                    index += 2;
                }
            }
            catch
            {
                return null;
            }
            return packetData.ToArray();
        }
    }
}
