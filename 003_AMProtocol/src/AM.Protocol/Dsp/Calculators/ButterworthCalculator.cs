/*
 * Computes Butterworth low-pass or high-pass filters of any order as arrays of coefficient sets.
 * Even builds order/2 biquads. Odd builds one first-order section followed by (order-1)/2 biquads.
 * Each pole pair gets a damping of 2·sin((2i-1)·pi/(2·order)), which turns into beta, gamma and
 * alpha and then into normalized coefficients. Both entry points reject the wrong parity with
 * ArgumentException, so the caller must choose by order.
 */
using System;
using System.Collections.Generic;

namespace AM.Protocol.Dsp.Calculators
{
	public static class ButterworthCalculator
	{
		/// <summary>
		/// The design rate is multiplied by this when preventNyquistWarp is set, which shrinks
		/// omega eightfold for the same cutoff.
		/// </summary>
		private const double NYQUIST_WARP_PREVENTION_FACTOR = 8.0;

		/// <summary>
		/// The pole is cos(omega)/(1+sin(omega)). For example, omega = pi/2 gives pole 0 and scale
		/// 0.5. The low-pass gain (1-pole)/2 on both taps yields DC gain 1, and the high-pass gain
		/// (1+pole)/2 with opposite signs yields Nyquist gain 1.
		/// </summary>
		private static SecondOrderCoefficients FirstOrder(double freq, bool isHighPass, double sampleRate, bool preventNyquistWarp)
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
				double omega = 2.0 * Math.PI * freq / designRate;
				double pole = Math.Cos(omega) / (1.0 + Math.Sin(omega));
				double scale = (1.0 + pole) / 2.0;
				result.A0 = 1.0;
				result.A1 = -pole;
				result.A2 = 0.0;
				result.B0 = scale;
				result.B1 = -scale;
				result.B2 = 0.0;
			}
			else
			{
				double omega = 2.0 * Math.PI * freq / designRate;
				double pole = Math.Cos(omega) / (1.0 + Math.Sin(omega));
				double scale = (1.0 - pole) / 2.0;
				result.A0 = 1.0;
				result.A1 = -pole;
				result.A2 = 0.0;
				result.B0 = scale;
				result.B1 = scale;
				result.B2 = 0.0;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		/// <summary>
		/// Order 0 gives an empty array. Sections come out in increasing damping order, from i = 1
		/// up to order/2.
		/// </summary>
		public static SecondOrderCoefficients[] Even(double freq, bool isHighPass, int order, double sampleRate, bool preventNyquistWarp)
		{
			if (order % 2 == 1)
			{
				throw new ArgumentException("ButterworthCalculator::Even::Order is not even.");
			}
			double designRate;
			if (preventNyquistWarp)
			{
				designRate = sampleRate * NYQUIST_WARP_PREVENTION_FACTOR;
			}
			else
			{
				designRate = sampleRate;
			}
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			int sectionCount = order / 2;
			double omega = 2.0 * Math.PI * freq / designRate;
			if (isHighPass)
			{
				for (int i = 1; i <= sectionCount; i++)
				{
					// For order 4 (two sections), damping is 2·sin(pi/8) ≈ 0.765 for i = 1 and
					// 2·sin(3pi/8) ≈ 1.848 for i = 2.
					double damping = 2.0 * Math.Sin((double)(2 * i - 1) * Math.PI / (double)(4 * sectionCount));
					double beta = 0.5 * ((1.0 - 0.5 * damping * Math.Sin(omega)) / (1.0 + 0.5 * damping * Math.Sin(omega)));
					double gamma = (0.5 + beta) * Math.Cos(omega);
					// With B = 2α, -4α, 2α and A = 1, -2γ, 2β, the Nyquist gain is 8α/(1+2γ+2β).
					// That equals 1 because 8α = 2(0.5+β+γ).
					double alpha = (0.5 + beta + gamma) / 4.0;
					SecondOrderCoefficients section = new SecondOrderCoefficients();
					section.B0 = 2.0 * alpha;
					section.B1 = -4.0 * alpha;
					section.B2 = 2.0 * alpha;
					section.A0 = 1.0;
					section.A1 = -(2.0 * gamma);
					section.A2 = 2.0 * beta;
					SecondOrderNormalizer.Normalize(ref section);
					list.Add(section);
				}
			}
			else
			{
				for (int j = 1; j <= sectionCount; j++)
				{
					double damping = 2.0 * Math.Sin((double)(2 * j - 1) * Math.PI / (double)(4 * sectionCount));
					double beta = 0.5 * ((1.0 - 0.5 * damping * Math.Sin(omega)) / (1.0 + 0.5 * damping * Math.Sin(omega)));
					double gamma = (0.5 + beta) * Math.Cos(omega);
					// Here γ is subtracted, so the DC gain 8α/(1-2γ+2β) equals 1 for the low-pass
					// response.
					double alpha = (0.5 + beta - gamma) / 4.0;
					SecondOrderCoefficients section = new SecondOrderCoefficients();
					section.B0 = 2.0 * alpha;
					section.B1 = 4.0 * alpha;
					section.B2 = 2.0 * alpha;
					section.A0 = 1.0;
					section.A1 = -(2.0 * gamma);
					section.A2 = 2.0 * beta;
					SecondOrderNormalizer.Normalize(ref section);
					list.Add(section);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// The first-order section is added first, so array index 0 is always the real pole and the
		/// biquads follow.
		/// </summary>
		public static SecondOrderCoefficients[] Odd(double freq, bool isHighPass, int order, double sampleRate, bool preventNyquistWarp)
		{
			if (order % 2 == 0)
			{
				throw new ArgumentException("ButterworthCalculator::Even::Order is not odd.");
			}
			double designRate;
			if (preventNyquistWarp)
			{
				designRate = sampleRate * NYQUIST_WARP_PREVENTION_FACTOR;
			}
			else
			{
				designRate = sampleRate;
			}
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			int sectionCount = (order - 1) / 2;
			double omega = 2.0 * Math.PI * freq / designRate;
			if (isHighPass)
			{
				list.Add(ButterworthCalculator.FirstOrder(freq, true, sampleRate, preventNyquistWarp));
				for (int i = 1; i <= sectionCount; i++)
				{
					// The denominator 4·(sectionCount+0.5) equals 2·order. For order 3 this gives
					// damping 2·sin(pi/6) = 1.0 for the single biquad.
					double damping = 2.0 * Math.Sin((double)(2 * i - 1) * Math.PI / (4.0 * ((double)sectionCount + 0.5)));
					double beta = 0.5 * ((1.0 - 0.5 * damping * Math.Sin(omega)) / (1.0 + 0.5 * damping * Math.Sin(omega)));
					double gamma = (0.5 + beta) * Math.Cos(omega);
					double alpha = (0.5 + beta + gamma) / 4.0;
					SecondOrderCoefficients section = new SecondOrderCoefficients();
					section.B0 = 2.0 * alpha;
					section.B1 = -4.0 * alpha;
					section.B2 = 2.0 * alpha;
					section.A0 = 1.0;
					section.A1 = -(2.0 * gamma);
					section.A2 = 2.0 * beta;
					SecondOrderNormalizer.Normalize(ref section);
					list.Add(section);
				}
			}
			else
			{
				list.Add(ButterworthCalculator.FirstOrder(freq, false, sampleRate, preventNyquistWarp));
				for (int j = 1; j <= sectionCount; j++)
				{
					double damping = 2.0 * Math.Sin((double)(2 * j - 1) * Math.PI / (4.0 * ((double)sectionCount + 0.5)));
					double beta = 0.5 * ((1.0 - 0.5 * damping * Math.Sin(omega)) / (1.0 + 0.5 * damping * Math.Sin(omega)));
					double gamma = (0.5 + beta) * Math.Cos(omega);
					double alpha = (0.5 + beta - gamma) / 4.0;
					SecondOrderCoefficients section = new SecondOrderCoefficients();
					section.B0 = 2.0 * alpha;
					section.B1 = 4.0 * alpha;
					section.B2 = 2.0 * alpha;
					section.A0 = 1.0;
					section.A1 = -(2.0 * gamma);
					section.A2 = 2.0 * beta;
					SecondOrderNormalizer.Normalize(ref section);
					list.Add(section);
				}
			}
			return list.ToArray();
		}
	}
}
