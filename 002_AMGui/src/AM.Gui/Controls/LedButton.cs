/*
 * Draws a fixed-height button from images: the left panel shows an LED that is off, blue or red,
 * and the caption is centred over the middle background. A click toggles the LED. With MutexOn, a
 * click only switches it on, which gives radio-style behaviour. Activated, Colour and the caption
 * are settable from the designer, and Text and CommandText share one backing field.
 */
using System;
using System.ComponentModel;

namespace AM.Gui.Controls
{
	public class LedButton : System.Windows.Forms.UserControl
	{
		private LedColour ledColour;
		private string commandText = "Command";
		private bool activated;
		private bool mutexOn;

		public LedButton()
		{
			InitializeComponent();
		}

		[Category("Appearance")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Activated
		{
			set
			{
				// Skipping an unchanged value avoids reloading and repainting the LED image.
				if (value == activated)
					return;

				activated = value;
				UpdateLedImage();
			}
			get
			{
				return activated;
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CommandText
		{
			get
			{
				return commandText;
			}
			set
			{
				commandText = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public LedColour Colour
		{
			get
			{
				return ledColour;
			}
			// A new colour only appears the next time UpdateLedImage runs, which happens on an
			// Activated change or a click.
			set
			{
				ledColour = value;
			}
		}

		[Category("Appearance")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool MutexOn
		{
			get
			{
				return mutexOn;
			}
			set
			{
				mutexOn = value;
			}
		}

		// Critical dimensions
		const int ALLOWABLE_HEIGHT = 36;

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// 36 matches the height of the panel images, so the button can be narrowed or widened
			// but not made taller.
			if (this.Height > ALLOWABLE_HEIGHT)
			{
				Height = ALLOWABLE_HEIGHT;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// Returning before base.OnClick means a click on an already active mutex button also
			// raises no Click event.
			if (mutexOn)
			{
				if (activated)
				{
					return;
				}
			}
			activated = !activated;
			UpdateLedImage();

			base.OnClick (e);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			// Draw centred text on the surface
			System.Drawing.SizeF s = e.Graphics.MeasureString(commandText, Font);

			// Example: Width 91 and a 41-pixel-wide caption give x = 25.
			float x = (Width - s.Width) / 2;
			float y = (this.Height - s.Height) / 2;

			e.Graphics.DrawString(commandText, Font, System.Drawing.Brushes.White, x, y);
		}

		public override string Text
		{
			get
			{
				return commandText;
			}
			set
			{
				commandText = value;
				Invalidate();
			}
		}

		void UpdateLedImage()
		{
			if (activated)
			{
				// Red and any value other than Blue use the red image.
				switch (ledColour)
				{
					case LedColour.Blue:
						panelLeft.BackgroundImage = Properties.Resources.LedButtonLeftBlue;
						break;
					default:
						panelLeft.BackgroundImage = Properties.Resources.LedButtonLeftRed;
						break;
				}
			}
			else
			{
				panelLeft.BackgroundImage = Properties.Resources.LedButtonLeft;
			}
			panelLeft.Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.BackgroundImage = global::AM.Gui.Properties.Resources.LedButtonLeft;
            this.panelLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(22, 36);
            this.panelLeft.TabIndex = 0;
            // 
            // panelRight
            // 
            this.panelRight.BackgroundImage = global::AM.Gui.Properties.Resources.LedButtonRight;
            this.panelRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(76, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(15, 36);
            this.panelRight.TabIndex = 2;
            // 
            // LedButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.LedButtonMiddle;
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.DoubleBuffered = true;
            this.Name = "LedButton";
            this.Size = new System.Drawing.Size(91, 36);
            this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelRight;

		public enum LedColour { Blue, Red };
		private System.ComponentModel.IContainer components = null;
	}
}
