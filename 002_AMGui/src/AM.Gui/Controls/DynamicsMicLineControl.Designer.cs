namespace AM.Gui.Controls
{
   partial class DynamicsMicLineControl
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicsMicLineControl));
         this.dynamicsControl = new Dynamics2BaseControl();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
         this.SuspendLayout();
         // 
         // dynamicsControl
         // 
         this.dynamicsControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynamicsControl.BackgroundImage")));
         this.dynamicsControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.dynamicsControl.Location = new System.Drawing.Point(0, 0);
         this.dynamicsControl.Name = "dynamicsControl";
         this.dynamicsControl.Size = new System.Drawing.Size(659, 280);
         this.dynamicsControl.TabIndex = 0;
         // 
         // DynamicsMicLineControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.dynamicsControl);
         this.Name = "DynamicsMicLineControl";
         this.Size = new System.Drawing.Size(659, 280);
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      private Dynamics2BaseControl dynamicsControl;
   }
}
