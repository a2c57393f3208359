using System;
using System.Collections.Generic;

namespace AM.Protocol.Dsp.Calculators
{
	public static class BesselCalculator
	{
		private const double NYQUIST_WARP_PREVENTION_FACTOR = 8.0;

		private static SecondOrderCoefficients FirstOrder(double freq, double alpha, bool isHighPass, double sampleRate, bool preventNyquistWarp)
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
				double num2 = Math.Tan(freq * (3.1415926535897931 / num)) / alpha;
				result.A0 = 1.0 + num2;
				result.A1 = num2 - 1.0;
				result.A2 = 0.0;
				result.B0 = 1.0;
				result.B1 = -1.0;
				result.B2 = 0.0;
			}
			else
			{
				double num2 = Math.Tan(freq * (3.1415926535897931 / num)) * alpha;
				result.A0 = 1.0 + num2;
				result.A1 = num2 - 1.0;
				result.A2 = 0.0;
				result.B0 = num2;
				result.B1 = num2;
				result.B2 = 0.0;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

		private static SecondOrderCoefficients SecondOrder(double freq, double alpha, double q, bool isHighPass, double sampleRate, bool preventNyquistWarp)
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
				double num2 = Math.Tan(freq * (3.1415926535897931 / num)) / alpha;
				double num3 = num2 * num2;
				double num4 = num2 / q;
				result.A0 = 1.0 + num4 + num3;
				result.A1 = 2.0 * num3 - 2.0;
				result.A2 = 1.0 - num4 + num3;
				result.B0 = 1.0;
				result.B1 = -2.0;
				result.B2 = 1.0;
			}
			else
			{
				double num2 = Math.Tan(freq * (3.1415926535897931 / num)) * alpha;
				double num3 = num2 * num2;
				double num4 = num2 / q;
				result.A0 = 1.0 + num4 + num3;
				result.A1 = 2.0 * num3 - 2.0;
				result.A2 = 1.0 - num4 + num3;
				result.B0 = num3;
				result.B1 = 2.0 * num3;
				result.B2 = num3;
			}
			SecondOrderNormalizer.Normalize(ref result);
			return result;
		}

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
