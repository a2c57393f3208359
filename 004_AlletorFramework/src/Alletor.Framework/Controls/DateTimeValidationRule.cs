/*
 * Rules for checking a date-time input: required, or ordered against today or another field.
 */
using System.Windows.Forms;

namespace Alletor.Framework.Controls
{
    public enum DateTimeValidationRule
    {
        None,
        NonNull,
        AfterDependentField,
        AfterOrEqualToDependentField,
        AfterToday,
        AfterOrEqualToToday,
        BeforeDependentField,
        BeforeOrEqualToDependentField,
        BeforeToday,
        BeforeOrEqualToToday
    }
}
