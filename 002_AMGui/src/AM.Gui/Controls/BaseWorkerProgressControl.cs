/*
 * Runs a background task behind a progress panel with a cancel button, and closes the hosting form
 * when the task ends. OnInitialUpdate wires the cancel button, then OnUpdate attaches DoWork and
 * OnWorkerCompleted to backgroundWorker1 and starts it. Subclasses override DoWork and report from
 * the worker thread through UpdateMessage and UpdateProgress, which marshal onto the UI thread.
 * Cancelling only requests a stop, so DoWork has to check CancellationPending itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alletor.Framework.Controls;

namespace AM.Gui.Controls
{
    /// <summary>
    /// A base class for a waiting on backgroud worker task and show progress UI
    /// </summary>
    public class BaseWorkerProgressControl : BaseConfigControl
    {
        #region Constructor

        public BaseWorkerProgressControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        
        //Event handler for cancel button
        private void OnCancelClick(object sender, EventArgs e)
        {
            labelMsg.Text = Localisation.Strings.IdCancelling;
            // CancelAsync only sets CancellationPending; the worker keeps running until DoWork
            // notices it.
            backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// First run
        /// </summary>
        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();
            cancelButton.Click += OnCancelClick;
        }

        /// <summary>
        /// Restore and start the background task
        /// </summary>
        public override void OnUpdate()
        {
            labelMsg.Text = Localisation.Strings.IdInitialising;

            // Handlers are added on each call, so OnUpdate should run once per control; starting a
            // BackgroundWorker that is still busy throws InvalidOperationException.
            backgroundWorker1.DoWork += DoWork;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.RunWorkerCompleted += OnWorkerCompleted;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Close the user control when completed
        /// </summary>
        public virtual void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; an exception thrown in DoWork arrives here as e.Error and is
            // shown before the form closes, and the form closes after a cancel too.
            if (e.Error != null)
                Alletor.Framework.WinformsApplication.SystemMessageBox.Show(e.Error.Message, Alletor.Framework.WinformsApplication.ApplicationName, MessageBoxButtons.OK);
            ParentForm.Close();
        }

        /// <summary>
        /// the background task
        /// to be overrided
        /// </summary>
        public virtual void DoWork(object sender, DoWorkEventArgs e)
        {
            
        }
        #endregion

        #region Delegates

        private delegate void UpdateProgressMessageDelegate(string message);

        private delegate void UpdateProgressDelegate(int progress, int total);

        #endregion

        #region Update controls from another thread

        protected void UpdateMessage(string message)
        {
            // Invoke blocks the worker thread until the label is set, re-entering this method on
            // the UI thread where InvokeRequired is false.
            if (InvokeRequired)
                Invoke(new UpdateProgressMessageDelegate(UpdateMessage), new object[] {message});
            else
            {
                labelProgress.Text = message;
            }
        }

        protected void UpdateProgress(int progress, int total)
        {
            if (InvokeRequired)
                Invoke(new UpdateProgressDelegate(UpdateProgress), new object[] { progress, total });

            else
            {
                // Example: 3 of 12 gives 0.25, bar value 25 and the text 25% Complete; total must
                // be positive and progress no more than total, or the value falls outside 0 to 100
                // and the ProgressBar setter throws.
                double pc = (double)progress / (double)total;
                progressBar.Value = (int)(pc * 100);
                
                labelMsg.Text = string.Format("{0}% Complete", progressBar.Value.ToString());
            }
        }

        #endregion

        #region Override

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private BackPanelControl backPanelControl1;
        protected System.ComponentModel.BackgroundWorker backgroundWorker1;
        protected System.Windows.Forms.Label labelMsg;
        protected CommandButton cancelButton;
        protected System.Windows.Forms.ProgressBar progressBar;
        protected System.Windows.Forms.Label labelProgress;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseWorkerProgressControl));
            this.labelMsg = new System.Windows.Forms.Label();
            this.cancelButton = new CommandButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.backPanelControl1 = new BackPanelControl();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.labelProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.BackColor = System.Drawing.Color.FromArgb(74, 75, 74);
            this.labelMsg.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMsg, "");
            this.labelMsg.Location = new System.Drawing.Point(68, 48);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(284, 18);
            this.labelMsg.TabIndex = 7;
            this.labelMsg.Text = "IdInitialising";
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
            this.cancelButton.CommandText = "IdCancel";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cancelButton.Location = new System.Drawing.Point(166, 116);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 24);
            this.cancelButton.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(70, 75);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(281, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 5;
            // 
            // backPanelControl1
            // 
            this.backPanelControl1.BackColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this.backPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.backPanelControl1.Name = "backPanelControl1";
            this.backPanelControl1.Size = new System.Drawing.Size(420, 172);
            this.backPanelControl1.TabIndex = 4;
            // 
            // labelProgress
            // 
            this.labelProgress.BackColor = System.Drawing.Color.FromArgb(74, 75, 74);
            this.labelProgress.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelProgress, "");
            this.labelProgress.Location = new System.Drawing.Point(26, 25);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(369, 18);
            this.labelProgress.TabIndex = 8;
            this.labelProgress.Text = "IdProgress";
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BaseWorkerProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.FromArgb(75, 74, 75);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.backPanelControl1);
            this.Name = "BaseWorkerProgressControl";
            this.Size = new System.Drawing.Size(420, 172);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
