/*
 * Computes Bessel low-pass or high-pass filters of order 2, 3 or 4 as a cascade of one or two
 * coefficient sets. Process picks fixed per-order alpha and Q constants. It then builds
 * first-order and/or second-order sections from a tangent-prewarped cutoff, k = tan(pi·f/rate).
 * Each section is normalized so A0 is 1 before it is returned in cascade order.
 */
using System;
using System.Collections.Generic;

namespace AM.Protocol.Dsp.Calculators
{
	public static class BesselCalculator
	{
		/// <summary>
		/// The design rate is the sample rate times this when preventNyquistWarp is set. For
		/// example, 48000 Hz becomes 384000, so a 1000 Hz cutoff uses tan(pi·1000/384000) instead
		/// of tan(pi·1000/48000).
		/// </summary>
		private const double NYQUIST_WARP_PREVENTION_FACTOR = 8.0;

		/// <summary>
		/// Alpha scales k: it is multiplied for low-pass and divided for high-pass. Low-pass
		/// numerator k,k gives DC gain 2k/2k = 1. High-pass numerator 1,-1 puts a zero at DC, and
		/// the gain at Nyquist is 2/((1+k)-(k-1)) = 1.
		/// </summary>
		private static SecondOrderCoefficients FirstOrder(double freq, double alpha, bool isHighPass, double sampleRate, bool preventNyquistWarp)
		{
			SecondOrderCoefficients result = new SecondOrderCoefficients();
			double designRate;
			if (preventNyquistWarp)
			{
				designRate = sampleRate * NYQUIST_WARP_PREVENTION_FACTOR;
			}
			else
			{
				designRate = sampleRate;
			}
			if (isHighPass)
			{
				double k = Math.Tan(freq * (Math.PI / designRate)) / alpha;
				result.A0 = 1.0 + k;
				result.A1 = k - 1.0;
				result.A2 = 0.0;
				result.B0 = 1.0;
				result.B1 = -1.0;
				result.B2 = 0.0;
			}
			else
			{
				double k = Math.Tan(freq * (Math.PI / designRate)) * alpha;
				result.A0 = 1.0 + k;
				result.A1 = k - 1.0;
				result.A2 = 0.0;
				result.B0 = k;
				result.B1 = k;
				result.B2 = 0.0;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		/// <summary>
		/// Same k as the first-order case, with k/q setting damping. The low-pass DC gain is
		/// 4k²/(A0+A1+A2) = 4k²/4k² = 1. The high-pass Nyquist gain is 4/(A0-A1+A2) = 4/4 = 1.
		/// </summary>
		private static SecondOrderCoefficients SecondOrder(double freq, double alpha, double q, bool isHighPass, double sampleRate, bool preventNyquistWarp)
		{
			SecondOrderCoefficients result = new SecondOrderCoefficients();
			double designRate;
			if (preventNyquistWarp)
			{
				designRate = sampleRate * NYQUIST_WARP_PREVENTION_FACTOR;
			}
			else
			{
				designRate = sampleRate;
			}
			if (isHighPass)
			{
				double k = Math.Tan(freq * (Math.PI / designRate)) / alpha;
				double kSquared = k * k;
				double kOverQ = k / q;
				result.A0 = 1.0 + kOverQ + kSquared;
				result.A1 = 2.0 * kSquared - 2.0;
				result.A2 = 1.0 - kOverQ + kSquared;
				result.B0 = 1.0;
				result.B1 = -2.0;
				result.B2 = 1.0;
			}
			else
			{
				double k = Math.Tan(freq * (Math.PI / designRate)) * alpha;
				double kSquared = k * k;
				double kOverQ = k / q;
				result.A0 = 1.0 + kOverQ + kSquared;
				result.A1 = 2.0 * kSquared - 2.0;
				result.A2 = 1.0 - kOverQ + kSquared;
				result.B0 = kSquared;
				result.B1 = 2.0 * kSquared;
				result.B2 = kSquared;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		/// <summary>
		/// Order 2 yields one biquad, order 3 yields a first-order section then a biquad, and order
		/// 4 yields two biquads. Any other order throws ArgumentException, so callers must stay
		/// within 2 to 4.
		/// </summary>
		public static SecondOrderCoefficients[] Process(double freq, bool isHighPass, int order, double sampleRate, bool preventNyquistWarp)
		{
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			switch (order)
			{
				case 2:
					list.Add(BesselCalculator.SecondOrder(freq, 1.0, 0.5773502692, isHighPass, sampleRate, preventNyquistWarp));
					break;
				case 3:
					list.Add(BesselCalculator.FirstOrder(freq, 0.9375044628, isHighPass, sampleRate, preventNyquistWarp));
					list.Add(BesselCalculator.SecondOrder(freq, 1.023621594, 0.6907282598, isHighPass, sampleRate, preventNyquistWarp));
					break;
				case 4:
					list.Add(BesselCalculator.SecondOrder(freq, 0.932877433, 0.522208208, isHighPass, sampleRate, preventNyquistWarp));
					list.Add(BesselCalculator.SecondOrder(freq, 1.046118213, 0.8051365672, isHighPass, sampleRate, preventNyquistWarp));
					break;
				default:
					throw new ArgumentException("BesselCalculator::Process:Order is out of range.");
			}
			return list.ToArray();
		}
	}
}
