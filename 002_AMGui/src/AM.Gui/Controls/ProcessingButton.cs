/*
 * A clickable control that paints its label in white, centered over a background image chosen by
 * its processing state. The state picks the image: green for Active, red for Muted and grey for
 * Bypassed. Pressing any mouse button except the right one shows a blue image instead. Releasing a
 * button calls SetBackground, which restores the image for the current state. CommandText and Text
 * read and write the same label field, and each setter repaints.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AM.Gui.Properties;

#endregion

namespace AM.Gui.Controls
{
    public class ProcessingButton : UserControl
    {
        #region Enum: ProcessingState

        public enum ProcessingState
        {
            Active,
            Muted,
            Bypassed
        }

        #endregion

        #region Constructor

        public ProcessingButton()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        private string commandText = "Command";

        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CommandText
        {
            get
            {
                return this.commandText;
            }

            set
            {
                this.commandText = value;
                this.Invalidate();
            }
        }

        private ProcessingState processingState = ProcessingState.Active;

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public ProcessingState State
        {
            get
            {
                return this.processingState;
            }

            set
            {
                // The buttonIsBlue test lets a state that is assigned again while the control
                // shows blue still restore that state's image, even though the state value has not
                // changed.
                if ((this.processingState != value) || this.buttonIsBlue)
                {
                    this.processingState = value;
                    this.SetBackground();
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region Event-Handling

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right-button press leaves the state image as it is, so no blue feedback is shown
            // for it.
            if (e.Button != MouseButtons.Right)
            {
                this.BackgroundImage = Resources.ProcButtonBlue;
                this.buttonIsBlue = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // This runs for every button release, including the right button, so a state change
            // made while the control is held becomes visible here.
            this.SetBackground();
            this.buttonIsBlue = false;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SizeF txtSize = e.Graphics.MeasureString(this.commandText, this.Font);
            // Centers the label, for example a 41-pixel-wide label on the default 73-pixel width
            // gives x = (73 - 41) / 2 = 16.
            float x = (this.Width - txtSize.Width) / 2;
            float y = (this.Height - txtSize.Height) / 2;
            e.Graphics.DrawString(this.commandText, this.Font, Brushes.White, x, y);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// States not covered by these cases leave both the image and the flag unchanged.
        /// </summary>
        private void SetBackground()
        {
            switch (this.processingState)
            {
                case ProcessingState.Active:
                    this.BackgroundImage = Resources.ProcButtonGreen;
                    this.buttonIsBlue = false;
                    break;
                case ProcessingState.Bypassed:
                    this.BackgroundImage = Resources.ProcButtonGrey;
                    this.buttonIsBlue = false;
                    break;
                case ProcessingState.Muted:
                    this.BackgroundImage = Resources.ProcButtonRed;
                    this.buttonIsBlue = false;
                    break;
            }
        }

        /// <summary>
        /// Shares commandText with CommandText, so setting either property changes the drawn label.
        /// </summary>
        public override String Text
        {
            get
            {
                return this.commandText;
            }
            set
            {
                this.commandText = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Set only by a non-right mouse press, and cleared by a release or by SetBackground.
        /// </summary>
        private bool buttonIsBlue = false;

        #endregion

        #region Designer

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The green starting image matches the default Active state.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Resources.ProcButtonGreen;
            this.Name = "ProcessingButton";
            this.Size = new Size(73, 36);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
