/*
 * Drives the program's File menu end to end through ProgramHarness. Each test starts a harness and
 * changes mixer controls, then registers an Answer or AnswerMessage callback for the dialogs the
 * next menu click opens. It clicks a menu item through FileMenu and checks the document, frame
 * title, recent-file list and the file written to disk. AnswerFile, Yes, No and Message each
 * handle one kind of dialog and return false for any other, so one callback can answer a chain of
 * dialogs. Every file lives in a temporary folder made for the test instance; Dispose deletes it
 * and blanks the registry recent-file entries that point into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Protocol.Parameters;
using AM.Services;
using Microsoft.Win32;
using Xunit;
using static AM.Tests.ProgramHarness;
using FrameworkStrings = Alletor.Framework.Localisation.Strings;
using Strings = AM.Gui.Localisation.Strings;

namespace AM.Tests
{
	/// <summary>
	/// J2-J6: the File menu of the program (New, Open, Save, Save As, recent files, Exit), driven as the user drives
	/// it. The system's Open/Save file dialogs are Forms under Mono and are answered like the program's own dialogs.
	/// </summary>
	public class FileMenuTests : IDisposable
	{
		/// <summary>
		/// Registry path under HKEY_CURRENT_USER holding the recent-file list; Dispose and the Exit
		/// test read it directly.
		/// </summary>
		private const string RECENT_FILES_KEY = @"Software\A2036 Monitoring\RecentFileList";
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own folder; the "N"
		/// format gives 32 hex digits without hyphens.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "AM.Tests.FileMenu." + Guid.NewGuid().ToString("N"));

		public FileMenuTests()
		{
			Directory.CreateDirectory(folder);
		}

		/// <summary>Deletes the files and takes them off the user's recent file list again.</summary>
		public void Dispose()
		{
			Directory.Delete(folder, true);
			// The key is null when no list was ever written; matching entries are set to an empty
			// string rather than deleted, so the numbered value names stay as they were.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RECENT_FILES_KEY, true))
				foreach (string name in key == null ? new string[0] : key.GetValueNames())
					if (((string)key.GetValue(name)).StartsWith(folder))
						key.SetValue(name, string.Empty);
		}

		[Fact]
		public void NewAsksToSaveAChangedDocumentFirst_AndHonoursCancelNoAndYes()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				Control mixer = program.Frame.ChildConfigControl;
				AM.Gui.Controls.MainStereoInputControl bgm = (AM.Gui.Controls.MainStereoInputControl)Find(mixer, "mainStereoInputControl1");
				// Choosing the second stereo input makes BGM_2 active and marks the document
				// modified, which is what makes New ask to save.
				Raise(Find(mixer, "stereoInputButton2"), "OnClick");

				// Cancel on the save prompt abandons New, so both the BGM_2 choice and the
				// modified flag survive.
				program.AnswerMessage(DialogResult.Cancel);
				FileMenu(program, FrameworkStrings.IdNew);
				Assert.Equal(ParamActiveBgm.BgmChannel.BGM_2, program.Document.Parameters.ActiveBgm.ActiveBgmChannel);
				Assert.True(program.Document.IsModified);

				// No discards the change: the new document has BGM off in both its parameters and
				// the mixer control, and the title shows the untitled name.
				program.AnswerMessage(DialogResult.No);
				FileMenu(program, FrameworkStrings.IdNew);
				Assert.Equal(ParamActiveBgm.BgmChannel.BGM_OFF, program.Document.Parameters.ActiveBgm.ActiveBgmChannel);
				Assert.Equal(ParamActiveBgm.BgmChannel.BGM_OFF, bgm.BgmChannel);
				Assert.False(program.Document.IsModified);
				Assert.Equal(Strings.IdApplicationName200 + " - " + FrameworkStrings.IdUntitled, program.Frame.Text);

				// Yes: saved under the name the Save As dialog is given, then the new document
				Raise(Find(mixer, "stereoInputButton3"), "OnClick");
				string file = Path.Combine(folder, "before-new.amc");
				// Yes answers the program's message box; any other form is taken for the Save As
				// dialog, because the untitled document has no name to save under.
				program.Answer(f => !Yes(f) && AnswerFile(f, file));
				FileMenu(program, FrameworkStrings.IdNew);
				// The file holds the BGM_3 choice made just before New, while the mixer shows the
				// fresh document.
				Assert.Contains("<ActiveBgmChannel>BGM_3</ActiveBgmChannel>", File.ReadAllText(file));
				Assert.Equal(ParamActiveBgm.BgmChannel.BGM_OFF, bgm.BgmChannel);
				Assert.Equal(FrameworkStrings.IdUntitled, program.Document.Title);
			}
		}

		[Fact]
		public void OpenLoadsTheFileIntoMixerTitleAndRecentFiles_AndWhenOnlineOffersOnceToSendIt()
		{
			using (ProgramHarness program = new ProgramHarness("/NOCONFIG"))
			{
				// the file holds channel 1 at -17.5 dB; the device, online, gets -40 dB from the mixer
				Control mixer = program.Frame.ChildConfigControl;
				string file = Path.Combine(folder, "hall.amc");
				// The file is saved with -17.5 dB on channel 1 before the program goes online, so
				// file and device hold different values.
				program.Document.Parameters.VirtualVolumeChan1.VVValue = VirtualVolumeConverter.GetVirtualVolumeFromDb(-17.5);
				program.Document.OnSaveDocument(file);
				new AM.Gui.Commands.DeviceOnline().Execute();
				Assert.Equal(DeviceStatus.Online, ProgramHarness.Status);
				Type(Find(mixer, "micLineControl1"), "-40");

				// the offer is left open longer than the mixer ignores the device after a change, then closed
				HashSet<Form> offers = new HashSet<Form>();
				DateTime offered = DateTime.MaxValue;
				byte[] shownWhileOffered = null;
				// The first call for an offer form records when it appeared; a later call for it,
				// once 3.5 seconds have passed, captures channel 1 from the document and from the
				// mixer and then closes the offer.
				program.Answer(f =>
				{
					// The offer is recognised by a control named btnOffline anywhere inside the
					// form.
					bool offer = f.Controls.Find("btnOffline", true).Length > 0;
					if (offer && offers.Add(f))
						offered = DateTime.Now;
					else if (offer && DateTime.Now - offered > TimeSpan.FromSeconds(3.5))
					{
						shownWhileOffered = new[] { program.Document.Parameters.VirtualVolumeChan1.VVValue, Volume(mixer, 1) };
						f.Close();
					}
					else if (!offer && !No(f))
						AnswerFile(f, file);
					return false;
				});
				FileMenu(program, FrameworkStrings.IdOpen + "...");
				ProgramHarness.Pump(500);

				Assert.Single(offers);
				byte fileVolume = VirtualVolumeConverter.GetVirtualVolumeFromDb(-17.5);
				// While the offer was open, both the document and the mixer showed the file's
				// -17.5 dB rather than the device's -40 dB.
				Assert.Equal(new[] { fileVolume, fileVolume }, shownWhileOffered);
				Assert.Equal(Strings.IdApplicationName200 + " - hall", program.Frame.Text);
				// The opened file goes to the top of the recent list.
				Assert.Equal(file, program.Documents.MRUList[0]);
				// not sent: the mixer follows the device again
				Assert.True(ProgramHarness.WaitFor(() => Volume(mixer, 1) == VirtualVolumeConverter.GetVirtualVolumeFromDb(-40)));
			}
		}

		[Fact]
		public void OpenOfAFileThatIsNotAConfigIsRefusedWithItsMessage_AndLeavesTheDocumentAsItWas()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				string file = Path.Combine(folder, "notes.amc");
				File.WriteAllText(file, "not a configuration");
				AM.Protocol.Config.AM document = program.Document;
				string title = program.Frame.Text, message = null;

				// AnswerFile fills in the Open dialog; the only other form expected is the error
				// box, whose text is kept and which is closed with OK.
				program.Answer(f =>
				{
					if (AnswerFile(f, file))
						return false;
					message = Find(f, "messageLabel").Text;
					f.DialogResult = DialogResult.OK;
					return true;
				});
				FileMenu(program, FrameworkStrings.IdOpen + "...");

				Assert.Equal(string.Format(FrameworkStrings.IdFileNotSupported, "notes.amc"), message);
				// Same instance: the refused file replaced nothing, and the default 8 mic/line and
				// 3 output channels are still there.
				Assert.Same(document, program.Document);
				Assert.Equal(8, document.MicLineChannels.Count);
				Assert.Equal(3, document.OutputChannels.Count);
				Assert.False(document.IsModified);
				Assert.Equal(title, program.Frame.Text);
				Assert.DoesNotContain(file, program.Documents.MRUList);
			}
		}

		[Fact]
		public void SaveAsAndSaveWriteTheMixersValues_AndReopeningGivesThemBack()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				Control mixer = program.Frame.ChildConfigControl;
				string file = Path.Combine(folder, "lobby.amc");
				Type(Find(mixer, "micLineControl1"), "-6");
				Raise(Find(mixer, "stereoInputButton4"), "OnClick");
				Find(mixer, "editZone").Text = "Lobby";
				// The zone name is only taken when the edit loses focus, so the event is raised by
				// hand.
				Raise(Find(mixer, "editZone"), "OnLostFocus");

				program.Answer(f => AnswerFile(f, file));
				FileMenu(program, FrameworkStrings.IdFileSaveAs + "...");
				// The title uses the file name without its extension.
				Assert.Equal(Strings.IdApplicationName200 + " - lobby", program.Frame.Text);
				Assert.False(program.Document.IsModified);

				// Save writes to the same file without asking
				Type(Find(mixer, "micLineControl2"), "-20.5");
				Type(Find(mixer, "bassControl"), "4");
				bool asked = false;
				// Any form at all would set the flag; Save on a document that already has a name
				// must open none.
				program.Answer(f => asked = true);
				FileMenu(program, FrameworkStrings.IdSave);
				Assert.False(asked);
				Assert.False(program.Document.IsModified);
				// The written data is captured after Save so it can be compared once the file is
				// reopened.
				List<byte[]> saved = Packets(program.Document);

				FileMenu(program, FrameworkStrings.IdNew);
				// New first resets channel 2 to 0 dB, so the values checked below can only have
				// come back from the file.
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(0), Volume(mixer, 2));
				// Opened through the document manager directly, not through the menu.
				program.Documents.OpenConfigDocument(file);
				Assert.Equal(saved, Packets(program.Document));
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(-6), Volume(mixer, 1));
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(-20.5), Volume(mixer, 2));
				Assert.Equal("Lobby", Find(mixer, "editZone").Text);
				Assert.Equal(ParamActiveBgm.BgmChannel.BGM_4, ((AM.Gui.Controls.MainStereoInputControl)Find(mixer, "mainStereoInputControl1")).BgmChannel);
			}
		}

		[Fact]
		public void RecentFileOpensTheFile_AndAMissingOneIsTakenOffTheListOnYesOnly()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				Control mixer = program.Frame.ChildConfigControl;
				string first = Path.Combine(folder, "first.amc"), second = Path.Combine(folder, "second.amc");
				Type(Find(mixer, "micLineControl1"), "-3");
				program.Answer(f => AnswerFile(f, first));
				FileMenu(program, FrameworkStrings.IdFileSaveAs + "...");
				Type(Find(mixer, "micLineControl1"), "-9");
				program.Answer(f => AnswerFile(f, second));
				FileMenu(program, FrameworkStrings.IdFileSaveAs + "...");
				// The file saved last comes first in the list.
				Assert.Equal(new[] { second, first }, program.Documents.MRUList.Take(2));

				// FileMenu finds a recent entry by its text ending with a space and the path.
				FileMenu(program, first);
				Assert.Equal(Strings.IdApplicationName200 + " - first", program.Frame.Text);
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(-3), Volume(mixer, 1));

				File.Delete(second);
				string message = null;
				// No keeps the missing file on the list.
				program.Answer(f => { message = Find(f, "messageLabel").Text; f.DialogResult = DialogResult.No; return true; });
				FileMenu(program, second);
				Assert.Equal(string.Format(FrameworkStrings.IdRemoveFromMRU, "second.amc"), message);
				Assert.Contains(second, program.Documents.MRUList);

				// Yes removes it, leaving the first file at the top.
				program.AnswerMessage(DialogResult.Yes);
				FileMenu(program, second);
				Assert.DoesNotContain(second, program.Documents.MRUList);
				Assert.Equal(first, program.Documents.MRUList[0]);
				// The entry is gone from the menu as well as from the list.
				Assert.DoesNotContain(FileMenuItems(program), text => text.EndsWith(second));
				// A missing recent file leaves the open document as it was.
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(-3), Volume(mixer, 1));

				// one that is no longer a configuration is refused with the message that Open gives
				File.WriteAllText(first, "not a configuration");
				program.Answer(f => { message = Find(f, "messageLabel").Text; f.DialogResult = DialogResult.OK; return true; });
				FileMenu(program, first);
				Assert.Equal(string.Format(FrameworkStrings.IdFileNotSupported, "first.amc"), message);
				Assert.Equal(VirtualVolumeConverter.GetVirtualVolumeFromDb(-3), Volume(mixer, 1));
			}
		}

		[Fact]
		public void ExitAsksToSaveWhenModified_ThenWritesTheRecentFilesAndStopsTheServices()
		{
			using (ProgramHarness program = new ProgramHarness())
			{
				Control mixer = program.Frame.ChildConfigControl;
				string file = Path.Combine(folder, "exit.amc");
				// Saving first gives the document a name, so Exit's Yes saves without a Save As
				// dialog.
				program.Answer(f => AnswerFile(f, file));
				FileMenu(program, FrameworkStrings.IdFileSaveAs + "...");
				Raise(Find(mixer, "stereoInputButton1"), "OnClick");
				ServiceControlManager services = WinformsApplication.ServiceControlManager;

				// Cancel abandons Exit: the frame stays shown, every service keeps running and the
				// file is not rewritten.
				program.AnswerMessage(DialogResult.Cancel);
				FileMenu(program, FrameworkStrings.IdExit);
				Assert.False(program.Frame.IsDisposed);
				Assert.True(program.Frame.Visible);
				Assert.All(services.AllServices, t => Assert.Equal(ServiceStatus.SERVICE_CONTROL_RUNNING, services.GetServiceStatus(t)));
				Assert.DoesNotContain("<ActiveBgmChannel>BGM_1</ActiveBgmChannel>", File.ReadAllText(file));

				// Yes saves the BGM_1 change to the named file, then the frame is disposed,
				// services stop and the path is written as RecentFile1.
				program.AnswerMessage(DialogResult.Yes);
				FileMenu(program, FrameworkStrings.IdExit);
				Assert.True(program.Frame.IsDisposed);
				Assert.Contains("<ActiveBgmChannel>BGM_1</ActiveBgmChannel>", File.ReadAllText(file));
				Assert.All(services.AllServices, t => Assert.Equal(ServiceStatus.SERVICE_CONTROL_STOPPED, services.GetServiceStatus(t)));
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RECENT_FILES_KEY))
					Assert.Equal(file, key.GetValue("RecentFile1"));
			}
		}

		#region helpers

		/// <summary>Runs the File menu item with the text (or, for a recent file, ending with the path), opening the menu first as the user does.</summary>
		private static void FileMenu(ProgramHarness program, string text)
		{
			// The first top-level item of the main menu is the File menu.
			ToolStripMenuItem menu = (ToolStripMenuItem)program.Frame.MainMenuStrip.Items[0];
			menu.ShowDropDown();
			// Recent entries carry text before the path, so they match on the ending; First throws
			// if no item matches.
			ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text || i.Text.EndsWith(" " + text));
			// Closed before the click, so the command runs with the menu shut.
			menu.HideDropDown();
			item.PerformClick();
		}

		private static IEnumerable<string> FileMenuItems(ProgramHarness program)
		{
			ToolStripMenuItem menu = (ToolStripMenuItem)program.Frame.MainMenuStrip.Items[0];
			menu.ShowDropDown();
			menu.HideDropDown();
			// Opened and closed first as FileMenu does; ToList keeps a snapshot of the texts.
			return menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToList();
		}

		/// <summary>Answers the system's Open or Save As dialog with the path; false for any other dialog.</summary>
		private static bool AnswerFile(Form dialog, string path)
		{
			// The type is compared by name only; this notice is answered OK and not reported as
			// handled.
			if (dialog.GetType().Name == "MessageBoxForm")
			{
				// Mono's notice that the folder it remembers (or its Desktop) does not exist: the file dialog follows
				dialog.DialogResult = DialogResult.OK;
				return false;
			}

			// The file dialog's confirm button is found by its English text, Open or Save.
			Button ok = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
			// The program's own message boxes, and forms without such a button, are left for other
			// handlers.
			if (dialog is AM.Gui.Dialogs.MessageBoxDialog || ok == null)
				return false;

			// from the home folder: Mono refuses any name while it shows its Desktop, where it goes when the folder it remembers is gone
			Raise(dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.Text == "Personal"), "OnClick");
			// The file name box is the one ComboBox of exactly that type with an editable
			// drop-down; Single throws if there is none or more than one.
			dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			ok.PerformClick();
			return true;
		}

		private static bool Yes(Form dialog)
		{
			return Message(dialog, DialogResult.Yes);
		}

		private static bool No(Form dialog)
		{
			return Message(dialog, DialogResult.No);
		}

		/// <summary>Answers the program's message box with the button; false for any other dialog.</summary>
		private static bool Message(Form dialog, DialogResult result)
		{
			if (!(dialog is AM.Gui.Dialogs.MessageBoxDialog))
				return false;
			dialog.DialogResult = result;
			return true;
		}

		/// <summary>The data of each packet that writes the document to the device: what follows the command and transaction id, up to the checksum.</summary>
		private static List<byte[]> Packets(AM.Protocol.Config.AM document)
		{
			// Drops 8 bytes at the front and 3 at the end; a 20-byte stream yields bytes 8 to 16,
			// 9 bytes in all.
			return document.GetAllWritePackets().Select(p => p.ByteStream.Skip(8).Take(p.ByteStream.Length - 11).ToArray()).ToList();
		}

		/// <summary>The volume the mixer shows for the mic/line channel.</summary>
		private static byte Volume(Control mixer, int channel)
		{
			// Reads the value of the control named micLineControl plus the channel number, for
			// example micLineControl2 for channel 2.
			return ((AM.Gui.Controls.MicLineControl)Find(mixer, "micLineControl" + channel)).ValueAsParameterVolume;
		}

		#endregion
	}
}
