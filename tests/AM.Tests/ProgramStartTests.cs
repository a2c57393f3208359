/*
 * Starts the program through ProgramHarness, as Program.Main would, and checks what a user first
 * sees: the menu bar and Device menu, the mixer showing the untitled document with eight mic/line
 * channels, the title bar, and the device status settling on offline-connected while the comms
 * service beats. A second test passes /hb and checks that this switch adds one more Device menu
 * item at the end. Each test disposes its harness, which closes the frame and stops its services,
 * so the next test starts a fresh program.
 */
using System.Linq;
using System.Windows.Forms;
using Alletor.Framework;
using AM.Services;
using Xunit;
using Strings = AM.Gui.Localisation.Strings;

namespace AM.Tests
{
	/// <summary>
	/// J1: the program started as Program.Main starts it.
	/// </summary>
	public class ProgramStartTests
	{
		/// <summary>
		/// Captions in display order; a separator comes out with empty text, which is why the
		/// Device menu expects "" between Go Offline and Update Firmware.
		/// </summary>
		private static string[] Menu(ToolStripItemCollection items)
		{
			return items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
		}

		[Fact]
		public void StartShowsMixerMenusUntitledDocumentAndDeviceOfflineConnected()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				MenuStrip menus = program.Frame.MainMenuStrip;
				Assert.Equal(new[] { Strings.IdFile, Strings.IdView, Strings.IdDevice, Strings.IdHelp }, Menu(menus.Items));
				ToolStripMenuItem device = (ToolStripMenuItem)menus.Items[2];
				Assert.Equal(new[] { Strings.IdGoOnline, Strings.IdGoOffline, "", Strings.IdUpdateFirmware + "..." }, Menu(device.DropDownItems));
				// The View menu is checked by its item count only, not by its captions.
				Assert.Equal(5, ((ToolStripMenuItem)menus.Items[1]).DropDownItems.Count);

				Assert.IsType<AM.Gui.Controls.MainMixerControl>(program.Frame.ChildConfigControl);
				Assert.Same(program.Document, program.Frame.ChildConfigControl.Document);
				Assert.Equal(8, program.Document.MicLineChannels.Count);
				Assert.Equal(Strings.IdApplicationName200 + " - " + program.Document.Title, program.Frame.Text);

				// The status is set by a service while the UI thread runs, so it is pumped for up
				// to 10 s rather than read once.
				Assert.True(ProgramHarness.WaitFor(() => ProgramHarness.Status == DeviceStatus.OfflineConnected));
				Control statusLabel = program.Frame.Controls.Find("statusLabel", true).Single();
				Assert.True(ProgramHarness.WaitFor(() => statusLabel.Text == Strings.IdOfflineConnected));
				// One heartbeat or more shows that the comms service is polling after start.
				Assert.True(WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>().HeartBeats > 0);
			}
		}

		[Fact]
		public void HeartBeatsSwitchAddsTheMenuItem()
		{
			// Lowercase works because the harness upper-cases the single argument before comparing
			// it with /HB.
			using (ProgramHarness program = new ProgramHarness("/hb"))
			{
				ToolStripMenuItem device = (ToolStripMenuItem)program.Frame.MainMenuStrip.Items[2];
				Assert.Equal(Strings.IdHeartBeats + "...", device.DropDownItems.Cast<ToolStripItem>().Last().Text);
			}
		}
	}
}
