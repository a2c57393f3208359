namespace AM.Gui.Controls
{
   partial class DynamicsBaseControl
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicsBaseControl));
         this.metreScale1 = new MetreScale();
         this.label12 = new System.Windows.Forms.Label();
         this.label11 = new System.Windows.Forms.Label();
         this.label10 = new System.Windows.Forms.Label();
         this.metreGR = new MetreControl();
         this.metreOut = new MetreControl();
         this.metreIn = new MetreControl();
         this.compressorGraph = new AM.Gui.Controls.Audio.CompressorGraph();
         this.label9 = new System.Windows.Forms.Label();
         this.compOutputGain = new KnobSmallEditorControl();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.compRatio = new KnobSmallEditorControl();
         this.compThreshold = new KnobSmallEditorControl();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.compRelease = new KnobSmallEditorControl();
         this.compAttack = new KnobSmallEditorControl();
         this.label1 = new System.Windows.Forms.Label();
         this.labelLevel = new System.Windows.Forms.Label();
         this.ngRatio = new KnobSmallEditorControl();
         this.ngThreshold = new KnobSmallEditorControl();
         this.bypassButton = new LedButton();
         this.SuspendLayout();
         // 
         // metreScale1
         // 
         this.metreScale1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metreScale1.BackgroundImage")));
         this.metreScale1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.metreScale1.Location = new System.Drawing.Point(350, 263);
         this.metreScale1.Name = "metreScale1";
         this.metreScale1.Size = new System.Drawing.Size(16, 180);
         this.metreScale1.TabIndex = 25;
         // 
         // label12
         // 
         this.label12.BackColor = System.Drawing.Color.Transparent;
         this.label12.ForeColor = System.Drawing.Color.White;
         this.label12.Location = new System.Drawing.Point(399, 235);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(40, 13);
         this.label12.TabIndex = 26;
         this.label12.Text = "IdGR";
         this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label11
         // 
         this.label11.BackColor = System.Drawing.Color.Transparent;
         this.label11.ForeColor = System.Drawing.Color.White;
         this.label11.Location = new System.Drawing.Point(356, 235);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(40, 13);
         this.label11.TabIndex = 23;
         this.label11.Text = "IdOut";
         this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label10
         // 
         this.label10.BackColor = System.Drawing.Color.Transparent;
         this.label10.ForeColor = System.Drawing.Color.White;
         this.label10.Location = new System.Drawing.Point(329, 235);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(30, 13);
         this.label10.TabIndex = 21;
         this.label10.Text = "IdIn";
         this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // metreGR
         // 
         this.metreGR.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metreGR.BackgroundImage")));
         this.metreGR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.metreGR.DrawPeak = false;
         this.metreGR.Location = new System.Drawing.Point(405, 247);
         this.metreGR.Name = "metreGR";
         this.metreGR.Size = new System.Drawing.Size(25, 197);
         this.metreGR.TabIndex = 27;
         this.metreGR.Value = 0;
         // 
         // metreOut
         // 
         this.metreOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metreOut.BackgroundImage")));
         this.metreOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.metreOut.DrawPeak = false;
         this.metreOut.Location = new System.Drawing.Point(362, 247);
         this.metreOut.Name = "metreOut";
         this.metreOut.Size = new System.Drawing.Size(25, 197);
         this.metreOut.TabIndex = 24;
         this.metreOut.Value = 0;
         // 
         // metreIn
         // 
         this.metreIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metreIn.BackgroundImage")));
         this.metreIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.metreIn.DrawPeak = false;
         this.metreIn.Location = new System.Drawing.Point(330, 247);
         this.metreIn.Name = "metreIn";
         this.metreIn.Size = new System.Drawing.Size(25, 197);
         this.metreIn.TabIndex = 22;
         this.metreIn.Value = 0;
         // 
         // compressorGraph
         // 
         this.compressorGraph.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("compressorGraph.BackgroundImage")));
         this.compressorGraph.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.compressorGraph.Location = new System.Drawing.Point(453, 258);
         this.compressorGraph.Name = "compressorGraph";
         this.compressorGraph.PostGainMax = 18;
         this.compressorGraph.PostGainMin = -18;
         this.compressorGraph.RatioMax = 32;
         this.compressorGraph.RatioMin = 1;
         this.compressorGraph.Size = new System.Drawing.Size(186, 186);
         this.compressorGraph.TabIndex = 28;
         this.compressorGraph.ThresholdMax = 0;
         this.compressorGraph.ThresholdMin = -48;
         // 
         // label9
         // 
         this.label9.BackColor = System.Drawing.Color.Transparent;
         this.label9.ForeColor = System.Drawing.Color.White;
         this.label9.Location = new System.Drawing.Point(203, 235);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(80, 13);
         this.label9.TabIndex = 15;
         this.label9.Text = "IdOutputGain";
         this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // compOutputGain
         // 
         this.compOutputGain.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.compOutputGain.KnobRounding = 1;
         this.compOutputGain.Location = new System.Drawing.Point(213, 251);
         this.compOutputGain.MaxValue = 0;
         this.compOutputGain.MinValue = -48;
         this.compOutputGain.Name = "compOutputGain";
         this.compOutputGain.Size = new System.Drawing.Size(73, 81);
         this.compOutputGain.TabIndex = 16;
         this.compOutputGain.Value = 0;
         // 
         // label4
         // 
         this.label4.BackColor = System.Drawing.Color.Transparent;
         this.label4.ForeColor = System.Drawing.Color.White;
         this.label4.Location = new System.Drawing.Point(138, 235);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(50, 13);
         this.label4.TabIndex = 13;
         this.label4.Text = "IdRatio";
         this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label5
         // 
         this.label5.BackColor = System.Drawing.Color.Transparent;
         this.label5.ForeColor = System.Drawing.Color.White;
         this.label5.Location = new System.Drawing.Point(48, 235);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(70, 13);
         this.label5.TabIndex = 11;
         this.label5.Text = "IdThreshold";
         this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // compRatio
         // 
         this.compRatio.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.compRatio.KnobRounding = 1;
         this.compRatio.Location = new System.Drawing.Point(134, 251);
         this.compRatio.MaxValue = 0;
         this.compRatio.MinValue = -48;
         this.compRatio.Name = "compRatio";
         this.compRatio.Size = new System.Drawing.Size(73, 81);
         this.compRatio.TabIndex = 14;
         this.compRatio.Value = 0;
         // 
         // compThreshold
         // 
         this.compThreshold.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.compThreshold.KnobRounding = 1;
         this.compThreshold.Location = new System.Drawing.Point(55, 251);
         this.compThreshold.MaxValue = 0;
         this.compThreshold.MinValue = -48;
         this.compThreshold.Name = "compThreshold";
         this.compThreshold.Size = new System.Drawing.Size(73, 81);
         this.compThreshold.TabIndex = 12;
         this.compThreshold.Value = 0;
         // 
         // label2
         // 
         this.label2.BackColor = System.Drawing.Color.Transparent;
         this.label2.ForeColor = System.Drawing.Color.White;
         this.label2.Location = new System.Drawing.Point(132, 347);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(60, 13);
         this.label2.TabIndex = 19;
         this.label2.Text = "IdRelease";
         this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // label3
         // 
         this.label3.BackColor = System.Drawing.Color.Transparent;
         this.label3.ForeColor = System.Drawing.Color.White;
         this.label3.Location = new System.Drawing.Point(55, 347);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(55, 13);
         this.label3.TabIndex = 17;
         this.label3.Text = "IdAttack";
         this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // compRelease
         // 
         this.compRelease.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.compRelease.KnobRounding = 1;
         this.compRelease.Location = new System.Drawing.Point(134, 363);
         this.compRelease.MaxValue = 0;
         this.compRelease.MinValue = -48;
         this.compRelease.Name = "compRelease";
         this.compRelease.Size = new System.Drawing.Size(73, 81);
         this.compRelease.TabIndex = 20;
         this.compRelease.Value = 0;
         // 
         // compAttack
         // 
         this.compAttack.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.compAttack.KnobRounding = 1;
         this.compAttack.Location = new System.Drawing.Point(55, 363);
         this.compAttack.MaxValue = 0;
         this.compAttack.MinValue = -48;
         this.compAttack.Name = "compAttack";
         this.compAttack.Size = new System.Drawing.Size(73, 81);
         this.compAttack.TabIndex = 18;
         this.compAttack.Value = 0;
         // 
         // label1
         // 
         this.label1.BackColor = System.Drawing.Color.Transparent;
         this.label1.ForeColor = System.Drawing.Color.White;
         this.label1.Location = new System.Drawing.Point(138, 80);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(50, 13);
         this.label1.TabIndex = 3;
         this.label1.Text = "IdRatio";
         this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // labelLevel
         // 
         this.labelLevel.BackColor = System.Drawing.Color.Transparent;
         this.labelLevel.ForeColor = System.Drawing.Color.White;
         this.labelLevel.Location = new System.Drawing.Point(48, 80);
         this.labelLevel.Name = "labelLevel";
         this.labelLevel.Size = new System.Drawing.Size(70, 13);
         this.labelLevel.TabIndex = 1;
         this.labelLevel.Text = "IdThreshold";
         this.labelLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
         // 
         // ngRatio
         // 
         this.ngRatio.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.ngRatio.KnobRounding = 1;
         this.ngRatio.Location = new System.Drawing.Point(134, 96);
         this.ngRatio.MaxValue = 0;
         this.ngRatio.MinValue = -48;
         this.ngRatio.Name = "ngRatio";
         this.ngRatio.Size = new System.Drawing.Size(73, 81);
         this.ngRatio.TabIndex = 4;
         this.ngRatio.Value = 0;
         // 
         // ngThreshold
         // 
         this.ngThreshold.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
         this.ngThreshold.KnobRounding = 1;
         this.ngThreshold.Location = new System.Drawing.Point(52, 96);
         this.ngThreshold.MaxValue = 0;
         this.ngThreshold.MinValue = -48;
         this.ngThreshold.Name = "ngThreshold";
         this.ngThreshold.Size = new System.Drawing.Size(73, 81);
         this.ngThreshold.TabIndex = 2;
         this.ngThreshold.Value = 0;
         // 
         // bypassButton
         // 
         this.bypassButton.Activated = false;
         this.bypassButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bypassButton.BackgroundImage")));
         this.bypassButton.Colour = LedButton.LedColour.Red;
         this.bypassButton.CommandText = "IdBypass";
         this.bypassButton.Location = new System.Drawing.Point(552, 7);
         this.bypassButton.Name = "bypassButton";
         this.bypassButton.Size = new System.Drawing.Size(91, 36);
         this.bypassButton.TabIndex = 0;
         // 
         // DynamicsInputViewerControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackgroundImage = global::AM.Gui.Properties.Resources.Dynamics;
         this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.Controls.Add(this.metreScale1);
         this.Controls.Add(this.label12);
         this.Controls.Add(this.label11);
         this.Controls.Add(this.label10);
         this.Controls.Add(this.metreGR);
         this.Controls.Add(this.metreOut);
         this.Controls.Add(this.metreIn);
         this.Controls.Add(this.compressorGraph);
         this.Controls.Add(this.label9);
         this.Controls.Add(this.compOutputGain);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.compRatio);
         this.Controls.Add(this.compThreshold);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.compRelease);
         this.Controls.Add(this.compAttack);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.labelLevel);
         this.Controls.Add(this.ngRatio);
         this.Controls.Add(this.ngThreshold);
         this.Controls.Add(this.bypassButton);
         this.DoubleBuffered = true;
         this.Name = "DynamicsInputViewerControl";
         this.Size = new System.Drawing.Size(659, 481);
         this.ResumeLayout(false);

      }
      #endregion

      public MetreScale metreScale1;
      public MetreControl metreGR;
      public MetreControl metreOut;
      public AM.Gui.Controls.Audio.CompressorGraph compressorGraph;
      public KnobSmallEditorControl compOutputGain;
      public KnobSmallEditorControl compRatio;
      public KnobSmallEditorControl compThreshold;
      public KnobSmallEditorControl compRelease;
      public KnobSmallEditorControl compAttack;
      public KnobSmallEditorControl ngRatio;
      public KnobSmallEditorControl ngThreshold;
      public LedButton bypassButton;
      public MetreControl metreIn;

      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label labelLevel;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label9;
   }
}
