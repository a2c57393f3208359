/*
 * Owner-drawn toggle button. It fills itself with BackColor, centres CommandText, and draws a
 * one-pixel border with a separate colour on each side. The green scheme is used when the button
 * is not selected and the dark red scheme when it is. IsSelected picks the background and border
 * scheme and every mouse-up flips it. Mouse-down briefly shifts BackColor as pressed feedback, and
 * the IsSelected setter on mouse-up restores the scheme colour. Callers such as the status bar
 * also set IsSelected and CommandText directly to show external state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AM.Protocol;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for TileCommandButton.
	/// </summary>
	public class TileCommandButton : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Unselected background; it matches the BackColor the status bar designer assigns.
        /// </summary>
        private Color buttonColour = Color.FromArgb(52, 73, 35);

        /// <summary>
        /// Top and left borders are lighter and bottom and right darker, which makes the tile look
        /// raised.
        /// </summary>
        private Color buttonColourBorderTop = Color.FromArgb(110, 122, 100);

        private Color buttonColourBorderLeft = Color.FromArgb(80, 97, 67);

        private Color buttonColourBorderBottom = Color.FromArgb(21, 30, 15);

        private Color buttonColourBorderRight = Color.FromArgb(33, 47, 23);

        private Color selectedButtonColour = Color.FromArgb(64, 39, 39);

        /// <summary>
        /// Selected scheme uses the same light top and left, dark bottom and right pattern in red
        /// tones.
        /// </summary>
        private Color selectedButtonColourBorderTop = Color.FromArgb(139, 109, 108);
        private Color selectedButtonColourBorderLeft = Color.FromArgb(112, 72, 70);
        private Color selectedButtonColourBorderBottom = Color.FromArgb(36, 15, 14);
        private Color selectedButtonColourBorderRight = Color.FromArgb(55, 24, 22);

        private bool selected;
        private string commandText = "Command";

        public TileCommandButton() {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With UserPaint, Opaque and AllPaintingInWmPaint, no background is erased, so OnPaint
            // must cover the whole client area. ResizeRedraw repaints on resize, keeping the text
            // centred.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.Opaque
                | ControlStyles.ResizeRedraw
                | ControlStyles.StandardClick
                | ControlStyles.Selectable
                | ControlStyles.StandardDoubleClick
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);

            this.BackColor = this.buttonColour; 
        }

        /// <summary>
        /// Visible to designer serialization, so values such as "IdGoOnline" set in other controls'
        /// designer code are persisted.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string CommandText 
		{
			get { return this.commandText; }
			set 
			{ 
				this.commandText = value;
				// Repaints so the new text is drawn and re-centred.
				this.Invalidate();
			}
        }

		/// <summary>
		/// Returns true if button is selected, in which case button chews out other
		/// colour scheme.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsSelected 
		{
			get { return this.selected; }
			set 
			{
				// Setting this replaces any pressed tint from OnMouseDown with the plain scheme
				// colour.
				this.selected = value;

				// refresh button colour
				if( this.selected ) 
				{
					this.BackColor = this.selectedButtonColour;
				}
				else
				{
					this.BackColor = this.buttonColour;
				}

				this.Invalidate();
			}
		}

        /// <param name="e">EventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e) 
		{
			base.OnMouseDown (e);
			// Tints the current colour as pressed feedback: unselected (52,73,35) becomes
			// (49,66,40) and selected (64,39,39) becomes (61,32,44). The tint lasts only until
			// mouse-up resets BackColor.
			this.BackColor = Color.FromArgb( this.BackColor.R - 3, this.BackColor.G - 7, this.BackColor.B + 5);
		}

        /// <param name="e">EventArgs</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Every mouse-up toggles the state, and that repaints through the IsSelected setter.
			base.OnMouseUp (e);

			// toggle between on and off.
			this.IsSelected = !selected;
		}

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) 
		{   

			// draw button texture.
			SolidBrush backBrush = new SolidBrush(this.BackColor);
			// Because of the Opaque style, this fill is the only thing that clears the previous
			// frame.
			e.Graphics.FillRectangle(backBrush, this.ClientRectangle);

			// draw text.
			SolidBrush textBrush = new SolidBrush(this.ForeColor);
			SizeF stringSize = e.Graphics.MeasureString(this.commandText, this.Font);
			// Centres the text: for example, a 100-pixel-wide button with 60-pixel-wide text gives
			// an xOffset of 20.
			float xOffset = ((float)this.Width - stringSize.Width)/2;
			float yOffset = ((float)this.Height - stringSize.Height)/2;
			e.Graphics.DrawString(this.commandText, this.Font, textBrush, xOffset, yOffset);

			// draw border
            Pen topPen = null;
            Pen leftPen = null;
            Pen bottomPen = null;
            Pen rightPen = null;

            // Select approriate pen colors base on buttons toggle state.
            if (this.selected)
            {
                topPen = new Pen(this.selectedButtonColourBorderTop);
                leftPen = new Pen(this.selectedButtonColourBorderLeft);
                bottomPen = new Pen(this.selectedButtonColourBorderBottom);
                rightPen = new Pen(this.selectedButtonColourBorderRight);
            }
            else
            {
                topPen = new Pen(this.buttonColourBorderTop);
                leftPen = new Pen(this.buttonColourBorderLeft);
                bottomPen = new Pen(this.buttonColourBorderBottom);
                rightPen = new Pen(this.buttonColourBorderRight);

            }

            // Width - 1 and Height - 1 are the last pixel column and row, so the right and bottom
            // lines sit inside the client area.
            e.Graphics.DrawLine(topPen, 0, 0, this.Width - 1, 0);
            e.Graphics.DrawLine(leftPen, 0, 1, 0, this.Height);
            e.Graphics.DrawLine(bottomPen, 0, this.Height-1, this.Width, this.Height-1);
            e.Graphics.DrawLine(rightPen, this.Width-1, 0, this.Width-1, this.Height-1);

			// clean up and dispose of drawing objects. 
            topPen.Dispose();
            leftPen.Dispose();
            rightPen.Dispose();
            bottomPen.Dispose();

			textBrush.Dispose();
			backBrush.Dispose();

		}

        /// <summary>
        /// Summary for Dispose
        /// Clean up any resources being used.
        /// </summary>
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
        /// Summary for InitializeComponent
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TileCommandButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TileCommandButton";
            this.Size = new System.Drawing.Size(75, 18);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
