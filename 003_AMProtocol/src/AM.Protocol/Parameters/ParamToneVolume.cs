/*
 * Holds the volume of one of four tones (bell, chimes, alert, evacuation) in decibels, clamped to
 * -60 to 0 dB. It exchanges the volume with the device as four bytes under a tone-specific
 * parameter id. The read constructor picks ToneReference from the packet's ParamId, joins four
 * returned bytes into a 32-bit word and converts it to decibels with AdavConverters.
 * GetParamWritePacket converts back and splits the word most significant byte first, using the id
 * that ToneReference selects.
 */
using System;
using AM.Protocol.Usb;
using AM.Protocol.Processors.Adav;

namespace AM.Protocol.Parameters
{
    public class ParamToneVolume : BaseParameter
    {
        #region Enum and Constants

        /// <summary>
        /// Starts at 1, so a field left at its default of 0 matches no member and is sent with the
        /// bell-tone id.
        /// </summary>
        public enum ToneRef
        {
            BELL_TONE = 1,
            CHIMES_TONE,
            ALERT_TONE,
            EVAC_TONE
        }

        public const double TONE_VOLUME_SIGLEVEL_MAX = 0.0;
        public const double TONE_VOLUME_SIGLEVEL_MIN = -60.0;
        public const double TONE_VOLUME_SIGLEVEL_DEFAULT = -12.0;

        #endregion //Enums and Constants

        #region Fields

        private double _toneVolume;
        private ToneRef _toneRef;

        #endregion

        #region Ctor

        public ParamToneVolume()
        {
            _toneVolume = TONE_VOLUME_SIGLEVEL_DEFAULT;
            _toneRef = ToneRef.BELL_TONE;
        }

        #endregion

        #region Properties

        public double ToneVolume
        {
            get { return (_toneVolume); }
            set
            {
                // Clamps instead of rejecting: 3 dB is stored as 0 and -75 dB as -60.
                if (value > TONE_VOLUME_SIGLEVEL_MAX)
                    _toneVolume = TONE_VOLUME_SIGLEVEL_MAX;
                else if (value < TONE_VOLUME_SIGLEVEL_MIN)
                    _toneVolume = TONE_VOLUME_SIGLEVEL_MIN;
                else
                    _toneVolume = value;
            }
        }

        public ToneRef ToneReference
        {
            get { return (_toneRef); }
            set { _toneRef = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// BELL_TONE and any unnamed value both return the bell-tone id.
        /// </summary>
        public override byte GetParameterIndex()
        {
            switch (this.ToneReference)
            {
                case ToneRef.CHIMES_TONE:
                    return ((byte)AppParams.PARAM_CHIMES_TONE_VOLUME);

                case ToneRef.ALERT_TONE:
                    return ((byte)AppParams.PARAM_ALERT_TONE_VOLUME);

                case ToneRef.EVAC_TONE:
                    return ((byte)AppParams.PARAM_EVAC_TONE_VOLUME);

                case ToneRef.BELL_TONE:
                    return ((byte)AppParams.PARAM_BELL_TONE_VOLUME);

                default:
                    return ((byte)AppParams.PARAM_BELL_TONE_VOLUME);
            }
        }

         /// <summary>
         /// Unlike the parameterless constructor, this one does not preset ToneReference. A null
         /// packet leaves it at 0, which GetParameterIndex still routes to the bell-tone id.
         /// </summary>
         public ParamToneVolume(UsbPacketPar par)
        {
            try
            {
                switch (par.ParamId)
                {
                    case ((byte)AppParams.PARAM_CHIMES_TONE_VOLUME):
                        this.ToneReference = ToneRef.CHIMES_TONE;
                        break;
                    case ((byte)AppParams.PARAM_ALERT_TONE_VOLUME):
                        this.ToneReference = ToneRef.ALERT_TONE;
                        break;
                    case ((byte)AppParams.PARAM_EVAC_TONE_VOLUME):
                        this.ToneReference = ToneRef.EVAC_TONE;
                        break;
                    case ((byte)AppParams.PARAM_BELL_TONE_VOLUME):
                        this.ToneReference = ToneRef.BELL_TONE;
                        break;
                    default:
                        // Any unlisted ParamId is read as the bell tone.
                        this.ToneReference = ToneRef.BELL_TONE;
                        break;
                }

                // Byte 0 ends up in the top eight bits, so bytes 0x00, 0x12, 0x34, 0x56 form
                // 0x00123456.
                UInt32 temp = par.GetReturnedParameterData(0);
                temp <<= 8; temp |= par.GetReturnedParameterData(1);
                temp <<= 8; temp |= par.GetReturnedParameterData(2);
                temp <<= 8; temp |= par.GetReturnedParameterData(3);
                this.ToneVolume = AdavConverters.Convert5_23ToDecibels(temp);
            }
            catch
            {
                // Covers a null packet or a failure while reading or converting the data; the
                // reference set above is kept.
                this.ToneVolume = TONE_VOLUME_SIGLEVEL_DEFAULT;
            }
        }
        public override BaseUsbPacket GetParamWritePacket()
        {
            UsbPacketPaw packet = new UsbPacketPaw();
            packet.ParamId = GetParameterIndex();
            packet.WriteParamToNVMemory = this.WriteParamToNvMemory;

            byte[] temp = new byte[4];
            UInt32 intermediateData = AdavConverters.ConvertDecibelsTo5_23(this.ToneVolume);
            temp[0] = (Byte)((intermediateData & 0xFF000000) >> 24);
            temp[1] = (Byte)((intermediateData & 0x00FF0000) >> 16);
            temp[2] = (Byte)((intermediateData & 0x0000FF00) >> 8);
            temp[3] = (Byte)((intermediateData & 0x000000FF) >> 0);

            packet.Data = temp;

            return (packet);
        }
        #endregion
    }
}
