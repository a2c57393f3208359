namespace AM.Gui.Controls {
	partial class MainMixerControl {
		private System.Windows.Forms.Label labelMicLine1;
		private System.Windows.Forms.Label labelMicLine2;
		private System.Windows.Forms.Label labelMicLine3;
		private System.Windows.Forms.Label labelMicLine4;
		private System.Windows.Forms.Label labelMicLine5;
		private System.Windows.Forms.Label labelMicLine6;
		private System.Windows.Forms.Label labelMicLine7;
		private System.Windows.Forms.Label labelMicLine8;
		private Alletor.Framework.Controls.EditControl editZone;
		private KnobLargeBassControl bassControl;
		private KnobLargeTrebleControl trebleControl;
		private KnobLargeVolumeControl masterLevelControl;
		private System.Windows.Forms.Label labelBass;
		private System.Windows.Forms.Label labelTreble;
		private System.Windows.Forms.Label labelStereoLevel;
		private KnobLargeVolumeControl stereoLevelControl;
		private System.Windows.Forms.Label labelMasterLevel;
		private System.Windows.Forms.Panel panelStandard;
		private System.Windows.Forms.PictureBox pictureBox1;
		private MicLineControl micLineControl1;
		private MicLineControl micLineControl2;
		private MicLineControl micLineControl3;
		private MicLineControl micLineControl4;
		private MicLineControl micLineControl5;
		private MicLineControl micLineControl6;
		private MicLineControl micLineControl7;
		private MicLineControl micLineControl8;
		private MetreControl stereoMetre;
		private MetreControl metreL;
		private MetreControl metreR;
		private MetreControl metreAmp;
		private System.Windows.Forms.Label labelL;
		private System.Windows.Forms.Label labelR;
		private System.Windows.Forms.Label labelAMP;
		internal MainStereoInputControl mainStereoInputControl1;
		private MetreScale metreScale1;
		private LedButton buttonBypassBass;
		private LedButton buttonBypassTreble;
		private System.Windows.Forms.Label labelTab;
		private CommandButton ioButton;
		private CommandButton voxButton;
		private CommandButton tonesButton;
		private CommandButton priorityButton;
		private System.Windows.Forms.PictureBox picThermal;
		private System.Windows.Forms.PictureBox picFault;
		private System.Windows.Forms.Label labelVCAEnabled;
		private System.Windows.Forms.Label labelAmplifierFault;
		private CommandButton enableSetupButton;

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(MainMixerControl));
			this.labelMicLine1 = new System.Windows.Forms.Label();
			this.labelMicLine2 = new System.Windows.Forms.Label();
			this.labelMicLine3 = new System.Windows.Forms.Label();
			this.labelMicLine4 = new System.Windows.Forms.Label();
			this.labelMicLine5 = new System.Windows.Forms.Label();
			this.labelMicLine6 = new System.Windows.Forms.Label();
			this.labelMicLine7 = new System.Windows.Forms.Label();
			this.labelMicLine8 = new System.Windows.Forms.Label();
			this.editZone = new Alletor.Framework.Controls.EditControl();
			this.labelBass = new System.Windows.Forms.Label();
			this.labelTreble = new System.Windows.Forms.Label();
			this.labelStereoLevel = new System.Windows.Forms.Label();
			this.labelMasterLevel = new System.Windows.Forms.Label();
			this.panelStandard = new System.Windows.Forms.Panel();
			this.enableSetupButton = new AM.Gui.Controls.CommandButton();
			this.voxButton = new AM.Gui.Controls.CommandButton();
			this.tonesButton = new AM.Gui.Controls.CommandButton();
			this.priorityButton = new AM.Gui.Controls.CommandButton();
			this.ioButton = new AM.Gui.Controls.CommandButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.mainStereoInputControl1 = new AM.Gui.Controls.MainStereoInputControl();
			this.stereoLevelControl = new AM.Gui.Controls.KnobLargeVolumeControl();
			this.masterLevelControl = new AM.Gui.Controls.KnobLargeVolumeControl();
			this.trebleControl = new AM.Gui.Controls.KnobLargeTrebleControl();
			this.bassControl = new AM.Gui.Controls.KnobLargeBassControl();
			this.micLineControl1 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl2 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl3 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl4 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl5 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl6 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl7 = new AM.Gui.Controls.MicLineControl();
			this.micLineControl8 = new AM.Gui.Controls.MicLineControl();
			this.stereoMetre = new AM.Gui.Controls.MetreControl();
			this.metreL = new AM.Gui.Controls.MetreControl();
			this.metreR = new AM.Gui.Controls.MetreControl();
			this.metreAmp = new AM.Gui.Controls.MetreControl();
			this.labelL = new System.Windows.Forms.Label();
			this.labelR = new System.Windows.Forms.Label();
			this.labelAMP = new System.Windows.Forms.Label();
			this.metreScale1 = new AM.Gui.Controls.MetreScale();
			this.buttonBypassBass = new AM.Gui.Controls.LedButton();
			this.buttonBypassTreble = new AM.Gui.Controls.LedButton();
			this.labelTab = new System.Windows.Forms.Label();
			this.picThermal = new System.Windows.Forms.PictureBox();
			this.picFault = new System.Windows.Forms.PictureBox();
			this.labelVCAEnabled = new System.Windows.Forms.Label();
			this.labelAmplifierFault = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelStandard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picThermal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picFault)).BeginInit();
			this.SuspendLayout();
			//
			// labelMicLine1
			//
			this.labelMicLine1.AutoSize = true;
			this.labelMicLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine1.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine1, "");
			this.labelMicLine1.Location = new System.Drawing.Point(297, 324);
			this.labelMicLine1.Name = "labelMicLine1";
			this.labelMicLine1.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine1.TabIndex = 25;
			this.labelMicLine1.Text = "Mic/Line 1";
			//
			// labelMicLine2
			//
			this.labelMicLine2.AutoSize = true;
			this.labelMicLine2.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine2.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine2, "");
			this.labelMicLine2.Location = new System.Drawing.Point(387, 324);
			this.labelMicLine2.Name = "labelMicLine2";
			this.labelMicLine2.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine2.TabIndex = 27;
			this.labelMicLine2.Text = "Mic/Line 2";
			//
			// labelMicLine3
			//
			this.labelMicLine3.AutoSize = true;
			this.labelMicLine3.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine3.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine3.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine3, "");
			this.labelMicLine3.Location = new System.Drawing.Point(477, 324);
			this.labelMicLine3.Name = "labelMicLine3";
			this.labelMicLine3.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine3.TabIndex = 29;
			this.labelMicLine3.Text = "Mic/Line 3";
			//
			// labelMicLine4
			//
			this.labelMicLine4.AutoSize = true;
			this.labelMicLine4.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine4.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine4.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine4, "");
			this.labelMicLine4.Location = new System.Drawing.Point(567, 324);
			this.labelMicLine4.Name = "labelMicLine4";
			this.labelMicLine4.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine4.TabIndex = 31;
			this.labelMicLine4.Text = "Mic/Line 4";
			//
			// labelMicLine5
			//
			this.labelMicLine5.AutoSize = true;
			this.labelMicLine5.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine5.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine5.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine5, "");
			this.labelMicLine5.Location = new System.Drawing.Point(657, 324);
			this.labelMicLine5.Name = "labelMicLine5";
			this.labelMicLine5.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine5.TabIndex = 33;
			this.labelMicLine5.Text = "Mic/Line 5";
			//
			// labelMicLine6
			//
			this.labelMicLine6.AutoSize = true;
			this.labelMicLine6.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine6.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine6.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine6, "");
			this.labelMicLine6.Location = new System.Drawing.Point(747, 324);
			this.labelMicLine6.Name = "labelMicLine6";
			this.labelMicLine6.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine6.TabIndex = 35;
			this.labelMicLine6.Text = "Mic/Line 6";
			//
			// labelMicLine7
			//
			this.labelMicLine7.AutoSize = true;
			this.labelMicLine7.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine7.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine7.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine7, "");
			this.labelMicLine7.Location = new System.Drawing.Point(837, 324);
			this.labelMicLine7.Name = "labelMicLine7";
			this.labelMicLine7.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine7.TabIndex = 37;
			this.labelMicLine7.Text = "Mic/Line 7";
			//
			// labelMicLine8
			//
			this.labelMicLine8.AutoSize = true;
			this.labelMicLine8.BackColor = System.Drawing.Color.Transparent;
			this.labelMicLine8.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMicLine8.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMicLine8, "");
			this.labelMicLine8.Location = new System.Drawing.Point(927, 324);
			this.labelMicLine8.Name = "labelMicLine8";
			this.labelMicLine8.Size = new System.Drawing.Size(62, 14);
			this.labelMicLine8.TabIndex = 39;
			this.labelMicLine8.Text = "Mic/Line 8";
			//
			// editZone
			//
			this.editZone.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.editZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.editZone.Editable = true;
			this.editZone.FieldName = "";
			this.editZone.ForeColor = System.Drawing.Color.DarkGray;
			this.editZone.Location = new System.Drawing.Point(53, 46);
			this.editZone.MaxLength = 32;
			this.editZone.Name = "editZone";
			this.editZone.Required = false;
			this.editZone.Size = new System.Drawing.Size(954, 20);
			this.editZone.TabIndex = 0;
			this.editZone.Text = "Test";
			this.editZone.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
			//
			// labelBass
			//
			this.labelBass.BackColor = System.Drawing.Color.Transparent;
			this.labelBass.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBass.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelBass, "");
			this.labelBass.Location = new System.Drawing.Point(307, 89);
			this.labelBass.Name = "labelBass";
			this.labelBass.Size = new System.Drawing.Size(60, 16);
			this.labelBass.TabIndex = 6;
			this.labelBass.Text = "BASS";
			this.labelBass.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelTreble
			//
			this.labelTreble.BackColor = System.Drawing.Color.Transparent;
			this.labelTreble.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTreble.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelTreble, "");
			this.labelTreble.Location = new System.Drawing.Point(420, 89);
			this.labelTreble.Name = "labelTreble";
			this.labelTreble.Size = new System.Drawing.Size(70, 16);
			this.labelTreble.TabIndex = 9;
			this.labelTreble.Text = "TREBLE";
			this.labelTreble.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelStereoLevel
			//
			this.labelStereoLevel.BackColor = System.Drawing.Color.Transparent;
			this.labelStereoLevel.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStereoLevel.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelStereoLevel, "");
			this.labelStereoLevel.Location = new System.Drawing.Point(88, 360);
			this.labelStereoLevel.Name = "labelStereoLevel";
			this.labelStereoLevel.Size = new System.Drawing.Size(100, 16);
			this.labelStereoLevel.TabIndex = 4;
			this.labelStereoLevel.Text = "Stereo Level";
			this.labelStereoLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelMasterLevel
			//
			this.labelMasterLevel.BackColor = System.Drawing.Color.Transparent;
			this.labelMasterLevel.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMasterLevel.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelMasterLevel, "");
			this.labelMasterLevel.Location = new System.Drawing.Point(759, 89);
			this.labelMasterLevel.Name = "labelMasterLevel";
			this.labelMasterLevel.Size = new System.Drawing.Size(115, 16);
			this.labelMasterLevel.TabIndex = 16;
			this.labelMasterLevel.Text = "MASTER LEVEL";
			this.labelMasterLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// panelStandard
			//
			this.panelStandard.BackColor = System.Drawing.Color.Transparent;
			this.panelStandard.BackgroundImage = global::AM.Gui.Properties.Resources.BannerStandard;
			this.panelStandard.Controls.Add(this.enableSetupButton);
			this.panelStandard.Controls.Add(this.voxButton);
			this.panelStandard.Controls.Add(this.tonesButton);
			this.panelStandard.Controls.Add(this.priorityButton);
			this.panelStandard.Controls.Add(this.ioButton);
			this.panelStandard.Controls.Add(this.pictureBox1);
			this.panelStandard.Location = new System.Drawing.Point(0, 644);
			this.panelStandard.Name = "panelStandard";
			this.panelStandard.Size = new System.Drawing.Size(1016, 44);
			this.panelStandard.TabIndex = 41;
			//
			// enableSetupButton
			//
			this.enableSetupButton.BackColor = System.Drawing.Color.Transparent;
			this.enableSetupButton.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("enableSetupButton.BackgroundImage")));
			this.enableSetupButton.CommandText = "IdEnableSetup";
			this.enableSetupButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.enableSetupButton.Location = new System.Drawing.Point(918, 11);
			this.enableSetupButton.Name = "enableSetupButton";
			this.enableSetupButton.Size = new System.Drawing.Size(88, 24);
			this.enableSetupButton.TabIndex = 0;
			this.enableSetupButton.TabStop = false;
			//
			// voxButton
			//
			this.voxButton.BackColor = System.Drawing.Color.Transparent;
			this.voxButton.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("voxButton.BackgroundImage")));
			this.voxButton.CommandText = "IdVoxOutput";
			this.voxButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.voxButton.Location = new System.Drawing.Point(824, 11);
			this.voxButton.Name = "voxButton";
			this.voxButton.Size = new System.Drawing.Size(88, 24);
			this.voxButton.TabIndex = 3;
			this.voxButton.TabStop = false;
			//
			// tonesButton
			//
			this.tonesButton.BackColor = System.Drawing.Color.Transparent;
			this.tonesButton.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("tonesButton.BackgroundImage")));
			this.tonesButton.CommandText = "IdTones";
			this.tonesButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.tonesButton.Location = new System.Drawing.Point(730, 11);
			this.tonesButton.Name = "tonesButton";
			this.tonesButton.Size = new System.Drawing.Size(88, 24);
			this.tonesButton.TabIndex = 2;
			this.tonesButton.TabStop = false;
			//
			// priorityButton
			//
			this.priorityButton.BackColor = System.Drawing.Color.Transparent;
			this.priorityButton.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("priorityButton.BackgroundImage")));
			this.priorityButton.CommandText = "IdPriority";
			this.priorityButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.priorityButton.Location = new System.Drawing.Point(636, 11);
			this.priorityButton.Name = "priorityButton";
			this.priorityButton.Size = new System.Drawing.Size(88, 24);
			this.priorityButton.TabIndex = 1;
			this.priorityButton.TabStop = false;
			//
			// ioButton
			//
			this.ioButton.BackColor = System.Drawing.Color.Transparent;
			this.ioButton.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("ioButton.BackgroundImage")));
			this.ioButton.CommandText = "IdAudioSetup";
			this.ioButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ioButton.Location = new System.Drawing.Point(542, 11);
			this.ioButton.Name = "ioButton";
			this.ioButton.Size = new System.Drawing.Size(88, 24);
			this.ioButton.TabIndex = 4;
			this.ioButton.TabStop = false;
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.pictureBox1.Image = global::AM.Gui.Properties.Resources.AlletorSVL;
			this.pictureBox1.Location = new System.Drawing.Point(3, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(95, 38);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			//
			// mainStereoInputControl1
			//
			this.mainStereoInputControl1.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"mainStereoInputControl1.BackgroundImage")));
			this.mainStereoInputControl1.BgmChannel =
				AM.Protocol.Parameters.ParamActiveBgm.BgmChannel.BGM_OFF;
			this.mainStereoInputControl1.Location = new System.Drawing.Point(92, 117);
			this.mainStereoInputControl1.Name = "mainStereoInputControl1";
			this.mainStereoInputControl1.Size = new System.Drawing.Size(96, 212);
			this.mainStereoInputControl1.TabIndex = 2;
			this.mainStereoInputControl1.TabStop = false;
			//
			// stereoLevelControl
			//
			this.stereoLevelControl.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"stereoLevelControl.BackgroundImage")));
			this.stereoLevelControl.Location = new System.Drawing.Point(81, 388);
			this.stereoLevelControl.MaxValue = 12D;
			this.stereoLevelControl.MinValue = -96D;
			this.stereoLevelControl.MuteButtonVisible = true;
			this.stereoLevelControl.Name = "stereoLevelControl";
			this.stereoLevelControl.Size = new System.Drawing.Size(112, 168);
			this.stereoLevelControl.TabIndex = 5;
			this.stereoLevelControl.ValueAsParameterVolume = 225;
			//
			// masterLevelControl
			//
			this.masterLevelControl.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"masterLevelControl.BackgroundImage")));
			this.masterLevelControl.Location = new System.Drawing.Point(762, 118);
			this.masterLevelControl.MaxValue = 12D;
			this.masterLevelControl.MinValue = -96D;
			this.masterLevelControl.MuteButtonVisible = true;
			this.masterLevelControl.Name = "masterLevelControl";
			this.masterLevelControl.Size = new System.Drawing.Size(117, 168);
			this.masterLevelControl.TabIndex = 17;
			this.masterLevelControl.ValueAsParameterVolume = 225;
			//
			// trebleControl
			//
			this.trebleControl.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"trebleControl.BackgroundImage")));
			this.trebleControl.Location = new System.Drawing.Point(401, 118);
			this.trebleControl.MaxValue = 10D;
			this.trebleControl.MinValue = -10D;
			this.trebleControl.MuteButtonVisible = false;
			this.trebleControl.Name = "trebleControl";
			this.trebleControl.Size = new System.Drawing.Size(112, 168);
			this.trebleControl.TabIndex = 10;
			this.trebleControl.ValueAsParameterFilter = 20;
			//
			// bassControl
			//
			this.bassControl.BackgroundImage = global::AM.Gui.Properties.Resources.ControlBackground;
			this.bassControl.Location = new System.Drawing.Point(283, 118);
			this.bassControl.MaxValue = 10D;
			this.bassControl.MinValue = -10D;
			this.bassControl.MuteButtonVisible = false;
			this.bassControl.Name = "bassControl";
			this.bassControl.Size = new System.Drawing.Size(112, 168);
			this.bassControl.TabIndex = 7;
			this.bassControl.ValueAsParameterFilter = 20;
			//
			// micLineControl1
			//
			this.micLineControl1.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl1.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl1.BackgroundImage")));
			this.micLineControl1.Location = new System.Drawing.Point(289, 339);
			this.micLineControl1.Muted = false;
			this.micLineControl1.Name = "micLineControl1";
			this.micLineControl1.Size = new System.Drawing.Size(84, 288);
			this.micLineControl1.TabIndex = 26;
			this.micLineControl1.ValueAsParameterVolume = 9;
			//
			// micLineControl2
			//
			this.micLineControl2.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl2.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl2.BackgroundImage")));
			this.micLineControl2.Location = new System.Drawing.Point(379, 339);
			this.micLineControl2.Muted = false;
			this.micLineControl2.Name = "micLineControl2";
			this.micLineControl2.Size = new System.Drawing.Size(84, 288);
			this.micLineControl2.TabIndex = 28;
			this.micLineControl2.ValueAsParameterVolume = 9;
			//
			// micLineControl3
			//
			this.micLineControl3.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl3.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl3.BackgroundImage")));
			this.micLineControl3.Location = new System.Drawing.Point(469, 339);
			this.micLineControl3.Muted = false;
			this.micLineControl3.Name = "micLineControl3";
			this.micLineControl3.Size = new System.Drawing.Size(84, 288);
			this.micLineControl3.TabIndex = 30;
			this.micLineControl3.ValueAsParameterVolume = 9;
			//
			// micLineControl4
			//
			this.micLineControl4.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl4.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl4.BackgroundImage")));
			this.micLineControl4.Location = new System.Drawing.Point(559, 339);
			this.micLineControl4.Muted = false;
			this.micLineControl4.Name = "micLineControl4";
			this.micLineControl4.Size = new System.Drawing.Size(84, 288);
			this.micLineControl4.TabIndex = 32;
			this.micLineControl4.ValueAsParameterVolume = 9;
			//
			// micLineControl5
			//
			this.micLineControl5.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl5.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl5.BackgroundImage")));
			this.micLineControl5.Location = new System.Drawing.Point(649, 339);
			this.micLineControl5.Muted = false;
			this.micLineControl5.Name = "micLineControl5";
			this.micLineControl5.Size = new System.Drawing.Size(84, 288);
			this.micLineControl5.TabIndex = 34;
			this.micLineControl5.ValueAsParameterVolume = 9;
			//
			// micLineControl6
			//
			this.micLineControl6.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl6.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl6.BackgroundImage")));
			this.micLineControl6.Location = new System.Drawing.Point(739, 339);
			this.micLineControl6.Muted = false;
			this.micLineControl6.Name = "micLineControl6";
			this.micLineControl6.Size = new System.Drawing.Size(84, 288);
			this.micLineControl6.TabIndex = 36;
			this.micLineControl6.ValueAsParameterVolume = 9;
			//
			// micLineControl7
			//
			this.micLineControl7.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl7.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl7.BackgroundImage")));
			this.micLineControl7.Location = new System.Drawing.Point(829, 339);
			this.micLineControl7.Muted = false;
			this.micLineControl7.Name = "micLineControl7";
			this.micLineControl7.Size = new System.Drawing.Size(84, 288);
			this.micLineControl7.TabIndex = 38;
			this.micLineControl7.ValueAsParameterVolume = 9;
			//
			// micLineControl8
			//
			this.micLineControl8.BackColor = System.Drawing.SystemColors.Control;
			this.micLineControl8.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"micLineControl8.BackgroundImage")));
			this.micLineControl8.Location = new System.Drawing.Point(919, 339);
			this.micLineControl8.Muted = false;
			this.micLineControl8.Name = "micLineControl8";
			this.micLineControl8.Size = new System.Drawing.Size(84, 288);
			this.micLineControl8.TabIndex = 40;
			this.micLineControl8.ValueAsParameterVolume = 9;
			//
			// stereoMetre
			//
			this.stereoMetre.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("stereoMetre.BackgroundImage")));
			this.stereoMetre.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.stereoMetre.DrawPeak = false;
			this.stereoMetre.Inverted = false;
			this.stereoMetre.Location = new System.Drawing.Point(58, 362);
			this.stereoMetre.Name = "stereoMetre";
			this.stereoMetre.Size = new System.Drawing.Size(25, 214);
			this.stereoMetre.TabIndex = 3;
			this.stereoMetre.TabStop = false;
			this.stereoMetre.Value = 0;
			//
			// metreL
			//
			this.metreL.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("metreL.BackgroundImage")));
			this.metreL.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.metreL.DrawPeak = false;
			this.metreL.Inverted = false;
			this.metreL.Location = new System.Drawing.Point(890, 92);
			this.metreL.Name = "metreL";
			this.metreL.Size = new System.Drawing.Size(25, 197);
			this.metreL.TabIndex = 19;
			this.metreL.TabStop = false;
			this.metreL.Value = 0;
			//
			// metreR
			//
			this.metreR.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("metreR.BackgroundImage")));
			this.metreR.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.metreR.DrawPeak = false;
			this.metreR.Inverted = false;
			this.metreR.Location = new System.Drawing.Point(921, 92);
			this.metreR.Name = "metreR";
			this.metreR.Size = new System.Drawing.Size(25, 197);
			this.metreR.TabIndex = 21;
			this.metreR.TabStop = false;
			this.metreR.Value = 0;
			//
			// metreAmp
			//
			this.metreAmp.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("metreAmp.BackgroundImage")));
			this.metreAmp.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.metreAmp.DrawPeak = false;
			this.metreAmp.Inverted = false;
			this.metreAmp.Location = new System.Drawing.Point(960, 92);
			this.metreAmp.Name = "metreAmp";
			this.metreAmp.Size = new System.Drawing.Size(25, 197);
			this.metreAmp.TabIndex = 23;
			this.metreAmp.TabStop = false;
			this.metreAmp.Value = 0;
			//
			// labelL
			//
			this.labelL.BackColor = System.Drawing.Color.Transparent;
			this.labelL.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelL.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelL, "");
			this.labelL.Location = new System.Drawing.Point(894, 89);
			this.labelL.Name = "labelL";
			this.labelL.Size = new System.Drawing.Size(20, 16);
			this.labelL.TabIndex = 18;
			this.labelL.Text = "L";
			this.labelL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelR
			//
			this.labelR.BackColor = System.Drawing.Color.Transparent;
			this.labelR.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelR.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelR, "");
			this.labelR.Location = new System.Drawing.Point(925, 89);
			this.labelR.Name = "labelR";
			this.labelR.Size = new System.Drawing.Size(20, 16);
			this.labelR.TabIndex = 20;
			this.labelR.Text = "R";
			this.labelR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// labelAMP
			//
			this.labelAMP.BackColor = System.Drawing.Color.Transparent;
			this.labelAMP.Font = new System.Drawing.Font("Tahoma", 10F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAMP.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelAMP, "");
			this.labelAMP.Location = new System.Drawing.Point(952, 89);
			this.labelAMP.Name = "labelAMP";
			this.labelAMP.Size = new System.Drawing.Size(45, 16);
			this.labelAMP.TabIndex = 22;
			this.labelAMP.Text = "AMP";
			this.labelAMP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// metreScale1
			//
			this.metreScale1.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject("metreScale1.BackgroundImage")));
			this.metreScale1.BackgroundImageLayout =
				System.Windows.Forms.ImageLayout.None;
			this.metreScale1.Location = new System.Drawing.Point(909, 108);
			this.metreScale1.Name = "metreScale1";
			this.metreScale1.Size = new System.Drawing.Size(16, 180);
			this.metreScale1.TabIndex = 24;
			this.metreScale1.TabStop = false;
			//
			// buttonBypassBass
			//
			this.buttonBypassBass.Activated = false;
			this.buttonBypassBass.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"buttonBypassBass.BackgroundImage")));
			this.buttonBypassBass.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassBass.CommandText = "IdBypass";
			this.buttonBypassBass.Location = new System.Drawing.Point(294, 253);
			this.buttonBypassBass.MutexOn = false;
			this.buttonBypassBass.Name = "buttonBypassBass";
			this.buttonBypassBass.Size = new System.Drawing.Size(91, 36);
			this.buttonBypassBass.TabIndex = 8;
			this.buttonBypassBass.TabStop = false;
			//
			// buttonBypassTreble
			//
			this.buttonBypassTreble.Activated = false;
			this.buttonBypassTreble.BackgroundImage =
				((System.Drawing.Image)(resources.GetObject(
					"buttonBypassTreble.BackgroundImage")));
			this.buttonBypassTreble.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
			this.buttonBypassTreble.CommandText = "IdBypass";
			this.buttonBypassTreble.Location = new System.Drawing.Point(411, 253);
			this.buttonBypassTreble.MutexOn = false;
			this.buttonBypassTreble.Name = "buttonBypassTreble";
			this.buttonBypassTreble.Size = new System.Drawing.Size(91, 36);
			this.buttonBypassTreble.TabIndex = 11;
			this.buttonBypassTreble.TabStop = false;
			//
			// labelTab
			//
			this.labelTab.BackColor = System.Drawing.Color.Transparent;
			this.labelTab.Font = new System.Drawing.Font("Tahoma", 11F,
				System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTab.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelTab, "");
			this.labelTab.Location = new System.Drawing.Point(7, 10);
			this.labelTab.Name = "labelTab";
			this.labelTab.Size = new System.Drawing.Size(126, 26);
			this.labelTab.TabIndex = 0;
			this.labelTab.Text = "AM?";
			this.labelTab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// picThermal
			//
			this.picThermal.BackgroundImage = global::AM.Gui.Properties.Resources.IndicatorOff;
			this.picThermal.Location = new System.Drawing.Point(570, 144);
			this.picThermal.Name = "picThermal";
			this.picThermal.Size = new System.Drawing.Size(17, 19);
			this.picThermal.TabIndex = 49;
			this.picThermal.TabStop = false;
			//
			// picFault
			//
			this.picFault.BackgroundImage = global::AM.Gui.Properties.Resources.IndicatorOff;
			this.picFault.Location = new System.Drawing.Point(570, 169);
			this.picFault.Name = "picFault";
			this.picFault.Size = new System.Drawing.Size(17, 19);
			this.picFault.TabIndex = 50;
			this.picFault.TabStop = false;
			//
			// labelVCAEnabled
			//
			this.labelVCAEnabled.AutoSize = true;
			this.labelVCAEnabled.BackColor = System.Drawing.Color.Transparent;
			this.labelVCAEnabled.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelVCAEnabled.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelVCAEnabled, "");
			this.labelVCAEnabled.Location = new System.Drawing.Point(593, 147);
			this.labelVCAEnabled.Name = "labelVCAEnabled";
			this.labelVCAEnabled.Size = new System.Drawing.Size(114, 14);
			this.labelVCAEnabled.TabIndex = 14;
			this.labelVCAEnabled.Text = "IdAmplifierThermal";
			//
			// labelAmplifierFault
			//
			this.labelAmplifierFault.AutoSize = true;
			this.labelAmplifierFault.BackColor = System.Drawing.Color.Transparent;
			this.labelAmplifierFault.Font = new System.Drawing.Font("Arial", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAmplifierFault.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelAmplifierFault, "");
			this.labelAmplifierFault.Location = new System.Drawing.Point(593, 172);
			this.labelAmplifierFault.Name = "labelAmplifierFault";
			this.labelAmplifierFault.Size = new System.Drawing.Size(94, 14);
			this.labelAmplifierFault.TabIndex = 15;
			this.labelAmplifierFault.Text = "IdAmplifierFault";
			//
			// MainMixerControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackgroundImage = global::AM.Gui.Properties.Resources.MainMixer;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.editZone);
			this.Controls.Add(this.labelAmplifierFault);
			this.Controls.Add(this.labelVCAEnabled);
			this.Controls.Add(this.picFault);
			this.Controls.Add(this.picThermal);
			this.Controls.Add(this.labelTab);
			this.Controls.Add(this.buttonBypassTreble);
			this.Controls.Add(this.buttonBypassBass);
			this.Controls.Add(this.metreScale1);
			this.Controls.Add(this.labelAMP);
			this.Controls.Add(this.labelR);
			this.Controls.Add(this.labelL);
			this.Controls.Add(this.metreAmp);
			this.Controls.Add(this.metreR);
			this.Controls.Add(this.metreL);
			this.Controls.Add(this.stereoMetre);
			this.Controls.Add(this.micLineControl8);
			this.Controls.Add(this.micLineControl7);
			this.Controls.Add(this.micLineControl6);
			this.Controls.Add(this.micLineControl5);
			this.Controls.Add(this.micLineControl4);
			this.Controls.Add(this.micLineControl3);
			this.Controls.Add(this.micLineControl2);
			this.Controls.Add(this.micLineControl1);
			this.Controls.Add(this.labelMasterLevel);
			this.Controls.Add(this.mainStereoInputControl1);
			this.Controls.Add(this.labelStereoLevel);
			this.Controls.Add(this.stereoLevelControl);
			this.Controls.Add(this.labelTreble);
			this.Controls.Add(this.labelBass);
			this.Controls.Add(this.masterLevelControl);
			this.Controls.Add(this.trebleControl);
			this.Controls.Add(this.bassControl);
			this.Controls.Add(this.labelMicLine8);
			this.Controls.Add(this.labelMicLine7);
			this.Controls.Add(this.labelMicLine6);
			this.Controls.Add(this.labelMicLine5);
			this.Controls.Add(this.labelMicLine4);
			this.Controls.Add(this.labelMicLine3);
			this.Controls.Add(this.labelMicLine2);
			this.Controls.Add(this.labelMicLine1);
			this.Controls.Add(this.panelStandard);
			this.Name = "MainMixerControl";
			this.Size = new System.Drawing.Size(1016, 688);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelStandard.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picThermal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picFault)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
