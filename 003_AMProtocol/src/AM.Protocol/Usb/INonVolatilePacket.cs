/*
 * Gives packets a settable WriteParamToNVMemory flag, which UsbPacketPaw encodes into its stream.
 */
namespace AM.Protocol.Usb {
    public interface INonVolatilePacket {
        bool WriteParamToNVMemory { get; set; }
    }
}
