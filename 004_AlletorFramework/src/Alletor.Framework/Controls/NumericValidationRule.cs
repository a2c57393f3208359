/*
 * Rules for checking a numeric input: required, sign, range, zero, or compared with another field.
 */
namespace Alletor.Framework.Controls
{
    public enum NumericValidationRule
    {
        None,
        NonNull,
        NonNegative,
        BetweenMinAndMax,
        GreaterThanZero,
        GreaterThanDependentField,
        GreaterThanOrEqualToDependentField,
        LessThanDependentField,
        LessThanOrEqualToDependentField,
        EqualToZero
    }
}
