/*
 * Holds a one-byte VOX monitor channel mask in which each constant is a separate bit, so channels
 * combine by OR: channels 1 and 3 give 1 | 4 = 5. The mask is read from the first data byte of a
 * PAR reply and sent back as the single data byte of a PAW write packet.
 */
namespace AM.Protocol.Parameters
{
    public class ParamVoxMonitorChannels : BaseParameter
    {
        public const byte VOX_MONITOR_NONE = 0;
        public const byte VOX_MONITOR_CHAN1 = 1;
        public const byte VOX_MONITOR_CHAN2 = 2;
        public const byte VOX_MONITOR_CHAN3 = 4;
        public const byte VOX_MONITOR_CHAN4 = 8;
        public const byte VOX_MONITOR_CHAN5 = 16;
        public const byte VOX_MONITOR_CHAN6 = 32;
        public const byte VOX_MONITOR_CHAN7 = 64;
        public const byte VOX_MONITOR_CHAN8 = 128;

        private byte _voxMonitorChannels;

        public ParamVoxMonitorChannels()
        {
            _voxMonitorChannels = VOX_MONITOR_NONE;
        }

        public byte VoxMonitorChannels
        {
            get { return _voxMonitorChannels; }
            set { _voxMonitorChannels = value; }
        }

        public override byte GetParameterIndex()
        {
            return (byte)AppParams.PARAM_VOX_MONITOR_CHANNELS;
        }

        public ParamVoxMonitorChannels(Usb.UsbPacketPar par)
        {
            try
            {
                // The byte is stored as received, with no masking. GetReturnedParameterData
                // already turns a short reply into 0, so the catch runs only if par itself is
                // null.
                this.VoxMonitorChannels = par.GetReturnedParameterData(0);
            }
            catch
            {
                this.VoxMonitorChannels = VOX_MONITOR_NONE;
            }
        }

        public override Usb.BaseUsbPacket GetParamWritePacket()
        {
            Usb.UsbPacketPaw packet = new Usb.UsbPacketPaw();
            packet.ParamId = this.GetParameterIndex();

            byte[] data = new byte[1];
            data[0] = this.VoxMonitorChannels;
            packet.Data = data;
            return packet;
        }
    }
}
