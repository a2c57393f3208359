/*
 * Converts between dBFS and the device's integer formats. There are two readback scales, plus a
 * fixed-point format with 23 fractional bits in which 1.0 becomes 2^23 = 8388608.
 */
using System;

namespace AM.Protocol.Processors.Adav
{
    public static class AdavConverters
    {
        public static double ConvertReadbackValueType1ToDecibels(uint rdbk)
        {
            //Calculate dBFS
            double fs = Convert.ToDouble(rdbk) / (Math.Pow(2, 18) - 1);
            // Type 1 is a power ratio against 2^18 − 1 = 262143. Full scale gives 0 dB, half scale
            // gives about −3 dB, and 0 gives negative infinity.
            double dBFS = 10.0 * Math.Log10(fs);
            return dBFS;
        }

        public static double ConvertReadbackValueType2ToDecibels(uint rdbk)
        {
            //Calculate dBFS
            double fs = Convert.ToDouble(rdbk) / (Math.Pow(2, 19) - 1);
            // Type 2 is an amplitude ratio against 524287, so half scale gives about −6 dB.
            double dBFS = 20.0 * Math.Log10(fs);
            return dBFS;
        }

        public static uint ConvertDecibelsToReadbackValueType2(double dbfs)
        {
            //Calculate the linear value.
            double value = Math.Pow(10.0, dbfs / 20.0);
            double result = value * (Math.Pow(2.0, 19.0) - 1.0);
            // Convert.ToUInt32 rounds to the nearest integer and throws OverflowException when the
            // result exceeds uint.MaxValue.
            return Convert.ToUInt32(result);
        }

        public static uint ConvertDecibelsTo5_23(double dbfs)
        {
            //Calculate the linear value.
            double fp = Math.Pow(10.0, dbfs / 20.0);
            return ConvertFracTo5_23(fp);
        }

        public static double Convert5_23ToDecibels(uint vol)
        {
            double fp = Convert5_23ToFrac(vol);
            return 20.0 * Math.Log10(fp);
        }

        public static uint ConvertFracTo5_23(double frac)
        {
            uint result = Convert.ToUInt32(frac * Math.Pow(2, 23));
            return result;
        }

        public static double Convert5_23ToFrac(uint fp)
        {
            double value = Convert.ToDouble(fp);
            double frac = value / Math.Pow(2, 23);
            return frac;
        }

        public static uint ConvertFilterCoeffTo5_23(double coeff)
        {
            // Converting through Int32 keeps negative coefficients as two's complement: −0.5
            // becomes −4194304, which is stored as 0xFFC00000.
            return (uint)Convert.ToInt32(coeff * Math.Pow(2, 23));
        }
    }
}
