/*
 * Tests the audio setup overview and the processing dialogs it opens, driving them through the
 * real program window and the simulated device. Each test builds a fresh ProgramHarness, waits for
 * the device to be connected and goes online. It then opens the overview from the menu or the I/O
 * button, clicks a processing button, edits the modal dialog that opens and closes it. Afterwards
 * it checks both the document and the blocks read back from the device. The helpers reach
 * protected event methods and private fields by reflection, so renaming those members breaks these
 * tests.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Alletor.Framework;
using AM.Gui.Controls;
using AM.Gui.Controls.Audio;
using AM.Gui.Dialogs;
using AM.Protocol.Dsp;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using Xunit;
using static AM.Tests.ProgramHarness;

namespace AM.Tests
{
	/// <summary>
	/// J13: View ▸ Audio Setup, the processing overview, and J13a–j, the DSP dialogs its buttons open,
	/// online with the stand-in device; what the device holds is read back with DBR.
	/// </summary>
	public class AudioSetupTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own harness, and
		/// Dispose closes it.
		/// </summary>
		private readonly ProgramHarness program = new ProgramHarness("/NOCONFIG");
		private readonly AM.Protocol.Config.AM doc;

		public AudioSetupTests()
		{
			// The device must be seen as connected before DeviceOnline can succeed; the test stops
			// here if it never is.
			Assert.True(ProgramHarness.WaitFor(() => ProgramHarness.Status == DeviceStatus.OfflineConnected));
			Assert.True(new AM.Gui.Commands.DeviceOnline().Execute());
			doc = program.Document;
		}

		public void Dispose()
		{
			// offline first: a VPR handled while the harness goes offline would mark the document modified again,
			// and closing would then wait on the save prompt
			new AM.Gui.Commands.DeviceOffline().Execute();
			ProgramHarness.Pump(200);
			program.Dispose();
		}

		[Fact]
		public void RightClickTogglesBypassOrMuteInPlaceAndSendsTheBlocks()
		{
			ProcessingControl overview = null;
			// Compares button looks by the colour of one background pixel, so a change to the
			// button images changes what counts as equal.
			Func<string, Color> look = button => ((Bitmap)overview.Controls.Find(button, true).Single().BackgroundImage).GetPixel(1, 1);
			Color active = Color.Empty, bypassed = Color.Empty;
			// This test opens the overview through the ioButton instead of the View menu. It
			// passes null for edit because right-clicks open no dialog.
			AudioSetup(() => Raise(program.Frame.Controls.Find("ioButton", true).Single(), "OnClick", EventArgs.Empty), o =>
			{
				overview = o;
				active = look("eqMicLine2");
				bypassed = look("dynamicsStereo3");
				Assert.NotEqual(active, bypassed);
				Assert.Equal(ProcessingButton.ProcessingState.Active, State(o, "eqMicLine2"));
				Assert.Equal(ProcessingButton.ProcessingState.Active, State(o, "outputLineOutput1"));
				Assert.Equal(ProcessingButton.ProcessingState.Bypassed, State(o, "dynamicsStereo3"));
				foreach (string button in new[] { "eqMicLine2", "outputLineOutput1", "dynamicsStereo3" })
					Raise(o.Controls.Find(button, true).Single(), "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));

				Assert.Equal(ProcessingButton.ProcessingState.Bypassed, State(o, "eqMicLine2"));
				Assert.Equal(ProcessingButton.ProcessingState.Muted, State(o, "outputLineOutput1"));
				Assert.Equal(ProcessingButton.ProcessingState.Active, State(o, "dynamicsStereo3"));
				Assert.Equal(bypassed, look("eqMicLine2"));
				Assert.Equal(active, look("dynamicsStereo3"));
			}, null);

			// Index 1 is channel 2: the right-click bypasses every filter block of that channel
			// and leaves channel 1 alone.
			Assert.All(doc.MicLineChannels[1].FilterBlocks, f => Assert.True(f.Bypass));
			Assert.False(doc.MicLineChannels[0].FilterBlocks[0].Bypass);
			// The line output 1 button mutes the volume blocks of outputs 0 and 1 together, but
			// not output 2, the amplifier.
			Assert.True(doc.OutputChannels[0].VolumeBlocks[0].Muted && doc.OutputChannels[1].VolumeBlocks[0].Muted);
			Assert.False(doc.OutputChannels[2].VolumeBlocks[0].Muted);
			Assert.True(doc.StereoChannels[2].StCompressorBlocks[0].CompressorEnabled);
			Assert.True(OnDevice(doc.MicLineChannels[1].FilterBlocks.Concat<BasicBlock>(new BasicBlock[] { doc.OutputChannels[0].VolumeBlocks[0],
				doc.OutputChannels[1].VolumeBlocks[0], doc.StereoChannels[2].StCompressorBlocks[0] }).ToArray()));
		}

		[Fact]
		public void InputDialogsSetTrimAndPolarityClampTheTrimAndShowTheMetre()
		{
			// On the simulated device, volume 201 is 0 dB in half-dB steps with flags 0 unmuted,
			// so channel 3 reports the nominal level of -20 dB, which the metre below waits for.
			Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_3, ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_3, 201);
			Open("inputMicLine3", f =>
			{
				Assert.IsType<MicLineInputDialog>(f);
				Assert.Equal(AM.Gui.Localisation.Strings.IdMicLine3, f.Text);
				// Typing 50 comes back as "12.0", which shows the trim is clamped to a top of 12
				// dB.
				Assert.Equal("12.0", Type(f, "knobTrim", "50"));
				Raise(f.Controls.Find("polarityButton", true).Single(), "OnClick", EventArgs.Empty);
				MetreControl metre = (MetreControl)f.Controls.Find("meterControl", true).Single();
				Assert.True(ProgramHarness.WaitFor(() => Math.Abs(metre.Value - MetreControl.ScaleInto40(-20.0)) < 0.5));
			});
			// One stereo trim sets both trim blocks of stereo channel 2, as the check below shows.
			Open("inputStereo2", f => Type(f, "knobTrim", "-20.5"));

			MicLineChannelAM line = doc.MicLineChannels[2];
			Assert.Equal(12.0, line.TrimBlocks[0].LevelTrim);
			Assert.True(line.InvertBlocks[0].Invert);
			Assert.True(doc.StereoChannels[1].TrimBlocks.All(t => t.LevelTrim == -20.5));
			Assert.True(OnDevice(line.TrimBlocks[0], line.InvertBlocks[0], doc.StereoChannels[1].TrimBlocks[0], doc.StereoChannels[1].TrimBlocks[1]));
		}

		[Fact]
		public void DynamicsDialogsSetTheCompressorOfTheirChannels()
		{
			// Starts as Bypassed so the final assert proves the last Open returned Active; each
			// pass overwrites state, so only dynamicsLineOutput1's result is checked.
			ProcessingButton.ProcessingState state = ProcessingButton.ProcessingState.Bypassed;
			foreach (string button in new[] { "dynamicsMicLine2", "dynamicsStereo4", "dynamicsLineOutput1" })
				state = Open(button, f =>
				{
					Assert.Equal("-12.5", Type(f, "compThreshold", "-12.5"));
					// The compressors start disabled, so this click turns them on, as the
					// CompressorEnabled asserts show.
					Raise(f.Controls.Find("bypassButton", true).Single(), "OnClick", EventArgs.Empty);
				});

			CompressorBlock[] blocks = { doc.MicLineChannels[1].CompressorBlocks[0], doc.StereoChannels[3].StCompressorBlocks[0],
				doc.OutputChannels[0].CompressorBlocks[0], doc.OutputChannels[1].CompressorBlocks[0] };
			Assert.All(blocks, b => Assert.True(b.CompressorEnabled && b.Threshold == -12.5));
			// The line output 1 dialog reaches outputs 0 and 1 but leaves the amplifier's
			// compressor off.
			Assert.False(doc.OutputChannels[2].CompressorBlocks[0].CompressorEnabled);
			Assert.Equal(ProcessingButton.ProcessingState.Active, state);
			Assert.True(OnDevice(blocks));
		}

		[Fact]
		public void EqDialogsSetFiltersAndCrossoversAndDrawTheirGraphs()
		{
			Open("eqMicLine4", f =>
			{
				Assert.IsType<InputEqMicLineDialog>(f);
				Type(f, "knobGain2", "9");
				// 99999 Hz is clamped to 20,000 and shown with a thousands separator.
				Assert.Equal("20,000", Type(f, "knobFreq2", "99999"));
				// The graph's highest point should sit near the 9 dB bell gain typed above.
				Assert.InRange(Graph(f, "filterGraph1").Max(), 8.5, 9.5);
			});
			Open("eqStereo2", f =>
			{
				Type(f, "knobGain1", "6");
				// The graph's first point, at 10 Hz, is within the low shelf, so it shows about
				// the 6 dB gain.
				Assert.InRange(Graph(f, "filterGraph1").First(), 5.5, 6.5);
			});
			Open("eqLineOutput1", f =>
			{
				ComboBoxControl hpType = (ComboBoxControl)f.Controls.Find("comboHpf", true).Single();
				// The filter type is chosen by its localised display string.
				hpType.SelectedIndex = hpType.Items.IndexOf(AM.Gui.Localisation.Strings.IdLinkwitzRiley4);
				Type(f, "knobHpF", "120");
				Raise(f.Controls.Find("buttonBypassHpf", true).Single(), "OnClick", EventArgs.Empty);
				// With a fourth-order high-pass at 120 Hz and its bypass clicked off, 10 Hz lies
				// far below the cut-off, so the response there falls under -40 dB.
				Assert.True(Graph(f, "filterGraph").First() < -40.0);
			});

			FilterBlock bell = doc.MicLineChannels[3].FilterBlocks[1];
			Assert.True(bell.Gain == 9.0 && bell.Frequency == 20000.0);
			FilterBlock[] shelves = { doc.StereoChannels[1].FilterBlocks[0], doc.StereoChannels[1].FilterBlocks[2] };
			Assert.All(shelves, s => Assert.True(s.Gain == 6.0 && s.EqType == FilterBlock.GeneralFilterType.ShelvingLow2));
			CrossoverBlock[] highPass = { doc.OutputChannels[0].CrossoverBlocks[1], doc.OutputChannels[1].CrossoverBlocks[1] };
			Assert.All(highPass, c => Assert.True(!c.Bypass && c.Frequency == 120.0 && c.EqType == CrossoverBlock.CrossoverFilterType.LinkwitzRiley4
				&& c.EqPassType == CrossoverBlock.CrossoverFilterPassType.HighPass));
			Assert.True(doc.OutputChannels[2].CrossoverBlocks[1].Bypass);
			Assert.True(OnDevice(new BasicBlock[] { bell }.Concat(shelves).Concat(highPass).ToArray()));
		}

		[Fact]
		public void StereoEqSaveWritesTheStereoChannelNotTheMicLine()
		{
			Open("eqStereo1", f =>
			{
				Type(f, "knobGain4", "-7.5");
				Type(f, "knobFreq4", "5000");
				// Zeroing the stereo gains in the document first means that the assert after
				// OnSave can only pass if the save wrote the control's values back. The mic/line
				// checks below show it didn't write them into channel 1.
				doc.StereoChannels[0].FilterBlocks.ForEach(s => s.Gain = 0.0);
				Assert.True(((InputEqStereoControl)f.Controls.Find("inputEqStereoControl", true).Single()).OnSave());
				Assert.All(new[] { 1, 3 }.Select(i => doc.StereoChannels[0].FilterBlocks[i]), s => Assert.True(s.Gain == -7.5 && s.Frequency == 5000.0));
			});

			Assert.Equal(FilterBlock.GeneralFilterType.Bell, doc.MicLineChannels[0].FilterBlocks[1].EqType);
			Assert.True(doc.MicLineChannels[0].FilterBlocks.All(m => m.Gain == 0.0 && m.Frequency != 5000.0));
		}

		[Fact]
		public void DelayDialogConvertsUnitsAndClampsTheDelay()
		{
			ProcessingButton.ProcessingState state = Open("delayLineOutput1", f =>
			{
				Raise(f.Controls.Find("buttonDelaySamples", true).Single(), "OnClick", EventArgs.Empty);
				// In sample units, 9999 is clamped to 5,952 samples.
				Assert.Equal("5,952", Type(f, "knobDelay", "9999"));
				Raise(f.Controls.Find("bypassButton", true).Single(), "OnClick", EventArgs.Empty);
				KnobSmallEditorControl knob = (KnobSmallEditorControl)f.Controls.Find("knobDelay", true).Single();
				foreach (string units in new[] { "buttonDelayTime", "buttonDelayMetres" })
					Raise(f.Controls.Find(units, true).Single(), "OnClick", EventArgs.Empty);
				// After switching units through time to metres, the knob shows the clamped 5952
				// samples converted to metres.
				Assert.Equal(DelayBlock.ConvertSamplesDelayToMetres(5952, 25), knob.Value, 2);
				Type(f, "knobDelay", "10");
				Raise(f.Controls.Find("buttonDelayFeet", true).Single(), "OnClick", EventArgs.Empty);
				// Typing 10 m and then switching to feet should show the feet of 10 m rounded to
				// whole samples, to two places.
				Assert.Equal(DelayBlock.ConvertSamplesDelayToFeet(DelayBlock.ConvertMetresToSamplesDelay(10, 25), 25), knob.Value, 2);
			});

			DelayBlock[] delays = { doc.OutputChannels[0].DelayBlocks[0], doc.OutputChannels[1].DelayBlocks[0] };
			Assert.All(delays, d => Assert.True(!d.Bypass && d.Delay == DelayBlock.ConvertMetresToSamplesDelay(10, 25)));
			Assert.True(doc.OutputChannels[2].DelayBlocks[0].Bypass);
			Assert.Equal(ProcessingButton.ProcessingState.Active, state);
			Assert.True(OnDevice(delays));
		}

		[Fact]
		public void OutputDialogSetsLevelMuteAndPolarityAndShowsTheMetre()
		{
			// Master at 191 is (191 - 201) / 2 = -5 dB on the simulated device, so the outputs
			// report -25 dB and the metre reads above zero.
			Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.MASTER, ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.MASTER, 191);
			ProcessingButton.ProcessingState state = Open("outputAmpOutput1", f =>
			{
				Assert.Equal(AM.Gui.Localisation.Strings.IdAmplifierOutput, f.Text);
				Type(f, "knobTrim", "-6");
				foreach (string button in new[] { "muteButton", "polarityButton" })
					Raise(f.Controls.Find(button, true).Single(), "OnClick", EventArgs.Empty);
				MetreControl metre = (MetreControl)f.Controls.Find("meterControlLeft", true).Single();
				Assert.True(ProgramHarness.WaitFor(() => metre.Value > 0));
			});

			OutputChannelAM amp = doc.OutputChannels[2];
			Assert.True(amp.VolumeBlocks[0].Volume == -6.0 && amp.VolumeBlocks[0].Muted && amp.InvertBlocks[0].Invert);
			Assert.False(doc.OutputChannels[0].VolumeBlocks[0].Muted || doc.OutputChannels[0].InvertBlocks[0].Invert);
			// The button ends up Muted because the dialog's mute button was clicked.
			Assert.Equal(ProcessingButton.ProcessingState.Muted, state);
			Assert.True(OnDevice(amp.VolumeBlocks[0], amp.InvertBlocks[0]));
		}

		#region helpers

		/// <summary>
		/// Opens View ▸ Audio Setup from the menu, left-clicks the overview button and hands the dialog it opens to edit;
		/// returns the state the button shows once that dialog has closed.
		/// </summary>
		private ProcessingButton.ProcessingState Open(string button, Action<Form> edit)
		{
			ProcessingButton.ProcessingState state = ProcessingButton.ProcessingState.Active;
			// Items[1] is View, because the frame adds File, View and Help in that order and
			// inserts later menus before Help. The helper counts on DropDownItems[4] being Audio
			// Setup.
			AudioSetup(() => ((ToolStripMenuItem)program.Frame.MainMenuStrip.Items[1]).DropDownItems[4].PerformClick(), o =>
			{
				Raise(o.Controls.Find(button, true).Single(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				state = State(o, button);
			}, edit);
			return state;
		}

		/// <summary>
		/// Runs open; in the overview it shows, runs act, gives each dialog that act opens to edit and closes it; then
		/// closes the overview. The dialogs act opens are answered by a timer of their own: Mono does not tick
		/// the harness's timer again while its handler runs.
		/// </summary>
		private void AudioSetup(Action open, Action<ProcessingControl> act, Action<Form> edit)
		{
			Exception failed = null;
			bool acted = false;
			// Each Open creates its own timer and disposes it once open returns, after both the
			// overview and its dialogs have closed.
			using (Timer nested = new Timer { Interval = 50 })
			{
				nested.Tick += delegate
				{
					// Picks the most recently opened visible modal form other than the overview;
					// returning while none is open lets the timer retry every 50 ms.
					Form f = Application.OpenForms.Cast<Form>().LastOrDefault(d => d.Visible && d.Modal && !(d is ProcessingDialog));
					if (f == null)
						return;
					// Stopped while edit runs, so no tick handles the same dialog twice; started
					// again afterwards, in case act opens another dialog.
					nested.Stop();
					// Only the first failure is kept, so later ones don't hide its cause; the
					// dialog is still closed, so the test doesn't hang.
					try { edit(f); }
					catch (Exception e) { failed = failed ?? e; }
					f.Close();
					nested.Start();
				};
				program.Answer(f =>
				{
					// Returning false leaves forms other than the overview to the harness.
					if (!(f is ProcessingDialog))
						return false;
					acted = true;
					nested.Start();
					// act runs while the overview is modal; a left-click that opens a dialog
					// blocks here until the nested timer closes that dialog.
					try { act(f.Controls.Find("processingControl1", true).Cast<ProcessingControl>().Single()); }
					catch (Exception e) { failed = failed ?? e; }
					nested.Stop();
					f.Close();
					return true;
				});
				open();
			}
			if (failed != null)
				ExceptionDispatchInfo.Capture(failed).Throw();
			// Fails the test if the overview never appeared, since then neither act nor edit ran.
			Assert.True(acted);
		}

		private static ProcessingButton.ProcessingState State(ProcessingControl overview, string button)
		{
			return ((ProcessingButton)overview.Controls.Find(button, true).Single()).State;
		}

		/// <summary>Types text into the edit box of a knob and leaves it; returns what the box then shows.</summary>
		private static string Type(Control dialog, string knob, string text)
		{
			// The knob's text box is a direct child named editValue.
			Control edit = dialog.Controls.Find(knob, true).Single().Controls.Find("editValue", false).Single();
			edit.Text = text;
			// Raising OnValidated stands for leaving the box, which commits the value; the
			// returned text shows how the knob clamped or formatted it.
			Raise(edit, "OnValidated", EventArgs.Empty);
			return edit.Text;
		}

		private static void Raise(Control control, string method, EventArgs e)
		{
			// Calls Control's protected On* method directly, so clicks and validation happen
			// without real input or window messages.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		/// <summary>The summed response in dB that the dialog's filter graph draws, from 10 Hz up.</summary>
		private static double[] Graph(Control dialog, string name)
		{
			Control graph = dialog.Controls.Find(name, true).Single();
			// Reads FilterGraph's private _summedResponse field and its Points property, so
			// renaming either breaks these tests.
			object sum = typeof(FilterGraph).GetField("_summedResponse", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graph);
			return (double[])sum.GetType().GetProperty("Points").GetValue(sum);
		}

		/// <summary>True once the device returns each block (DBR) with the settings the document holds (to its precision).</summary>
		private static bool OnDevice(params BasicBlock[] blocks)
		{
			return ProgramHarness.WaitFor(() => blocks.All(b =>
			{
				// A reply that isn't a DBR packet gives null, so the check fails and WaitFor tries
				// again.
				UsbPacketDbr dbr = Send(DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_READ, b.GetBlockReadPacket()) as UsbPacketDbr;
				BasicBlock back = dbr == null ? null : BasicBlock.CreateDspBlockFromDbr(dbr);
				// The same block type is required, and every primitive or enum property must match
				// within 0.01. WaitFor repeats the read until all blocks match or it gives up.
				return back != null && back.GetType() == b.GetType() && b.GetType().GetProperties().Where(p => p.PropertyType.IsPrimitive || p.PropertyType.IsEnum)
					.All(p => Math.Abs(Convert.ToDouble(p.GetValue(back)) - Convert.ToDouble(p.GetValue(b))) < 0.01);
			}));
		}

		/// <summary>Sets a volume on the device, unmuted, as the mixer does (PAW), so that its metre reads a level.</summary>
		private static void Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef volume, ParamVirtualVolumeFlags.VirtualVolumeFlagsRef flags, byte value)
		{
			Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE, new ParamVirtualVolumeValue { VVValueReference = volume, VVValue = value }.GetParamWritePacket());
			// Flags 0 leave the volume unmuted; any other value makes the simulated device report
			// silence.
			Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE, new ParamVirtualVolumeFlags { VVFlagsReference = flags, VVFlags = 0 }.GetParamWritePacket());
		}

		#endregion
	}
}
