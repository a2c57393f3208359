/*
 * Pairs a numeric edit box with a picture of up/down arrows. Releasing the mouse on the upper half
 * of the picture adds incrementValue to the value, and releasing it on the lower half subtracts
 * it. The value is held only by the embedded NumericEditControl, and NumericValue reads and writes
 * it there.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework.Controls;

namespace AM.Gui.Controls
{
	public class UpDownControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Step applied per click on the arrow picture.
		/// </summary>
		double incrementValue = 1;
		private Alletor.Framework.Controls.NumericEditControl numericEditControl;
		private System.Windows.Forms.PictureBox upDownTrack;

		public UpDownControl()
			: base()
		{
			InitializeComponent();
			upDownTrack.MouseUp += new MouseEventHandler(OnUpDownTrackMouseUp);
		}

		void OnUpDownTrackMouseUp(object sender, MouseEventArgs e)
		{
			// Height / 2 is integer division. With the 20-pixel track the split is 10, so Y 0 to 9
			// increments and Y 10 to 19 decrements, and the middle row counts as down.
			if (e.Y >= upDownTrack.Height / 2)
				NumericValue -= incrementValue;
			else
				NumericValue += incrementValue;
		}

		/// <summary>
		/// Access to the edit control
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NumericEditControl NumericEditControl
		{
			get { return this.numericEditControl; }
		}

		/// <summary>
		/// Get/Set the numeric value.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public double NumericValue
		{
			get { return this.numericEditControl.NumericValue; }
			set { this.numericEditControl.NumericValue = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.numericEditControl = new Alletor.Framework.Controls.NumericEditControl();
			this.upDownTrack = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.upDownTrack)).BeginInit();
			this.SuspendLayout();
			//
			// numericEditControl
			//
			this.numericEditControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
			this.numericEditControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericEditControl.DecimalPlaces = 0;
			this.numericEditControl.DependentField = "";
			this.numericEditControl.Editable = true;
			this.numericEditControl.FieldName = "";
			this.numericEditControl.ForeColor = System.Drawing.Color.DarkGray;
			this.numericEditControl.Location = new System.Drawing.Point(3, 3);
			this.numericEditControl.MaxValue = 0D;
			this.numericEditControl.MinValue = 0D;
			this.numericEditControl.Name = "numericEditControl";
			this.numericEditControl.Required = false;
			this.numericEditControl.Size = new System.Drawing.Size(53, 20);
			this.numericEditControl.TabIndex = 0;
			this.numericEditControl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericEditControl.ValidationRule = Alletor.Framework.Controls.NumericValidationRule.None;
			//
			// upDownTrack
			//
			this.upDownTrack.Image = global::AM.Gui.Properties.Resources.UpDownButton;
			this.upDownTrack.Location = new System.Drawing.Point(56, 3);
			this.upDownTrack.Name = "upDownTrack";
			this.upDownTrack.Size = new System.Drawing.Size(24, 20);
			this.upDownTrack.TabIndex = 4;
			this.upDownTrack.TabStop = false;
			//
			// UpDownControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.ControlBackground;
			this.Controls.Add(this.upDownTrack);
			this.Controls.Add(this.numericEditControl);
			this.Name = "UpDownControl";
			this.Size = new System.Drawing.Size(83, 26);
			((System.ComponentModel.ISupportInitialize)(this.upDownTrack)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
