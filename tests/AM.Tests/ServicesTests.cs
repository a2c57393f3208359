/*
 * Runs the device services together in one process and checks how they follow the device's
 * connection state. It also checks that parameter and DSP block writes and reads round-trip, and
 * that monitor, sync and scheduled writes stay in step with the device. The constructor installs a
 * new service manager through reflection, registers the services in the frame window's order,
 * starts them and blocks until the status service publishes OfflineConnected. Dispose plugs the
 * device back in, takes it offline and stops the services. Send turns each asynchronous request
 * into a blocking call, and WaitFor polls conditions that service threads update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Alletor.Framework;
using Alletor.Framework.Services;
using AM.Protocol.Dsp;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using UsbLibrary;
using Xunit;

namespace AM.Tests
{
	/// <summary>
	/// The device services, registered and started as the main window does it, against the stand-in device
	/// (stubs/UsbLibrary).
	/// </summary>
	public class ServicesTests : IDisposable
	{
		/// <summary>
		/// The manager installed into WinformsApplication's static field by the constructor; every
		/// later GetService and PauseService goes through it.
		/// </summary>
		private ServiceControlManager services;
		private DeviceCommsService comms;
		/// <summary>
		/// The DeviceStatusChanged handler writes this on the status service's thread and WaitFor
		/// reads it on the test thread, hence volatile; it stays Unknown until the first event.
		/// </summary>
		private volatile DeviceStatus published = DeviceStatus.Unknown;

		/// <summary>
		/// xUnit builds a new instance for each test, so this setup and Dispose bracket every test.
		/// </summary>
		public ServicesTests()
		{
			// InitApplication creates the manager before the frame window registers the services; no frame window here
			typeof(WinformsApplication).GetField("serviceControlManager", BindingFlags.NonPublic | BindingFlags.Static)
				.SetValue(null, new ServiceControlManager());
			services = WinformsApplication.ServiceControlManager;
			// The device status lives in static data shared across tests, so it is reset before
			// the services start.
			DeviceStatusData.DeviceInfoSet.DeviceStatus = DeviceStatus.Unknown;

			// as FrameWindow.OnInitialUpdate
			services.AddService(new FileInfoService());
			comms = new DeviceCommsService();
			services.AddService(comms);
			DeviceStatusService statusService = new DeviceStatusService();
			// Only the published status is recorded; the tests wait on it rather than on the
			// shared DeviceInfoSet.
			statusService.DeviceStatusChanged += status => published = status;
			services.AddService(statusService);
			services.AddService(new DeviceMonitorService());
			services.AddService(new DeviceSyncService());
			services.AddService(new DeviceNonVolatileSchedulerService());
			services.StartServices();

			// Setup completes only once the device has been found and reported as connected but
			// offline; after about 5 s the test fails here instead.
			Assert.True(WaitFor(() => published == DeviceStatus.OfflineConnected));
		}

		public void Dispose()
		{
			// A test may end with the device unplugged, so teardown starts by plugging it back in.
			UsbHidDevices.PluggedIn = true;
			bool ok;
			// The result is ignored: teardown only needs the device closed before the services
			// stop.
			Send(DeviceCommsVerb.ACTION_OFFLINE, null, out ok);
			services.StopServices();
			List<IService> running = new List<IService>();
			// Polls until WaitForServicesToStop returns false, giving up after about 5 s without
			// failing the test.
			WaitFor(() => !services.WaitForServicesToStop(ref running));
		}

		[Fact]
		public void StatusFollowsOnlineOfflineAndUnplugging()
		{
			bool ok;
			// Going online returns no reply packet, only a success flag.
			Assert.Null(Send(DeviceCommsVerb.ACTION_ONLINE, null, out ok));
			Assert.True(ok);
			Assert.True(WaitFor(() => published == DeviceStatus.Online));

			Send(DeviceCommsVerb.ACTION_OFFLINE, null, out ok);
			Assert.True(ok);
			// The shared status data is expected to read Offline as soon as the completion routine
			// has run, so it is checked directly rather than waited for.
			Assert.Equal(DeviceStatus.Offline, DeviceStatusData.DeviceInfoSet.DeviceStatus);
			Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_READ, new ParamToneVolume().GetParamReadPacket(), out ok);
			// A read while offline is refused through the completion routine, with ok false,
			// rather than by the 5 s timeout in Send.
			Assert.False(ok);
			Assert.True(WaitFor(() => published == DeviceStatus.OfflineConnected));

			// unplugged while online: no polling request may be on the wire at that moment
			GoOnline();
			services.PauseService<DeviceMonitorService>();
			services.PauseService<DeviceSyncService>();
			// Gives any request already sent by the paused services time to finish before the
			// device disappears.
			Thread.Sleep(100);
			UsbHidDevices.PluggedIn = false;
			Assert.True(WaitFor(() => published == DeviceStatus.Offline));
			// Once the device is unplugged, a read fails and returns no packet, and a new online
			// request fails too.
			Assert.Null(Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_READ, new ParamToneVolume().GetParamReadPacket(), out ok));
			Assert.False(ok);
			Send(DeviceCommsVerb.ACTION_ONLINE, null, out ok);
			Assert.False(ok);

			// plugged back in, it is found again but stays closed until told to go online
			UsbHidDevices.PluggedIn = true;
			Assert.True(WaitFor(() => published == DeviceStatus.OfflineConnected));
			// The one-second wait checks that nothing moves the status past OfflineConnected on
			// its own.
			Thread.Sleep(1000);
			Assert.Equal(DeviceStatus.OfflineConnected, published);
		}

		[Fact]
		public void WrittenParameterAndBlocksReadBack()
		{
			GoOnline();
			bool ok;

			// The fractional -30.5 makes the 3-decimal read-back check cover the fraction as well.
			ParamToneVolume tone = new ParamToneVolume { ToneReference = ParamToneVolume.ToneRef.ALERT_TONE, ToneVolume = -30.5 };
			// The write's result is not checked; the read-back below shows whether it reached the
			// device.
			Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE, tone.GetParamWritePacket(), out ok);
			UsbPacketPar par = (UsbPacketPar)Send(DeviceCommsVerb.ACTION_ONLINE_PARAMETER_READ, tone.GetParamReadPacket(), out ok);
			Assert.True(ok);
			ParamToneVolume toneBack = (ParamToneVolume)BaseParameter.CreateParameterFromPar(par);
			Assert.Equal(ParamToneVolume.ToneRef.ALERT_TONE, toneBack.ToneReference);
			Assert.Equal(-30.5, toneBack.ToneVolume, 3);

			// The two blocks differ in channel type, channel index and block index, so each
			// read-back is matched against its own write.
			BasicBlock filter = new FilterBlock(FilterBlock.GeneralFilterType.ShelvingHigh1, 2500.0, -6.5, 0.75, true)
				{ ChannelType = ChannelTypes.Output, ChannelIndex = 2, DspBlockIndex = 3 };
			BasicBlock compressor = new CompressorBlock(-70.0, 3.0, 20.0, 800.0, -12.0, 4.0, 6.0, true)
				{ ChannelType = ChannelTypes.MicLineInput, ChannelIndex = 5, DspBlockIndex = 1 };

			foreach (BasicBlock block in new[] { filter, compressor })
			{
				// A block may need several write packets; all of them are sent before the single
				// read.
				foreach (BaseUsbPacket packet in block.GetBlockWritePackets(false))
					Send(DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_WRITE, packet, out ok);

				UsbPacketDbr dbr = (UsbPacketDbr)Send(DeviceCommsVerb.ACTION_ONLINE_DSP_BLOCK_READ, block.GetBlockReadPacket(), out ok);
				Assert.True(ok);
				// The block is rebuilt from the DBR reply alone, so a type or coefficient lost on
				// the device shows up as different wire bytes.
				BasicBlock back = BasicBlock.CreateDspBlockFromDbr(dbr);

				// the same settings give the same packets, header and coefficients included
				Assert.Equal(block.GetType(), back.GetType());
				// Comparing the bytes each block would write compares every setting at once
				// instead of property by property.
				Assert.Equal(WireBytes(block), WireBytes(back));
			}
		}

		[Fact]
		public void MonitorSyncAndSchedulerFollowTheDevice()
		{
			UsbPacketMoi moi = null;
			UsbPacketMoo moo = null;
			UsbPacketVpr vpr = null;
			// These handlers keep the latest packet of each kind; the test sets a field back to
			// null to wait for a fresh one.
			comms.MonitorInputPacket += packet => moi = (UsbPacketMoi)packet;
			comms.MonitorOutputPacket += packet => moo = (UsbPacketMoo)packet;
			comms.VirtualParameterRequestPacket += packet => vpr = (UsbPacketVpr)packet;
			DeviceNonVolatileSchedulerService scheduler = services.GetService<DeviceNonVolatileSchedulerService>();
			// Reads VVValue from the third parameter in the latest VPR; this throws while vpr is
			// null, so it is only called after vpr is checked.
			Func<int> volume3 = () => ((ParamVirtualVolumeValue)vpr.GetDataAsAppParameters()[2]).VVValue;

			// channel 1 at 0 dB, channel 2 muted, master at -5 dB, channel 3 at 150
			GoOnline();
			scheduler.Notify(Writes(
				Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_1, 201), Mute(ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_1, 0),
				Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_2, 201), Mute(ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_2, 1),
				Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.MASTER, 191), Mute(ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.MASTER, 0),
				Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_3, 150)), true);

			// A sync showing channel 3 at 150 confirms that the scheduler wrote the list while
			// online.
			Assert.True(WaitFor(() => vpr != null && volume3() == 150));
			// Cleared so that the levels checked below come from packets received after the new
			// volumes were in place.
			moi = null;
			moo = null;
			Assert.True(WaitFor(() => moi != null && moo != null));
			Assert.Equal(-20.0, moi.MonitorMicLineInput1, 2);
			Assert.Equal(-40.0, moi.MonitorMicLineInput2, 2);
			Assert.Equal(-25.0, moo.MonitorLineOutLeft, 2);

			// given while offline, nothing reaches the device
			bool ok;
			Send(DeviceCommsVerb.ACTION_OFFLINE, null, out ok);
			// The test expects this write of 100 to be dropped, not held until the device is back
			// online.
			scheduler.Notify(Writes(Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_3, 100)), true);
			GoOnline();
			// Two fresh VPRs are awaited so that the value checked comes from a sync made after
			// going online, not one already under way.
			vpr = null;
			Assert.True(WaitFor(() => vpr != null));
			vpr = null;
			Assert.True(WaitFor(() => vpr != null));
			Assert.Equal(150, volume3());
		}

		#region helpers

		/// <summary>
		/// Waits for OfflineConnected first, because an online request fails until the device has
		/// been found, as the unplugged case shows.
		/// </summary>
		private void GoOnline()
		{
			bool ok;
			Assert.True(WaitFor(() => published == DeviceStatus.OfflineConnected));
			Send(DeviceCommsVerb.ACTION_ONLINE, null, out ok);
			Assert.True(ok);
		}

		/// <summary>
		/// Wraps the asynchronous Notify in a blocking call; a request not completed within 5 s
		/// fails the test.
		/// </summary>
		private BaseUsbPacket Send(DeviceCommsVerb verb, BaseUsbPacket packet, out bool result)
		{
			ManualResetEvent done = new ManualResetEvent(false);
			BaseUsbPacket reply = null;
			bool ok = false;
			DeviceCommsData data = new DeviceCommsData { Verb = verb, Packet = packet };
			// The routine may run on a service thread; setting the event after storing reply and
			// ok, and waiting on it before reading them, orders the writes before the reads.
			data.CompletionRoutine += (rxPkt, r) => { reply = rxPkt; ok = r; done.Set(); };
			comms.Notify(data);
			Assert.True(done.WaitOne(5000));
			result = ok;
			return reply;
		}

		/// <summary>
		/// Checks the condition up to 101 times with 50 ms sleeps between, about 5 s in all, and
		/// returns the last result for callers to assert. Example: a condition that becomes true at
		/// the third check returns true after about 100 ms.
		/// </summary>
		private static bool WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(50);
			return condition();
		}

		private static byte[] WireBytes(BasicBlock block)
		{
			// Concatenates the ByteStream of each write packet in order, the same packets that
			// WrittenParameterAndBlocksReadBack sends.
			return block.GetBlockWritePackets(false).SelectMany(packet => packet.ByteStream).ToArray();
		}

		private static BaseParameter Volume(ParamVirtualVolumeValue.VirtualVolumeValueRef channel, byte value)
		{
			return new ParamVirtualVolumeValue { VVValueReference = channel, VVValue = value };
		}

		private static BaseParameter Mute(ParamVirtualVolumeFlags.VirtualVolumeFlagsRef channel, byte flags)
		{
			return new ParamVirtualVolumeFlags { VVFlagsReference = channel, VVFlags = flags };
		}

		private static List<DeviceCommsData> Writes(params BaseParameter[] parameters)
		{
			// Each parameter becomes a separate write request, in argument order, for the
			// scheduler to send.
			return parameters.Select(p => new DeviceCommsData { Verb = DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE, Packet = p.GetParamWritePacket() }).ToList();
		}
		#endregion
	}
}
