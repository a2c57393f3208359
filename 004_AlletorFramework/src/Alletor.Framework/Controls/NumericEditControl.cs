/*
 * Text box control that holds a number and checks it against one of several rules when the form
 * validates it. NumericValue parses and formats Text with the current culture. ValidateControl
 * runs the base checks, then the empty-text check, then parsing and finally IsValid, and it stops
 * at the first failure and puts that failure's message on the ErrorProvider. The dependent-field
 * rules compare the value with another NumericEditControl found by name under the same parent.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Alletor.Framework.Localisation;

namespace Alletor.Framework.Controls
{
    /// <summary>
    /// Edit control for a numeric value with its common validation rules
    /// </summary>
    public class NumericEditControl : BaseEditControl
    {
        protected NumericValidationRule numericValidationRule;
        /// <summary>
        /// Sets the digits after the decimal point used when NumericValue is set. It does not limit
        /// what the user may type.
        /// </summary>
        protected int decimalPlaces = 0;
        /// <summary>
        /// MinValue and MaxValue are both inclusive and both start at 0, so BetweenMinAndMax
        /// accepts only 0 until they are set.
        /// </summary>
        protected double minValue = 0;
        protected double maxValue = 0;
        protected string dependentField = string.Empty;

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Validation rule to apply to the control at runtime.")]
        public virtual NumericValidationRule ValidationRule
        {
            get { return numericValidationRule; }
            set { numericValidationRule = value; }
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Number of decimal places shown for the value.")]
        public virtual int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Lowest value permitted by the BetweenMinAndMax rule.")]
        public virtual double MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Highest value permitted by the BetweenMinAndMax rule.")]
        public virtual double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Name of the sibling NumericEditControl compared by the DependentField rules.")]
        public virtual string DependentField
        {
            get { return dependentField; }
            set { dependentField = value; }
        }

        /// <summary>
        /// The value of the Text, formatted with DecimalPlaces; 0 when the Text is not a number
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public virtual double NumericValue
        {
            get
            {
                double value;
                // A Text that doesn't parse reads as 0, the same as a Text of "0". Only
                // ValidateControl tells the two apart.
                return TryParse(this.Text, out value) ? value : 0;
            }
            // Setting rounds to decimalPlaces: with 2 places, setting 3.14159 stores "3.14", and
            // reading it back gives 3.14.
            set { this.Text = value.ToString("F" + decimalPlaces, CultureInfo.CurrentCulture); }
        }

        private static bool TryParse(string text, out double value)
        {
            // NumberStyles.Number allows a sign, group separators and a decimal point in the
            // current culture, but no exponent or currency symbol.
            return double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
        }

        public override bool ValidateControl(ErrorProvider errorProvider)
        {
            if (!base.ValidateControl(errorProvider))
                return false;

            // Every rule except NonNull accepts an empty Text, so range and comparison rules only
            // apply once something has been typed.
            if (string.IsNullOrEmpty(this.Text))
            {
                if (numericValidationRule != NumericValidationRule.NonNull)
                    return true;

                errorProvider.SetError(this, string.Format(Strings.IdFieldRequired, fieldName));
                return false;
            }

            double value;
            if (!TryParse(this.Text, out value))
            {
                errorProvider.SetError(this, string.Format(Strings.IdFieldNotNumeric, fieldName));
                return false;
            }

            if (!IsValid(value))
            {
                errorProvider.SetError(this, string.Format(Strings.IdFieldInvalidValue, this.Text, fieldName));
                return false;
            }
            return true;
        }

        private bool IsValid(double value)
        {
            // Rules not listed here, NonNull included, accept any number that parsed.
            switch (numericValidationRule)
            {
                case NumericValidationRule.NonNegative:
                    return value >= 0;
                case NumericValidationRule.BetweenMinAndMax:
                    return value >= minValue && value <= maxValue;
                case NumericValidationRule.GreaterThanZero:
                    return value > 0;
                case NumericValidationRule.EqualToZero:
                    // The comparison is exact, so a typed 0.001 fails.
                    return value == 0;
                case NumericValidationRule.GreaterThanDependentField:
                    return value > DependentValue();
                case NumericValidationRule.GreaterThanOrEqualToDependentField:
                    return value >= DependentValue();
                case NumericValidationRule.LessThanDependentField:
                    return value < DependentValue();
                case NumericValidationRule.LessThanOrEqualToDependentField:
                    return value <= DependentValue();
            }
            return true;
        }

        private double DependentValue()
        {
            // Searches the parent's controls and their children by Name and uses the first match.
            // When no match is found, the value is compared with 0, and a dependent field whose
            // Text isn't a number also counts as 0.
            Control[] found = Parent.Controls.Find(dependentField, true);
            return found.Length > 0 ? ((NumericEditControl)found[0]).NumericValue : 0;
        }
    }
}
