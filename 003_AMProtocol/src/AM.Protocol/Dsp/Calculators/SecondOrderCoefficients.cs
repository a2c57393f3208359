namespace AM.Protocol.Dsp.Calculators {

    /// <summary>
    /// A value type: assigning or passing it copies all six coefficients, so edits to one copy
    /// never reach a filter holding another. Unset fields are zero.
    /// </summary>
    public struct SecondOrderCoefficients {

        /// <summary>
        /// Coefficient to the output of the filter [y(n)]
        /// </summary>
        public double A0;

        /// <summary>
        /// Coefficient to the output of the filter delayed by one sample [y(n-1)]
        /// </summary>
        public double A1;

        /// <summary>
        /// Coefficient to the output of the filter delayed by two samples [y(n-2)]
        /// </summary>
        public double A2;

        /// <summary>
        /// Coefficient to the input of the filter [x(n)]
        /// </summary>
        public double B0;

        /// <summary>
        /// Coefficient to the input of the filter delayed by one sample [x(n-1)]
        /// </summary>
        public double B1;

        /// <summary>
        /// Coefficient to the input of the filter delayed by two samples [x(n-2)]
        /// </summary>
        public double B2;

    }
}
