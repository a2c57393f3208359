/*
 * Text boxes that validate themselves: a required box with empty text sets a field-required error
 * on the supplied ErrorProvider and fails. EditControl adds a NonNull rule that applies the same
 * empty-text check after the base one. Pressing Return raises Validated, which lets a containing
 * BaseContentControl revalidate the box at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework.Localisation;

namespace Alletor.Framework.Controls
{
    public class BaseEditControl : TextBox, IValidation
    {
        internal const string DESIGNER_CATEGORY = "Alletor.Framework";

        protected bool editable = true;
        protected bool required = false;
        /// <summary>
        /// Inserted into the required-field message; empty by default.
        /// </summary>
        protected string fieldName = string.Empty;

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Either permits editing of the Textbox value or disables editing. Validation is not applied to non-editable controls.")]
        public virtual bool Editable
        {
            get { return editable; }
            // Keeps ReadOnly the inverse of Editable.
            set {
                editable = value; 
                this.ReadOnly = !value;
            }
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Description of field used when applying any validation rules for the control.")]
        public virtual string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Calls OnValidated directly, raising Validated without a Validating pass or focus
            // change.
            if (e.KeyCode == Keys.Return)
                this.OnValidated(EventArgs.Empty);

            base.OnKeyUp(e);
        }

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Field is to be considered mandatory when applying rule validations.")]
        public virtual bool Required
        {
            get { return required; }
            set { required = value; }
        }

        /// <summary>
        /// Empty means null or zero-length Text, so whitespace passes; the error text is
        /// IdFieldRequired formatted with FieldName.
        /// </summary>
        public virtual bool ValidateControl(ErrorProvider errorProvider)
        {
            if (required && string.IsNullOrEmpty(this.Text))
            {
                errorProvider.SetError(this, string.Format(Strings.IdFieldRequired, fieldName));
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Base edit control with his common validation rules
    /// </summary>
    public class EditControl : BaseEditControl
    {
        protected EditValidationRule editValidationRule;

        [Category(DESIGNER_CATEGORY),
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description("Validation rule to apply to the control at runtime.")]
        public virtual EditValidationRule ValidationRule
        {
            get { return editValidationRule; }
            set
            {
                editValidationRule = value;
            }
        }

        /// <summary>
        /// A base failure returns at once, so only one error message is set; NonNull repeats the
        /// required check for boxes not marked Required.
        /// </summary>
        public override bool ValidateControl(ErrorProvider errorProvider)
        {
            if (!base.ValidateControl(errorProvider))
                return false;

            if (editValidationRule == EditValidationRule.NonNull && 
                string.IsNullOrEmpty(this.Text))
            {
                errorProvider.SetError(this, string.Format(Strings.IdFieldRequired, fieldName));
                return false;
            }
            return true;
        }
    }
}
