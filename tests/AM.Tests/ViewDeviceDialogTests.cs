/*
 * Drives the running program's View and Device dialogs through ProgramHarness and checks their
 * effect on the document and on the device. Each test registers an answer for the next dialog,
 * then opens the dialog from a menu or a banner button. Afterwards it asserts on the document's
 * parameters and reads each one back from the device with a PAR. Online starts the program
 * connected with the sync paused, so that only the dialogs mark the document modified. The
 * firmware test also writes a package into the firmware folder and reads a counter from the device
 * library by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alletor.Framework;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using static AM.Tests.ProgramHarness;
using Strings = AM.Gui.Localisation.Strings;

namespace AM.Tests
{
	/// <summary>
	/// J9-J12 the View dialogs (Enable Setup, Priority, Tones, Vox Output), J16 Update Firmware, J17 Heart Beats and
	/// J18 About, run from the menus and the mixer's banner buttons against the stand-in device.
	/// </summary>
	public class ViewDeviceDialogTests
	{
		[Fact]
		public void EnableSetupFromTheBannerButtonTurnsOffTheEnablesInDocumentAndDevice()
		{
			using (ProgramHarness program = Online())
			{
				AMParameters p = program.Document.Parameters;
				// Both enables start on, so clicking each button once turns it off.
				Assert.True(p.VcaInputEnable.VcaInputEnable && p.FrontPanelEnable.FrontPanelEnable);

				// The answer is set up before the click because the dialog it answers opens during
				// that click; it clicks both buttons, then closes the dialog.
				program.Answer(f => { Raise(Find(f, "vcaEnabledButton"), "OnClick"); Raise(Find(f, "fpEnabledButton"), "OnClick"); f.Close(); return true; });
				Raise(Find(program.Frame, "enableSetupButton"), "OnClick");

				Assert.False(p.VcaInputEnable.VcaInputEnable || p.FrontPanelEnable.FrontPanelEnable);
				// AssertOnDevice also requires the document to be marked modified, which Online
				// had cleared.
				AssertOnDevice(program, p.VcaInputEnable, p.FrontPanelEnable);
			}
		}

		[Fact]
		public void PriorityEditsReachDocumentAndDeviceAndTheThresholdIsClampedToItsRange()
		{
			using (ProgramHarness program = Online())
			{
				AMParameters p = program.Document.Parameters;
				// combos and priorities line up index by index: the i-th combo edits the i-th
				// parameter.
				string[] combos = { "comboMicLine1", "comboMicLine2", "comboMicLine3", "comboMicLine4", "comboMicLine5", "comboMicLine6", "comboMicLine7", "comboMicLine8", "comboBell", "comboChimes" };
				ParamChannelPriority[] priorities = { p.Channel1Priority, p.Channel2Priority, p.Channel3Priority, p.Channel4Priority, p.Channel5Priority, p.Channel6Priority, p.Channel7Priority, p.Channel8Priority, p.BellTonePriority, p.ChimesTonePriority };
				string threshold = null;

				program.Answer(f =>
				{
					for (int i = 0; i < combos.Length; i++)
						((AM.Gui.Controls.ComboBoxControl)Find(f, combos[i])).SelectedIndex = (i + 1) % 5;
					// Type returns the field's text once the value is taken; typing -75 is
					// expected to come back as -60.0, the lowest threshold accepted.
					threshold = Type(Find(f, "prioThreshold"), "-75");
					f.Close();
					return true;
				});
				ViewMenu(program, 1);

				for (int i = 0; i < combos.Length; i++)
					Assert.Equal((ParamChannelPriority.PriorityLevel)((i + 1) % 5), priorities[i].ChannelPriority);
				// Formatting with N1 under the current culture keeps the comparison valid whatever
				// the decimal separator is.
				Assert.Equal((-60.0).ToString("N1"), threshold);
				Assert.Equal(-60.0, p.PriorityMonitorSigLevel.PriorityMonitorSignalLevel);
				AssertOnDevice(program, priorities.Concat(new BaseParameter[] { p.PriorityMonitorSigLevel }).ToArray());

				// opened again: the dialog shows the document's priorities
				int[] shown = null;
				// On the second opening the combos' selected indexes are read back, to check that
				// the dialog loads what the document holds.
				program.Answer(f => { shown = combos.Select(c => ((AM.Gui.Controls.ComboBoxControl)Find(f, c)).SelectedIndex).ToArray(); f.Close(); return true; });
				ViewMenu(program, 1);
				Assert.Equal(combos.Select((c, i) => (i + 1) % 5), shown);
			}
		}

		[Fact]
		public void ToneVolumesReachDocumentAndDeviceAndAreClampedToTheirRange()
		{
			using (ProgramHarness program = Online())
			{
				AMParameters p = program.Document.Parameters;
				string alert = null;

				program.Answer(f =>
				{
					Type(Find(f, "bellVolume"), "-6");
					Type(Find(f, "chimesVolume"), "-18.5");
					// 9 lies above the accepted range, so the field's text is captured to check
					// that it was clamped to 0.0.
					alert = Type(Find(f, "alertVolume"), "9");
					Type(Find(f, "evacVolume"), "-41");
					f.Close();
					return true;
				});
				ViewMenu(program, 2);

				Assert.Equal((0.0).ToString("N1"), alert);
				// The order is bell, chimes, alert, evac, as typed, with the alert volume clamped.
				Assert.Equal(new[] { -6.0, -18.5, 0.0, -41.0 }, new[] { p.BellToneVolume, p.ChimesToneVolume, p.AlertToneVolume, p.EvacToneVolume }.Select(t => t.ToneVolume));
				AssertOnDevice(program, p.BellToneVolume, p.ChimesToneVolume, p.AlertToneVolume, p.EvacToneVolume);
			}
		}

		[Fact]
		public void VoxOutputFromTheBannerButtonEditsReachDocumentAndDevice()
		{
			using (ProgramHarness program = Online())
			{
				AMParameters p = program.Document.Parameters;
				program.Answer(f => { Raise(Find(f, "micLine2"), "OnClick"); Raise(Find(f, "micLine5"), "OnClick"); Type(Find(f, "voxThreshold"), "-22"); f.Close(); return true; });
				Raise(Find(program.Frame, "voxButton"), "OnClick");

				// 0x12 has bits 1 and 4 set: counting micLine1 as bit 0, these are the two clicked
				// inputs, micLine2 and micLine5.
				Assert.Equal((byte)0x12, p.VoxMonitorChannels.VoxMonitorChannels);
				Assert.Equal(-22.0, p.VoxMonitorSigLevel.VoxMonitorSignalLevel);
				AssertOnDevice(program, p.VoxMonitorChannels, p.VoxMonitorSigLevel);
			}
		}

		[Fact]
		public void UpdateFirmwareIsRefusedWithoutPackageAndSendsThePackagesImagesWithProgress()
		{
			using (ProgramHarness program = Online())
			{
				// The package lives in the folder that FileInfoService reports; deleting it first
				// leaves the dialog's list empty.
				string package = Path.Combine(WinformsApplication.ServiceControlManager.GetService<FileInfoService>().FirmwareDir, "AM150_Test.AMFW");
				File.Delete(package);
				// The library's firmware counter keeps counting across uses, so each check is made
				// relative to this starting count.
				int chunks = FirmwareChunks();
				int items = -1, progress = 0;
				string error = null, section = null;

				// no package: Update is refused by the required field
				program.Answer(f =>
				{
					Control combo = Find(f, "comboBoxControl1");
					items = ((AM.Gui.Controls.ComboBoxControl)combo).Items.Count;
					Raise(Find(f, "updateButton"), "OnClick");
					// The error is read from the private errorProvider of the BaseContentControl
					// holding the combo; a non-empty message means validation stopped Update.
					error = ((ErrorProvider)typeof(Alletor.Framework.Controls.BaseContentControl).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance)
						.GetValue(combo.Parent)).GetError(combo);
					Raise(Find(f, "cancelButton"), "OnClick");
					return true;
				});
				DeviceMenu(program, Strings.IdUpdateFirmware + "...");
				Assert.Equal(0, items);
				Assert.NotEmpty(error);
				// An unchanged chunk count shows that nothing was sent.
				Assert.Equal(chunks, FirmwareChunks());

				// the progress dialog is modal inside the answer: a timer of our own follows it
				using (System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 50 })
				{
					// Each tick searches every open form for a progressBar and keeps the highest
					// value and the last label seen, because the dialog has closed by the time
					// control returns here.
					watch.Tick += delegate
					{
						foreach (Control bar in Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.Find("progressBar", true)))
						{
							progress = Math.Max(progress, ((ProgressBar)bar).Value);
							section = Find(bar.Parent, "labelProgress").Text;
						}
					};
					// A Windows Forms timer ticks on the UI thread, so it keeps running inside the
					// modal dialogs' message loops during the update.
					watch.Start();
					// The package is written only now, so the first opening above found none.
					WritePackage(package);

					// Update runs the update in the progress dialog, which closes when done; then Cancel closes this one
					program.Answer(f => { Raise(Find(f, "updateButton"), "OnClick"); Raise(Find(f, "cancelButton"), "OnClick"); return true; });
					DeviceMenu(program, Strings.IdUpdateFirmware + "...");
					// Deleted again so that a later run starts with the package absent.
					File.Delete(package);
				}

				// 3 NFD (information + 121 bytes in 64-byte chunks), then 842 NFM (53 762 bytes + information)
				Assert.Equal(chunks + 3 + 842, FirmwareChunks());
				Assert.Equal(100, progress);
				Assert.Equal("Firmware Image - Section 2", section);
			}
		}

		[Fact]
		public void HeartBeatsAreRefreshedResetStatisticsZeroesTheCountersAndClosingStopsTheRefresh()
		{
			// Started with /HB and not taken online.
			using (ProgramHarness program = new ProgramHarness("/HB"))
			{
				// Seeds the shared transmitted-packet count, so the dialog's first refresh must
				// show 100000.
				DeviceStatusData.DeviceInfoSet.SentPackets = 100000;
				Control comms = null, sent = null;
				uint before = 0, after = 1;

				program.Answer(f =>
				{
					comms = Find(f, "textComms");
					sent = Find(f, "textTransmitted");
					// Count reads 0 until the box holds a number, so this waits for the first
					// refresh, and the wait below waits for the reset to show.
					ProgramHarness.WaitFor(() => Count(sent) > 0);
					before = Count(sent);
					Raise(Find(f, "resetButton"), "OnClick");
					ProgramHarness.WaitFor(() => Count(sent) < before);
					after = Count(sent);
					f.Close();
					return true;
				});
				DeviceMenu(program, Strings.IdHeartBeats + "...");

				Assert.Equal(100000u, before);
				Assert.Equal(0u, after);
				Assert.True(Count(comms) > 0);
				string beats = comms.Text;
				// Pumping messages for 2.5 s lets any refresh still running change the box;
				// unchanged text shows that the refresh stopped with the dialog.
				ProgramHarness.Pump(2500);
				Assert.Equal(beats, comms.Text);
			}
		}

		[Fact]
		public void AboutShowsTheApplicationNameAndVersion()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				string text = null;
				// Setting DialogResult on the modal dialog closes it once the answer returns.
				program.Answer(f => { text = Find(f, "messageLabel").Text; f.DialogResult = DialogResult.OK; return true; });
				((ToolStripMenuItem)program.Frame.MainMenuStrip.Items[3]).DropDownItems[0].PerformClick();

				Assert.Contains(Strings.IdApplicationName200, text);
				// The version shown must be that of the assembly containing HelpAboutCommand.
				Assert.Contains(typeof(AM.Gui.Commands.HelpAboutCommand).Assembly.GetName().Version.ToString(), text);
			}
		}

		#region helpers

		/// <summary>The program started with /NOCONFIG and taken online through its menu, without the device sync.</summary>
		private static ProgramHarness Online()
		{
			ProgramHarness program = new ProgramHarness("/NOCONFIG");
			DeviceMenu(program, Strings.IdGoOnline);
			Assert.Equal(DeviceStatus.Online, ProgramHarness.Status);

			// the mixer marks the document modified with each sync (VPR) it applies: paused, the dialogs alone modify it
			Assert.True(WinformsApplication.ServiceControlManager.PauseService<DeviceSyncService>());
			// Pumping for 300 ms lets a sync already under way be applied before the modified flag
			// is cleared.
			ProgramHarness.Pump(300);
			program.Document.IsModified = false;
			return program;
		}

		/// <summary>
		/// Clicks an item, by position, in the second top-level menu; indexes 1 and 2 open the
		/// Priority and Tones dialogs used above.
		/// </summary>
		private static void ViewMenu(ProgramHarness program, int index)
		{
			((ToolStripMenuItem)program.Frame.MainMenuStrip.Items[1]).DropDownItems[index].PerformClick();
		}

		/// <summary>
		/// Empty or non-numeric text counts as 0.
		/// </summary>
		private static uint Count(Control box)
		{
			uint count;
			return uint.TryParse(box.Text, out count) ? count : 0;
		}

		/// <summary>The document was modified and the device holds each parameter as the document does (read back with a PAR).</summary>
		private static void AssertOnDevice(ProgramHarness program, params BaseParameter[] parameters)
		{
			Assert.True(program.Document.IsModified);
			foreach (BaseParameter parameter in parameters)
				Assert.True(ProgramHarness.WaitFor(() => Data(ReadBack(parameter)).SequenceEqual(Data(parameter))), parameter.GetType().Name);
		}

		private static byte[] Data(BaseParameter parameter)
		{
			byte[] stream = parameter.GetParamWritePacket().ByteStream;
			// Drops the first 8 and the last 3 bytes of the write packet; for a 20-byte stream
			// this keeps bytes 8 to 16, nine bytes.
			return stream.Skip(8).Take(stream.Length - 11).ToArray();
		}

		/// <summary>The firmware chunks (NFD, NFM) the stand-in device has counted.</summary>
		private static int FirmwareChunks()
		{
			// Reads a private static int by reflection, so renaming that field in UsbLibrary
			// breaks this test only at run time.
			return (int)typeof(UsbLibrary.UsbHidDevice).Assembly.GetType("UsbLibrary.SimulatedDevice")
				.GetField("firmwareChunks", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>A small firmware package as FirmwareWorkerControl reads it: DSP parameters and program, a 64 KB micro image, versions.</summary>
		private static void WritePackage(string path)
		{
			// The micro image is a full 64 KB (0x10000 bytes), all zero but one byte.
			byte[] micro = new byte[0x10000];
			micro[0xEB80] = 1;
			// Disposing the ZipOutputStream at the end of the using block finishes the archive.
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
			{
				AddEntry(zip, "AM150.HEX", Encoding.ASCII.GetBytes("0x01, 0x02, 0x03,\n0x04, 0x05, 0x06\n"));
				// PROGRAM_DATA.DAT holds 100 comma-separated text values, 0x00 to 0x63.
				AddEntry(zip, "PROGRAM_DATA.DAT", Encoding.ASCII.GetBytes(string.Join(", ", Enumerable.Range(0, 100).Select(i => "0x" + i.ToString("X2")))));
				AddEntry(zip, "PROJECT.BIN", micro);
				AddEntry(zip, "VERSION.INFO", Encoding.ASCII.GetBytes("Name=AM150\nMicro=1.2.3\nDSP=4.5.6\nDate=2024\n"));
			}
		}

		private static void AddEntry(ZipOutputStream zip, string name, byte[] data)
		{
			// Each entry must be put before its bytes are written; the next PutNextEntry, or
			// disposing the stream, ends it.
			zip.PutNextEntry(new ZipEntry(name));
			zip.Write(data, 0, data.Length);
		}

		#endregion
	}
}
