/*
 * Rules for checking a plain edit input: none, or required.
 */
using System.Windows.Forms;

namespace Alletor.Framework.Controls
{
    public enum EditValidationRule
    {
        None,
        NonNull,
    }
}
