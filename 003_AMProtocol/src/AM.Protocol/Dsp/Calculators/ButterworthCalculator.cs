using System;
using System.Collections.Generic;

namespace AM.Protocol.Dsp.Calculators
{
	public static class ButterworthCalculator
	{
		private const double NYQUIST_WARP_PREVENTION_FACTOR = 8.0;

		private static SecondOrderCoefficients FirstOrder(double freq, bool isHighPass, double sampleRate, bool preventNyquistWarp)
		{
			SecondOrderCoefficients result = new SecondOrderCoefficients();
			double num;
			if (preventNyquistWarp)
			{
				num = sampleRate * 8.0;
			}
			else
			{
				num = sampleRate;
			}
			if (isHighPass)
			{
				double num2 = 6.2831853071795862 * freq / num;
				double num3 = Math.Cos(num2) / (1.0 + Math.Sin(num2));
				double num4 = (1.0 + num3) / 2.0;
				result.A0 = 1.0;
				result.A1 = -num3;
				result.A2 = 0.0;
				result.B0 = num4;
				result.B1 = -num4;
				result.B2 = 0.0;
			}
			else
			{
				double num2 = 6.2831853071795862 * freq / num;
				double num3 = Math.Cos(num2) / (1.0 + Math.Sin(num2));
				double num4 = (1.0 - num3) / 2.0;
				result.A0 = 1.0;
				result.A1 = -num3;
				result.A2 = 0.0;
				result.B0 = num4;
				result.B1 = num4;
				result.B2 = 0.0;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		public static SecondOrderCoefficients[] Even(double freq, bool isHighPass, int order, double sampleRate, bool preventNyquistWarp)
		{
			if (order % 2 == 1)
			{
				throw new ArgumentException("ButterworthCalculator::Even::Order is not even.");
			}
			double num;
			if (preventNyquistWarp)
			{
				num = sampleRate * 8.0;
			}
			else
			{
				num = sampleRate;
			}
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			int num2 = order / 2;
			double num3 = 6.2831853071795862 * freq / num;
			if (isHighPass)
			{
				for (int i = 1; i <= num2; i++)
				{
					double num4 = 2.0 * Math.Sin((double)(2 * i - 1) * 3.1415926535897931 / (double)(4 * num2));
					double num5 = 0.5 * ((1.0 - 0.5 * num4 * Math.Sin(num3)) / (1.0 + 0.5 * num4 * Math.Sin(num3)));
					double num6 = (0.5 + num5) * Math.Cos(num3);
					double num7 = (0.5 + num5 + num6) / 4.0;
					SecondOrderCoefficients secondOrderCoefficients = new SecondOrderCoefficients();
					secondOrderCoefficients.B0 = 2.0 * num7;
					secondOrderCoefficients.B1 = -4.0 * num7;
					secondOrderCoefficients.B2 = 2.0 * num7;
					secondOrderCoefficients.A0 = 1.0;
					secondOrderCoefficients.A1 = -(2.0 * num6);
					secondOrderCoefficients.A2 = 2.0 * num5;
					SecondOrderNormalizer.Normalize(ref secondOrderCoefficients);
					list.Add(secondOrderCoefficients);
				}
			}
			else
			{
				for (int j = 1; j <= num2; j++)
				{
					double num8 = 2.0 * Math.Sin((double)(2 * j - 1) * 3.1415926535897931 / (double)(4 * num2));
					double num9 = 0.5 * ((1.0 - 0.5 * num8 * Math.Sin(num3)) / (1.0 + 0.5 * num8 * Math.Sin(num3)));
					double num10 = (0.5 + num9) * Math.Cos(num3);
					double num11 = (0.5 + num9 - num10) / 4.0;
					SecondOrderCoefficients secondOrderCoefficients = new SecondOrderCoefficients();
					secondOrderCoefficients.B0 = 2.0 * num11;
					secondOrderCoefficients.B1 = 4.0 * num11;
					secondOrderCoefficients.B2 = 2.0 * num11;
					secondOrderCoefficients.A0 = 1.0;
					secondOrderCoefficients.A1 = -(2.0 * num10);
					secondOrderCoefficients.A2 = 2.0 * num9;
					SecondOrderNormalizer.Normalize(ref secondOrderCoefficients);
					list.Add(secondOrderCoefficients);
				}
			}
			return list.ToArray();
		}

		public static SecondOrderCoefficients[] Odd(double freq, bool isHighPass, int order, double sampleRate, bool preventNyquistWarp)
		{
			if (order % 2 == 0)
			{
				throw new ArgumentException("ButterworthCalculator::Even::Order is not odd.");
			}
			double num;
			if (preventNyquistWarp)
			{
				num = sampleRate * 8.0;
			}
			else
			{
				num = sampleRate;
			}
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			int num2 = (order - 1) / 2;
			double num3 = 6.2831853071795862 * freq / num;
			if (isHighPass)
			{
				list.Add(ButterworthCalculator.FirstOrder(freq, true, sampleRate, preventNyquistWarp));
				for (int i = 1; i <= num2; i++)
				{
					double num4 = 2.0 * Math.Sin((double)(2 * i - 1) * 3.1415926535897931 / (double)(4.0 * ((double)num2 + 0.5)));
					double num5 = 0.5 * ((1.0 - 0.5 * num4 * Math.Sin(num3)) / (1.0 + 0.5 * num4 * Math.Sin(num3)));
					double num6 = (0.5 + num5) * Math.Cos(num3);
					double num7 = (0.5 + num5 + num6) / 4.0;
					SecondOrderCoefficients secondOrderCoefficients = new SecondOrderCoefficients();
					secondOrderCoefficients.B0 = 2.0 * num7;
					secondOrderCoefficients.B1 = -4.0 * num7;
					secondOrderCoefficients.B2 = 2.0 * num7;
					secondOrderCoefficients.A0 = 1.0;
					secondOrderCoefficients.A1 = -(2.0 * num6);
					secondOrderCoefficients.A2 = 2.0 * num5;
					SecondOrderNormalizer.Normalize(ref secondOrderCoefficients);
					list.Add(secondOrderCoefficients);
				}
			}
			else
			{
				list.Add(ButterworthCalculator.FirstOrder(freq, false, sampleRate, preventNyquistWarp));
				for (int j = 1; j <= num2; j++)
				{
					double num8 = 2.0 * Math.Sin((double)(2 * j - 1) * 3.1415926535897931 / (double)(4.0 * ((double)num2 + 0.5)));
					double num9 = 0.5 * ((1.0 - 0.5 * num8 * Math.Sin(num3)) / (1.0 + 0.5 * num8 * Math.Sin(num3)));
					double num10 = (0.5 + num9) * Math.Cos(num3);
					double num11 = (0.5 + num9 - num10) / 4.0;
					SecondOrderCoefficients secondOrderCoefficients = new SecondOrderCoefficients();
					secondOrderCoefficients.B0 = 2.0 * num11;
					secondOrderCoefficients.B1 = 4.0 * num11;
					secondOrderCoefficients.B2 = 2.0 * num11;
					secondOrderCoefficients.A0 = 1.0;
					secondOrderCoefficients.A1 = -(2.0 * num10);
					secondOrderCoefficients.A2 = 2.0 * num9;
					SecondOrderNormalizer.Normalize(ref secondOrderCoefficients);
					list.Add(secondOrderCoefficients);
				}
			}
			return list.ToArray();
		}
	}
}
