/*
 * Holds the priority level for one of eight input channels or for the bell or chimes tone, and
 * maps that target to its own parameter id. Reading works backwards: the packet's ParamId picks
 * ChannelReference and its first data byte becomes ChannelPriority. Writing asks GetParameterIndex
 * for the id and sends the priority as one byte, so the reference must be set before the write
 * packet is built.
 */
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public class ParamChannelPriority : BaseParameter
    {
        #region Enums

        /// <summary>
        /// Starts at 0, so NO_PRIORITY is sent as 0 and PRIORITY_4 as 4.
        /// </summary>
        public enum PriorityLevel
        {
            NO_PRIORITY,
            PRIORITY_1,
            PRIORITY_2,
            PRIORITY_3,
            PRIORITY_4
        }

        /// <summary>
        /// Starts at 1, so the value 0 has no name here. A field holds 0 when the parameterless
        /// constructor is not run, and GetParameterIndex routes that value to channel 1.
        /// </summary>
        public enum ChannelRef
        {
            CHANNEL_1 = 1,
            CHANNEL_2,
            CHANNEL_3,
            CHANNEL_4,
            CHANNEL_5,
            CHANNEL_6,
            CHANNEL_7,
            CHANNEL_8,
            BELL_TONE,
            CHIMES_TONE
        }

        #endregion

        #region Private Fields

        private PriorityLevel _channelPriority;
        private ChannelRef _channelRef;

        #endregion //Private Fields

        #region Ctor

        public ParamChannelPriority()
        {
            // Defaults
            _channelPriority = PriorityLevel.NO_PRIORITY;
            _channelRef = ChannelRef.CHANNEL_1;
        }
        #endregion //Ctor

        #region Properties
        public PriorityLevel ChannelPriority
        {
            get { return _channelPriority; }
            set
            {
                _channelPriority = value;
            }
        }

        public ChannelRef ChannelReference
        {
            get { return (_channelRef); }
            set { _channelRef = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each named target maps to its own id. CHANNEL_1, and any unnamed value such as 0 or 11,
        /// falls through to the default and gets the channel-1 id.
        /// </summary>
        public override byte GetParameterIndex()
        {
            switch (this.ChannelReference)
            {
                case ChannelRef.CHANNEL_2:
                    return ((byte)AppParams.PARAM_CHANNEL2_PRIORITY);

                case ChannelRef.CHANNEL_3:
                    return ((byte)AppParams.PARAM_CHANNEL3_PRIORITY);

                case ChannelRef.CHANNEL_4:
                    return ((byte)AppParams.PARAM_CHANNEL4_PRIORITY);

                case ChannelRef.CHANNEL_5:
                    return ((byte)AppParams.PARAM_CHANNEL5_PRIORITY);

                case ChannelRef.CHANNEL_6:
                    return ((byte)AppParams.PARAM_CHANNEL6_PRIORITY);

                case ChannelRef.CHANNEL_7:
                    return ((byte)AppParams.PARAM_CHANNEL7_PRIORITY);

                case ChannelRef.CHANNEL_8:
                    return ((byte)AppParams.PARAM_CHANNEL8_PRIORITY);

                case ChannelRef.BELL_TONE:
                    return ((byte)AppParams.PARAM_BELL_TONE_PRIORITY);

                case ChannelRef.CHIMES_TONE:
                    return ((byte)AppParams.PARAM_CHIMES_TONE_PRIORITY);

                default:
                    return ((byte)AppParams.PARAM_CHANNEL1_PRIORITY);
            }
        }

        /// <summary>
        /// Sets its fields only from the packet and does not run the parameterless constructor. On
        /// failure, ChannelReference keeps whatever was assigned before the throw, or 0 if ParamId
        /// could not be read at all.
        /// </summary>
        public ParamChannelPriority(UsbPacketPar par)
        {
            try
            {
                switch (par.ParamId)
                {
                    case ((byte)AppParams.PARAM_CHANNEL2_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_2;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL3_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_3;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL4_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_4;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL5_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_5;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL6_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_6;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL7_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_7;
                        break;
                    case ((byte)AppParams.PARAM_CHANNEL8_PRIORITY):
                        this.ChannelReference = ChannelRef.CHANNEL_8;
                        break;
                    case ((byte)AppParams.PARAM_BELL_TONE_PRIORITY):
                        this.ChannelReference = ChannelRef.BELL_TONE;
                        break;
                    case ((byte)AppParams.PARAM_CHIMES_TONE_PRIORITY):
                        this.ChannelReference = ChannelRef.CHIMES_TONE;
                        break;
                    // Any id not listed here, including the channel-1 id itself, lands on
                    // CHANNEL_1, so a packet for some other parameter is taken as channel 1.
                    default:
                        this.ChannelReference = ChannelRef.CHANNEL_1;
                        break;
                }
                // The byte is cast without a range check, so a value such as 9 is stored as an
                // unnamed PriorityLevel rather than triggering the fallback.
                this.ChannelPriority = (PriorityLevel)par.GetReturnedParameterData(0);
            }
            catch
            {
                // Reached when par is null or its data cannot be read; only the priority is reset
                // here.
                this.ChannelPriority = PriorityLevel.NO_PRIORITY;
            }
        }
        public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            byte[] temp = new byte[1] { (byte)this.ChannelPriority };
            packet.Data = temp;
            
            return (packet);
        }
        #endregion //Public Methods

    }
}
