namespace AM.Gui.Controls
{
    partial class ProcessingControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingControl));
            this.editMicLine1 = new System.Windows.Forms.Label();
            this.editMicLine2 = new System.Windows.Forms.Label();
            this.editMicLine3 = new System.Windows.Forms.Label();
            this.editMicLine4 = new System.Windows.Forms.Label();
            this.editMicLine5 = new System.Windows.Forms.Label();
            this.editMicLine6 = new System.Windows.Forms.Label();
            this.editMicLine7 = new System.Windows.Forms.Label();
            this.editMicLine8 = new System.Windows.Forms.Label();
            this.editStereo1 = new System.Windows.Forms.Label();
            this.editStereo2 = new System.Windows.Forms.Label();
            this.editStereo3 = new System.Windows.Forms.Label();
            this.editStereo4 = new System.Windows.Forms.Label();
            this.editEmpty1 = new System.Windows.Forms.Label();
            this.editEmpty3 = new System.Windows.Forms.Label();
            this.labelAmplifier = new System.Windows.Forms.Label();
            this.labelOutputs1 = new System.Windows.Forms.Label();
            this.labelOutputs2 = new System.Windows.Forms.Label();
            this.labelLine = new System.Windows.Forms.Label();
            this.outputLineOutput1 = new ProcessingButton();
            this.dynamicsLineOutput1 = new ProcessingButton();
            this.delayLineOutput1 = new ProcessingButton();
            this.eqLineOutput1 = new ProcessingButton();
            this.outputAmpOutput1 = new ProcessingButton();
            this.dynamicsAmpOutput1 = new ProcessingButton();
            this.delayAmpOutput1 = new ProcessingButton();
            this.eqAmpOutput1 = new ProcessingButton();
            this.eqStereo4 = new ProcessingButton();
            this.eqStereo3 = new ProcessingButton();
            this.eqStereo2 = new ProcessingButton();
            this.eqStereo1 = new ProcessingButton();
            this.eqMicLine8 = new ProcessingButton();
            this.eqMicLine7 = new ProcessingButton();
            this.eqMicLine6 = new ProcessingButton();
            this.eqMicLine5 = new ProcessingButton();
            this.eqMicLine4 = new ProcessingButton();
            this.eqMicLine3 = new ProcessingButton();
            this.eqMicLine2 = new ProcessingButton();
            this.eqMicLine1 = new ProcessingButton();
            this.dynamicsStereo4 = new ProcessingButton();
            this.dynamicsStereo3 = new ProcessingButton();
            this.dynamicsStereo2 = new ProcessingButton();
            this.dynamicsStereo1 = new ProcessingButton();
            this.dynamicsMicLine8 = new ProcessingButton();
            this.dynamicsMicLine7 = new ProcessingButton();
            this.dynamicsMicLine6 = new ProcessingButton();
            this.dynamicsMicLine5 = new ProcessingButton();
            this.dynamicsMicLine4 = new ProcessingButton();
            this.dynamicsMicLine3 = new ProcessingButton();
            this.dynamicsMicLine2 = new ProcessingButton();
            this.dynamicsMicLine1 = new ProcessingButton();
            this.inputStereo4 = new ProcessingButton();
            this.inputStereo3 = new ProcessingButton();
            this.inputStereo2 = new ProcessingButton();
            this.inputStereo1 = new ProcessingButton();
            this.inputMicLine8 = new ProcessingButton();
            this.inputMicLine7 = new ProcessingButton();
            this.inputMicLine6 = new ProcessingButton();
            this.inputMicLine5 = new ProcessingButton();
            this.inputMicLine4 = new ProcessingButton();
            this.inputMicLine3 = new ProcessingButton();
            this.inputMicLine2 = new ProcessingButton();
            this.inputMicLine1 = new ProcessingButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // editMicLine1
            // 
            this.editMicLine1.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine1.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine1, "");
            this.editMicLine1.Location = new System.Drawing.Point(47, 30);
            this.editMicLine1.Name = "editMicLine1";
            this.editMicLine1.Size = new System.Drawing.Size(67, 20);
            this.editMicLine1.TabIndex = 0;
            this.editMicLine1.Text = "IdMicLine1";
            this.editMicLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine2
            // 
            this.editMicLine2.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine2.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine2, "");
            this.editMicLine2.Location = new System.Drawing.Point(47, 72);
            this.editMicLine2.Name = "editMicLine2";
            this.editMicLine2.Size = new System.Drawing.Size(67, 20);
            this.editMicLine2.TabIndex = 4;
            this.editMicLine2.Text = "IdMicLine2";
            this.editMicLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine3
            // 
            this.editMicLine3.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine3.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine3, "");
            this.editMicLine3.Location = new System.Drawing.Point(47, 114);
            this.editMicLine3.Name = "editMicLine3";
            this.editMicLine3.Size = new System.Drawing.Size(67, 20);
            this.editMicLine3.TabIndex = 8;
            this.editMicLine3.Text = "IdMicLine3";
            this.editMicLine3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine4
            // 
            this.editMicLine4.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine4.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine4, "");
            this.editMicLine4.Location = new System.Drawing.Point(47, 156);
            this.editMicLine4.Name = "editMicLine4";
            this.editMicLine4.Size = new System.Drawing.Size(67, 20);
            this.editMicLine4.TabIndex = 12;
            this.editMicLine4.Text = "IdMicLine4";
            this.editMicLine4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine5
            // 
            this.editMicLine5.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine5.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine5, "");
            this.editMicLine5.Location = new System.Drawing.Point(47, 198);
            this.editMicLine5.Name = "editMicLine5";
            this.editMicLine5.Size = new System.Drawing.Size(67, 20);
            this.editMicLine5.TabIndex = 16;
            this.editMicLine5.Text = "IdMicLine5";
            this.editMicLine5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine6
            // 
            this.editMicLine6.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine6.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine6, "");
            this.editMicLine6.Location = new System.Drawing.Point(47, 240);
            this.editMicLine6.Name = "editMicLine6";
            this.editMicLine6.Size = new System.Drawing.Size(67, 20);
            this.editMicLine6.TabIndex = 20;
            this.editMicLine6.Text = "IdMicLine6";
            this.editMicLine6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine7
            // 
            this.editMicLine7.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine7.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine7, "");
            this.editMicLine7.Location = new System.Drawing.Point(47, 282);
            this.editMicLine7.Name = "editMicLine7";
            this.editMicLine7.Size = new System.Drawing.Size(67, 20);
            this.editMicLine7.TabIndex = 24;
            this.editMicLine7.Text = "IdMicLine7";
            this.editMicLine7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editMicLine8
            // 
            this.editMicLine8.BackColor = System.Drawing.Color.Transparent;
            this.editMicLine8.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editMicLine8, "");
            this.editMicLine8.Location = new System.Drawing.Point(47, 324);
            this.editMicLine8.Name = "editMicLine8";
            this.editMicLine8.Size = new System.Drawing.Size(67, 20);
            this.editMicLine8.TabIndex = 28;
            this.editMicLine8.Text = "IdMicLine8";
            this.editMicLine8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editStereo1
            // 
            this.editStereo1.BackColor = System.Drawing.Color.Transparent;
            this.editStereo1.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editStereo1, "");
            this.editStereo1.Location = new System.Drawing.Point(47, 390);
            this.editStereo1.Name = "editStereo1";
            this.editStereo1.Size = new System.Drawing.Size(67, 20);
            this.editStereo1.TabIndex = 32;
            this.editStereo1.Text = "IdStereo1";
            this.editStereo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editStereo2
            // 
            this.editStereo2.BackColor = System.Drawing.Color.Transparent;
            this.editStereo2.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editStereo2, "");
            this.editStereo2.Location = new System.Drawing.Point(47, 432);
            this.editStereo2.Name = "editStereo2";
            this.editStereo2.Size = new System.Drawing.Size(67, 20);
            this.editStereo2.TabIndex = 36;
            this.editStereo2.Text = "IdStereo2";
            this.editStereo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editStereo3
            // 
            this.editStereo3.BackColor = System.Drawing.Color.Transparent;
            this.editStereo3.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editStereo3, "");
            this.editStereo3.Location = new System.Drawing.Point(47, 474);
            this.editStereo3.Name = "editStereo3";
            this.editStereo3.Size = new System.Drawing.Size(67, 20);
            this.editStereo3.TabIndex = 40;
            this.editStereo3.Text = "IdStereo3";
            this.editStereo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editStereo4
            // 
            this.editStereo4.BackColor = System.Drawing.Color.Transparent;
            this.editStereo4.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editStereo4, "");
            this.editStereo4.Location = new System.Drawing.Point(47, 516);
            this.editStereo4.Name = "editStereo4";
            this.editStereo4.Size = new System.Drawing.Size(67, 20);
            this.editStereo4.TabIndex = 44;
            this.editStereo4.Text = "IdStereo4";
            this.editStereo4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editEmpty1
            // 
            this.editEmpty1.BackColor = System.Drawing.Color.Transparent;
            this.editEmpty1.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editEmpty1, "");
            this.editEmpty1.Location = new System.Drawing.Point(906, 53);
            this.editEmpty1.Name = "editEmpty1";
            this.editEmpty1.Size = new System.Drawing.Size(69, 20);
            this.editEmpty1.TabIndex = 52;
            this.editEmpty1.Text = "IdAmpMono";
            this.editEmpty1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editEmpty3
            // 
            this.editEmpty3.BackColor = System.Drawing.Color.Transparent;
            this.editEmpty3.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.editEmpty3, "");
            this.editEmpty3.Location = new System.Drawing.Point(906, 164);
            this.editEmpty3.Name = "editEmpty3";
            this.editEmpty3.Size = new System.Drawing.Size(69, 20);
            this.editEmpty3.TabIndex = 57;
            this.editEmpty3.Text = "IdLineStereo";
            this.editEmpty3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAmplifier
            // 
            this.labelAmplifier.BackColor = System.Drawing.Color.Transparent;
            this.labelAmplifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAmplifier.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelAmplifier, "");
            this.labelAmplifier.Location = new System.Drawing.Point(493, 46);
            this.labelAmplifier.Name = "labelAmplifier";
            this.labelAmplifier.Size = new System.Drawing.Size(93, 18);
            this.labelAmplifier.TabIndex = 58;
            this.labelAmplifier.Text = "IdAmplifier";
            this.labelAmplifier.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOutputs1
            // 
            this.labelOutputs1.BackColor = System.Drawing.Color.Transparent;
            this.labelOutputs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputs1.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelOutputs1, "");
            this.labelOutputs1.Location = new System.Drawing.Point(493, 61);
            this.labelOutputs1.Name = "labelOutputs1";
            this.labelOutputs1.Size = new System.Drawing.Size(93, 18);
            this.labelOutputs1.TabIndex = 59;
            this.labelOutputs1.Text = "IdOutputs";
            this.labelOutputs1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOutputs2
            // 
            this.labelOutputs2.BackColor = System.Drawing.Color.Transparent;
            this.labelOutputs2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputs2.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelOutputs2, "");
            this.labelOutputs2.Location = new System.Drawing.Point(493, 172);
            this.labelOutputs2.Name = "labelOutputs2";
            this.labelOutputs2.Size = new System.Drawing.Size(93, 18);
            this.labelOutputs2.TabIndex = 61;
            this.labelOutputs2.Text = "IdOutputs";
            this.labelOutputs2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLine
            // 
            this.labelLine.BackColor = System.Drawing.Color.Transparent;
            this.labelLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLine.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelLine, "");
            this.labelLine.Location = new System.Drawing.Point(493, 157);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(93, 18);
            this.labelLine.TabIndex = 60;
            this.labelLine.Text = "IdLine";
            this.labelLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // outputLineOutput1
            // 
            this.outputLineOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("outputLineOutput1.BackgroundImage")));
            this.outputLineOutput1.CommandText = "IdOutput";
            this.outputLineOutput1.Location = new System.Drawing.Point(828, 157);
            this.outputLineOutput1.Name = "outputLineOutput1";
            this.outputLineOutput1.Size = new System.Drawing.Size(73, 36);
            this.outputLineOutput1.State = ProcessingButton.ProcessingState.Active;
            this.outputLineOutput1.TabIndex = 56;
            // 
            // dynamicsLineOutput1
            // 
            this.dynamicsLineOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsLineOutput1.BackgroundImage")));
            this.dynamicsLineOutput1.CommandText = "IdDynamics";
            this.dynamicsLineOutput1.Location = new System.Drawing.Point(750, 157);
            this.dynamicsLineOutput1.Name = "dynamicsLineOutput1";
            this.dynamicsLineOutput1.Size = new System.Drawing.Size(73, 36);
            this.dynamicsLineOutput1.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsLineOutput1.TabIndex = 55;
            // 
            // delayLineOutput1
            // 
            this.delayLineOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("delayLineOutput1.BackgroundImage")));
            this.delayLineOutput1.CommandText = "IdDelay";
            this.delayLineOutput1.Location = new System.Drawing.Point(672, 157);
            this.delayLineOutput1.Name = "delayLineOutput1";
            this.delayLineOutput1.Size = new System.Drawing.Size(73, 36);
            this.delayLineOutput1.State = ProcessingButton.ProcessingState.Active;
            this.delayLineOutput1.TabIndex = 54;
            // 
            // eqLineOutput1
            // 
            this.eqLineOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqLineOutput1.BackgroundImage")));
            this.eqLineOutput1.CommandText = "IdEQFilters";
            this.eqLineOutput1.Location = new System.Drawing.Point(594, 157);
            this.eqLineOutput1.Name = "eqLineOutput1";
            this.eqLineOutput1.Size = new System.Drawing.Size(73, 36);
            this.eqLineOutput1.State = ProcessingButton.ProcessingState.Active;
            this.eqLineOutput1.TabIndex = 53;
            // 
            // outputAmpOutput1
            // 
            this.outputAmpOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("outputAmpOutput1.BackgroundImage")));
            this.outputAmpOutput1.CommandText = "IdOutput";
            this.outputAmpOutput1.Location = new System.Drawing.Point(828, 46);
            this.outputAmpOutput1.Name = "outputAmpOutput1";
            this.outputAmpOutput1.Size = new System.Drawing.Size(73, 36);
            this.outputAmpOutput1.State = ProcessingButton.ProcessingState.Active;
            this.outputAmpOutput1.TabIndex = 51;
            // 
            // dynamicsAmpOutput1
            // 
            this.dynamicsAmpOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsAmpOutput1.BackgroundImage")));
            this.dynamicsAmpOutput1.CommandText = "IdDynamics";
            this.dynamicsAmpOutput1.Location = new System.Drawing.Point(750, 46);
            this.dynamicsAmpOutput1.Name = "dynamicsAmpOutput1";
            this.dynamicsAmpOutput1.Size = new System.Drawing.Size(73, 36);
            this.dynamicsAmpOutput1.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsAmpOutput1.TabIndex = 50;
            // 
            // delayAmpOutput1
            // 
            this.delayAmpOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("delayAmpOutput1.BackgroundImage")));
            this.delayAmpOutput1.CommandText = "IdDelay";
            this.delayAmpOutput1.Location = new System.Drawing.Point(672, 46);
            this.delayAmpOutput1.Name = "delayAmpOutput1";
            this.delayAmpOutput1.Size = new System.Drawing.Size(73, 36);
            this.delayAmpOutput1.State = ProcessingButton.ProcessingState.Active;
            this.delayAmpOutput1.TabIndex = 49;
            // 
            // eqAmpOutput1
            // 
            this.eqAmpOutput1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqAmpOutput1.BackgroundImage")));
            this.eqAmpOutput1.CommandText = "IdEQFilters";
            this.eqAmpOutput1.Location = new System.Drawing.Point(594, 46);
            this.eqAmpOutput1.Name = "eqAmpOutput1";
            this.eqAmpOutput1.Size = new System.Drawing.Size(73, 36);
            this.eqAmpOutput1.State = ProcessingButton.ProcessingState.Active;
            this.eqAmpOutput1.TabIndex = 48;
            // 
            // eqStereo4
            // 
            this.eqStereo4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqStereo4.BackgroundImage")));
            this.eqStereo4.CommandText = "IdEQ";
            this.eqStereo4.Location = new System.Drawing.Point(282, 509);
            this.eqStereo4.Name = "eqStereo4";
            this.eqStereo4.Size = new System.Drawing.Size(73, 36);
            this.eqStereo4.State = ProcessingButton.ProcessingState.Active;
            this.eqStereo4.TabIndex = 47;
            // 
            // eqStereo3
            // 
            this.eqStereo3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqStereo3.BackgroundImage")));
            this.eqStereo3.CommandText = "IdEQ";
            this.eqStereo3.Location = new System.Drawing.Point(282, 467);
            this.eqStereo3.Name = "eqStereo3";
            this.eqStereo3.Size = new System.Drawing.Size(73, 36);
            this.eqStereo3.State = ProcessingButton.ProcessingState.Active;
            this.eqStereo3.TabIndex = 43;
            // 
            // eqStereo2
            // 
            this.eqStereo2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqStereo2.BackgroundImage")));
            this.eqStereo2.CommandText = "IdEQ";
            this.eqStereo2.Location = new System.Drawing.Point(282, 425);
            this.eqStereo2.Name = "eqStereo2";
            this.eqStereo2.Size = new System.Drawing.Size(73, 36);
            this.eqStereo2.State = ProcessingButton.ProcessingState.Active;
            this.eqStereo2.TabIndex = 39;
            // 
            // eqStereo1
            // 
            this.eqStereo1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqStereo1.BackgroundImage")));
            this.eqStereo1.CommandText = "IdEQ";
            this.eqStereo1.Location = new System.Drawing.Point(282, 383);
            this.eqStereo1.Name = "eqStereo1";
            this.eqStereo1.Size = new System.Drawing.Size(73, 36);
            this.eqStereo1.State = ProcessingButton.ProcessingState.Active;
            this.eqStereo1.TabIndex = 35;
            // 
            // eqMicLine8
            // 
            this.eqMicLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine8.BackgroundImage")));
            this.eqMicLine8.CommandText = "IdEQ";
            this.eqMicLine8.Location = new System.Drawing.Point(282, 317);
            this.eqMicLine8.Name = "eqMicLine8";
            this.eqMicLine8.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine8.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine8.TabIndex = 31;
            // 
            // eqMicLine7
            // 
            this.eqMicLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine7.BackgroundImage")));
            this.eqMicLine7.CommandText = "IdEQ";
            this.eqMicLine7.Location = new System.Drawing.Point(282, 275);
            this.eqMicLine7.Name = "eqMicLine7";
            this.eqMicLine7.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine7.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine7.TabIndex = 27;
            // 
            // eqMicLine6
            // 
            this.eqMicLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine6.BackgroundImage")));
            this.eqMicLine6.CommandText = "IdEQ";
            this.eqMicLine6.Location = new System.Drawing.Point(282, 233);
            this.eqMicLine6.Name = "eqMicLine6";
            this.eqMicLine6.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine6.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine6.TabIndex = 23;
            // 
            // eqMicLine5
            // 
            this.eqMicLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine5.BackgroundImage")));
            this.eqMicLine5.CommandText = "IdEQ";
            this.eqMicLine5.Location = new System.Drawing.Point(282, 191);
            this.eqMicLine5.Name = "eqMicLine5";
            this.eqMicLine5.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine5.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine5.TabIndex = 19;
            // 
            // eqMicLine4
            // 
            this.eqMicLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine4.BackgroundImage")));
            this.eqMicLine4.CommandText = "IdEQ";
            this.eqMicLine4.Location = new System.Drawing.Point(282, 149);
            this.eqMicLine4.Name = "eqMicLine4";
            this.eqMicLine4.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine4.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine4.TabIndex = 15;
            // 
            // eqMicLine3
            // 
            this.eqMicLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine3.BackgroundImage")));
            this.eqMicLine3.CommandText = "IdEQ";
            this.eqMicLine3.Location = new System.Drawing.Point(282, 107);
            this.eqMicLine3.Name = "eqMicLine3";
            this.eqMicLine3.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine3.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine3.TabIndex = 11;
            // 
            // eqMicLine2
            // 
            this.eqMicLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine2.BackgroundImage")));
            this.eqMicLine2.CommandText = "IdEQ";
            this.eqMicLine2.Location = new System.Drawing.Point(282, 65);
            this.eqMicLine2.Name = "eqMicLine2";
            this.eqMicLine2.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine2.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine2.TabIndex = 7;
            // 
            // eqMicLine1
            // 
            this.eqMicLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eqMicLine1.BackgroundImage")));
            this.eqMicLine1.CommandText = "IdEQ";
            this.eqMicLine1.Location = new System.Drawing.Point(282, 23);
            this.eqMicLine1.Name = "eqMicLine1";
            this.eqMicLine1.Size = new System.Drawing.Size(73, 36);
            this.eqMicLine1.State = ProcessingButton.ProcessingState.Active;
            this.eqMicLine1.TabIndex = 3;
            // 
            // dynamicsStereo4
            // 
            this.dynamicsStereo4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsStereo4.BackgroundImage")));
            this.dynamicsStereo4.CommandText = "IdDynamics";
            this.dynamicsStereo4.Location = new System.Drawing.Point(203, 509);
            this.dynamicsStereo4.Name = "dynamicsStereo4";
            this.dynamicsStereo4.Size = new System.Drawing.Size(73, 36);
            this.dynamicsStereo4.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsStereo4.TabIndex = 46;
            // 
            // dynamicsStereo3
            // 
            this.dynamicsStereo3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsStereo3.BackgroundImage")));
            this.dynamicsStereo3.CommandText = "IdDynamics";
            this.dynamicsStereo3.Location = new System.Drawing.Point(203, 467);
            this.dynamicsStereo3.Name = "dynamicsStereo3";
            this.dynamicsStereo3.Size = new System.Drawing.Size(73, 36);
            this.dynamicsStereo3.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsStereo3.TabIndex = 42;
            // 
            // dynamicsStereo2
            // 
            this.dynamicsStereo2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsStereo2.BackgroundImage")));
            this.dynamicsStereo2.CommandText = "IdDynamics";
            this.dynamicsStereo2.Location = new System.Drawing.Point(203, 425);
            this.dynamicsStereo2.Name = "dynamicsStereo2";
            this.dynamicsStereo2.Size = new System.Drawing.Size(73, 36);
            this.dynamicsStereo2.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsStereo2.TabIndex = 38;
            // 
            // dynamicsStereo1
            // 
            this.dynamicsStereo1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsStereo1.BackgroundImage")));
            this.dynamicsStereo1.CommandText = "IdDynamics";
            this.dynamicsStereo1.Location = new System.Drawing.Point(203, 383);
            this.dynamicsStereo1.Name = "dynamicsStereo1";
            this.dynamicsStereo1.Size = new System.Drawing.Size(73, 36);
            this.dynamicsStereo1.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsStereo1.TabIndex = 34;
            // 
            // dynamicsMicLine8
            // 
            this.dynamicsMicLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine8.BackgroundImage")));
            this.dynamicsMicLine8.CommandText = "IdDynamics";
            this.dynamicsMicLine8.Location = new System.Drawing.Point(203, 317);
            this.dynamicsMicLine8.Name = "dynamicsMicLine8";
            this.dynamicsMicLine8.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine8.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine8.TabIndex = 30;
            // 
            // dynamicsMicLine7
            // 
            this.dynamicsMicLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine7.BackgroundImage")));
            this.dynamicsMicLine7.CommandText = "IdDynamics";
            this.dynamicsMicLine7.Location = new System.Drawing.Point(203, 275);
            this.dynamicsMicLine7.Name = "dynamicsMicLine7";
            this.dynamicsMicLine7.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine7.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine7.TabIndex = 26;
            // 
            // dynamicsMicLine6
            // 
            this.dynamicsMicLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine6.BackgroundImage")));
            this.dynamicsMicLine6.CommandText = "IdDynamics";
            this.dynamicsMicLine6.Location = new System.Drawing.Point(203, 233);
            this.dynamicsMicLine6.Name = "dynamicsMicLine6";
            this.dynamicsMicLine6.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine6.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine6.TabIndex = 22;
            // 
            // dynamicsMicLine5
            // 
            this.dynamicsMicLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine5.BackgroundImage")));
            this.dynamicsMicLine5.CommandText = "IdDynamics";
            this.dynamicsMicLine5.Location = new System.Drawing.Point(203, 191);
            this.dynamicsMicLine5.Name = "dynamicsMicLine5";
            this.dynamicsMicLine5.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine5.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine5.TabIndex = 18;
            // 
            // dynamicsMicLine4
            // 
            this.dynamicsMicLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine4.BackgroundImage")));
            this.dynamicsMicLine4.CommandText = "IdDynamics";
            this.dynamicsMicLine4.Location = new System.Drawing.Point(203, 149);
            this.dynamicsMicLine4.Name = "dynamicsMicLine4";
            this.dynamicsMicLine4.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine4.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine4.TabIndex = 14;
            // 
            // dynamicsMicLine3
            // 
            this.dynamicsMicLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine3.BackgroundImage")));
            this.dynamicsMicLine3.CommandText = "IdDynamics";
            this.dynamicsMicLine3.Location = new System.Drawing.Point(203, 107);
            this.dynamicsMicLine3.Name = "dynamicsMicLine3";
            this.dynamicsMicLine3.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine3.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine3.TabIndex = 10;
            // 
            // dynamicsMicLine2
            // 
            this.dynamicsMicLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine2.BackgroundImage")));
            this.dynamicsMicLine2.CommandText = "IdDynamics";
            this.dynamicsMicLine2.Location = new System.Drawing.Point(203, 65);
            this.dynamicsMicLine2.Name = "dynamicsMicLine2";
            this.dynamicsMicLine2.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine2.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine2.TabIndex = 6;
            // 
            // dynamicsMicLine1
            // 
            this.dynamicsMicLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsMicLine1.BackgroundImage")));
            this.dynamicsMicLine1.CommandText = "IdDynamics";
            this.dynamicsMicLine1.Location = new System.Drawing.Point(203, 23);
            this.dynamicsMicLine1.Name = "dynamicsMicLine1";
            this.dynamicsMicLine1.Size = new System.Drawing.Size(73, 36);
            this.dynamicsMicLine1.State = ProcessingButton.ProcessingState.Active;
            this.dynamicsMicLine1.TabIndex = 2;
            // 
            // inputStereo4
            // 
            this.inputStereo4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputStereo4.BackgroundImage")));
            this.inputStereo4.CommandText = "IdInput";
            this.inputStereo4.Location = new System.Drawing.Point(124, 509);
            this.inputStereo4.Name = "inputStereo4";
            this.inputStereo4.Size = new System.Drawing.Size(73, 36);
            this.inputStereo4.State = ProcessingButton.ProcessingState.Active;
            this.inputStereo4.TabIndex = 45;
            // 
            // inputStereo3
            // 
            this.inputStereo3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputStereo3.BackgroundImage")));
            this.inputStereo3.CommandText = "IdInput";
            this.inputStereo3.Location = new System.Drawing.Point(124, 467);
            this.inputStereo3.Name = "inputStereo3";
            this.inputStereo3.Size = new System.Drawing.Size(73, 36);
            this.inputStereo3.State = ProcessingButton.ProcessingState.Active;
            this.inputStereo3.TabIndex = 41;
            // 
            // inputStereo2
            // 
            this.inputStereo2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputStereo2.BackgroundImage")));
            this.inputStereo2.CommandText = "IdInput";
            this.inputStereo2.Location = new System.Drawing.Point(124, 425);
            this.inputStereo2.Name = "inputStereo2";
            this.inputStereo2.Size = new System.Drawing.Size(73, 36);
            this.inputStereo2.State = ProcessingButton.ProcessingState.Active;
            this.inputStereo2.TabIndex = 37;
            // 
            // inputStereo1
            // 
            this.inputStereo1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputStereo1.BackgroundImage")));
            this.inputStereo1.CommandText = "IdInput";
            this.inputStereo1.Location = new System.Drawing.Point(124, 383);
            this.inputStereo1.Name = "inputStereo1";
            this.inputStereo1.Size = new System.Drawing.Size(73, 36);
            this.inputStereo1.State = ProcessingButton.ProcessingState.Active;
            this.inputStereo1.TabIndex = 33;
            // 
            // inputMicLine8
            // 
            this.inputMicLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine8.BackgroundImage")));
            this.inputMicLine8.CommandText = "IdInput";
            this.inputMicLine8.Location = new System.Drawing.Point(124, 317);
            this.inputMicLine8.Name = "inputMicLine8";
            this.inputMicLine8.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine8.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine8.TabIndex = 29;
            // 
            // inputMicLine7
            // 
            this.inputMicLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine7.BackgroundImage")));
            this.inputMicLine7.CommandText = "IdInput";
            this.inputMicLine7.Location = new System.Drawing.Point(124, 275);
            this.inputMicLine7.Name = "inputMicLine7";
            this.inputMicLine7.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine7.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine7.TabIndex = 25;
            // 
            // inputMicLine6
            // 
            this.inputMicLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine6.BackgroundImage")));
            this.inputMicLine6.CommandText = "IdInput";
            this.inputMicLine6.Location = new System.Drawing.Point(124, 233);
            this.inputMicLine6.Name = "inputMicLine6";
            this.inputMicLine6.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine6.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine6.TabIndex = 21;
            // 
            // inputMicLine5
            // 
            this.inputMicLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine5.BackgroundImage")));
            this.inputMicLine5.CommandText = "IdInput";
            this.inputMicLine5.Location = new System.Drawing.Point(124, 191);
            this.inputMicLine5.Name = "inputMicLine5";
            this.inputMicLine5.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine5.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine5.TabIndex = 17;
            // 
            // inputMicLine4
            // 
            this.inputMicLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine4.BackgroundImage")));
            this.inputMicLine4.CommandText = "IdInput";
            this.inputMicLine4.Location = new System.Drawing.Point(124, 149);
            this.inputMicLine4.Name = "inputMicLine4";
            this.inputMicLine4.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine4.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine4.TabIndex = 13;
            // 
            // inputMicLine3
            // 
            this.inputMicLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine3.BackgroundImage")));
            this.inputMicLine3.CommandText = "IdInput";
            this.inputMicLine3.Location = new System.Drawing.Point(124, 107);
            this.inputMicLine3.Name = "inputMicLine3";
            this.inputMicLine3.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine3.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine3.TabIndex = 9;
            // 
            // inputMicLine2
            // 
            this.inputMicLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine2.BackgroundImage")));
            this.inputMicLine2.CommandText = "IdInput";
            this.inputMicLine2.Location = new System.Drawing.Point(124, 65);
            this.inputMicLine2.Name = "inputMicLine2";
            this.inputMicLine2.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine2.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine2.TabIndex = 5;
            // 
            // inputMicLine1
            // 
            this.inputMicLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inputMicLine1.BackgroundImage")));
            this.inputMicLine1.CommandText = "IdInput";
            this.inputMicLine1.Location = new System.Drawing.Point(124, 23);
            this.inputMicLine1.Name = "inputMicLine1";
            this.inputMicLine1.Size = new System.Drawing.Size(73, 36);
            this.inputMicLine1.State = ProcessingButton.ProcessingState.Active;
            this.inputMicLine1.TabIndex = 1;
            // 
            // ProcessingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::AM.Gui.Properties.Resources.Processing;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelOutputs2);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.labelOutputs1);
            this.Controls.Add(this.labelAmplifier);
            this.Controls.Add(this.editEmpty3);
            this.Controls.Add(this.editEmpty1);
            this.Controls.Add(this.editStereo4);
            this.Controls.Add(this.editStereo3);
            this.Controls.Add(this.editStereo2);
            this.Controls.Add(this.editStereo1);
            this.Controls.Add(this.editMicLine8);
            this.Controls.Add(this.editMicLine7);
            this.Controls.Add(this.editMicLine6);
            this.Controls.Add(this.editMicLine5);
            this.Controls.Add(this.editMicLine4);
            this.Controls.Add(this.editMicLine3);
            this.Controls.Add(this.editMicLine2);
            this.Controls.Add(this.editMicLine1);
            this.Controls.Add(this.outputLineOutput1);
            this.Controls.Add(this.dynamicsLineOutput1);
            this.Controls.Add(this.delayLineOutput1);
            this.Controls.Add(this.eqLineOutput1);
            this.Controls.Add(this.outputAmpOutput1);
            this.Controls.Add(this.dynamicsAmpOutput1);
            this.Controls.Add(this.delayAmpOutput1);
            this.Controls.Add(this.eqAmpOutput1);
            this.Controls.Add(this.eqStereo4);
            this.Controls.Add(this.eqStereo3);
            this.Controls.Add(this.eqStereo2);
            this.Controls.Add(this.eqStereo1);
            this.Controls.Add(this.eqMicLine8);
            this.Controls.Add(this.eqMicLine7);
            this.Controls.Add(this.eqMicLine6);
            this.Controls.Add(this.eqMicLine5);
            this.Controls.Add(this.eqMicLine4);
            this.Controls.Add(this.eqMicLine3);
            this.Controls.Add(this.eqMicLine2);
            this.Controls.Add(this.eqMicLine1);
            this.Controls.Add(this.dynamicsStereo4);
            this.Controls.Add(this.dynamicsStereo3);
            this.Controls.Add(this.dynamicsStereo2);
            this.Controls.Add(this.dynamicsStereo1);
            this.Controls.Add(this.dynamicsMicLine8);
            this.Controls.Add(this.dynamicsMicLine7);
            this.Controls.Add(this.dynamicsMicLine6);
            this.Controls.Add(this.dynamicsMicLine5);
            this.Controls.Add(this.dynamicsMicLine4);
            this.Controls.Add(this.dynamicsMicLine3);
            this.Controls.Add(this.dynamicsMicLine2);
            this.Controls.Add(this.dynamicsMicLine1);
            this.Controls.Add(this.inputStereo4);
            this.Controls.Add(this.inputStereo3);
            this.Controls.Add(this.inputStereo2);
            this.Controls.Add(this.inputStereo1);
            this.Controls.Add(this.inputMicLine8);
            this.Controls.Add(this.inputMicLine7);
            this.Controls.Add(this.inputMicLine6);
            this.Controls.Add(this.inputMicLine5);
            this.Controls.Add(this.inputMicLine4);
            this.Controls.Add(this.inputMicLine3);
            this.Controls.Add(this.inputMicLine2);
            this.Controls.Add(this.inputMicLine1);
            this.Name = "ProcessingControl";
            this.Size = new System.Drawing.Size(992, 616);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ProcessingButton inputMicLine1;
        private ProcessingButton inputMicLine2;
        private ProcessingButton inputMicLine3;
        private ProcessingButton inputMicLine4;
        private ProcessingButton inputMicLine5;
        private ProcessingButton inputMicLine6;
        private ProcessingButton inputMicLine7;
        private ProcessingButton inputMicLine8;
        private ProcessingButton inputStereo1;
        private ProcessingButton inputStereo2;
        private ProcessingButton inputStereo3;
        private ProcessingButton inputStereo4;
        private ProcessingButton dynamicsMicLine1;
        private ProcessingButton dynamicsMicLine2;
        private ProcessingButton dynamicsMicLine4;
        private ProcessingButton dynamicsMicLine3;
        private ProcessingButton dynamicsMicLine6;
        private ProcessingButton dynamicsMicLine5;
        private ProcessingButton dynamicsStereo4;
        private ProcessingButton dynamicsStereo3;
        private ProcessingButton dynamicsStereo2;
        private ProcessingButton dynamicsStereo1;
        private ProcessingButton dynamicsMicLine8;
        private ProcessingButton dynamicsMicLine7;
        private ProcessingButton eqMicLine6;
        private ProcessingButton eqMicLine5;
        private ProcessingButton eqMicLine4;
        private ProcessingButton eqMicLine3;
        private ProcessingButton eqMicLine2;
        private ProcessingButton eqMicLine1;
        private ProcessingButton eqStereo4;
        private ProcessingButton eqStereo3;
        private ProcessingButton eqStereo2;
        private ProcessingButton eqStereo1;
        private ProcessingButton eqMicLine8;
        private ProcessingButton eqMicLine7;
        private ProcessingButton dynamicsAmpOutput1;
        private ProcessingButton delayAmpOutput1;
        private ProcessingButton eqAmpOutput1;
        private ProcessingButton outputAmpOutput1;
        private ProcessingButton outputLineOutput1;
        private ProcessingButton dynamicsLineOutput1;
        private ProcessingButton delayLineOutput1;
        private ProcessingButton eqLineOutput1;
        private System.Windows.Forms.Label editMicLine1;
        private System.Windows.Forms.Label editMicLine2;
        private System.Windows.Forms.Label editMicLine3;
        private System.Windows.Forms.Label editMicLine4;
        private System.Windows.Forms.Label editMicLine5;
        private System.Windows.Forms.Label editMicLine6;
        private System.Windows.Forms.Label editMicLine7;
        private System.Windows.Forms.Label editMicLine8;
        private System.Windows.Forms.Label editStereo1;
        private System.Windows.Forms.Label editStereo2;
        private System.Windows.Forms.Label editStereo3;
        private System.Windows.Forms.Label editStereo4;
        private System.Windows.Forms.Label editEmpty1;
        private System.Windows.Forms.Label editEmpty3;
        private System.Windows.Forms.Label labelAmplifier;
        private System.Windows.Forms.Label labelOutputs1;
        private System.Windows.Forms.Label labelOutputs2;
        private System.Windows.Forms.Label labelLine;
    }
}
