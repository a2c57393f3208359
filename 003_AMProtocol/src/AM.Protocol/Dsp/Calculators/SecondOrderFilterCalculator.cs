using System;

namespace AM.Protocol.Dsp.Calculators
{
	/// <summary>
	/// Biquad coefficients of an EQ filter block (RBJ audio EQ cookbook, bilinear transform),
	/// normalised to A0 = 1, for H(z) = (B0 + B1 z^-1 + B2 z^-2) / (1 + A1 z^-1 + A2 z^-2).
	/// When preventNyquistWarp is set the filter is designed (and its response evaluated) at
	/// 8 times the sample rate, which gives the curve of the analogue prototype for display.
	/// </summary>
	public static class SecondOrderFilterCalculator
	{
		private const double NYQUIST_WARP_PREVENTION_FACTOR = 8.0;

		public static SecondOrderCoefficients Process(FilterBlock filter, double sampleRate, bool preventNyquistWarp)
		{
			if (filter.Bypass)
			{
				return SecondOrderFilterCalculator.Unity();
			}
			// The Butterworth types return before QFactor and Gain are read. Index 0 is their only
			// section.
			switch (filter.EqType)
			{
				case FilterBlock.GeneralFilterType.ButterworthLow1:
					return ButterworthCalculator.Odd(filter.Frequency, false, 1, sampleRate, preventNyquistWarp)[0];
				case FilterBlock.GeneralFilterType.ButterworthHigh1:
					return ButterworthCalculator.Odd(filter.Frequency, true, 1, sampleRate, preventNyquistWarp)[0];
				case FilterBlock.GeneralFilterType.ButterworthLow2:
					return ButterworthCalculator.Even(filter.Frequency, false, 2, sampleRate, preventNyquistWarp)[0];
				case FilterBlock.GeneralFilterType.ButterworthHigh2:
					return ButterworthCalculator.Even(filter.Frequency, true, 2, sampleRate, preventNyquistWarp)[0];
			}

			double w0 = 2.0 * Math.PI * filter.Frequency / SecondOrderFilterCalculator.DesignSampleRate(sampleRate, preventNyquistWarp);
			double cos = Math.Cos(w0);
			// A QFactor of zero makes alpha infinite.
			double alpha = Math.Sin(w0) / (2.0 * filter.QFactor);
			// Example: a Gain of 12 dB gives a ≈ 1.995 and a * a ≈ 3.98, which is +12 dB. A Gain
			// of 0 gives a = 1, and then Bell and all four shelves reduce to unity.
			double a = Math.Pow(10.0, filter.Gain / 40.0);	// amplitude at the centre of a bell: a * a
			double sqrtA = Math.Sqrt(a);
			double k = Math.Tan(w0 / 2.0);						// prewarped corner of the first order shelves
			SecondOrderCoefficients result = new SecondOrderCoefficients();
			switch (filter.EqType)
			{
				case FilterBlock.GeneralFilterType.Bell:
					result.B0 = 1.0 + alpha * a;
					result.B1 = -2.0 * cos;
					result.B2 = 1.0 - alpha * a;
					result.A0 = 1.0 + alpha / a;
					result.A1 = -2.0 * cos;
					result.A2 = 1.0 - alpha / a;
					break;
				// Notch and AllPass2 ignore Gain. At the centre frequency the notch numerator is
				// zero, so MagnitudeDb returns negative infinity there.
				case FilterBlock.GeneralFilterType.Notch:
					result.B0 = 1.0;
					result.B1 = -2.0 * cos;
					result.B2 = 1.0;
					result.A0 = 1.0 + alpha;
					result.A1 = -2.0 * cos;
					result.A2 = 1.0 - alpha;
					break;
				case FilterBlock.GeneralFilterType.AllPass2:
					result.B0 = 1.0 - alpha;
					result.B1 = -2.0 * cos;
					result.B2 = 1.0 + alpha;
					result.A0 = 1.0 + alpha;
					result.A1 = -2.0 * cos;
					result.A2 = 1.0 - alpha;
					break;
				// First order shelves leave B2 and A2 at zero.
				case FilterBlock.GeneralFilterType.ShelvingLow1:
					// H(s) = (s + wc.sqrt(G)) / (s + wc/sqrt(G)), G = a * a: gain G at DC, sqrt(G) at the corner
					result.B0 = 1.0 + k * a;
					result.B1 = k * a - 1.0;
					result.A0 = 1.0 + k / a;
					result.A1 = k / a - 1.0;
					break;
				case FilterBlock.GeneralFilterType.ShelvingHigh1:
					// H(s) = G (s + wc/sqrt(G)) / (s + wc.sqrt(G)): gain G at high frequencies, sqrt(G) at the corner
					result.B0 = a * a * (1.0 + k / a);
					result.B1 = a * a * (k / a - 1.0);
					result.A0 = 1.0 + k * a;
					result.A1 = k * a - 1.0;
					break;
				case FilterBlock.GeneralFilterType.ShelvingLow2:
					result.B0 = a * ((a + 1.0) - (a - 1.0) * cos + 2.0 * sqrtA * alpha);
					result.B1 = 2.0 * a * ((a - 1.0) - (a + 1.0) * cos);
					result.B2 = a * ((a + 1.0) - (a - 1.0) * cos - 2.0 * sqrtA * alpha);
					result.A0 = (a + 1.0) + (a - 1.0) * cos + 2.0 * sqrtA * alpha;
					result.A1 = -2.0 * ((a - 1.0) + (a + 1.0) * cos);
					result.A2 = (a + 1.0) + (a - 1.0) * cos - 2.0 * sqrtA * alpha;
					break;
				case FilterBlock.GeneralFilterType.ShelvingHigh2:
					result.B0 = a * ((a + 1.0) + (a - 1.0) * cos + 2.0 * sqrtA * alpha);
					result.B1 = -2.0 * a * ((a - 1.0) + (a + 1.0) * cos);
					result.B2 = a * ((a + 1.0) + (a - 1.0) * cos - 2.0 * sqrtA * alpha);
					result.A0 = (a + 1.0) - (a - 1.0) * cos + 2.0 * sqrtA * alpha;
					result.A1 = 2.0 * ((a - 1.0) - (a + 1.0) * cos);
					result.A2 = (a + 1.0) - (a - 1.0) * cos - 2.0 * sqrtA * alpha;
					break;
				default:
					throw new ArgumentException("SecondOrderFilterCalculator::Process::Unknown filter type.");
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		/// <summary>
		/// Fills outDb[i] with the gain in decibels of the filter at freqsHz[i].
		/// </summary>
		public static void MagnitudeResponse(double[] freqsHz, double[] outDb, SecondOrderCoefficients coefficients, double sampleRate, bool preventNyquistWarp)
		{
			for (int i = 0; i < freqsHz.Length && i < outDb.Length; i++)
			{
				outDb[i] = SecondOrderFilterCalculator.MagnitudeDb(coefficients, freqsHz[i], sampleRate, preventNyquistWarp);
			}
		}

		/// <summary>
		/// Gain in decibels of one section at one frequency: 20.log10 |H(e^jw)|.
		/// </summary>
		internal static double MagnitudeDb(SecondOrderCoefficients c, double freq, double sampleRate, bool preventNyquistWarp)
		{
			double w = 2.0 * Math.PI * freq / SecondOrderFilterCalculator.DesignSampleRate(sampleRate, preventNyquistWarp);
			double cos1 = Math.Cos(w);
			double sin1 = Math.Sin(w);
			double cos2 = Math.Cos(2.0 * w);
			double sin2 = Math.Sin(2.0 * w);
			double numRe = c.B0 + c.B1 * cos1 + c.B2 * cos2;
			double numIm = -(c.B1 * sin1 + c.B2 * sin2);
			double denRe = c.A0 + c.A1 * cos1 + c.A2 * cos2;
			double denIm = -(c.A1 * sin1 + c.A2 * sin2);
			// Taking 10 log10 of the squared magnitude equals 20 log10 |H|. A0 takes part in the
			// sum, so unnormalised sections also give correct values.
			return 10.0 * Math.Log10((numRe * numRe + numIm * numIm) / (denRe * denRe + denIm * denIm));
		}

		/// <summary>
		/// A section that passes the signal unchanged.
		/// </summary>
		internal static SecondOrderCoefficients Unity()
		{
			// Every other coefficient keeps its default of zero, so H(z) = 1.
			SecondOrderCoefficients result = new SecondOrderCoefficients();
			result.A0 = 1.0;
			result.B0 = 1.0;
			return result;
		}

		/// <summary>
		/// Design and evaluation share this factor. For example, 48000 Hz becomes 384000 Hz.
		/// </summary>
		private static double DesignSampleRate(double sampleRate, bool preventNyquistWarp)
		{
			if (preventNyquistWarp)
			{
				return sampleRate * NYQUIST_WARP_PREVENTION_FACTOR;
			}
			return sampleRate;
		}
	}
}
