/*
 * Capsule-shaped button that draws its own centred text over a background image. The image swaps
 * from the black to the blue capsule on mouse down and back on mouse up. Text and CommandText read
 * and write the same field, and setting either repaints. Through IButtonControl, PerformClick sets
 * the blue image, calls OnClick and restores the black one, and DialogResult is simply stored.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace AM.Gui.Controls
{
	public class CommandButton : System.Windows.Forms.UserControl,IButtonControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing store shared by CommandText and Text; it starts as Command.
		/// </summary>
		private string commandText = "Command";

		private DialogResult dialogResult;

        public CommandButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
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

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The image is set before the base call, so MouseDown handlers already see the pressed
            // image.
            this.BackgroundImage = AM.Gui.Properties.Resources.BlueCapsuleButton;

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.BackgroundImage = AM.Gui.Properties.Resources.BlackCapsuleButton;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The text is measured with the control's font and centred in both directions. Text
            // wider than the control gets a negative x and is cut off equally on both sides.
            SizeF sz = e.Graphics.MeasureString(commandText, this.Font);

            float x = (this.Width  - sz.Width) / 2;
            float y = (this.Height - sz.Height) / 2;

            e.Graphics.DrawString(this.commandText, this.Font, Brushes.White, x, y);
        }

        /// <summary>
        /// Overrides Text to use the same field as CommandText, so setting either one changes the
        /// painted label.
        /// </summary>
        public override string Text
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

        #region IButtonControl Members

        [Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public DialogResult DialogResult
        {
            get
            {
                return this.dialogResult;
            }

            set
            {
                this.dialogResult = value;
            }
        }

        /// <summary>
        /// Empty, so being made the default button changes nothing here.
        /// </summary>
        public void NotifyDefault(bool value)
        {
        }

        /// <summary>
        /// Click handlers run while the blue image is set, and the black image is restored after
        /// they return.
        /// </summary>
        public void PerformClick()
        {
            // change back to blue button
            this.BackgroundImage = AM.Gui.Properties.Resources.BlueCapsuleButton;

            this.OnClick(new EventArgs());

            // return to black button
            this.BackgroundImage = AM.Gui.Properties.Resources.BlackCapsuleButton;
        }

        #endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CommandButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = AM.Gui.Properties.Resources.BlackCapsuleButton;
			this.DoubleBuffered = true;
			this.Name = "CommandButton";
			this.Size = new System.Drawing.Size(88, 24);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
