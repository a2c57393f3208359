using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alletor.Framework;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using UsbLibrary;
using Xunit;
using static AM.Tests.ProgramHarness;
using Resources = AM.Gui.Properties.Resources;
using Strings = AM.Gui.Localisation.Strings;

namespace AM.Tests
{
	/// <summary>
	/// J7 mixer edits, J8 live device view, J14 Go Online with Send / Retrieve, J15 Go Offline, J19 status bar,
	/// driven as the user drives them, against the stand-in device.
	/// </summary>
	public class MixerDeviceTests
	{
		/// <summary>The highest value the progress bar of a send or retrieve showed.</summary>
		private int progress;

		/// <summary>Whether a click at the centre of the answer button reached the button (no prompt text over it).</summary>
		private bool buttonOnTop;

		[Fact]
		public void MixerEditsChangeTheDocumentAndReachTheDeviceWhenOnline()
		{
			Run(program =>
			{
				Control mixer = program.Frame.ChildConfigControl;
				AMParameters p = program.Document.Parameters;
				// Each edit comes with a getter, because the parameter is read both before and
				// after the edit.
				var edits = new List<Tuple<Action, Func<BaseParameter>>>();
				edits.Add(Edit(() => { Find(mixer, "editZone").Text = "Lobby"; Raise(Find(mixer, "editZone"), "OnLostFocus"); }, () => p.ZoneName));
				for (int n = 1; n <= 8; n++)
				{
					Control channel = Find(mixer, "micLineControl" + n);
					// Channel n gets -20.5 - n dB, for example -23.5 dB for channel 3. Declared
					// inside the loop so each lambda captures its own values.
					string volume = (-20.5 - n).ToString(), name = "VirtualVolumeChan" + n;
					edits.Add(Edit(() => Type(channel, volume), () => Parameter(p, name)));
					edits.Add(Edit(() => Raise(Find(channel, "muteButton"), "OnClick"), () => Parameter(p, name + "Flags")));
				}
				edits.Add(Edit(() => Raise(Find(mixer, "stereoInputButton3"), "OnClick"), () => p.ActiveBgm));
				edits.Add(Edit(() => Type(Find(mixer, "stereoLevelControl"), "-31"), () => p.VirtualVolumeBgm));
				edits.Add(Edit(() => Raise(Find(Find(mixer, "stereoLevelControl"), "muteButton"), "OnClick"), () => p.VirtualVolumeBgmFlags));
				edits.Add(Edit(() => Type(Find(mixer, "masterLevelControl"), "-33"), () => p.VirtualVolumeMaster));
				edits.Add(Edit(() => Raise(Find(Find(mixer, "masterLevelControl"), "muteButton"), "OnClick"), () => p.VirtualVolumeMasterFlags));
				edits.Add(Edit(() => Type(Find(mixer, "bassControl"), "7"), () => p.VirtualFilterBass));
				edits.Add(Edit(() => Type(Find(mixer, "trebleControl"), "-7"), () => p.VirtualFilterTreble));
				edits.Add(Edit(() => Raise(Find(mixer, "buttonBypassBass"), "OnClick"), () => p.VirtualFilterBassFlags));
				edits.Add(Edit(() => Raise(Find(mixer, "buttonBypassTreble"), "OnClick"), () => p.VirtualFilterTrebleFlags));

				// Online before the edits, so each one also goes to the device.
				DeviceMenu(program, Strings.IdGoOnline);
				Assert.Equal(DeviceStatus.Online, ProgramHarness.Status);

				foreach (var edit in edits)
				{
					string before = Data(edit.Item2());
					// Cleared so each edit's own marking of the document is checked.
					program.Document.IsModified = false;
					edit.Item1();
					Assert.NotEqual(before, Data(edit.Item2()));
					Assert.True(program.Document.IsModified);
				}

				// a channel's slider dragged to the top of its track gives its highest volume
				typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(Find(Find(mixer, "micLineControl1"), "slider"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 0, 0) });
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(12), p.VirtualVolumeChan1.VVValue);

				foreach (var edit in edits)
					Assert.True(ProgramHarness.WaitFor(() => Data(ReadBack(edit.Item2())) == Data(edit.Item2())), edit.Item2().GetType().Name);
			}, "/NOCONFIG");
		}

		[Fact]
		public void MixerFollowsTheDeviceWhenOnline()
		{
			Run(program =>
			{
				bool asked = false;
				// Going online without a configuration should ask nothing. Any dialog sets asked
				// and is closed.
				program.Answer(f => { asked = true; f.Close(); return true; });
				Control mixer = program.Frame.ChildConfigControl;
				AM.Gui.Controls.MicLineControl channel5 = (AM.Gui.Controls.MicLineControl)Find(mixer, "micLineControl5");
				AM.Gui.Controls.MicLineControl channel6 = (AM.Gui.Controls.MicLineControl)Find(mixer, "micLineControl6");

				// changed on the device: channel 5 at -10 dB, channel 6 muted, master at 0 dB
				WriteToDevice(new ParamVirtualVolumeValue { VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_5, VVValue = 181 });
				WriteToDevice(new ParamVirtualVolumeFlags { VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_5, VVFlags = 0 });
				WriteToDevice(new ParamVirtualVolumeFlags { VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_6, VVFlags = 1 });
				WriteToDevice(new ParamVirtualVolumeValue { VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.MASTER, VVValue = 201 });
				WriteToDevice(new ParamVirtualVolumeFlags { VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.MASTER, VVFlags = 0 });

				DeviceMenu(program, Strings.IdGoOnline);
				Assert.False(asked);
				Assert.True(ProgramHarness.WaitFor(() => channel5.ValueAsParameterVolume == 181 && channel6.Muted));
				Assert.Equal(181, program.Document.Parameters.VirtualVolumeChan5.VVValue);
				Assert.Equal(1, program.Document.Parameters.VirtualVolumeChan6Flags.VVFlags);

				// the metres: nominal -20 dB signal shifted by the volumes, on the -40..0 dB scale
				Assert.True(ProgramHarness.WaitFor(() => Math.Abs(channel5.Metre.Value - 10) < 0.5 && channel6.Metre.Value == 0));
				Assert.True(ProgramHarness.WaitFor(() => Math.Abs(((AM.Gui.Controls.MetreControl)Find(mixer, "metreL")).Value - 20) < 0.5));
			}, "/NOCONFIG");
		}

		[Fact]
		public void GoOnlineSendsTheDocumentOrRetrievesTheDeviceConfiguration()
		{
			Run(program =>
			{
				// the device holds other values than the document, which shows channel 2 at -12.5 dB
				WriteToDevice(new ParamVirtualVolumeValue { VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_1, VVValue = 161 });
				program.Document.Parameters.VirtualVolumeChan2.VVValue = 176;
				((AM.Gui.Controls.MicLineControl)Find(program.Frame.ChildConfigControl, "micLineControl2")).ValueAsParameterVolume = 176;
				program.Document.Parameters.AlertToneVolume.ToneVolume = -27.5;
				program.Document.OutputChannels[2].VolumeBlocks[0].Volume = -9.5;
				List<string> sent = Parameters(program);

				// Send: the document, not what the device held, is sent (the mixer ignores device readings for 3 s after it shows a document)
				ProgramHarness.Pump(3000);
				AnswerPrompt(program, "btnSend");
				DeviceMenu(program, Strings.IdGoOnline);
				Assert.Equal(DeviceStatus.Online, ProgramHarness.Status);
				Assert.True(buttonOnTop);
				Assert.Equal(100, progress);
				// Reset so the Retrieve below must reach 100 on its own.
				progress = 0;
				Assert.Equal(sent, Parameters(program));

				// a new, default, document; Retrieve reads the whole configuration back into it and the mixer
				DeviceMenu(program, Strings.IdGoOffline);
				// Unmodified, so opening a new document asks nothing.
				program.Document.IsModified = false;
				// An empty path gives a new default document.
				program.Documents.OpenConfigDocument(string.Empty);
				Assert.NotEqual(sent, Parameters(program));
				Assert.NotEqual(-9.5, program.Document.OutputChannels[2].VolumeBlocks[0].Volume);

				AnswerPrompt(program, "btnRetreive");
				DeviceMenu(program, Strings.IdGoOnline);
				Assert.True(buttonOnTop);
				Assert.Equal(100, progress);
				Assert.Equal(sent, Parameters(program));
				Assert.Equal(-9.5, program.Document.OutputChannels[2].VolumeBlocks[0].Volume, 1);
				Assert.Equal(176, ((AM.Gui.Controls.MicLineControl)Find(program.Frame.ChildConfigControl, "micLineControl2")).ValueAsParameterVolume);
				// A document read back from the device counts as modified.
				Assert.True(program.Document.IsModified);
			});
		}

		[Fact]
		public void GoOfflineFromStatusBarAndMenuClosesTheDevice()
		{
			Run(program =>
			{
				AM.Gui.Controls.TileCommandButton connect = (AM.Gui.Controls.TileCommandButton)Find(program.Frame, "connectButton");
				// The device has to be found before the status bar button can take it online.
				Assert.True(ProgramHarness.WaitFor(() => ProgramHarness.Status == DeviceStatus.OfflineConnected));

				Raise(connect, "OnClick");
				Assert.Equal(DeviceStatus.Online, ProgramHarness.Status);
				Assert.True(ProgramHarness.WaitFor(() => connect.IsSelected && connect.CommandText == Strings.IdGoOffline));
				Raise(connect, "OnClick");
				Assert.NotEqual(DeviceStatus.Online, ProgramHarness.Status);
				// Offline, nothing is read back from the device.
				Assert.Null(ReadBack(program.Document.Parameters.ZoneName));

				DeviceMenu(program, Strings.IdGoOnline);
				Assert.NotNull(ReadBack(program.Document.Parameters.ZoneName));
				DeviceMenu(program, Strings.IdGoOffline);
				Assert.Null(ReadBack(program.Document.Parameters.ZoneName));
				Assert.True(ProgramHarness.WaitFor(() => ProgramHarness.Status == DeviceStatus.OfflineConnected && connect.CommandText == Strings.IdGoOnline));
			}, "/NOCONFIG");
		}

		[Fact]
		public void StatusBarFollowsTheDeviceAndGoOnlineUnpluggedStaysOffline()
		{
			Run(program =>
			{
				Control label = Find(program.Frame, "statusLabel");
				PictureBox lamp = (PictureBox)Find(program.Frame, "statusImage");
				// Images are compared by their centre pixel, not by reference.
				Func<string, Image, bool> shows = (text, image) => label.Text == text && Pixel(lamp.Image) == Pixel(image);
				Assert.True(ProgramHarness.WaitFor(() => shows(Strings.IdOfflineConnected, Resources.IndicatorRed)));

				DeviceMenu(program, Strings.IdGoOnline);
				Assert.True(ProgramHarness.WaitFor(() => shows(Strings.IdOnline, Resources.IndicatorGreen)));
				Control rx = Find(program.Frame, "labelRx"), tx = Find(program.Frame, "labelTx");
				string rxBefore = rx.Text, txBefore = tx.Text;
				// The Rx and Tx counters keep moving while online.
				Assert.True(ProgramHarness.WaitFor(() => rx.Text != rxBefore && tx.Text != txBefore));

				// unplugged: offline, not connected; going online fails without a question and stays so
				DeviceMenu(program, Strings.IdGoOffline);
				UsbHidDevices.PluggedIn = false;
				Assert.True(ProgramHarness.WaitFor(() => shows(Strings.IdOfflineNotConnected, Resources.IndicatorOff)));
				bool asked = false;
				program.Answer(f => { asked = true; f.Close(); return true; });
				Assert.False(new AM.Gui.Commands.DeviceOnline().Execute());
				// Gives any question time to appear before checking that none did.
				ProgramHarness.Pump(1000);
				Assert.False(asked);
				Assert.Equal(DeviceStatus.Offline, ProgramHarness.Status);
				Assert.True(shows(Strings.IdOfflineNotConnected, Resources.IndicatorOff));

				// plugged back in, the polling services run again
				UsbHidDevices.PluggedIn = true;
				DeviceMenu(program, Strings.IdGoOnline);
				Assert.True(ProgramHarness.WaitFor(() => shows(Strings.IdOnline, Resources.IndicatorGreen)));
				// A new heartbeat shows the sync service is running again.
				uint syncBeats = WinformsApplication.ServiceControlManager.GetService<DeviceSyncService>().HeartBeats;
				Assert.True(ProgramHarness.WaitFor(() => WinformsApplication.ServiceControlManager.GetService<DeviceSyncService>().HeartBeats > syncBeats));
			}, "/NOCONFIG");
		}

		#region helpers

		/// <summary>
		/// Runs the test on the program, going offline before the harness closes it: while online each device
		/// reading (VPR) marks the document modified, and one let in while the harness goes offline itself would
		/// make the closing program ask to save, with no one to answer.
		/// </summary>
		private static void Run(Action<ProgramHarness> test, params string[] args)
		{
			using (ProgramHarness program = new ProgramHarness(args))
			{
				try
				{
					test(program);
				}
				finally
				{
					if (ProgramHarness.Status == DeviceStatus.Online)
						new AM.Gui.Commands.DeviceOffline().Execute();
				}
			}
		}

		private static Tuple<Action, Func<BaseParameter>> Edit(Action edit, Func<BaseParameter> parameter)
		{
			return Tuple.Create(edit, parameter);
		}

		private static BaseParameter Parameter(AMParameters parameters, string name)
		{
			// The property is found by name. A wrong name gives null and the call throws.
			return (BaseParameter)typeof(AMParameters).GetProperty(name).GetValue(parameters);
		}

		/// <summary>Answers the send-or-retrieve question with the button, and follows the progress dialog after it.</summary>
		private void AnswerPrompt(ProgramHarness program, string button)
		{
			// MaxValue marks the question as not yet seen.
			DateTime asked = DateTime.MaxValue;
			program.Answer(f =>
			{
				Control[] choice = f.Controls.Find(button, true);
				Control[] bar = f.Controls.Find("progressBar", true);

				// a user takes a while to answer: long enough for a device reading (VPR, every second) to come in if it could
				if (choice.Length > 0 && asked == DateTime.MaxValue)
				{
					asked = DateTime.Now;
					Point centre = new Point(choice[0].Left + choice[0].Width / 2, choice[0].Top + choice[0].Height / 2);
					// Hit-tests the button's centre, so text drawn over the button would show
					// here.
					buttonOnTop = choice[0].Parent.GetChildAtPoint(centre) == choice[0];
				}
				else if (choice.Length > 0 && DateTime.Now > asked.AddMilliseconds(1500))
					((IButtonControl)choice[0]).PerformClick();
				else if (bar.Length > 0)
					progress = Math.Max(progress, ((ProgressBar)bar[0]).Value);
				return false;
			});
		}

		/// <summary>The data of a packet: what follows the command and transaction id, up to the checksum.</summary>
		private static string Data(BaseUsbPacket packet)
		{
			byte[] stream = packet.ByteStream;
			// Same cut as the byte version: for a 20-byte stream, 9 characters from byte 8.
			return System.Text.Encoding.ASCII.GetString(stream, 8, stream.Length - 11);
		}

		/// <summary>The data of every parameter write (PAW) that a Send of the document makes.</summary>
		private static List<string> Parameters(ProgramHarness program)
		{
			return program.Document.GetAllWritePackets().OfType<UsbPacketPaw>().Select(Data).ToList();
		}

		private static string Data(BaseParameter parameter)
		{
			return Data(parameter.GetParamWritePacket());
		}

		/// <summary>Writes the parameter straight to the stand-in device through a handle of our own (a PAW in 65-byte reports).</summary>
		private static void WriteToDevice(BaseParameter parameter)
		{
			// A handle of its own, apart from the program's.
			UsbHidDevice device = new UsbHidDevice(0xC1CA, 0x0021);
			device.Open();
			byte[] stream = parameter.GetParamWritePacket().ByteStream;
			// 64 data bytes per 65-byte report, with byte 0 left at zero. For example, a 100-byte
			// stream goes in two reports, of 64 and 36 bytes.
			for (int i = 0; i < stream.Length; i += 64)
			{
				byte[] report = new byte[65];
				Array.Copy(stream, i, report, 1, Math.Min(64, stream.Length - i));
				device.Write(report);
			}
			// One report is read back before the handle closes.
			device.Read(new byte[65]);
			device.Close();
		}

		private static Color Pixel(Image image)
		{
			// The lamp's colour is judged from its centre pixel.
			return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
		}

		#endregion
	}
}
