/*
 * Lets the user pick a serial port from a drop-down list. OnInitialUpdate fills the list with the
 * port names the system reports and preselects the first. The DropDownList style limits the choice
 * to those entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using Alletor.Framework.Controls;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for SerialPortSettingsControl.
	/// </summary>
	public class SerialPortSettingsControl : BaseConfigControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelUsbPort;
		private System.Windows.Forms.ComboBox comboUSBPort;

		public SerialPortSettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		public override void OnInitialUpdate()
		{
			base.OnInitialUpdate();

			// Names are added in the order GetPortNames returns them, unsorted. With no ports the
			// list stays empty and the next check leaves nothing selected.
			foreach (string comPort in SerialPort.GetPortNames())
				this.comboUSBPort.Items.Add(comPort);
			
			// Select the first Usb port
			if (this.comboUSBPort.Items != null && this.comboUSBPort.Items.Count > 0)
				this.comboUSBPort.SelectedItem = this.comboUSBPort.Items[0];
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortSettingsControl));
			this.labelUsbPort = new System.Windows.Forms.Label();
			this.comboUSBPort = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// labelUsbPort
			// 
			this.labelUsbPort.BackColor = System.Drawing.Color.Transparent;
			this.labelUsbPort.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelUsbPort.ForeColor = System.Drawing.Color.White;
			this.staticControlExtender.SetLocalisationId(this.labelUsbPort, "IdUSBSerialPort");
			this.labelUsbPort.Location = new System.Drawing.Point(14, 2);
			this.labelUsbPort.Name = "labelUsbPort";
			this.labelUsbPort.Size = new System.Drawing.Size(100, 17);
			this.labelUsbPort.TabIndex = 0;
			this.labelUsbPort.Text = "IdUSBSerialPort";
			this.labelUsbPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboUSBPort
			// 
			this.comboUSBPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboUSBPort.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(23)), ((System.Byte)(23)));
			this.comboUSBPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboUSBPort.BackgroundImage")));
			this.comboUSBPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUSBPort.Location = new System.Drawing.Point(120, 0);
			this.comboUSBPort.Name = "comboUSBPort";
			this.comboUSBPort.Size = new System.Drawing.Size(190, 21);
			this.comboUSBPort.TabIndex = 1;
			// 
			// SerialPortSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = AM.Gui.Properties.Resources.ControlBackground;
			this.Controls.Add(this.comboUSBPort);
			this.Controls.Add(this.labelUsbPort);
			this.Name = "SerialPortSettingsControl";
			this.Size = new System.Drawing.Size(310, 68);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
