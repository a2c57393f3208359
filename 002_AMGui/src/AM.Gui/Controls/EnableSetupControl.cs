/*
 * Provides two toggle buttons that turn the device's front panel and its VCA inputs on or off. A
 * click writes the button state into the matching flag under config.Parameters, marks the document
 * modified and sends that parameter's write packet at once over USB. OnUpdate copies the two flags
 * into the buttons, and OnSave copies the buttons back into the document without sending anything.
 */
using System;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Config;
using AM.Protocol.Config;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Enables or disables the front panel and the VCA inputs.
	/// </summary>
	public class EnableSetupControl : BaseParamControl
	{
		#region members
		private System.ComponentModel.IContainer components;
		private LedButton fpEnabledButton;
		private LedButton vcaEnabledButton;
		private System.Windows.Forms.Label labelLine1;
		private System.Windows.Forms.Label labelBell;
		#endregion members

		#region constructor
		public EnableSetupControl()
		{
			// Required by Windows Form Designer
			InitializeComponent();
		}
		#endregion constructor

		#region Event handlers
		/// <summary>
		/// The button's Activated state is written into the flag directly, so lit means enabled.
		/// </summary>
		private void OnVCAEnableChanged(object sender, System.EventArgs e)
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Update member in Config/Parameter
			config.Parameters.VcaInputEnable.VcaInputEnable = vcaEnabledButton.Activated;

			// Mark as modified
			config.IsModified = true;

			//////////////////////////////////////////////////////////
			// Send paramater to the device.
			//////////////////////////////////////////////////////////
			TransmitUsbParameter(config.Parameters.VcaInputEnable.GetParamWritePacket());
		}
		private void OnFrontPanelEnableChanged(object sender, System.EventArgs e)
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Update member in Config/Parameter
			config.Parameters.FrontPanelEnable.FrontPanelEnable = fpEnabledButton.Activated;

			// Mark as modified
			config.IsModified = true;

			//////////////////////////////////////////////////////////
			// Send paramater to the device.
			//////////////////////////////////////////////////////////
			TransmitUsbParameter(config.Parameters.FrontPanelEnable.GetParamWritePacket());
		}
		#endregion event handlers

		#region Standard Document View Functions
		/// <summary>
		/// Called after controls have been constructed and the
		/// controller has been attached.
		/// </summary>
		public override void OnInitialUpdate()
		{
			// Do base class functionality
			base.OnInitialUpdate();		
			
			// Both start lit until OnUpdate loads the document's values.
			fpEnabledButton.Activated = true;
			vcaEnabledButton.Activated = true;

			// Handlers are attached after the defaults are set, so the defaults are neither
			// written to the document nor sent.
			vcaEnabledButton.Click += new EventHandler(OnVCAEnableChanged);
			fpEnabledButton.Click += new EventHandler(OnFrontPanelEnableChanged);
		}
		
		/// <summary>
		/// Update controls from the document associated with this view
		/// </summary>
		public override void OnUpdate()
		{
			// The buttons are set from the document before the base update runs.
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;
			vcaEnabledButton.Activated = config.Parameters.VcaInputEnable.VcaInputEnable;
			fpEnabledButton.Activated = config.Parameters.FrontPanelEnable.FrontPanelEnable;

			// Do base class functionality
			base.OnUpdate();
		}
		
		/// <summary>
		/// Save data in the controls to the document associated with this view.
		/// </summary>
		/// <returns>True if save was successful.</returns>
		public override bool OnSave()
		{
			// Writes both flags without marking the document modified or transmitting, and always
			// returns true.
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;
			config.Parameters.VcaInputEnable.VcaInputEnable = vcaEnabledButton.Activated;
			config.Parameters.FrontPanelEnable.FrontPanelEnable = fpEnabledButton.Activated;

			return true;
		}
		#endregion

		#region Component Implementation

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

		#region Windows Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnableSetupControl));
			this.fpEnabledButton = new LedButton();
			this.vcaEnabledButton = new LedButton();
			this.labelLine1 = new System.Windows.Forms.Label();
			this.labelBell = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// fpEnabledButton
			// 
			this.fpEnabledButton.Activated = false;
			this.fpEnabledButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fpEnabledButton.BackgroundImage")));
			this.fpEnabledButton.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.fpEnabledButton.CommandText = "IdFrontPanelEnabled";
			this.fpEnabledButton.Location = new System.Drawing.Point(60, 245);
			this.fpEnabledButton.Name = "fpEnabledButton";
			this.fpEnabledButton.Size = new System.Drawing.Size(200, 36);
			this.fpEnabledButton.TabIndex = 15;
			this.fpEnabledButton.TabStop = false;
			// 
			// vcaEnabledButton
			// 
			this.vcaEnabledButton.Activated = false;
			this.vcaEnabledButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("vcaEnabledButton.BackgroundImage")));
			this.vcaEnabledButton.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
			this.vcaEnabledButton.CommandText = "IdVCAEnabled";
			this.vcaEnabledButton.Location = new System.Drawing.Point(60, 200);
			this.vcaEnabledButton.Name = "vcaEnabledButton";
			this.vcaEnabledButton.Size = new System.Drawing.Size(200, 36);
			this.vcaEnabledButton.TabIndex = 14;
			this.vcaEnabledButton.TabStop = false;
			// 
			// labelLine1
			// 
			this.labelLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelLine1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelLine1, "");
			this.labelLine1.Location = new System.Drawing.Point(70, 60);
			this.labelLine1.Name = "labelLine1";
			this.labelLine1.Size = new System.Drawing.Size(180, 120);
			this.labelLine1.TabIndex = 17;
			this.labelLine1.Text = "IdEnableChangeWarning";
			// 
			// labelBell
			// 
			this.labelBell.AutoSize = true;
			this.labelBell.BackColor = System.Drawing.Color.Transparent;
			this.labelBell.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBell.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelBell, "");
			this.labelBell.Location = new System.Drawing.Point(70, 30);
			this.labelBell.Name = "labelBell";
			this.labelBell.Size = new System.Drawing.Size(68, 15);
			this.labelBell.TabIndex = 16;
			this.labelBell.Text = "IdAttention";
			// 
			// EnableSetupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.EnableSetup;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.labelLine1);
			this.Controls.Add(this.labelBell);
			this.Controls.Add(this.fpEnabledButton);
			this.Controls.Add(this.vcaEnabledButton);
			this.Name = "EnableSetupControl";
			this.Size = new System.Drawing.Size(292, 396);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
