/*
 * Shows a two-choice prompt inside its parent form and reports the pick through Result.
 * OnInitialUpdate reads ParentForm, so it must run once the control sits on its form. It clears
 * the form's DialogResult, wires both buttons, then formats the prompt labels. Either button
 * stores its choice, sets the form result to OK and closes the form.
 */
using System;
using System.Windows.Forms;
using Alletor.Framework.Controls;

namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for SendConfigOrOfflineControl.
	/// </summary>
	public class SendConfigOrOfflineControl : BaseContentControl
	{
		private System.ComponentModel.IContainer components = null;
		private BackPanelControl backPanelControl1;
		private System.Windows.Forms.Label labelPrompt;
		private CommandButton btnSend;
		private CommandButton btnOffline;
		private System.Windows.Forms.Label labelSend;
		private System.Windows.Forms.Label labelRetrieve;

		/// <summary>
		/// Stays Cancel unless a button is clicked, so closing the form any other way reports
		/// Cancel.
		/// </summary>
		public SendConfigOrOfflineResult Result = SendConfigOrOfflineResult.Cancel;

		public SendConfigOrOfflineControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The send prompt runs under the Send button: keep the buttons on top so that they show and take the clicks.
			this.btnSend.BringToFront();
			this.btnOffline.BringToFront();
		}

		public override void OnInitialUpdate()
		{
			// Cleared so the form does not end with a stale result; only a button handler sets OK.
			this.ParentForm.DialogResult = DialogResult.None;

			this.btnSend.Click += new EventHandler((sender, e) =>
			{
				this.Result = SendConfigOrOfflineResult.SendConfig;
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			});

			this.btnOffline.Click += new EventHandler((sender, e) =>
			{
				this.Result = SendConfigOrOfflineResult.GoOffline;
				this.ParentForm.DialogResult = DialogResult.OK;
				this.ParentForm.Close();
			});

			// The labels are formatted after the base call, on whatever text they then hold. A
			// text with no {0} stays as it is, and stray braces make String.Format throw.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendConfigOrOfflineControl));
			this.backPanelControl1 = new AM.Gui.Controls.BackPanelControl();
			this.labelPrompt = new System.Windows.Forms.Label();
			this.btnSend = new AM.Gui.Controls.CommandButton();
			this.btnOffline = new AM.Gui.Controls.CommandButton();
			this.labelSend = new System.Windows.Forms.Label();
			this.labelRetrieve = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// backPanelControl1
			// 
			this.backPanelControl1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(46)), ((System.Byte)(46)), ((System.Byte)(46)));
			this.backPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backPanelControl1.Location = new System.Drawing.Point(0, 0);
			this.backPanelControl1.Name = "backPanelControl1";
			this.backPanelControl1.Size = new System.Drawing.Size(418, 182);
			this.backPanelControl1.TabIndex = 0;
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
			this.labelPrompt.TabIndex = 26;
			this.labelPrompt.Text = "IdWouldYouLikeTo";
			// 
			// btnSend
			// 
			this.btnSend.BackColor = System.Drawing.Color.Transparent;
			this.btnSend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSend.BackgroundImage")));
			this.btnSend.CommandText = "IdSend";
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSend.Location = new System.Drawing.Point(296, 85);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(88, 24);
			this.btnSend.TabIndex = 27;
			// 
			// btnOffline
			// 
			this.btnOffline.BackColor = System.Drawing.Color.Transparent;
			this.btnOffline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOffline.BackgroundImage")));
			this.btnOffline.CommandText = "IdGoOffline";
			this.btnOffline.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOffline.Location = new System.Drawing.Point(296, 121);
			this.btnOffline.Name = "btnOffline";
			this.btnOffline.Size = new System.Drawing.Size(88, 24);
			this.btnOffline.TabIndex = 28;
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
			this.labelSend.TabIndex = 29;
			this.labelSend.Text = "IdSendConfigPrompt";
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
			this.labelRetrieve.Size = new System.Drawing.Size(82, 14);
			this.labelRetrieve.TabIndex = 30;
			this.labelRetrieve.Text = "IdWorkOffline";
			// 
			// SendConfigOrOfflineControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(75)), ((System.Byte)(74)), ((System.Byte)(75)));
			this.Controls.Add(this.labelRetrieve);
			this.Controls.Add(this.labelSend);
			this.Controls.Add(this.btnOffline);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.labelPrompt);
			this.Controls.Add(this.backPanelControl1);
			this.Name = "SendConfigOrOfflineControl";
			this.Size = new System.Drawing.Size(418, 182);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
