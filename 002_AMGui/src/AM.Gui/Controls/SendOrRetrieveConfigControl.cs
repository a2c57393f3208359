/*
 * Asks whether to send or retrieve a configuration and hands the answer back through Result.
 * OnInitialUpdate uses ParentForm, so the control must already be placed on its form. It sets the
 * form's DialogResult to None, attaches a handler to each button, then formats the two prompt
 * labels. A click records the matching choice, marks the form OK and closes it.
 */
using System;
using System.Windows.Forms;
using Alletor.Framework.Controls;
using AM.Services;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for SendOrRetrieveConfigControl.
	/// </summary>
	public class SendOrRetrieveConfigControl : BaseContentControl
	{
		private System.ComponentModel.IContainer components = null;
		private BackPanelControl backPanelControl1;
		private System.Windows.Forms.Label labelRetrieve;
		private System.Windows.Forms.Label labelSend;
		private CommandButton btnRetreive;
		private CommandButton btnSend;
		private System.Windows.Forms.Label labelPrompt;

		/// <summary>
		/// Defaults to Cancel, which is what the caller reads if the form closes without either
		/// button.
		/// </summary>
		public SendOrRetrieveConfigResult Result = SendOrRetrieveConfigResult.Cancel;

		public SendOrRetrieveConfigControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The prompts can run under the buttons (wider fonts): keep the buttons on top so that they take the clicks.
			this.btnSend.BringToFront();
			this.btnRetreive.BringToFront();
		}

		public override void OnInitialUpdate()
		{
			// Reset to None so that the form's result comes only from a button handler setting OK.
			this.ParentForm.DialogResult = DialogResult.None;

			this.btnSend.Click += new EventHandler((sender, e) =>
			{
				this.Result = SendOrRetrieveConfigResult.SendConfig;
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			});

			this.btnRetreive.Click += new EventHandler((sender, e) =>
			{
				this.Result = SendOrRetrieveConfigResult.RetrieveConfig;
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			});

			// Formatting comes after the base call and inserts the same value into both label
			// texts. A text with no {0} is unchanged.
			base.OnInitialUpdate();

			// Now do the Word Replacements
			this.labelRetrieve.Text = String.Format(this.labelRetrieve.Text, new object [] { "200" });
			this.labelSend.Text = String.Format(this.labelSend.Text, new object[] { "200" });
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendOrRetrieveConfigControl));
			this.backPanelControl1 = new AM.Gui.Controls.BackPanelControl();
			this.labelRetrieve = new System.Windows.Forms.Label();
			this.labelSend = new System.Windows.Forms.Label();
			this.btnRetreive = new AM.Gui.Controls.CommandButton();
			this.btnSend = new AM.Gui.Controls.CommandButton();
			this.labelPrompt = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// backPanelControl1
			// 
			this.backPanelControl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(46)), ((System.Byte)(46)), ((System.Byte)(46)));
			this.backPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backPanelControl1.Location = new System.Drawing.Point(0, 0);
			this.backPanelControl1.Name = "backPanelControl1";
			this.backPanelControl1.Size = new System.Drawing.Size(431, 182);
			this.backPanelControl1.TabIndex = 0;
			// 
			// labelRetrieve
			// 
			this.labelRetrieve.AutoSize = true;
			this.labelRetrieve.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(74)), ((System.Byte)(75)));
			this.labelRetrieve.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRetrieve.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelRetrieve, "");
			this.labelRetrieve.Location = new System.Drawing.Point(37, 126);
			this.labelRetrieve.Name = "labelRetrieve";
			this.labelRetrieve.Size = new System.Drawing.Size(140, 14);
			this.labelRetrieve.TabIndex = 35;
			this.labelRetrieve.Text = "IdRetrieveConfigPrompt";
			// 
			// labelSend
			// 
			this.labelSend.AutoSize = true;
			this.labelSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(74)), ((System.Byte)(75)));
			this.labelSend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSend.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelSend, "");
			this.labelSend.Location = new System.Drawing.Point(37, 90);
			this.labelSend.Name = "labelSend";
			this.labelSend.Size = new System.Drawing.Size(122, 14);
			this.labelSend.TabIndex = 34;
			this.labelSend.Text = "IdSendConfigPrompt";
			// 
			// btnRetreive
			// 
			this.btnRetreive.BackColor = System.Drawing.Color.Transparent;
			this.btnRetreive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRetreive.BackgroundImage")));
			this.btnRetreive.CommandText = "IdRetrieve";
			this.btnRetreive.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRetreive.Location = new System.Drawing.Point(309, 121);
			this.btnRetreive.Name = "btnRetreive";
			this.btnRetreive.Size = new System.Drawing.Size(88, 24);
			this.btnRetreive.TabIndex = 33;
			// 
			// btnSend
			// 
			this.btnSend.BackColor = System.Drawing.Color.Transparent;
			this.btnSend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSend.BackgroundImage")));
			this.btnSend.CommandText = "IdSend";
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSend.Location = new System.Drawing.Point(309, 85);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(88, 24);
			this.btnSend.TabIndex = 32;
			// 
			// labelPrompt
			// 
			this.labelPrompt.AutoSize = true;
			this.labelPrompt.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(74)), ((System.Byte)(75)));
			this.labelPrompt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrompt.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelPrompt, "");
			this.labelPrompt.Location = new System.Drawing.Point(37, 38);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(110, 14);
			this.labelPrompt.TabIndex = 31;
			this.labelPrompt.Text = "IdWouldYouLikeTo";
			// 
			// SendOrRetrieveConfigControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(74)), ((System.Byte)(75)));
			this.Controls.Add(this.labelRetrieve);
			this.Controls.Add(this.labelSend);
			this.Controls.Add(this.btnRetreive);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.backPanelControl1);
			this.Name = "SendOrRetrieveConfigControl";
			this.Size = new System.Drawing.Size(431, 182);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}
}
