/*
 * Edits four tone volumes (bell, chimes, alert, evac) of the AM configuration document through
 * four knob controls. OnInitialUpdate sets each knob's range and default, then attaches the change
 * handlers. Each handler writes its knob's value into the matching document parameter, marks the
 * document modified, and at once passes that parameter's write packet to TransmitUsbParameter.
 * OnUpdate copies document values into the knobs, and OnSave copies knob values back before the
 * base save runs.
 */
using System;
using System.Windows.Forms;

using AM.Protocol.Parameters;

namespace AM.Gui.Controls
{
	public class TonesControl : AM.Gui.Controls.BaseParamControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labeldB1;
		private System.Windows.Forms.Label labelBell;
		private System.Windows.Forms.Label labeldB2;
		private System.Windows.Forms.Label labeldB3;
		private System.Windows.Forms.Label labeldB4;
		private AM.Gui.Controls.KnobSmallEditorControl bellVolume;
		private System.Windows.Forms.Label labelBellType1;
		private System.Windows.Forms.Label labelBellType2;
		private System.Windows.Forms.Label labelChimesType2;
		private System.Windows.Forms.Label labelChimesType1;
		private System.Windows.Forms.Label labelChimes;
		private System.Windows.Forms.Label labelAlertType2;
		private System.Windows.Forms.Label labelAlertType1;
		private System.Windows.Forms.Label labelAlert;
		private System.Windows.Forms.Label labelEvacType2;
		private System.Windows.Forms.Label labelEvacType1;
		private System.Windows.Forms.Label labelEvac;
		private AM.Gui.Controls.KnobSmallEditorControl chimesVolume;
		private AM.Gui.Controls.KnobSmallEditorControl alertVolume;
		private AM.Gui.Controls.KnobSmallEditorControl evacVolume;

		public TonesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called after the control has been created and all child controls have
		/// been created and initialised.
		/// </summary>
		public override void OnInitialUpdate()
		{
			base.OnInitialUpdate();
			// The range and default come from ParamToneVolume and replace the -48 to 0 range set
			// in InitializeComponent, so the knob limits follow ParamToneVolume rather than the
			// designer values.
			this.bellVolume.MinValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MIN;
			this.bellVolume.MaxValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MAX;
			bellVolume.Value = ParamToneVolume.TONE_VOLUME_SIGLEVEL_DEFAULT;

			this.chimesVolume.MinValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MIN;
			this.chimesVolume.MaxValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MAX;
			this.chimesVolume.Value = ParamToneVolume.TONE_VOLUME_SIGLEVEL_DEFAULT;

			this.alertVolume.MinValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MIN;
			this.alertVolume.MaxValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MAX;
			this.alertVolume.Value = ParamToneVolume.TONE_VOLUME_SIGLEVEL_DEFAULT;

			this.evacVolume.MinValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MIN;
			this.evacVolume.MaxValue = ParamToneVolume.TONE_VOLUME_SIGLEVEL_MAX;
			this.evacVolume.Value = ParamToneVolume.TONE_VOLUME_SIGLEVEL_DEFAULT;

			// Handlers are attached only after the defaults above are assigned, so those
			// assignments cannot reach the handlers. If these lines moved earlier, start-up could
			// send writes whenever setting Value raises ValueChanged.
			bellVolume.ValueChanged += new EventHandler(OnBellVolumeChanged);
			chimesVolume.ValueChanged += new EventHandler(OnChimesVolumeChanged);
			alertVolume.ValueChanged += new EventHandler(OnAlertVolumeChanged);
			evacVolume.ValueChanged += new EventHandler(OnEvacVolumeChanged);
		}

		/// <summary>
		/// Each change handler keeps the same order: it stores the knob value in the document
		/// parameter, flags the document as modified, and then builds the write packet from the
		/// updated parameter, so the packet carries the new value.
		/// </summary>
		private void OnEvacVolumeChanged(object sender, EventArgs e)
		{
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
			doc.Parameters.EvacToneVolume.ToneVolume = evacVolume.Value;
			doc.IsModified = true;

			TransmitUsbParameter(doc.Parameters.EvacToneVolume.GetParamWritePacket());
		}

		private void OnAlertVolumeChanged(object sender, EventArgs e)
		{
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
			doc.Parameters.AlertToneVolume.ToneVolume = alertVolume.Value;
			doc.IsModified = true;

			TransmitUsbParameter(doc.Parameters.AlertToneVolume.GetParamWritePacket());
		}

		private void OnChimesVolumeChanged(object sender, EventArgs e)
		{
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
			doc.Parameters.ChimesToneVolume.ToneVolume = chimesVolume.Value;
			doc.IsModified = true;

			TransmitUsbParameter(doc.Parameters.ChimesToneVolume.GetParamWritePacket());
		}

		private void OnBellVolumeChanged(object sender, EventArgs e)
		{
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;
			doc.Parameters.BellToneVolume.ToneVolume = bellVolume.Value;
			doc.IsModified = true;

			TransmitUsbParameter(doc.Parameters.BellToneVolume.GetParamWritePacket());
		}


		/// <summary>
		/// Update the UI
		/// </summary>
		public override void OnUpdate()
		{
			// Document is cast directly, so any document of another type throws
			// InvalidCastException here, in OnSave and in each change handler.
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

			// Unlike the defaults in OnInitialUpdate, these assignments run with the change
			// handlers already attached.
			this.bellVolume.Value = doc.Parameters.BellToneVolume.ToneVolume;
			this.chimesVolume.Value = doc.Parameters.ChimesToneVolume.ToneVolume;
			this.alertVolume.Value = doc.Parameters.AlertToneVolume.ToneVolume;
			this.evacVolume.Value = doc.Parameters.EvacToneVolume.ToneVolume;

			base.OnUpdate();
		}

		public override bool OnSave()
		{
			// IsModified is not set here, because the change handlers already set it when a knob
			// moved. The base save result is returned unchanged.
			AM.Protocol.Config.AM doc = (AM.Protocol.Config.AM)Document;

			doc.Parameters.BellToneVolume.ToneVolume = this.bellVolume.Value;
			doc.Parameters.ChimesToneVolume.ToneVolume = this.chimesVolume.Value;
			doc.Parameters.AlertToneVolume.ToneVolume = this.alertVolume.Value;
			doc.Parameters.EvacToneVolume.ToneVolume = this.evacVolume.Value;

			return base.OnSave();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labeldB1 = new System.Windows.Forms.Label();
			this.labelBell = new System.Windows.Forms.Label();
			this.labeldB2 = new System.Windows.Forms.Label();
			this.labeldB3 = new System.Windows.Forms.Label();
			this.labeldB4 = new System.Windows.Forms.Label();
			this.bellVolume = new AM.Gui.Controls.KnobSmallEditorControl();
			this.labelBellType1 = new System.Windows.Forms.Label();
			this.labelBellType2 = new System.Windows.Forms.Label();
			this.labelChimesType2 = new System.Windows.Forms.Label();
			this.labelChimesType1 = new System.Windows.Forms.Label();
			this.labelChimes = new System.Windows.Forms.Label();
			this.labelAlertType2 = new System.Windows.Forms.Label();
			this.labelAlertType1 = new System.Windows.Forms.Label();
			this.labelAlert = new System.Windows.Forms.Label();
			this.labelEvacType2 = new System.Windows.Forms.Label();
			this.labelEvacType1 = new System.Windows.Forms.Label();
			this.labelEvac = new System.Windows.Forms.Label();
			this.chimesVolume = new AM.Gui.Controls.KnobSmallEditorControl();
			this.alertVolume = new AM.Gui.Controls.KnobSmallEditorControl();
			this.evacVolume = new AM.Gui.Controls.KnobSmallEditorControl();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// labeldB1
			// 
			this.labeldB1.AutoSize = true;
			this.labeldB1.BackColor = System.Drawing.Color.Transparent;
			this.labeldB1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labeldB1, "");
			this.labeldB1.Location = new System.Drawing.Point(250, 85);
			this.labeldB1.Name = "labeldB1";
			this.labeldB1.Size = new System.Drawing.Size(29, 13);
			this.labeldB1.TabIndex = 2;
			this.labeldB1.Text = "IddB";
			// 
			// labelBell
			// 
			this.labelBell.AutoSize = true;
			this.labelBell.BackColor = System.Drawing.Color.Transparent;
			this.labelBell.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBell.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelBell, "");
			this.labelBell.Location = new System.Drawing.Point(60, 35);
			this.labelBell.Name = "labelBell";
			this.labelBell.Size = new System.Drawing.Size(38, 15);
			this.labelBell.TabIndex = 0;
			this.labelBell.Text = "IdBell";
			// 
			// labeldB2
			// 
			this.labeldB2.AutoSize = true;
			this.labeldB2.BackColor = System.Drawing.Color.Transparent;
			this.labeldB2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labeldB2, "");
			this.labeldB2.Location = new System.Drawing.Point(250, 195);
			this.labeldB2.Name = "labeldB2";
			this.labeldB2.Size = new System.Drawing.Size(29, 13);
			this.labeldB2.TabIndex = 5;
			this.labeldB2.Text = "IddB";
			// 
			// labeldB3
			// 
			this.labeldB3.AutoSize = true;
			this.labeldB3.BackColor = System.Drawing.Color.Transparent;
			this.labeldB3.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labeldB3, "");
			this.labeldB3.Location = new System.Drawing.Point(250, 315);
			this.labeldB3.Name = "labeldB3";
			this.labeldB3.Size = new System.Drawing.Size(29, 13);
			this.labeldB3.TabIndex = 8;
			this.labeldB3.Text = "IddB";
			// 
			// labeldB4
			// 
			this.labeldB4.AutoSize = true;
			this.labeldB4.BackColor = System.Drawing.Color.Transparent;
			this.labeldB4.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labeldB4, "");
			this.labeldB4.Location = new System.Drawing.Point(250, 435);
			this.labeldB4.Name = "labeldB4";
			this.labeldB4.Size = new System.Drawing.Size(29, 13);
			this.labeldB4.TabIndex = 11;
			this.labeldB4.Text = "IddB";
			// 
			// bellVolume
			// 
			this.bellVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.bellVolume.IsLogScale = false;
			this.bellVolume.KnobRounding = 1;
			this.bellVolume.Location = new System.Drawing.Point(190, 23);
			this.bellVolume.MaxValue = 0D;
			this.bellVolume.MinValue = -48D;
			this.bellVolume.Name = "bellVolume";
			this.bellVolume.Size = new System.Drawing.Size(73, 81);
			this.bellVolume.TabIndex = 12;
			this.bellVolume.Value = 0;
			// 
			// labelBellType1
			// 
			this.labelBellType1.AutoSize = true;
			this.labelBellType1.BackColor = System.Drawing.Color.Transparent;
			this.labelBellType1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelBellType1, "");
			this.labelBellType1.Location = new System.Drawing.Point(60, 60);
			this.labelBellType1.Name = "labelBellType1";
			this.labelBellType1.Size = new System.Drawing.Size(89, 13);
			this.labelBellType1.TabIndex = 13;
			this.labelBellType1.Text = "IdNonEmergency";
			// 
			// labelBellType2
			// 
			this.labelBellType2.AutoSize = true;
			this.labelBellType2.BackColor = System.Drawing.Color.Transparent;
			this.labelBellType2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelBellType2, "");
			this.labelBellType2.Location = new System.Drawing.Point(60, 85);
			this.labelBellType2.Name = "labelBellType2";
			this.labelBellType2.Size = new System.Drawing.Size(64, 13);
			this.labelBellType2.TabIndex = 14;
			this.labelBellType2.Text = "IdPreMaster";
			// 
			// labelChimesType2
			// 
			this.labelChimesType2.AutoSize = true;
			this.labelChimesType2.BackColor = System.Drawing.Color.Transparent;
			this.labelChimesType2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelChimesType2, "");
			this.labelChimesType2.Location = new System.Drawing.Point(60, 195);
			this.labelChimesType2.Name = "labelChimesType2";
			this.labelChimesType2.Size = new System.Drawing.Size(64, 13);
			this.labelChimesType2.TabIndex = 17;
			this.labelChimesType2.Text = "IdPreMaster";
			// 
			// labelChimesType1
			// 
			this.labelChimesType1.AutoSize = true;
			this.labelChimesType1.BackColor = System.Drawing.Color.Transparent;
			this.labelChimesType1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelChimesType1, "");
			this.labelChimesType1.Location = new System.Drawing.Point(60, 170);
			this.labelChimesType1.Name = "labelChimesType1";
			this.labelChimesType1.Size = new System.Drawing.Size(89, 13);
			this.labelChimesType1.TabIndex = 16;
			this.labelChimesType1.Text = "IdNonEmergency";
			// 
			// labelChimes
			// 
			this.labelChimes.AutoSize = true;
			this.labelChimes.BackColor = System.Drawing.Color.Transparent;
			this.labelChimes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelChimes.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelChimes, "");
			this.labelChimes.Location = new System.Drawing.Point(60, 145);
			this.labelChimes.Name = "labelChimes";
			this.labelChimes.Size = new System.Drawing.Size(60, 15);
			this.labelChimes.TabIndex = 15;
			this.labelChimes.Text = "IdChimes";
			// 
			// labelAlertType2
			// 
			this.labelAlertType2.AutoSize = true;
			this.labelAlertType2.BackColor = System.Drawing.Color.Transparent;
			this.labelAlertType2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelAlertType2, "");
			this.labelAlertType2.Location = new System.Drawing.Point(60, 315);
			this.labelAlertType2.Name = "labelAlertType2";
			this.labelAlertType2.Size = new System.Drawing.Size(69, 13);
			this.labelAlertType2.TabIndex = 20;
			this.labelAlertType2.Text = "IdPostMaster";
			// 
			// labelAlertType1
			// 
			this.labelAlertType1.AutoSize = true;
			this.labelAlertType1.BackColor = System.Drawing.Color.Transparent;
			this.labelAlertType1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelAlertType1, "");
			this.labelAlertType1.Location = new System.Drawing.Point(60, 290);
			this.labelAlertType1.Name = "labelAlertType1";
			this.labelAlertType1.Size = new System.Drawing.Size(69, 13);
			this.labelAlertType1.TabIndex = 19;
			this.labelAlertType1.Text = "IdEmergency";
			// 
			// labelAlert
			// 
			this.labelAlert.AutoSize = true;
			this.labelAlert.BackColor = System.Drawing.Color.Transparent;
			this.labelAlert.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAlert.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelAlert, "");
			this.labelAlert.Location = new System.Drawing.Point(60, 265);
			this.labelAlert.Name = "labelAlert";
			this.labelAlert.Size = new System.Drawing.Size(44, 15);
			this.labelAlert.TabIndex = 18;
			this.labelAlert.Text = "IdAlert";
			// 
			// labelEvacType2
			// 
			this.labelEvacType2.AutoSize = true;
			this.labelEvacType2.BackColor = System.Drawing.Color.Transparent;
			this.labelEvacType2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelEvacType2, "");
			this.labelEvacType2.Location = new System.Drawing.Point(60, 435);
			this.labelEvacType2.Name = "labelEvacType2";
			this.labelEvacType2.Size = new System.Drawing.Size(69, 13);
			this.labelEvacType2.TabIndex = 23;
			this.labelEvacType2.Text = "IdPostMaster";
			// 
			// labelEvacType1
			// 
			this.labelEvacType1.AutoSize = true;
			this.labelEvacType1.BackColor = System.Drawing.Color.Transparent;
			this.labelEvacType1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelEvacType1, "");
			this.labelEvacType1.Location = new System.Drawing.Point(60, 410);
			this.labelEvacType1.Name = "labelEvacType1";
			this.labelEvacType1.Size = new System.Drawing.Size(69, 13);
			this.labelEvacType1.TabIndex = 22;
			this.labelEvacType1.Text = "IdEmergency";
			// 
			// labelEvac
			// 
			this.labelEvac.AutoSize = true;
			this.labelEvac.BackColor = System.Drawing.Color.Transparent;
			this.labelEvac.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvac.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelEvac, "");
			this.labelEvac.Location = new System.Drawing.Point(60, 385);
			this.labelEvac.Name = "labelEvac";
			this.labelEvac.Size = new System.Drawing.Size(44, 15);
			this.labelEvac.TabIndex = 21;
			this.labelEvac.Text = "IdEvac";
			// 
			// chimesVolume
			// 
			this.chimesVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.chimesVolume.IsLogScale = false;
			this.chimesVolume.KnobRounding = 1;
			this.chimesVolume.Location = new System.Drawing.Point(190, 135);
			this.chimesVolume.MaxValue = 0D;
			this.chimesVolume.MinValue = -48D;
			this.chimesVolume.Name = "chimesVolume";
			this.chimesVolume.Size = new System.Drawing.Size(73, 81);
			this.chimesVolume.TabIndex = 24;
			this.chimesVolume.Value = 0;
			// 
			// alertVolume
			// 
			this.alertVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.alertVolume.IsLogScale = false;
			this.alertVolume.KnobRounding = 1;
			this.alertVolume.Location = new System.Drawing.Point(190, 255);
			this.alertVolume.MaxValue = 0D;
			this.alertVolume.MinValue = -48D;
			this.alertVolume.Name = "alertVolume";
			this.alertVolume.Size = new System.Drawing.Size(73, 81);
			this.alertVolume.TabIndex = 25;
			this.alertVolume.Value = 0;
			// 
			// evacVolume
			// 
			this.evacVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.evacVolume.IsLogScale = false;
			this.evacVolume.KnobRounding = 1;
			this.evacVolume.Location = new System.Drawing.Point(190, 375);
			this.evacVolume.MaxValue = 0D;
			this.evacVolume.MinValue = -48D;
			this.evacVolume.Name = "evacVolume";
			this.evacVolume.Size = new System.Drawing.Size(73, 81);
			this.evacVolume.TabIndex = 26;
			this.evacVolume.Value = 0;
			// 
			// TonesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.Tones;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.labeldB4);
			this.Controls.Add(this.labeldB3);
			this.Controls.Add(this.evacVolume);
			this.Controls.Add(this.alertVolume);
			this.Controls.Add(this.labeldB2);
			this.Controls.Add(this.chimesVolume);
			this.Controls.Add(this.labelEvacType2);
			this.Controls.Add(this.labelEvacType1);
			this.Controls.Add(this.labelEvac);
			this.Controls.Add(this.labelAlertType2);
			this.Controls.Add(this.labelAlertType1);
			this.Controls.Add(this.labelAlert);
			this.Controls.Add(this.labelChimesType2);
			this.Controls.Add(this.labelChimesType1);
			this.Controls.Add(this.labelChimes);
			this.Controls.Add(this.labelBellType2);
			this.Controls.Add(this.labelBellType1);
			this.Controls.Add(this.labeldB1);
			this.Controls.Add(this.bellVolume);
			this.Controls.Add(this.labelBell);
			this.Name = "TonesControl";
			this.Size = new System.Drawing.Size(365, 481);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
