using System;

namespace AM.Protocol.Usb
{
    /// <summary>
    /// This is the base USB data packet class that serves as the base class for all other packet classes. The virtual functions serve as a framework
    /// for all the derived classes. Note that this class library is only intended to provide a communications framework between a device and the
    /// target so it is only intended to provide the mechanism to create USB data packets; it is NOT intended to convert the data into something that
    /// is understandable. Any device apps must be able to successfully create and manage their own data in terms of real values.
    /// </summary>
    public class BaseUsbPacket
    {
        /// <summary>
        /// These are the ASCII framing bytes '{' and '}'.
        /// </summary>
        private const byte StartChar = 0x7B;
        private const byte EndChar = 0x7D;
        /// <summary>
        /// The three-character command code starts at index 1, directly after the start byte.
        /// </summary>
        private const int CommandOffset = 0x01;

        /// <summary>
        /// The command code of the packet.
        /// </summary>
        protected string _cmdStr;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BaseUsbPacket()
        {
            // The base class has an empty command, and each derived constructor sets its own
            // three-letter code.
            _cmdStr = String.Empty;
        }

        /// <summary>
        /// Get the string command code.
        /// </summary>
        public string Command
        {
            get { return _cmdStr; }
        }

        /// <summary>
        /// Virtual function that returns the byte stream. This method is overridden by any derived class depending on the use case.
        /// </summary>
        public virtual byte[] ByteStream
        {
            // The base class returns null, so only derived packets produce bytes.
            get { return null; }
        }

        /// <summary>
        /// Extracts the command type (command code as a string) from the byte data stream that was received.
        /// </summary>
        /// <param name="data">The byte data stream that was received.</param>
        /// <returns>A string with the command code.</returns>
        public static string GetCommandTypeFromStream(byte[] data)
        {
            // Bytes 1 to 3 are read as characters, so a stream beginning "{NFM" gives "NFM". A
            // null array or one shorter than 4 bytes returns an empty string instead of throwing.
            try
            {
                return String.Format("{0}{1}{2}", Convert.ToChar(data[CommandOffset]), Convert.ToChar(data[CommandOffset + 1]), Convert.ToChar(data[CommandOffset + 2]));
            }
            catch
            {
                return String.Empty;
            } 
        }
    }
}
