/*
 * Turns a crossover block into the biquad sections the device runs in cascade, and sums their
 * responses for plotting. Process picks the calculator and order from the block's filter type, and
 * a Linkwitz-Riley type asks for the same Butterworth sections twice. MagnitudeResponse must get
 * the same sample rate and preventNyquistWarp flag that Process used, because each section's gain
 * is evaluated at the design rate that flag selects.
 */
using System;
using System.Collections.Generic;

namespace AM.Protocol.Dsp.Calculators
{
	/// <summary>
	/// Cascaded biquad sections (1 or 2) of a crossover block, normalised to A0 = 1.
	/// Linkwitz-Riley filters are two identical Butterworth filters of half the order in cascade.
	/// </summary>
	public static class CrossoverFilterCalculator
	{
		public static SecondOrderCoefficients[] Process(CrossoverBlock crossover, double sampleRate, bool preventNyquistWarp)
		{
			// A bypassed block still yields one section, a unity pass-through, so the device is
			// still sent a section that leaves the signal unchanged.
			if (crossover.Bypass)
			{
				return new SecondOrderCoefficients[] { SecondOrderFilterCalculator.Unity() };
			}
			double freq = crossover.Frequency;
			bool isHighPass = crossover.EqPassType == CrossoverBlock.CrossoverFilterPassType.HighPass;
			List<SecondOrderCoefficients> list = new List<SecondOrderCoefficients>();
			switch (crossover.EqType)
			{
				case CrossoverBlock.CrossoverFilterType.Butterworth1:
					list.AddRange(ButterworthCalculator.Odd(freq, isHighPass, 1, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Butterworth2:
					list.AddRange(ButterworthCalculator.Even(freq, isHighPass, 2, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Butterworth3:
					list.AddRange(ButterworthCalculator.Odd(freq, isHighPass, 3, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Butterworth4:
					list.AddRange(ButterworthCalculator.Even(freq, isHighPass, 4, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Bessel2:
					list.AddRange(BesselCalculator.Process(freq, isHighPass, 2, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Bessel3:
					list.AddRange(BesselCalculator.Process(freq, isHighPass, 3, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.Bessel4:
					list.AddRange(BesselCalculator.Process(freq, isHighPass, 4, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.LinkwitzRiley2:
					// Linkwitz-Riley 2 is two first-order Butterworth sections at the same
					// frequency, which together give a second-order slope.
					list.AddRange(ButterworthCalculator.Odd(freq, isHighPass, 1, sampleRate, preventNyquistWarp));
					list.AddRange(ButterworthCalculator.Odd(freq, isHighPass, 1, sampleRate, preventNyquistWarp));
					break;
				case CrossoverBlock.CrossoverFilterType.LinkwitzRiley4:
					list.AddRange(ButterworthCalculator.Even(freq, isHighPass, 2, sampleRate, preventNyquistWarp));
					list.AddRange(ButterworthCalculator.Even(freq, isHighPass, 2, sampleRate, preventNyquistWarp));
					break;
				default:
					// Any EqType value outside these cases throws instead of returning an empty
					// list.
					throw new ArgumentException("CrossoverFilterCalculator::Process::Unknown filter type.");
			}
			return list.ToArray();
		}

		/// <summary>
		/// Fills outDb[i] with the gain in decibels of the cascaded sections at freqsHz[i].
		/// </summary>
		public static void MagnitudeResponse(double[] freqsHz, double[] outDb, SecondOrderCoefficients[] coefficients, double sampleRate, bool preventNyquistWarp)
		{
			// The loop stops at the shorter of the two arrays, so extra entries in either array
			// are left untouched.
			for (int i = 0; i < freqsHz.Length && i < outDb.Length; i++)
			{
				double db = 0.0;
				// Cascaded sections multiply their gains, so their decibel values add: two
				// sections each at -3 dB give -6 dB. With no sections the result is 0 dB.
				foreach (SecondOrderCoefficients c in coefficients)
				{
					db += SecondOrderFilterCalculator.MagnitudeDb(c, freqsHz[i], sampleRate, preventNyquistWarp);
				}
				outDb[i] = db;
			}
		}
	}
}
