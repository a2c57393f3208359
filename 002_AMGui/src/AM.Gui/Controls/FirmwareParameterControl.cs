/*
 * Lists the firmware package files found in the firmware directory that FileInfoService supplies,
 * and offers them in a combo box. When Update is clicked, it opens a modal dialog hosting a
 * FirmwareWorkerControl for the chosen package. OnInitialUpdate fills the list and wires the
 * buttons. OnUpdateButtonClick rebuilds the full path from the same FirmwareDir and the displayed
 * file name, so both steps depend on that directory staying the same.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alletor.Framework.Controls;
using Alletor.Framework.Dialogs;
using Alletor.Framework;
using AM.Services;
using AM.Protocol;
using AM.Protocol.Config;
using AM.Protocol.Dsp;
using AM.Protocol.Usb;
using AM.Gui.Localisation;

namespace AM.Gui.Controls
{
   public class FirmwareParameterControl : BaseContentControl
	{
		public FirmwareParameterControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void OnInitialUpdate()
		{
			FileInfoService fileInfoService = WinformsApplication.ServiceControlManager.GetService <FileInfoService>();
			string firmwareDir = fileInfoService.FirmwareDir;
			// A missing firmware directory throws here, before any list item or button handler is
			// set up.
			if(!Directory.Exists(firmwareDir))
			{
				throw new Exception(String.Format(Strings.IdInvalidFirmwareDirectory, firmwareDir));
			}

			// populate combo box with valid filenames...
			string[] files = Directory.GetFiles(firmwareDir, "*." + FIRMWARE_FILE_EXT);
			// Walks the array backwards, so items appear in the reverse of the order
			// Directory.GetFiles returned them. With no matching files the list stays empty and
			// nothing is selected.
			for(int i = files.Length - 1; i >= 0; i--)
			{
				comboBoxControl1.Items.Add(Path.GetFileName(files[i]));//use file name only for display
			}

			// default
			if((comboBoxControl1.Items != null) && (comboBoxControl1.Items.Count > 0))
			{
				// Selects the first listed item, which is the last path GetFiles returned.
				comboBoxControl1.SelectedIndex = 0;
			}

			base.OnInitialUpdate();

			// register event handlers
			updateButton.Click += new EventHandler(OnUpdateButtonClick);
			// Handlers are attached only after the list and the default selection are set, so
			// filling the list cannot reach them.
			cancelButton.Click += new EventHandler(OnCancelButtonClick);
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			ParentForm.Close();
		}

		private void OnUpdateButtonClick(object sender, EventArgs e)
		{
			if(!OnValidateControls())
				return;

			// firmware package file must be cat of firmware dir path and selected item
			FileInfoService fileInfoService = WinformsApplication.ServiceControlManager.GetService <FileInfoService>();
			// The combo box holds bare file names, so the directory is joined back on. The file is
			// checked again because it may have been removed after the list was filled.
			string firmwarePackageFile = Path.Combine(fileInfoService.FirmwareDir, comboBoxControl1.SelectedItem.ToString());
			if(!File.Exists(firmwarePackageFile))
			{
				throw new Exception(String.Format(Strings.IdInvalidFirmwareFile, firmwarePackageFile));
			}

			FirmwareWorkerControl workerControl = new FirmwareWorkerControl();
			workerControl.FirmwarePackageFile = firmwarePackageFile;

			BaseConfigDialog dlg = new BaseConfigDialog(workerControl,
				FormBorderStyle.FixedDialog,
				null,
				false,
				false,
				"Update Firmware",
				false,
				BaseContentDialog.OnCloseAction.HideWindow,
				false);
			// ShowDialog blocks until the update dialog closes, so Dispose runs only once the
			// dialog is finished with.
			dlg.ShowDialog();
			dlg.Dispose();
		}

		#region Disposable Boilerplate
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareParameterControl));
			this.labelComms = new System.Windows.Forms.Label();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.comboBoxControl1 = new AM.Gui.Controls.ComboBoxControl();
			this.updateButton = new AM.Gui.Controls.CommandButton();
			this.cancelButton = new AM.Gui.Controls.CommandButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// labelComms
			// 
			this.labelComms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.labelComms.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.labelComms, "");
			this.labelComms.Location = new System.Drawing.Point(20, 106);
			this.labelComms.Name = "labelComms";
			this.labelComms.Size = new System.Drawing.Size(386, 18);
			this.labelComms.TabIndex = 3;
			this.labelComms.Text = "IdSelectFirmwareFile";
			// 
			// comboBoxControl1
			// 
			this.comboBoxControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxControl1.BackgroundImage")));
			this.comboBoxControl1.Location = new System.Drawing.Point(19, 127);
			this.comboBoxControl1.Name = "comboBoxControl1";
			this.comboBoxControl1.Size = new System.Drawing.Size(379, 25);
			this.comboBoxControl1.TabIndex = 0;
			this.comboBoxControl1.ValidationRule = Alletor.Framework.Controls.EditValidationRule.NonNull;
			// 
			// updateButton
			// 
			this.updateButton.BackColor = System.Drawing.Color.Transparent;
			this.updateButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("updateButton.BackgroundImage")));
			this.updateButton.CommandText = "IdUpdate";
			this.updateButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.updateButton.Location = new System.Drawing.Point(22, 190);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(88, 24);
			this.updateButton.TabIndex = 4;
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.Transparent;
			this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			this.cancelButton.CommandText = "IdCancel";
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cancelButton.Location = new System.Drawing.Point(309, 190);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(88, 24);
			this.cancelButton.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.label1, "");
			this.label1.Location = new System.Drawing.Point(20, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(386, 20);
			this.label1.TabIndex = 6;
			this.label1.Text = "IdAttention";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.DarkGray;
			this.staticControlExtender.SetLocalisationId(this.label2, "");
			this.label2.Location = new System.Drawing.Point(20, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(386, 56);
			this.label2.TabIndex = 7;
			this.label2.Text = "IdFirmwareUpgradeCaution";
			// 
			// FirmwareParameterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.comboBoxControl1);
			this.Controls.Add(this.updateButton);
			this.Controls.Add(this.labelComms);
			this.Name = "FirmwareParameterControl";
			this.Size = new System.Drawing.Size(420, 236);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Extension searched for in the firmware directory, used as the pattern "*.AMFW".
		/// </summary>
		private const string FIRMWARE_FILE_EXT = "AMFW";

		#region Fields
		private System.ComponentModel.IContainer components;
		private AM.Gui.Controls.ComboBoxControl comboBoxControl1;
		private System.Windows.Forms.Label labelComms;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private AM.Gui.Controls.CommandButton updateButton;
		private AM.Gui.Controls.CommandButton cancelButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		#endregion
	}
}
