/*
 * Imitates a drop-down list from a read-only EditControl, a picture-box button and a ListBox that
 * is not a child of this control but is added to the parent's Controls on the first button click,
 * so it can draw outside this control's bounds. The button toggles the list, placed under the edit
 * box or above it when it would run off the parent. Choosing, pressing Enter or leaving the list
 * copies the selected item's text into the edit box and hides the list. Items, SelectedIndex and
 * SelectedItem pass straight through to the ListBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Controls;

namespace AM.Gui.Controls
{
    public class ComboBoxControl : UserControl, IValidation
    {
        /// <summary>
        /// Pixels OnSizeChanged leaves between the edit box and the button.
        /// </summary>
        private const int GUTTER = 3;

        #region Events

        /// <summary>
        /// Index change delegate
        /// </summary>
        public event EventHandler IndexChanged;
        
        /// <summary>
        /// Control logic associated with the validation rule to be applied to this control.
        /// </summary>
        protected EditValidationRule editValidationRule;
        
        #endregion

        #region Constructor

        public ComboBoxControl()
        {
            InitializeComponent();
            dropDownList.BorderStyle = BorderStyle.None;
            dropDownList.BackColor = Color.FromArgb(60, 60, 60);
            dropDownList.ForeColor = editControl.ForeColor;
            dropDownList.Visible = false;
            dropDownList.IntegralHeight = true;
            // Every way the list loses the user's attention hides it; only the index-change
            // handlers also move focus back to the edit box.
            dropDownList.Click += delegate { SetSelectedItemToText(false); };
            dropDownList.SelectedIndexChanged += OnIndexChanged;
            // SelectedIndexChanged has two subscribers that both copy the text, once inside
            // OnIndexChanged before IndexChanged is raised and once after it.
            dropDownList.SelectedIndexChanged += delegate { SetSelectedItemToText(true); };
            dropDownList.LostFocus += delegate { SetSelectedItemToText(false); };
            dropDownList.Leave += delegate { SetSelectedItemToText(false); };
            dropDownList.KeyUp += new KeyEventHandler(OnDropDownListKeyUp);
            thumbTrack.Click += new EventHandler(OnThumbTrackClick);
        }

        #endregion

        #region Event Handling

        private void OnIndexChanged(object sender, EventArgs e)
        {
            SetSelectedItemToText(true);
            if (IndexChanged != null)
                IndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Enter commits the highlighted item and closes the list; other keys are ignored.
        /// </summary>
        private void OnDropDownListKeyUp(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Return:
                    SetSelectedItemToText(true);
                    dropDownList.Visible = false;
                    break;
            }
        }

        #endregion

        #region Painting Override

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the button flush right and the edit box filling the rest: at width 173 with a
            // 24-pixel button, the button sits at 149 and the edit box is 146 wide.
            thumbTrack.Left = Width - thumbTrack.Width;
            editControl.Width = thumbTrack.Left - GUTTER;
        }

        private void OnThumbTrackClick(object sender, EventArgs e)
        {
            if (dropDownList.Parent == null)
            {
                // The list joins the parent on first use only, and this control must already have
                // a Parent.
                Parent.Controls.Add(dropDownList);
                dropDownList.BringToFront();
            }

            Point screenPos = PointToScreen(new Point(editControl.Left, editControl.Top + editControl.Height));
            Point parentPos = Parent.PointToClient(screenPos);

            // The height fits every item with no scrolling, e.g. 5 items of 13 pixels give 65; if
            // that would pass the parent's bottom, the list opens upward with its bottom at the
            // edit box's top.
            int dropPanelHeight = dropDownList.ItemHeight*dropDownList.Items.Count;
            
            if (parentPos.Y + dropPanelHeight > Parent.Height)
            {
                screenPos = PointToScreen(new Point(editControl.Left, editControl.Top - dropPanelHeight));
                parentPos = Parent.PointToClient(screenPos);
            }

            dropDownList.Left = parentPos.X;
            dropDownList.Top = parentPos.Y;
            dropDownList.Width = editControl.Width + thumbTrack.Width;
                
            dropDownList.Height = dropDownList.ItemHeight*dropDownList.Items.Count;

            // Toggles rather than shows, so a second click on the button closes an open list.
            dropDownList.Visible = !dropDownList.Visible;
            dropDownList.Focus();
        }

        #endregion

        #region Drop Down Items Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.ListBox.ObjectCollection Items
        {
            get { return dropDownList.Items; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get { return dropDownList.SelectedIndex; }
            // Setting the ListBox index raises SelectedIndexChanged when it changes, so
            // IndexChanged fires and the edit box takes focus before this call repeats the text
            // copy without focusing.
            set
                { 
                    dropDownList.SelectedIndex = value; 
                    SetSelectedItemToText(false);
                }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItem
        {
            get { return dropDownList.SelectedItem; }
            set
            {
                dropDownList.SelectedItem = value; 
                SetSelectedItemToText(false);
            }
        }

        private System.Windows.Forms.ListBox dropDownList = new ListBox();

        /// <summary>
        /// A null selection leaves the edit text as it was, but the list is still hidden.
        /// </summary>
        private void SetSelectedItemToText(bool focusEditControl)
        {
            if (dropDownList.SelectedItem != null)
                editControl.Text = dropDownList.SelectedItem.ToString(); 

            dropDownList.Visible = false;

            if (focusEditControl)
                editControl.Focus(); 
        }

        #endregion

        #region Validation rules

        [Description("Validation rule to apply to the control at runtime.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public virtual EditValidationRule ValidationRule
        {
            get { return editValidationRule; }
            set { editValidationRule = value; }
        }

        /// <summary>
        /// Only the NonNull rule is checked, against the edit box text; any other rule returns true
        /// without touching errorProvider.
        /// </summary>
        public bool ValidateControl(ErrorProvider errorProvider)
        {
            if (editValidationRule == EditValidationRule.NonNull)
            {
                if (string.IsNullOrEmpty(editControl.Text))
                {
                    errorProvider.SetError(this, "This is a required field");
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Override

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private PictureBox thumbTrack;
        internal EditControl editControl;
        
        private void InitializeComponent()
        {
            thumbTrack = new System.Windows.Forms.PictureBox();
            editControl = new Alletor.Framework.Controls.EditControl();
            ((System.ComponentModel.ISupportInitialize)(this.thumbTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // thumbTrack
            // 
            this.thumbTrack.Image = global::AM.Gui.Properties.Resources.ComboBoxButton;
            this.thumbTrack.Location = new System.Drawing.Point(146, 3);
            this.thumbTrack.Name = "thumbTrack";
            this.thumbTrack.Size = new System.Drawing.Size(24, 20);
            this.thumbTrack.TabIndex = 3;
            this.thumbTrack.TabStop = false;
            // 
            // editControl
            // 
            this.editControl.BackColor = System.Drawing.Color.FromArgb(23, 23, 23);
            this.editControl.BorderStyle  = System.Windows.Forms.BorderStyle.FixedSingle;
            this.editControl.Editable = true;
            this.editControl.FieldName = "";
            this.editControl.ForeColor = System.Drawing.Color.DarkGray;
            this.editControl.Location = new System.Drawing.Point(3, 3);
            this.editControl.Name = "editControl";
            this.editControl.ReadOnly = true;
            this.editControl.Required = false;
            this.editControl.Size = new System.Drawing.Size(143, 20);
            this.editControl.TabIndex = 2;
            this.editControl.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // ComboBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.ControlBackground;
            this.Controls.Add(this.thumbTrack);
            this.Controls.Add(this.editControl);
            this.Name = "ComboBoxControl";
            this.Size = new System.Drawing.Size(173, 25);
            ((System.ComponentModel.ISupportInitialize)(this.thumbTrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
