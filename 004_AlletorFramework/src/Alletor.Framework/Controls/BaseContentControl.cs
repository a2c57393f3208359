/*
 * Base user control that tracks edits and validates its child controls. On load it subscribes
 * recursively to every control's TextChanged, and to Validated on IValidation controls. Any text
 * change then sets the modified flag, and each validation event revalidates that control.
 * Validation walks the control tree, asking each IValidation control to report errors through the
 * shared ErrorProvider.
 */
using System;
using System.Windows.Forms;
using Alletor.Framework.Localisation;
using System.ComponentModel;

namespace Alletor.Framework.Controls
{
    public partial class BaseContentControl : UserControl
    {
        private bool isModified = false;

        public BaseContentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only controls present when the control loads are hooked; the control itself is included,
        /// since recursion starts with it.
        /// </summary>
        private void AttachValidationHandlers(Control parent)
        {
            if (parent is IValidation)
            {
                parent.Validated += new EventHandler(OnControlValidated);
            }

            parent.TextChanged += new EventHandler(OnTextChanged);
            
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                AttachValidationHandlers(parent.Controls[i]);
            }
        }

        /// <summary>
        /// Return the IsModifed flag 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public bool IsModified
        {
            get { return isModified; }
        }

        /// <summary>
        /// Clears the old error first so a control that now passes loses its icon, then lets the
        /// control set a new one.
        /// </summary>
        public virtual void OnControlValidated(object sender, EventArgs e)
        {
            if (sender is IValidation)
            {
                errorProvider.SetError((Control)sender, string.Empty);
                ((IValidation)sender).ValidateControl(errorProvider);
            }
        }

        public virtual void OnClose(CancelEventArgs e)
        {
        }

        /// <summary>
        /// Localises the control tree, then validates every control.
        /// </summary>
        public virtual void OnInitialUpdate()
        {
            WinformsApplication.LocalisationProvider.Localise(this);
            OnValidateControls();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                AttachValidationHandlers(this);
            }
        }

        /// <summary>
        /// Set the IsModified flag to true on TextChanged 
        /// This can be overridden however to cope with other complex outside influences
        /// </summary>
        public virtual void OnTextChanged(object sender, EventArgs e)
        {
            isModified = true;
        }

        public virtual void OnUpdate()
        {
            OnValidateControls();
        }

        /// <summary>
        /// Validates a single control and displays a warning message
        /// if the control fails validation
        /// </summary>
        /// <param name="control">Control to be validated</param>
        public virtual bool OnValidateControl(Control control)
        {
            // Validates the given control and all its descendants, not only the control itself.
            return OnValidateControls(control);
        }

        /// <summary>
        /// Performs full control validation on a document
        /// </summary>
        /// <returns>Overall control validation result</returns>
        public virtual bool OnValidateControls()
        {
            return OnValidateControls(this);
        }

        /// <summary>
        /// Keeps walking after a failure so every control's error icon is refreshed; e.g. two
        /// failing fields both get icons and the result is false.
        /// </summary>
        private bool OnValidateControls(Control parent)
        {
            bool validationResult = true;

            if (parent is IValidation)
            {
                errorProvider.SetError(parent, string.Empty);
                if (!((IValidation)parent).ValidateControl(errorProvider))
                    validationResult = false;
            }

            for (int i = 0; i < parent.Controls.Count; i++)
            {
                if (!OnValidateControls(parent.Controls[i]))
                    validationResult = false;
            }

            return validationResult;
        }

        public virtual bool OnSave()
        {
            return true;
        }

        /// <summary>
        /// With validation on, &amp;&amp; skips OnSave when any control fails, so invalid content
        /// is not saved.
        /// </summary>
        public virtual bool OnSave(bool performValidation)
        {
            if (performValidation)
                return OnValidateControls() && OnSave();

            return OnSave();
        }

        /// <summary>
        /// Walks up the parent chain to the nearest Form; null when the control is not hosted in
        /// one.
        /// </summary>
        protected Form ParentForm
        {
            get
            {
                Control parent = this.Parent;
                while (parent != null)
                {
                    if (parent is Form)
                        break;
                    parent = parent.Parent;
                }

                if (parent != null && parent is Form)
                    return (Form)parent;

                return null;
            }
        }
    }
}
