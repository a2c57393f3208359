/*
 * Divides every coefficient of a section by A0, making A0 equal 1.
 */
namespace AM.Protocol.Dsp.Calculators
{
	public static class SecondOrderNormalizer
	{
		public static void Normalize(ref SecondOrderCoefficients c)
		{
			if (c.A0 != 0.0)
			{
				c.A1 /= c.A0;
				c.A2 /= c.A0;
				c.B0 /= c.A0;
				c.B1 /= c.A0;
				c.B2 /= c.A0;
				// A0 is set last because each division above still reads the old value. A zero A0
				// skips the whole block and leaves the set unchanged.
				c.A0 = 1.0;
			}
		}
	}
}
