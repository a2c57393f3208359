/*
 * Holds a zone name of at most 31 characters, one short of the 32-byte field used on the wire. The
 * 32 data bytes of a PAR reply become one character each, with trailing NULs removed. A write
 * packet sends the name one byte per character, padded with zeros to 32 bytes, so the last byte is
 * always 0.
 */
using System;
using System.Text;

namespace AM.Protocol.Parameters
{
    public class ParamZoneName : BaseParameter
    {
        public const int MAX_ZONE_NAME_LENGTH = 32;
        public const int MAX_ZONE_NAME_LENGTH_CHARS = MAX_ZONE_NAME_LENGTH - 1;
        public const string ZONE_NAME_DEFAULT = "Untitled";

        private string _zoneName;

        public ParamZoneName()
        {
            _zoneName = ZONE_NAME_DEFAULT;
        }

        public string ZoneName
        {
            get { return _zoneName; }
            set
            {
                // A null value throws here. A 40-character name keeps only its first 31
                // characters.
                if (value.Length > MAX_ZONE_NAME_LENGTH_CHARS)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(value, 0, MAX_ZONE_NAME_LENGTH_CHARS);
                    _zoneName = sb.ToString();
                }
                else
                {
                    _zoneName = value;
                }
            }
        }

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_ZONE_NAME;
        }

        public ParamZoneName(Usb.UsbPacketPar par)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < MAX_ZONE_NAME_LENGTH; i++)
                {
                    // Each byte maps to the character with the same code, in the range U+0000 to
                    // U+00FF.
                    sb.Append(Convert.ToChar(par.GetReturnedParameterData(i)));
                }
                // Only trailing NULs are removed. A reply with no NUL among its 32 bytes is cut to
                // 31 characters by the setter.
                this.ZoneName = sb.ToString().TrimEnd('\0');
            }
            catch
            {
                this.ZoneName = ZONE_NAME_DEFAULT;
            }
        }

        public override Usb.BaseUsbPacket GetParamWritePacket()
        {
            Usb.UsbPacketPaw packet = new Usb.UsbPacketPaw();
            packet.ParamId = this.GetParameterIndex();
            // The NV-memory flag is taken from the base parameter.
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            byte[] data = new byte[MAX_ZONE_NAME_LENGTH];
            for (int i = 0; i < MAX_ZONE_NAME_LENGTH; i++)
            {
                if (i >= _zoneName.Length)
                {
                    //Fill with 0's.
                    data[i] = (byte)0;
                }
                else
                {
                    // read back with Convert.ToChar(byte): a character beyond that range has no byte of its own
                    data[i] = _zoneName[i] > byte.MaxValue ? (byte)'?' : Convert.ToByte(_zoneName[i]);
                }
            }
            packet.Data = data;
            return packet;
        }
    }
}
