/*
 * Maps a 63-step volume scale to decibels and back. Each table entry is a gain in the
 * 23-fractional-bit format handled by AdavConverters. GetIndexValueString formats the decibels of
 * one step. GetClosestIndexToValue finds the step nearest a decibel value by scanning adjacent
 * pairs of entries.
 */
using System;
using System.Text;

namespace AM.Protocol.Processors.Adav
{
    public static class VolumeLookup
    {
        public const int NUM_VOLUME_LOOKUP_ENTRIES = 63;

        /// <summary>
        /// Entries must stay in ascending order, because the search treats each neighbouring pair
        /// as a floor and a ceiling. The last entry, 8388608, converts to exactly 0 dB.
        /// </summary>
        private static uint[] _volumeArray = new uint[NUM_VOLUME_LOOKUP_ENTRIES]
        {
            84,
            8388,
            83886,
            105606,
            132950,
            167374,
            210712,
            265271,
            297639,
            333956,
            374705,
            420426,
            471726,
            529285,
            572189,
            617788,
            667021,
            720178,
            777570,
            839537,
            906441,
            978678,
            1056671,
            1140879,
            1231799,
            1329964,
            1435951,
            1550386,
            1673940,
            1807340,
            1951371,
            2107850,
            2203889,
            2304304,
            2409294,
            2519068,
            2633843,
            2753847,
            2879319,
            3010508,
            3147675,
            3291091,
            3441041,
            3597823,
            3761749,
            3933144,
            4112348,
            4299717,
            4495623,
            4700455,
            4914619,
            5138541,
            5372666,
            5617458,
            5873404,
            6141011,
            6420811,
            6713359,
            7019236,
            7339050,
            7673436,
            8023057,
            8388608
        };

        public static string GetIndexValueString(int index, bool addDecibelsText)
        {
            // Valid indexes are 0 to 62; any other index throws ArgumentException.
            if ((index >= 0) && (index <= (NUM_VOLUME_LOOKUP_ENTRIES - 1)))
            {
                StringBuilder sb = new StringBuilder();
                //Get the volume.
                sb.Append(AdavConverters.Convert5_23ToDecibels(_volumeArray[index]).ToString("N2"));
                if (addDecibelsText)
                    sb.Append("dB");

                return sb.ToString();
            }
            throw new ArgumentException("VolumeLookup::GetIndexValue::Invalid index provided.");
        }

        public static int GetClosestIndexToValue(double value)
        {
            // The decibels of each step are recomputed on every pass. A NaN value matches no pair
            // and falls through to the last index.
            for (int i = 0; i < NUM_VOLUME_LOOKUP_ENTRIES; i++)
            {
                double ceiling = AdavConverters.Convert5_23ToDecibels(_volumeArray[i]);

                if (i == 0)
                {
                    //Check if we are below the first value.
                    if (value < ceiling)
                        return 0;
                }
                else
                {
                    double floor = AdavConverters.Convert5_23ToDecibels(_volumeArray[i - 1]);
                    // Both ends are inclusive, and a tie goes to the ceiling. Between −6 and −5, a
                    // value of −5.5 has equal deltas and returns i.
                    if ((value >= floor) && (value <= ceiling))
                    {
                        //The value is between these values.
                        double deltaFloor = value - floor;
                        double deltaCeil = ceiling - value;
                        if (deltaCeil > deltaFloor)
                            return i - 1; //Closest is floor.
                        return i; //Closest is ceil.
                    }
                }
            }
            //Went too high.
            return NUM_VOLUME_LOOKUP_ENTRIES - 1;
        }
    }
}
