/*
 * Converts between the 0 to 20 filter slider and a decibel scale of −10 to +10, with slider 10
 * standing for 0 dB.
 */
using System;

namespace AM.Protocol.Parameters
{
    public static class VirtualFilterConverter
    {
        public static int TONE_SLIDER_MIN = 0;
        public static int TONE_SLIDER_MAX = 20;
        public static int TONE_SLIDER_DEFAULT = 10;

        private static double FILTER_DB_MIN = -10.0;
        private static double FILTER_DB_MAX =  10.0;

        public static byte GetVirtualFilterFromDb(double value)
        {
            // Truncation goes toward zero, then the result is shifted by 10: 3.7 dB gives 13 and
            // −2.9 dB gives 8. Convert.ToByte throws OverflowException for sums outside 0 to 255,
            // for example −15 dB.
            int newValue = (int) Math.Truncate(value);
            newValue += TONE_SLIDER_DEFAULT;
            return Convert.ToByte(newValue);
        }

        /// <summary>
        /// Clamps the input to 0 to 20, then adds −10: 25 gives 10.0 and 4 gives −6.0.
        /// </summary>
        public static double GetVirtualFilter(int value)
        {
            int newValue;
            if (value < TONE_SLIDER_MIN)
            {
                newValue = TONE_SLIDER_MIN;
            }
            else if (value > TONE_SLIDER_MAX)
            {
                newValue = TONE_SLIDER_MAX;
            }
            else
            {
                newValue = value;
            }

            double dbValue = Convert.ToDouble(newValue) + FILTER_DB_MIN;
            return Math.Round(dbValue, 2);
        }

        public static double GetClosestVirtualFilter(double value)
        {
            double newValue;
            if (value < FILTER_DB_MIN)
            {
                newValue = FILTER_DB_MIN;
            }
            else if (value > FILTER_DB_MAX)
            {
                newValue = FILTER_DB_MAX;
            }
            else
            {
                newValue = value;
            }

            // Math.Round here uses its default round-half-to-even, so 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(newValue);
        }
    }
}
