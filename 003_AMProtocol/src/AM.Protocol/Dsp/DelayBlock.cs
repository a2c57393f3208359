/*
 * Holds the settings of one delay stage and moves them to and from the device as USB packets. The
 * settings are a delay amount, a bypass flag, the unit the delay is shown in and an air
 * temperature. A block is rebuilt from a read reply (UsbPacketDbr) or turned into one
 * single-segment write packet, and both directions use the same four 32-bit words in the same
 * order. Static helpers convert between sample counts, milliseconds, metres and feet using
 * DspDefines.SystemSampleRate and a temperature-dependent speed of sound.
 */
using System;
using System.Collections.Generic;
using AM.Protocol.Usb;

namespace AM.Protocol.Dsp
{
    public class DelayBlock : BasicBlock
        {
        #region Enumerations

        public enum DelayUnits {
            Samples,
            Millisecs,
            Metres,
            Feet
        }

        #endregion

        #region Constants
        /// <summary>
        /// The Delay setter clamps into DELAY_MIN..DELAY_MAX, so every constructor and the reply
        /// decoder get the limit too; for example 9000 is stored as 5952 and -5 as 0.
        /// </summary>
        public const int DELAY_MAX = 5952;
        public const int DELAY_MIN = 0;
        public const int DELAY_DEFAULT = 0;
        public const bool BYPASS_DEFAULT = true;
        public const DelayUnits UNITS_DEFAULT = DelayUnits.Millisecs;
        /// <summary>
        /// Limits applied by the Temperature setter: a value of 60 is stored as 50 and -40 as -30.
        /// </summary>
        public const double TEMPERATURE_MIN = -30.0;
        public const double TEMPERATURE_MAX = 50.0;
        public const double TEMPERATURE_DEFAULT = 25.0;
        /// <summary>
        /// Metres-to-feet multiplier shared by the two feet conversions below.
        /// </summary>
        const double IMPERIAL_FACTOR = 3.2808399;
        #endregion

        private int _delay;
        private bool _bypass;
        private DelayUnits _units;
        private double _temperature;

        #region C'tor

        public DelayBlock()
            {
            Delay = DELAY_DEFAULT;
            Bypass = BYPASS_DEFAULT;
            Units = UNITS_DEFAULT;
            Temperature = TEMPERATURE_DEFAULT;
            }

        /// <summary>
        /// Assigns through the properties, so out-of-range d and t are clamped rather than
        /// rejected.
        /// </summary>
        public DelayBlock(int d, bool b, DelayUnits u, double t)
            {
            Delay = d;
            Bypass = b;
            Units = u;
            Temperature = t;
            }

        #endregion

        #region Override Function

        public override DspBlockTypes DspBlockType
        {
            get { return DspBlockTypes.Delay; }
        }

        #endregion

        #region Properties

        public int Delay
            {
            get { return _delay; }
            set
                {
                if (value > DELAY_MAX)
                    _delay = DELAY_MAX;
                else if (value < DELAY_MIN)
                    _delay = DELAY_MIN;
                else
                    _delay = value;
                }
            }

        public bool Bypass
            {
            get { return _bypass; }
            set { _bypass = value; }
            }

        public DelayUnits Units
            {
            get { return _units; }
            set { _units = value; }
            }

        public double Temperature
            {
            get { return _temperature; }
            set
                {
                if (value > TEMPERATURE_MAX)
                    _temperature = TEMPERATURE_MAX;
                else if (value < TEMPERATURE_MIN)
                    _temperature = TEMPERATURE_MIN;
                else
                    _temperature = value;
                }
            }

        #endregion

        /// <summary>
        /// Decodes a read reply with each field as a 32-bit word at byte offsets 0, 4, 8 and 12,
        /// the same order GetBlockWritePackets writes them. A reply for any other block type throws
        /// before any field is set, and decoded values still pass through the clamping setters.
        /// </summary>
        public DelayBlock(UsbPacketDbr dbr)
            {
            if (dbr.DspBlockType != DspBlockTypes.Delay)
                throw new Exception("Type mismatch when trying to reconstruct DelayBlock.");

            ChannelType = dbr.ChannelType;
            ChannelIndex = dbr.ChannelIndex;
            DspBlockIndex = dbr.DspBlockIndex;
            Delay = Convert.ToInt32(dbr.GetReturnedDspData(0));
            Bypass = Convert.ToBoolean(dbr.GetReturnedDspData(4));
            Units = (DelayUnits)dbr.GetReturnedDspData(8);
            // Temperature travels as a whole number, so a fractional temperature set locally comes
            // back rounded after a write and read.
            Temperature = (int)dbr.GetReturnedDspData(12);
            }

        /// <summary>
        /// Builds one single-segment write packet. Its payload is delay, bypass, units and
        /// temperature as 32-bit words, followed by one CRC8 byte computed over all the bytes added
        /// before it.
        /// </summary>
        public override BaseUsbPacket[] GetBlockWritePackets(bool doNvWrite)
            {
            // Determine how many packets will be required
            BaseUsbPacket[] packets = new BaseUsbPacket[1];

            // Single packet configuration
            UsbPacketDbw packet = new UsbPacketDbw();
            packet.CompileHeader(this, doNvWrite, UsbPacketDbw.DBW_SINGLE_SEGMENT);

            List<byte> dataList = new List<byte>();

            uint delay;
            if (Delay == 0)
            {
                // A zero delay is sent as one
                // This avoids errors in the backend
                delay = 1;
            }
            else
            {
                delay = Convert.ToUInt32(Delay);
            }
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(delay));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(Bypass)));
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes(Convert.ToUInt32(Units)));
            // Convert.ToInt32 rounds to nearest with ties to even, so 25.5 is sent as 26 and 24.5
            // as 24.
            dataList.AddRange(UsbDataStream.ConvertUInt32ToBytes((uint)Convert.ToInt32(Temperature)));

            // Add the crc
            // Calculate the CRC8 byte.
            dataList.Add(GetCrc8(dataList));

            packet.Data = dataList.ToArray();

            packets[0] = packet;

            return packets;
            }

        #region Static conversion functions

        /// <summary>
        /// Milliseconds = samples / SystemSampleRate × 1000. The inverse below rounds with
        /// Convert.ToInt32, so a round trip can move by up to half a sample.
        /// </summary>
        public static double ConvertSamplesDelayToMillisecs(int samplesDelay)
            {
            return (Convert.ToDouble(samplesDelay) / DspDefines.SystemSampleRate) * 1000.0;
            }

        public static int ConvertMillisecsToSamplesDelay(double delay)
            {
            return Convert.ToInt32(delay * DspDefines.SystemSampleRate / 1000.0);
            }

        /// <summary>
        /// Distance = time × speed of sound. For a delay of 10 ms at 25 °C the speed is 331 + 0.6 ×
        /// 25 = 346 m/s, giving 10 × 346 / 1000 = 3.46 m.
        /// </summary>
        public static double ConvertSamplesDelayToMetres(int samplesDelay, double temperature)
            {
            double millisecs = ConvertSamplesDelayToMillisecs(samplesDelay);

            return (millisecs * (SpeedOfSound(temperature))) / 1000;
            }

        /// <summary>
        /// Inverse of the metres conversion: 3.46 m at 25 °C gives 3.46 / 346 × 1000 = 10 ms, which
        /// is then rounded to a whole sample count.
        /// </summary>
        public static int ConvertMetresToSamplesDelay(double delay, double temperature)
            {
            double millisecs = (delay / (SpeedOfSound(temperature))) * 1000;

            return ConvertMillisecsToSamplesDelay(millisecs);
            }

        /// <summary>
        /// Same as the metres conversion scaled by IMPERIAL_FACTOR, so the 3.46 m example becomes
        /// about 11.35 ft.
        /// </summary>
        public static double ConvertSamplesDelayToFeet(int samplesDelay, double temperature)
            {
            double millisecs = ConvertSamplesDelayToMillisecs(samplesDelay);

            return (millisecs * (SpeedOfSound(temperature)) * IMPERIAL_FACTOR) / 1000;
            }

        /// <summary>
        /// Divides by IMPERIAL_FACTOR first to get metres, then proceeds as
        /// ConvertMetresToSamplesDelay does.
        /// </summary>
        public static int ConvertFeetToSamplesDelay(double delay, double temperature)
            {
            double millisecs = ((delay / IMPERIAL_FACTOR) * 1000) / (SpeedOfSound(temperature));

            return ConvertMillisecsToSamplesDelay(millisecs);
            }

        /// <summary>
        /// Linear model in m/s with temperature in °C. Across the Temperature property limits it
        /// runs from 313 m/s at -30 to 361 m/s at 50; these static helpers do not clamp their own
        /// temperature argument.
        /// </summary>
        private static double SpeedOfSound(double temperature)
            {
            return 331.0 + (0.6 * temperature);
            }

        #endregion
        }
    }
