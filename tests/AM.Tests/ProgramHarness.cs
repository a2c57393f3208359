using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Config;
using AM.Gui.Windows;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using Xunit;

namespace AM.Tests
{
	/// <summary>
	/// The program joined as Program.Main joins it (frame window, document manager, strings, message box,
	/// WinformsApplication), shown but without Application.Run, so that a test can drive it and answer its
	/// modal dialogs. Dispose closes it and stops its services.
	/// </summary>
	internal sealed class ProgramHarness : IDisposable
	{
		public readonly FrameWindow Frame;
		public readonly SingleDocumentManager Documents;
		private readonly System.Windows.Forms.Timer answerTimer = new System.Windows.Forms.Timer();
		private Func<Form, bool> answer;

		/// <param name="args">The command line, as Program.Main takes it (/HB, /NOCONFIG).</param>
		public ProgramHarness(params string[] args)
		{
			// Only a lone argument counts, and ToUpper lets "/hb" match too.
			bool heartBeats = args.Length == 1 && args[0].ToUpper() == "/HB";
			// This is a static setting and Dispose does not reset it, so it stays in force for
			// every later harness in the process.
			AM.Gui.Commands.DeviceOnline.SendOrRetrieveConfig = !(args.Length == 1 && args[0].ToUpper() == "/NOCONFIG");
			// Set before the frame is built. Dispose sets it again, so each harness starts with it
			// true even if a test cleared it.
			UsbLibrary.UsbHidDevices.PluggedIn = true;

			WinformsApplication.ApplicationName = AM.Gui.Localisation.Strings.IdApplicationName200;
			Frame = new FrameWindow(heartBeats);
			Documents = new SingleDocumentManager(Frame, typeof(AM.Protocol.Config.AM), AM.Gui.Localisation.Strings.IdFileExtension, AM.Gui.Localisation.Strings.IdFileType);
			WinformsApplication.InitApplication(Frame, new AM.Gui.Localisation.Strings(), Documents, new AM.Gui.Dialogs.SystemMessageBox());
			Frame.Show();
			// Lets the shown frame and its services handle queued messages before a test looks at
			// them.
			Pump(200);

			answerTimer.Interval = 50;
			// A Forms timer ticks on the UI thread through the message loop. It therefore fires
			// inside Pump, and also inside the loop a modal dialog runs, which is what lets it
			// answer that dialog.
			answerTimer.Tick += delegate
			{
				// The last visible modal form other than the frame is the innermost dialog when
				// dialogs nest.
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Frame && f.Visible && f.Modal);
				// A handler that returns false is kept and offered the next dialog on a later
				// tick.
				if (modal != null && answer != null && answer(modal))
					answer = null;
			};
			answerTimer.Start();
		}

		/// <summary>The document the program shows.</summary>
		public AM.Protocol.Config.AM Document
		{
			get { return (AM.Protocol.Config.AM)Documents.ConfigDocument; }
		}

		/// <summary>
		/// Answers the next modal dialog(s) the program shows: the handler gets each one until it returns true.
		/// </summary>
		public void Answer(Func<Form, bool> handler)
		{
			// Replaces any handler that has not yet returned true.
			answer = handler;
		}

		/// <summary>Answers the next AM message box with the given button.</summary>
		public void AnswerMessage(DialogResult result)
		{
			// Setting DialogResult on a modal form closes it with that result. Other dialogs are
			// passed over and the handler waits.
			Answer(f => { if (!(f is AM.Gui.Dialogs.MessageBoxDialog)) return false; f.DialogResult = result; return true; });
		}

		/// <summary>Lets the UI thread run for a while.</summary>
		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				// The sleep keeps the loop from spinning, and the timer's answers also run inside
				// DoEvents.
				Thread.Sleep(10);
			}
		}

		/// <summary>Runs the UI thread until the condition holds (or 10 s have passed).</summary>
		public static bool WaitFor(Func<bool> condition)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			// The condition is tested before the first pump, so one that already holds costs no
			// wait.
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Pump(20);
			}
			return true;
		}

		/// <summary>Sends the request to the device through the comms service and waits for its completion; returns the reply (null on failure).</summary>
		public static BaseUsbPacket Send(DeviceCommsVerb verb, BaseUsbPacket packet)
		{
			bool done = false;
			BaseUsbPacket reply = null;
			DeviceCommsData data = new DeviceCommsData { Verb = verb, Packet = packet };
			// ok is not looked at: the reply is whatever packet the routine receives.
			data.CompletionRoutine += (p, ok) => { reply = p; done = true; };
			WinformsApplication.ServiceControlManager.GetService<DeviceCommsService>().Notify(data);
			// A request that never completes fails the test after 10 s instead of returning.
			Assert.True(WaitFor(() => done));
			return reply;
		}

		/// <summary>The parameter as the device holds it, read with a PAR; null if the read fails.</summary>
		public static BaseParameter ReadBack(BaseParameter parameter)
		{
			// "as" also turns a reply that is not a PAR into null.
			UsbPacketPar reply = Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_READ, parameter.GetParamReadPacket()) as UsbPacketPar;
			return reply == null ? null : BaseParameter.CreateParameterFromPar(reply);
		}

		/// <summary>Clicks the item of the Device menu.</summary>
		public static void DeviceMenu(ProgramHarness program, string text)
		{
			// Index 2 is the Device menu, after File and View, as ProgramStartTests checks.
			ToolStripMenuItem device = (ToolStripMenuItem)program.Frame.MainMenuStrip.Items[2];
			// Matches the shown text, so pass the localised string. First throws when no item has
			// it.
			device.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
		}

		public static Control Find(Control parent, string name)
		{
			// Searches all descendants and throws when none has the name.
			return parent.Controls.Find(name, true).First();
		}

		/// <summary>Runs a protected event method of the control (OnClick, OnValidated, OnLostFocus) as the user's action does.</summary>
		public static void Raise(Control control, string method)
		{
			// The method must take a single EventArgs. Invoke dispatches virtually, so an override
			// in the control's own class runs.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>Types the value into the control's edit box and leaves it; returns what the box then shows.</summary>
		public static string Type(Control owner, string value)
		{
			Control edit = Find(owner, "editValue");
			edit.Text = value;
			// Validated lets the control handle the typed text. It may reformat or reject it, and
			// the returned text shows the outcome.
			Raise(edit, "OnValidated");
			return edit.Text;
		}

		/// <summary>The device status as the status service last found it.</summary>
		public static DeviceStatus Status
		{
			get { return DeviceStatusData.DeviceInfoSet.DeviceStatus; }
		}

		public void Dispose()
		{
			// Only an online device is taken offline before the frame closes.
			if (Status == DeviceStatus.Online)
				new AM.Gui.Commands.DeviceOffline().Execute();
			// Cleared so closing does not ask to save. The No answer is set before Close as well,
			// for any message box the close still shows.
			Documents.ConfigDocument.IsModified = false;
			AnswerMessage(DialogResult.No);
			Frame.Close();
			// Disposed only after Close, which may need the timer to answer a dialog.
			answerTimer.Dispose();
			Frame.Dispose();
			UsbLibrary.UsbHidDevices.PluggedIn = true;
		}
	}
}
