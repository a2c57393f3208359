/*
 * Unpacks a firmware package, a zip archive read with SharpZipLib, into temporary files and a
 * version record. It then compiles them into two packet sequences and hands each packet to
 * DeviceCommsService.Notify as a firmware-upload action. FirmwarePackageFile must be set before
 * OnUpdate, which opens the archive. OnUpdate must run before DoWork, which reads the temp file
 * paths and the DSP version it fills. The DSP image, built from the hex and dat entries, is sent
 * in full before the microprocessor image built from the bin entry, and Dispose deletes the temp
 * files.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Text;
using System.Drawing;
using Alletor.Framework.Controls;
using Alletor.Framework.Dialogs;
using AM.Protocol;
using AM.Gui.Localisation;
using AM.Protocol.Firmware;
using AM.Services;
using ICSharpCode.SharpZipLib.Zip;
using Alletor.Framework;

namespace AM.Gui.Controls
{
	public class FirmwareWorkerControl : BaseWorkerProgressControl
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion 

		public FirmwareWorkerControl()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Write-only; the value is read only by OnUpdate when it opens the archive.
		/// </summary>
		public string FirmwarePackageFile
		{
			set
			{
				firmwarePackageFile = value;
			}
		}

		public override void OnInitialUpdate()
		{
			base.OnInitialUpdate();
			// the firmware update cannot be cancelled
			cancelButton.Visible = false;
			
			// Fetched here and used by DoWork for every packet sent.
			commsService = WinformsApplication.ServiceControlManager.GetService <DeviceCommsService>();
		}

		public override void OnUpdate()
		{
			// read files out of the archive
			firmwareFiles.Bin = Path.GetTempFileName();
			firmwareFiles.Dat = Path.GetTempFileName();
			firmwareFiles.Hex = Path.GetTempFileName();
			// Path.GetTempFileName creates each file empty, so the FileMode.Append writes below
			// start at offset zero. A second entry with the same name would be appended after the
			// first.
			ZipEntry entry = null;
			using(ZipInputStream stream = new ZipInputStream(File.OpenRead(firmwarePackageFile)))
			{
				// Each entry is read fully into memory. Entries whose upper-cased name matches
				// none of the cases are read and dropped.
				while((entry = stream.GetNextEntry()) != null)
				{
					using(MemoryStream memoryStream = new MemoryStream(1024))
					{
						byte[] buffer = new byte[1024];
						int bytesRead = 1024;
						while(bytesRead > 0)
						{
							// Read on a ZipInputStream returns data for the current entry only and
							// 0 at its end, which ends this loop.
							bytesRead = stream.Read(buffer, 0, buffer.Length);
							if(bytesRead <= 0) break;
							memoryStream.Write(buffer, 0, bytesRead);
						}
						// Upper-casing makes the match case-insensitive, e.g. "Project.bin" is
						// handled as "PROJECT.BIN".
						string name = entry.Name.ToUpper();
						switch(name)
						{
							case "AM150.HEX":
							{
								using(FileStream fileStream = new FileStream(firmwareFiles.Hex, FileMode.Append))
								{
									// GetBuffer can be longer than the data written, so only
									// Length bytes are copied.
									fileStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
								}
							}
							break;
							case "PROGRAM_DATA.DAT":
							{
								using(FileStream fileStream = new FileStream(firmwareFiles.Dat, FileMode.Append))
								{
									fileStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
								}
							}
							break;
							case "PROJECT.BIN":
							{
								using(FileStream fileStream = new FileStream(firmwareFiles.Bin, FileMode.Append))
								{
									fileStream.Write(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
								}
							}
							break;
							case "VERSION.INFO":
							{
								// get version info
								string content = Encoding.ASCII.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
								// The text must split on '\n' into exactly four non-empty lines.
								// Only the second and third lines are read, each in the form
								// "key=major.minor.revision".
								string[] lines = content.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
								if(lines.Length != 4)
								{
									throw new InvalidDataException(Strings.IdInvalidVersionInfoFile);
								}

								// Microprocessor Version
								string[] values = lines[1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								if(values.Length != 2)
								{
									throw new InvalidDataException(Strings.IdInvalidVersionInfoFile);
								}
								// e.g. "dsp=1.2.30" splits on '=' into two parts, then "1.2.30"
								// splits into three, giving Major 1, Minor 2 and Revision 30.
								values = values[1].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
								if(values.Length != 3)
								{
									throw new InvalidDataException(Strings.IdInvalidVersionInfoFile);
								}
								// short.Parse throws on non-numeric text. The byte cast then keeps
								// the low eight bits in the default unchecked context, so 258
								// would become 2.
								microProcessorVersionInfo.Major = (byte)short.Parse(values[0]);
								microProcessorVersionInfo.Minor = (byte)short.Parse(values[1]);
								microProcessorVersionInfo.Revision = short.Parse(values[2]);

								// DSP Program
								values = lines[2].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
								if(values.Length != 2)
								{
									throw new InvalidDataException(Strings.IdInvalidVersionInfoFile);
								}
								values = values[1].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
								if(values.Length != 3)
								{
									throw new InvalidDataException(Strings.IdInvalidVersionInfoFile);
								}
								dspVersionInfo.Major = (byte)short.Parse(values[0]);
								dspVersionInfo.Minor = (byte)short.Parse(values[1]);
								dspVersionInfo.Revision = short.Parse(values[2]);
							}
							break;
						}
					}	
				}
			}

			// Reached only after unpacking succeeds; an exception above skips the base update and
			// the message text.
			base.OnUpdate();   
			labelMsg.Text = "Updating Firmware";
		}

		/// <summary>
		/// Both images are compiled before anything is sent, so a compile error stops the update
		/// before the first packet.
		/// </summary>
		public override void DoWork(object sender, DoWorkEventArgs e)
		{
			AdavFirmwareImage adavImage = new AdavFirmwareImage();
			adavImage.ParametersFileName = firmwareFiles.Hex;
			adavImage.ProgramFileName = firmwareFiles.Dat;
			adavImage.VersionMajor = dspVersionInfo.Major;
			adavImage.VersionMinor = dspVersionInfo.Minor;
			adavImage.VersionRevision = (ushort)dspVersionInfo.Revision;
			// The hex entry is passed as the parameters file and the dat entry as the program
			// file. The DSP version read from VERSION.INFO is carried into this image.
			AM.Protocol.Firmware.UsbPacketNfd[] adavPackets = adavImage.Compile();

			MicroFirmwareImage microImage = new MicroFirmwareImage();
			microImage.BinFileName = firmwareFiles.Bin;
			AM.Protocol.Firmware.UsbPacketNfm[] microPackets = microImage.Compile();

			UpdateMessage("Firmware Image - Section 1");
			for(int i = 0; i < adavPackets.Length; i++)
			{
				// Progress restarts for each section: with 40 packets it runs from 1/40 to 40/40,
				// then begins again at 1 for section 2.
				UpdateProgress(i + 1, adavPackets.Length);
				// send nfd packet...
				DeviceCommsData comms = new DeviceCommsData();
				comms.Packet = adavPackets[i];
				comms.Verb = DeviceCommsVerb.ACTION_FIRMWARE_UPLOAD;
				commsService.Notify(comms);
				// A 100 ms pause follows every packet, so 500 packets in total take at least 50
				// seconds.
				Thread.Sleep(100);
			}
			UpdateMessage("Firmware Image - Section 2");
			for(int i = 0; i < microPackets.Length; i++)
			{
				UpdateProgress(i + 1, microPackets.Length);
				// send nfm packet...
				DeviceCommsData comms = new DeviceCommsData();
				comms.Packet = microPackets[i];
				comms.Verb = DeviceCommsVerb.ACTION_FIRMWARE_UPLOAD;
				commsService.Notify(comms);
				Thread.Sleep(100);
			}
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
			// the images unpacked from the package
			if(disposing && firmwareFiles.Bin != null)
			{
				// Bin is assigned first in OnUpdate, with Dat and Hex right after, so a non-null
				// Bin marks that the temp files were created. If OnUpdate never ran, nothing is
				// deleted.
				File.Delete(firmwareFiles.Bin);
				File.Delete(firmwareFiles.Dat);
				File.Delete(firmwareFiles.Hex);
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Fields
		private MicroProcessorVersionInfo microProcessorVersionInfo;
		private DSPVersionInfo dspVersionInfo;
		/// <summary>
		/// Temp file paths filled by OnUpdate, read by DoWork and deleted in Dispose.
		/// </summary>
		private FirmwareFiles firmwareFiles;
		private string firmwarePackageFile = String.Empty;
		private DeviceCommsService commsService;
		private System.ComponentModel.IContainer components;
		#endregion

		private struct MicroProcessorVersionInfo
		{
			public byte Major;
			public byte Minor;
			public short Revision;
		}

		private struct DSPVersionInfo
		{
			public byte Major;
			public byte Minor;
			public short Revision;
		}

		/// <summary>
		/// Paths of the temp files holding the hex, bin and dat entries of the package.
		/// </summary>
		private struct FirmwareFiles
		{
			public string Hex;
			public string Bin;
			public string Dat;
		}
	}
}
