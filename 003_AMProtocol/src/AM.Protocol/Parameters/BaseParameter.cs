/*
 * Gives every device parameter a shared base: the numeric ids the protocol uses, the flag asking
 * that a write also go to non-volatile memory, and packet building. A subclass supplies its id
 * through GetParameterIndex and its write packet through GetParamWritePacket. GetParamReadPacket
 * needs only that id, so it lives here. CreateParameterFromPar goes the other way, choosing a
 * subclass from a packet's ParamId and leaving the decoding of the data to that subclass's packet
 * constructor.
 */
using AM.Protocol.Usb;

namespace AM.Protocol.Parameters
{
    public abstract class BaseParameter
    {
        /// <summary>
        /// These values are cast to and from the byte ParamId of the packets, so changing a number
        /// changes which setting a packet addresses.
        /// </summary>
        public enum AppParams
        {
            PARAM_UNDEFINED = 0,
            PARAM_ACTIVE_BGM = 1,
            PARAM_FRONT_PANEL_ENABLE = 2,
            PARAM_VCA_INPUT_ENABLE = 3,
            PARAM_VOX_MONITOR_SIGLEVEL = 4,
            PARAM_VOX_MONITOR_CHANNELS = 5,
            PARAM_CHANNEL1_PRIORITY = 6,
            PARAM_CHANNEL2_PRIORITY = 7,
            PARAM_CHANNEL3_PRIORITY = 8,
            PARAM_CHANNEL4_PRIORITY = 9,
            PARAM_CHANNEL5_PRIORITY = 10,
            PARAM_CHANNEL6_PRIORITY = 11,
            PARAM_CHANNEL7_PRIORITY = 12,
            PARAM_CHANNEL8_PRIORITY = 13,
            PARAM_BELL_TONE_PRIORITY = 14,
            PARAM_CHIMES_TONE_PRIORITY = 15,
            PARAM_PRIORITY_MONITOR_SIGLEVEL = 16,
            PARAM_ZONE_NAME = 17,
            PARAM_BELL_TONE_VOLUME = 18,
            PARAM_CHIMES_TONE_VOLUME = 19,
            PARAM_ALERT_TONE_VOLUME = 20,
            PARAM_EVAC_TONE_VOLUME = 21,
            PARAM_VIRTUAL_C1_VALUE = 22,
            PARAM_VIRTUAL_C2_VALUE = 23,
            PARAM_VIRTUAL_C3_VALUE = 24,
            PARAM_VIRTUAL_C4_VALUE = 25,
            PARAM_VIRTUAL_C5_VALUE = 26,
            PARAM_VIRTUAL_C6_VALUE = 27,
            PARAM_VIRTUAL_C7_VALUE = 28,
            PARAM_VIRTUAL_C8_VALUE = 29,
            PARAM_VIRTUAL_BGM_VALUE = 30,
            PARAM_VIRTUAL_BASS_VALUE = 31,
            PARAM_VIRTUAL_TREBLE_VALUE = 32,
            PARAM_VIRTUAL_MASTER_VALUE = 33,
            PARAM_VIRTUAL_C1_FLAGS = 34,
            PARAM_VIRTUAL_C2_FLAGS = 35,
            PARAM_VIRTUAL_C3_FLAGS = 36,
            PARAM_VIRTUAL_C4_FLAGS = 37,
            PARAM_VIRTUAL_C5_FLAGS = 38,
            PARAM_VIRTUAL_C6_FLAGS = 39,
            PARAM_VIRTUAL_C7_FLAGS = 40,
            PARAM_VIRTUAL_C8_FLAGS = 41,
            PARAM_VIRTUAL_BGM_FLAGS = 42,
            PARAM_VIRTUAL_BASS_FLAGS = 43,
            PARAM_VIRTUAL_TREBLE_FLAGS = 44,
            PARAM_VIRTUAL_MASTER_FLAGS = 45,
            NUM_APP_PARAMS = 46
        }
        
        /// <summary>
        /// This flag is false by default, as for any bool field. ParamVirtualFilterValue copies it
        /// into its write packet, so it must be set before GetParamWritePacket is called to take
        /// effect.
        /// </summary>
        protected bool _writeParamToNvMemory;

        public abstract BaseUsbPacket GetParamWritePacket();
        public abstract byte GetParameterIndex();

        public bool WriteParamToNvMemory
        {
            get { return _writeParamToNvMemory; }
            set { _writeParamToNvMemory = value; }
        }

        /// <summary>
        /// Builds a request carrying only the parameter id from the subclass, with no data. For
        /// example, a treble filter value yields a packet whose ParamId is 32.
        /// </summary>
        public UsbPacketPar GetParamReadPacket()
        {
            UsbPacketPar par = new UsbPacketPar();
            par.ParamId = GetParameterIndex();
            return par;
        }

        /// <summary>
        /// Maps a packet's ParamId to the class that decodes it. Several ids share a class, and
        /// that class's packet constructor works out from the same id which setting it holds. Ids
        /// 0, 46 and anything higher have no case and return null, so callers must check the result
        /// before using it.
        /// </summary>
        public static BaseParameter CreateParameterFromPar(UsbPacketPar par)
        {
            switch((BaseParameter.AppParams)par.ParamId)
            {
                case BaseParameter.AppParams.PARAM_ACTIVE_BGM:
                    return new ParamActiveBgm(par);
                case BaseParameter.AppParams.PARAM_FRONT_PANEL_ENABLE:
                    return new ParamFrontPanelEnable(par);
                case BaseParameter.AppParams.PARAM_VCA_INPUT_ENABLE:
                    return new ParamVcaInputEnable(par);
                case BaseParameter.AppParams.PARAM_VOX_MONITOR_SIGLEVEL:
                    return new ParamVoxMonitorSigLevel(par);
                case BaseParameter.AppParams.PARAM_VOX_MONITOR_CHANNELS:
                    return new ParamVoxMonitorChannels(par);
                // All ten priority ids, channels 1 to 8 plus the bell and chimes tones, build the
                // same class.
                case BaseParameter.AppParams.PARAM_CHANNEL1_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL2_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL3_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL4_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL5_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL6_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL7_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHANNEL8_PRIORITY:
                case BaseParameter.AppParams.PARAM_BELL_TONE_PRIORITY:
                case BaseParameter.AppParams.PARAM_CHIMES_TONE_PRIORITY:
                    return new ParamChannelPriority(par);
                case BaseParameter.AppParams.PARAM_PRIORITY_MONITOR_SIGLEVEL:
                    return new ParamPriorityMonitorSigLevel(par);
                case BaseParameter.AppParams.PARAM_ZONE_NAME:
                    return new ParamZoneName(par);
                case BaseParameter.AppParams.PARAM_BELL_TONE_VOLUME:
                case BaseParameter.AppParams.PARAM_CHIMES_TONE_VOLUME:
                case BaseParameter.AppParams.PARAM_ALERT_TONE_VOLUME:
                case BaseParameter.AppParams.PARAM_EVAC_TONE_VOLUME:
                    return new ParamToneVolume(par);
                case BaseParameter.AppParams.PARAM_VIRTUAL_C1_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C2_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C3_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C4_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C5_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C6_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C7_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C8_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_VALUE:
                // Master value (33) goes to the volume value class even though it comes after the
                // bass and treble ids.
                case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_VALUE:
                    return new ParamVirtualVolumeValue(par);
                // Only ids 31 and 32 reach the filter value class, whose constructor turns 31 into
                // BASS and any other id into TREBLE.
                case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_VALUE:
                case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_VALUE:
                    return new ParamVirtualFilterValue(par);
                case BaseParameter.AppParams.PARAM_VIRTUAL_C1_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C2_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C3_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C4_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C5_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C6_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C7_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_C8_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_FLAGS:
                    return new ParamVirtualVolumeFlags(par);
                // Likewise, only ids 43 and 44 go to the filter flags class; master flags (45)
                // goes with the volume flags.
                case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_FLAGS:
                case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_FLAGS:
                    return new ParamVirtualFilterFlags(par);
            }

            return null;
        }
    }
}
