/*
 * Binds the main mixer panel to the AM configuration document and to the connected device, in both
 * directions. User edits on the knobs, sliders, mute and bypass buttons, stereo input selector and
 * zone name go to handlers that copy the new value into Document, mark it modified and, unless a
 * device update is being applied, send a parameter write through TransmitUsbParameter. Parameter
 * packets from the device arrive through OnVirtualParameterRequestPacketReceived and
 * ApplyReceivedParameter, which update controls and document while commsBlockUpdate is raised so
 * nothing is echoed back. Each transmit and each OnUpdate restarts ignoreSyncPacketsCounter, which
 * the metre timer counts down; until it reaches zero, incoming parameter packets are dropped.
 * Monitor packets drive the level metres, and OnInitialUpdate must run first because it sets
 * neutral defaults and attaches every handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Gui.Commands;
using AM.Protocol.Config;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Services;
using Alletor.Framework.Config;
using Alletor.Framework.Controls;
using static Alletor.Framework.WinformsApplication;

namespace AM.Gui.Controls {
	public partial class MainMixerControl : BaseCommsControl {
		/// <summary>
		/// Metre-timer ticks left during which incoming parameter request packets are ignored. At 0
		/// packets are applied. OnMetreTimerTick lowers it by one per tick and never takes it below
		/// 0. RestartSyncProtectionCounter sets it back to the full count.
		/// </summary>
		private int ignoreSyncPacketsCounter = 0;
		/// <summary>
		/// Count loaded into ignoreSyncPacketsCounter on each restart. With 30, a transmit makes
		/// the panel ignore device parameter packets for the next 30 metre ticks. Because this is a
		/// public field, a new value takes effect from the next restart, not on the running count.
		/// </summary>
		public int IGNORE_SYNC_PACKETS_TIMER = 30;

		private DateTime lastLiveControlPacketSent = DateTime.Now;

		/// <summary>
		/// Matches the signature of ApplyReceivedParameter so that method can pass itself to
		/// Control.Invoke and run again on the UI thread.
		/// </summary>
		private delegate void ApplyParamDelegate(BaseParameter p, bool fromDev);

		/// <summary>
		/// True only while ApplyReceivedParameter is applying device values. Every change handler
		/// reads it. When it is set, the handler still updates the document and marks it modified,
		/// but it skips the transmit. This stops a value that came from the device being written
		/// straight back to it.
		/// </summary>
		private bool commsBlockUpdate = false;

		/// <summary>
		/// Only builds the child controls with their designer values. Defaults and event handlers
		/// come later, in OnInitialUpdate.
		/// </summary>
		public MainMixerControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Commits the zone name when the edit box loses focus. The early return means that leaving
		/// the box unchanged neither marks the document modified nor sends a packet. Unlike the
		/// other handlers, this one does not check commsBlockUpdate before transmitting.
		/// </summary>
		private void OnZoneTextLostFocus(object sender, EventArgs e) {
			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;

			if (editZone.Text == g.Parameters.ZoneName.ZoneName) {
				return;
			}

			g.Parameters.ZoneName.ZoneName = editZone.Text;
			g.IsModified = true;

			TransmitUsbParameter(g.Parameters.ZoneName.GetParamWritePacket());
		}

		private void OnMainMixerLoad(object sender, EventArgs e) {
			// Starts with focus on the stereo input selector instead of the zone name box. The
			// zone box has tab index 0, so it would otherwise take focus first.
			this.ActiveControl = mainStereoInputControl1;
		}

		private void OnZoneTextKeyDown(object sender, KeyEventArgs e) {
			// Return moves focus off the zone box. That raises LostFocus, so OnZoneTextLostFocus
			// commits and transmits the typed name without the user having to click elsewhere.
			if (e.KeyData == Keys.Return) {
				this.ActiveControl = mainStereoInputControl1;
			}
		}

		/// <summary>
		/// Only device-originated applies raise the flag. A call with fromDev false leaves it as it
		/// was, so such calls still allow handlers to transmit.
		/// </summary>
		private void BlockCommsUpdate(bool fromDev) {
			if (fromDev) {
				commsBlockUpdate = true;
			}
		}

		/// <summary>
		/// Counterpart of BlockCommsUpdate. It also acts only when fromDev is true, so the two
		/// calls stay paired for the same caller.
		/// </summary>
		private void UnblockCommsUpdate(bool fromDev) {
			if (fromDev) {
				commsBlockUpdate = false;
			}
		}

		/// <summary>
		/// Applies a received parameter to the user interface.
		/// </summary>
		/// <param name="p"></param>
		public void ApplyReceivedParameter(BaseParameter p, bool fromDev) {
			// Packets may arrive on a non-UI thread. Invoke repeats this same call synchronously
			// on the UI thread, and this invocation then returns without doing the work itself.
			if (this.InvokeRequired) {
				this.Invoke(new ApplyParamDelegate(this.ApplyReceivedParameter), new object[] { p, fromDev });
				return;
			}

			// A null entry is ignored before the flag is raised, so this path cannot leave
			// commsBlockUpdate set.
			if (p == null) {
				return;
			}

			// The flag is raised before any control is assigned. If an assignment below raises a
			// change event, the handler sees the flag and does not transmit.
			BlockCommsUpdate(fromDev);

			AM.Protocol.Config.AM am = (AM.Protocol.Config.AM)Document;

			// Dispatches on the parameter index. Each case casts p to the concrete type for that
			// index, so a parameter whose index and type disagree throws InvalidCastException.
			switch ((BaseParameter.AppParams) p.GetParameterIndex()) {
				// Bgm stereo channel
				case BaseParameter.AppParams.PARAM_ACTIVE_BGM: {
					ParamActiveBgm pab = (ParamActiveBgm)p;
					// The selector and the document's ActiveBgm are written only when the received
					// channel differs from the one shown.
					if (mainStereoInputControl1.BgmChannel != pab.ActiveBgmChannel) {
						mainStereoInputControl1.BgmChannel = pab.ActiveBgmChannel;
						am.Parameters.ActiveBgm.ActiveBgmChannel = pab.ActiveBgmChannel;
					}
					break;
				}
				// Zone name
				case BaseParameter.AppParams.PARAM_ZONE_NAME: {
					ParamZoneName pzn = (ParamZoneName)p;
					if (editZone.Text != pzn.ZoneName) {
						editZone.Text = pzn.ZoneName;
						am.Parameters.ZoneName.ZoneName = pzn.ZoneName;
					}
					break;
				}
				// Mic line volume 1
				case BaseParameter.AppParams.PARAM_VIRTUAL_C1_VALUE: {
					// While the user is editing this channel, the device value is dropped so it
					// cannot overwrite the edit in progress. The break still reaches the
					// IsModified line after the switch.
					if (micLineControl1.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					// Only a differing value updates both the slider and the document's channel 1
					// volume. An equal value leaves both untouched.
					if (micLineControl1.ValueAsParameterVolume.
						Equals(vvv.VVValue) == false
					) {
						micLineControl1.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan1.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 2
				case BaseParameter.AppParams.PARAM_VIRTUAL_C2_VALUE: {
					// Channels 2 to 8 follow the channel 1 pattern, each with its own control and
					// document parameter.
					if (micLineControl2.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl2.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl2.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan2.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 3
				case BaseParameter.AppParams.PARAM_VIRTUAL_C3_VALUE: {
					if (micLineControl3.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl3.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl3.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan3.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 4
				case BaseParameter.AppParams.PARAM_VIRTUAL_C4_VALUE: {
					if (micLineControl4.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl4.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl4.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan4.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 5
				case BaseParameter.AppParams.PARAM_VIRTUAL_C5_VALUE: {
					if (micLineControl5.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl5.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl5.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan5.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 6
				case BaseParameter.AppParams.PARAM_VIRTUAL_C6_VALUE: {
					if (micLineControl6.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl6.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl6.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan6.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 7
				case BaseParameter.AppParams.PARAM_VIRTUAL_C7_VALUE: {
					if (micLineControl7.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl7.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl7.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan7.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic line volume 8
				case BaseParameter.AppParams.PARAM_VIRTUAL_C8_VALUE: {
					if (micLineControl8.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (micLineControl8.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						micLineControl8.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeChan8.VVValue = vvv.VVValue;
					}
					break;
				}
				// BGM volume
				case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_VALUE: {
					// The stereo level knob uses the same focus guard and compare-then-write as
					// the mic/line channels, targeting VirtualVolumeBgm.
					if (stereoLevelControl.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (stereoLevelControl.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						stereoLevelControl.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeBgm.VVValue = vvv.VVValue;
					}
					break;
				}
				// Master volume
				case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_VALUE: {
					// Same pattern for the master knob and VirtualVolumeMaster.
					if (masterLevelControl.EditorHasFocus) { break; }
					ParamVirtualVolumeValue vvv = (ParamVirtualVolumeValue)p;
					if (masterLevelControl.ValueAsParameterVolume.Equals(vvv.VVValue) == false) {
						masterLevelControl.ValueAsParameterVolume = vvv.VVValue;
						am.Parameters.VirtualVolumeMaster.VVValue = vvv.VVValue;
					}
					break;
				}
				// Mic 1 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C1_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					// VVFlags is a byte. Convert.ToBoolean treats 0 as unmuted and any non-zero
					// value as muted. The document keeps the raw byte exactly as received, not a
					// normalised 0 or 1.
					if (micLineControl1.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl1.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan1Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 2 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C2_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl2.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl2.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan2Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 3 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C3_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl3.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl3.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan3Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 4 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C4_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl4.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl4.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan4Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 5 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C5_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl5.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl5.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan5Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 6 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C6_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl6.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl6.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan6Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 7 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C7_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl7.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl7.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan7Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Mic 8 line mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_C8_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (micLineControl8.Muted !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						micLineControl8.Muted =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeChan8Flags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Bgm mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_BGM_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					// For the stereo and master channels the mute state lives on the knob's
					// MuteButton, not on a Muted property.
					if (stereoLevelControl.MuteButton.Activated !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						stereoLevelControl.MuteButton.Activated =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeBgmFlags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Master mute.
				case BaseParameter.AppParams.PARAM_VIRTUAL_MASTER_FLAGS: {
					ParamVirtualVolumeFlags vvf = (ParamVirtualVolumeFlags)p;
					if (masterLevelControl.MuteButton.Activated !=
						Convert.ToBoolean(vvf.VVFlags)
					) {
						masterLevelControl.MuteButton.Activated =
							Convert.ToBoolean(vvf.VVFlags);
						am.Parameters.VirtualVolumeMasterFlags.VVFlags =
							vvf.VVFlags;
					}
					break;
				}
				// Bass filter value.
				case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_VALUE: {
					// Bass and treble get the focus guard too, so a knob being turned is not moved
					// by device values.
					if (bassControl.EditorHasFocus) { break; }
					ParamVirtualFilterValue vfv = (ParamVirtualFilterValue)p;
					// Filter values are compared through Equals on ValueAsParameterFilter, the
					// same representation the document stores in VFValue.
					if (bassControl.ValueAsParameterFilter.Equals(
						vfv.VFValue)
						== false
					) {
						bassControl.ValueAsParameterFilter = vfv.VFValue;
						am.Parameters.VirtualFilterBass.VFValue = vfv.VFValue;
					}
					break;
				}
				// Treble filter value.
				case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_VALUE: {
					if (trebleControl.EditorHasFocus) { break; }
					ParamVirtualFilterValue vfv = (ParamVirtualFilterValue)p;
					if (trebleControl.ValueAsParameterFilter.Equals(
						vfv.VFValue)
						== false
					) {
						trebleControl.ValueAsParameterFilter = vfv.VFValue;
						am.Parameters.VirtualFilterTreble.VFValue = vfv.VFValue;
					}
					break;
				}
				// Bass bypass on/off.
				case BaseParameter.AppParams.PARAM_VIRTUAL_BASS_FLAGS: {
					ParamVirtualFilterFlags vff = (ParamVirtualFilterFlags)p;
					// The bypass LED is lit for any non-zero VFFlags byte. The byte itself is
					// stored unchanged in the document.
					if (buttonBypassBass.Activated !=
						Convert.ToBoolean(vff.VFFlags)
					) {
						buttonBypassBass.Activated =
							Convert.ToBoolean(vff.VFFlags);
						am.Parameters.VirtualFilterBassFlags.VFFlags =
							vff.VFFlags;
					}
					break;
				}
				// Treble bypass on/off.
				case BaseParameter.AppParams.PARAM_VIRTUAL_TREBLE_FLAGS: {
					ParamVirtualFilterFlags vff = (ParamVirtualFilterFlags)p;
					if (buttonBypassTreble.Activated !=
						Convert.ToBoolean(vff.VFFlags)
					) {
						buttonBypassTreble.Activated =
							Convert.ToBoolean(vff.VFFlags);
						am.Parameters.VirtualFilterTrebleFlags.VFFlags =
							vff.VFFlags;
					}
					break;
				}

				// Indexes this panel does not show lower the flag here, because this path returns
				// before the shared unblock at the end.
				default: {
					UnblockCommsUpdate(fromDev);
					return; // Not handled.
				}
			}

			// Every handled index marks the document modified. This happens even when the received
			// value equalled the displayed one or the control had focus.
			am.IsModified = true;

			// Lowers the flag raised at the start, so later user edits are transmitted again.
			UnblockCommsUpdate(fromDev);
		}

		/// <summary>
		/// Builds a bass bypass write from the state the LED button shows when Click is raised.
		/// Convert.ToByte gives 1 when active and 0 when not.
		/// </summary>
		private void OnBypassBassClick(object sender, EventArgs e) {
			ParamVirtualFilterFlags vff = new ParamVirtualFilterFlags();
			vff.VFFlags = Convert.ToByte(buttonBypassBass.Activated);

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM) Document;
			g.Parameters.VirtualFilterBassFlags.VFFlags = vff.VFFlags;
			// The write is built from vff, so it copies the document parameter's VFFlagsReference
			// along with the new flag value.
			vff.VFFlagsReference = g.Parameters.VirtualFilterBassFlags.VFFlagsReference;

			g.IsModified = true;

			// A click handled while a device apply is running updates the document but sends
			// nothing.
			if (!commsBlockUpdate) {
				TransmitUsbParameter(vff.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Mirror of OnBypassBassClick for treble, using VirtualFilterTrebleFlags.
		/// </summary>
		private void OnBypassTrebleClick(object sender, EventArgs e) {
			ParamVirtualFilterFlags vff = new ParamVirtualFilterFlags();
			vff.VFFlags = Convert.ToByte(buttonBypassTreble.Activated);

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM) Document;
			g.Parameters.VirtualFilterTrebleFlags.VFFlags = vff.VFFlags;
			vff.VFFlagsReference = g.Parameters.VirtualFilterTrebleFlags.VFFlagsReference;

			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vff.GetParamWritePacket());
			}
		}

		#region Events handling

		/// <summary>
		/// Called after the comms status has changed
		/// </summary>
		/// <param name="status"></param>
		public override void OnDeviceStatusChanged(DeviceStatus status) {
			// Base handling runs first. Only the Online status leaves the displays as they are.
			base.OnDeviceStatusChanged(status);

			switch (status) {
				case DeviceStatus.Online: {
					break;
				}
				default:
				{
					// For any status other than Online, every metre drops to 0 and both indicators
					// switch off. The panel therefore stops showing stale readings once the device
					// is not online.
					stereoMetre.Value = 0;
					micLineControl1.Metre.Value = 0;
					micLineControl2.Metre.Value = 0;
					micLineControl3.Metre.Value = 0;
					micLineControl4.Metre.Value = 0;
					micLineControl5.Metre.Value = 0;
					micLineControl6.Metre.Value = 0;
					micLineControl7.Metre.Value = 0;
					micLineControl8.Metre.Value = 0;

					metreL.Value = 0;
					metreR.Value = 0;
					metreAmp.Value = 0;

					picFault.BackgroundImage = Gui.Properties.Resources.IndicatorOff;
					picThermal.BackgroundImage = Gui.Properties.Resources.IndicatorOff;
					break;
				}
			}
		}

		/// <summary>
		/// Moves the focus to the stereo input control when the panel is clicked.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			// A click on an empty part of the panel moves focus to the stereo input selector. If
			// the zone box had focus, this also triggers its LostFocus commit.
			mainStereoInputControl1.Focus();
		}

		/// <summary>
		/// Must run once before the panel is used. It sets neutral defaults and then attaches every
		/// handler. Each further call would attach every handler again, so one user change would
		/// send one packet per attachment.
		/// </summary>
		public override void OnInitialUpdate() {
			base.OnInitialUpdate();

			// Tab windows text.
			labelTab.Text = AM.Gui.Localisation.Strings.IdShortName200;

			//
			// Zero out the controls
			//

			micLineControl1.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			// Every mic/line level starts at the converter's value for 0 dB. The stereo and master
			// levels do too, and bass and treble use the filter converter's 0 dB value.
			micLineControl2.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl3.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl4.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl5.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl6.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl7.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			micLineControl8.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);

			stereoLevelControl.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);
			masterLevelControl.ValueAsParameterVolume =
				VirtualVolumeConverter.GetVirtualVolumeFromDb(0.0D);

			bassControl.ValueAsParameterFilter =
				VirtualFilterConverter.GetVirtualFilterFromDb(0.0D);
			trebleControl.ValueAsParameterFilter =
				VirtualFilterConverter.GetVirtualFilterFromDb(0.0D);

			// All defaults are set before any handler below is attached. These assignments
			// therefore cannot transmit or mark the document modified.
			buttonBypassBass.Activated = false;
			buttonBypassTreble.Activated = false;
			stereoLevelControl.MuteButton.Activated = false;
			masterLevelControl.MuteButton.Activated = false;

			micLineControl1.Muted = false;
			micLineControl2.Muted = false;
			micLineControl3.Muted = false;
			micLineControl4.Muted = false;
			micLineControl5.Muted = false;
			micLineControl6.Muted = false;
			micLineControl7.Muted = false;
			micLineControl8.Muted = false;
			buttonBypassBass.Activated = false;
			buttonBypassTreble.Activated = false;

			mainStereoInputControl1.BgmChannel =
				ParamActiveBgm.BgmChannel.BGM_OFF;

			//
			// Hook up all events.
			//

			// Bgm / master level sliders and mute buttons
			stereoLevelControl.ValueChanged += OnBgmOrMasterLevelControlValueChanged;
			// Bass and treble have their own handlers. Stereo and master share one handler, which
			// tells them apart by sender.
			bassControl.ValueChanged += OnBassControlValueChanged;
			trebleControl.ValueChanged += OnTrebleControlValueChanged;
			masterLevelControl.ValueChanged += OnBgmOrMasterLevelControlValueChanged;
			// Master and stereo mute each have their own handler, and each writes a different
			// document flags parameter.
			masterLevelControl.MuteClicked += OnMasterControlMuteValueChanged;
			stereoLevelControl.MuteClicked += OnBgmControlMuteValueChanged;
			buttonBypassBass.Click += OnBypassBassClick;
			buttonBypassTreble.Click += OnBypassTrebleClick;

			// Mic/line 1-4 sliders
			micLineControl1.ValueChanged += OnMicLineControlValueChanged;
			// All eight channels share one value handler and one mute handler, which resolve the
			// channel from the sender.
			micLineControl2.ValueChanged += OnMicLineControlValueChanged;
			micLineControl3.ValueChanged += OnMicLineControlValueChanged;
			micLineControl4.ValueChanged += OnMicLineControlValueChanged;

			// Mic/line 5-8 sliders
			micLineControl5.ValueChanged += OnMicLineControlValueChanged;
			micLineControl6.ValueChanged += OnMicLineControlValueChanged;
			micLineControl7.ValueChanged += OnMicLineControlValueChanged;
			micLineControl8.ValueChanged += OnMicLineControlValueChanged;

			micLineControl1.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl2.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl3.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl4.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl5.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl6.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl7.MuteValueChanged += OnMicLineControlMuteValueChanged;
			micLineControl8.MuteValueChanged += OnMicLineControlMuteValueChanged;

			// Selecting a different stereo input sends the new BGM channel through
			// OnStereoInputValueChanged.
			mainStereoInputControl1.ValueChanged += OnStereoInputValueChanged;

			// Show corresponding view.
			this.enableSetupButton.Click += delegate {
				// Each banner button runs a command that opens another view. None of these
				// delegates read or change this panel's controls or document values.
				new ViewEnableSetup().Execute();
			};
			this.priorityButton.Click += delegate {
				new ViewPriority().Execute();
			};
			this.tonesButton.Click += delegate {
				new ViewTones().Execute();
			};
			this.voxButton.Click += delegate {
				new ViewVoxOutput().Execute();
			};
			this.ioButton.Click += delegate {
				new ViewIOChannels().Execute();
			};

			// Load only sets focus; the values come from OnUpdate.
			this.Load += OnMainMixerLoad;

			// Zone name.
			editZone.KeyDown += OnZoneTextKeyDown;
			// Together with the Return key handler, this is the only path that writes a typed zone
			// name to the document and the device before OnSave.
			editZone.LostFocus += OnZoneTextLostFocus;
		}

		/// <summary>
		/// Takes the mute state from the sender, which it casts to LedButton. This relies on
		/// MuteClicked being raised with the mute button as sender; any other sender type throws.
		/// </summary>
		private void OnBgmControlMuteValueChanged(object sender, EventArgs e) {
			ParamVirtualVolumeFlags vvf = new ParamVirtualVolumeFlags();
			vvf.VVFlags = Convert.ToByte(((LedButton) sender).Activated);

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM) Document;
			// The reference is copied before the flag is stored. The packet's VVFlagsReference
			// therefore matches the document's stereo mute parameter.
			vvf.VVFlagsReference = g.Parameters.VirtualVolumeBgmFlags.VVFlagsReference;
			g.Parameters.VirtualVolumeBgmFlags.VVFlags = vvf.VVFlags;
			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vvf.GetParamWritePacket());
			}
		}


		/// <summary>
		/// Same flow as the stereo mute handler, writing VirtualVolumeMasterFlags instead.
		/// </summary>
		private void OnMasterControlMuteValueChanged(object sender,
			EventArgs e) {
			ParamVirtualVolumeFlags vvf = new ParamVirtualVolumeFlags();
			vvf.VVFlags = Convert.ToByte(((LedButton)sender).Activated);

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM) Document;
			vvf.VVFlagsReference = g.Parameters.VirtualVolumeMasterFlags.VVFlagsReference;
			g.Parameters.VirtualVolumeMasterFlags.VVFlags = vvf.VVFlags;
			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vvf.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Called when the the meters are updated!
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMetreTimerTick(object sender, EventArgs e) {
			// Base handling runs first, then one tick is taken off the sync protection.
			base.OnMetreTimerTick(sender, e);

			// Stops at 0. For example, after a transmit loads 30, the 30th following tick brings
			// the count to 0, and from then on parameter packets are applied again.
			if (ignoreSyncPacketsCounter > 0) {
				ignoreSyncPacketsCounter--;
			}
		}

		/// <summary>
		/// Called when a monitor input packet has been received;
		/// updates the input metres.
		/// </summary>
		/// <param name="packet"></param>
		public override void OnMonitorInputPacketReceived(UsbPacketMoi packet) {
			//
			// Calculate stereo in
			//
			if (!double.IsNegativeInfinity(packet.MonitorStereoIn)) {
				// A level of negative infinity shows as an empty metre, value 0. Finite levels are
				// mapped to the metre value by MetreControl.ScaleInto40.
				stereoMetre.Value =
					MetreControl.ScaleInto40(packet.MonitorStereoIn);
			} else {
				stereoMetre.Value = 0;
			}

			//
			// Calculate mic line 1 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput1)) {
				// Each mic/line channel repeats the stereo rule on its own embedded metre.
				micLineControl1.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput1);
			} else {
				micLineControl1.Metre.Value = 0;
			}

			//
			// Calculate mic line 2 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput2)) {
				micLineControl2.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput2);
			} else {
				micLineControl2.Metre.Value = 0;
			}

			//
			// Calculate mic line 3 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput3)) {
				micLineControl3.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput3);
			} else {
				micLineControl3.Metre.Value = 0;
			}

			//
			// Calculate mic line 4 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput4)) {
				micLineControl4.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput4);
			} else {
				micLineControl4.Metre.Value = 0;
			}

			//
			// Calculate mic line 5 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput5)) {
				micLineControl5.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput5);
			} else {
				micLineControl5.Metre.Value = 0;
			}

			//
			// Calculate mic line 6 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput6)) {
				micLineControl6.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput6);
			} else {
				micLineControl6.Metre.Value = 0;
			}

			//
			// Calculate mic line 7 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput7)) {
				micLineControl7.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput7);
			} else {
				micLineControl7.Metre.Value = 0;
			}

			//
			// Calculate mic line 8 in
			//
			if (!double.IsNegativeInfinity(packet.MonitorMicLineInput8)) {
				micLineControl8.Metre.Value =
					MetreControl.ScaleInto40(packet.MonitorMicLineInput8);
			} else {
				micLineControl8.Metre.Value = 0;
			}

			//
			// Update peak markers
			//
			stereoMetre.UpdatePeak();
			// Peak markers are updated only after every value from this packet has been set.
			micLineControl1.Metre.UpdatePeak();
			micLineControl2.Metre.UpdatePeak();
			micLineControl3.Metre.UpdatePeak();
			micLineControl4.Metre.UpdatePeak();
			micLineControl5.Metre.UpdatePeak();
			micLineControl6.Metre.UpdatePeak();
			micLineControl7.Metre.UpdatePeak();
			micLineControl8.Metre.UpdatePeak();
		}

		/// <summary>
		/// Called when a monitor output packet has been received;
		/// updates the output metres.
		/// </summary>
		/// <param name="packet"></param>
		public override void OnMonitorOutputPacketReceived(UsbPacketMoo packet) {
			//
			// Calculate output metres
			//
			if (!double.IsNegativeInfinity(packet.MonitorLineOutLeft)) {
				// Left and right line outputs follow the same rule: negative infinity gives 0,
				// anything else goes through ScaleInto40.
				metreL.Value =
					MetreControl.ScaleInto40(packet.MonitorLineOutLeft);
			} else {
				metreL.Value = 0;
			}
			if (!double.IsNegativeInfinity(packet.MonitorLineOutRight)) {
				metreR.Value =
					MetreControl.ScaleInto40(packet.MonitorLineOutRight);
			} else {
				metreR.Value = 0;
			}
			// The amp metre also reads 0 when the level is exactly 0. The L and R metres, by
			// contrast, pass a 0 level through ScaleInto40.
			if (!double.IsNegativeInfinity(packet.MonitorAmpOutMono) &&
				packet.MonitorAmpOutMono != 0
			) {
				metreAmp.Value =
					MetreControl.ScaleInto40(packet.MonitorAmpOutMono);
			} else {
				metreAmp.Value = 0;
			}
			metreL.UpdatePeak();
			metreR.UpdatePeak();
			metreAmp.UpdatePeak();
		}

		/// <summary>
		/// Called when a device sends us a parameter request packet.
		/// </summary>
		/// <param name="packet">The packet that has been received.</param>
		public override void OnVirtualParameterRequestPacketReceived(
			UsbPacketVpr packet) {
			// While the counter is running, the whole packet is dropped. That includes the thermal
			// and fault bits, so both indicators keep their previous images.
			if (ignoreSyncPacketsCounter > 0) { return; }

			// Get the data.
			BaseParameter[] paramData = packet.GetDataAsAppParameters();

			// Decode each parameter.
			for (int i = 0; i < paramData.Length; ++i) {
				ApplyReceivedParameter(paramData[i], true);
			}

			// The thermal indicator is red when the packet reports thermal mode and off otherwise.
			// The fault indicator below follows the same rule.
			if (packet.GetThermalModeData()) {
				picThermal.BackgroundImage = Properties.Resources.IndicatorRed;
			} else {
				picThermal.BackgroundImage = Properties.Resources.IndicatorOff;
			}
			if (packet.GetFaultModeData()) {
				picFault.BackgroundImage = Properties.Resources.IndicatorRed;
			} else {
				picFault.BackgroundImage = Properties.Resources.IndicatorOff;
			}
		}

		/// <summary>
		/// Copies every control back into the document, the reverse of OnUpdate. It transmits
		/// nothing and does not touch IsModified. It always returns true.
		/// </summary>
		public override bool OnSave() {
			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;

			// The zone name is taken from the box even if it was never committed through
			// LostFocus.
			g.Parameters.ZoneName.ZoneName = editZone.Text;

			g.Parameters.VirtualVolumeChan1.VVValue =
				micLineControl1.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan2.VVValue =
				micLineControl2.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan3.VVValue =
				micLineControl3.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan4.VVValue =
				micLineControl4.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan5.VVValue =
				micLineControl5.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan6.VVValue =
				micLineControl6.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan7.VVValue =
				micLineControl7.ValueAsParameterVolume;
			g.Parameters.VirtualVolumeChan8.VVValue =
				micLineControl8.ValueAsParameterVolume;

			// Each Muted state is stored as 1 or 0. A non-zero byte received earlier is therefore
			// normalised to 1 here.
			g.Parameters.VirtualVolumeChan1Flags.VVFlags =
				Convert.ToByte(micLineControl1.Muted);
			g.Parameters.VirtualVolumeChan2Flags.VVFlags =
				Convert.ToByte(micLineControl2.Muted);
			g.Parameters.VirtualVolumeChan3Flags.VVFlags =
				Convert.ToByte(micLineControl3.Muted);
			g.Parameters.VirtualVolumeChan4Flags.VVFlags =
				Convert.ToByte(micLineControl4.Muted);
			g.Parameters.VirtualVolumeChan5Flags.VVFlags =
				Convert.ToByte(micLineControl5.Muted);
			g.Parameters.VirtualVolumeChan6Flags.VVFlags =
				Convert.ToByte(micLineControl6.Muted);
			g.Parameters.VirtualVolumeChan7Flags.VVFlags =
				Convert.ToByte(micLineControl7.Muted);
			g.Parameters.VirtualVolumeChan8Flags.VVFlags =
				Convert.ToByte(micLineControl8.Muted);

			g.Parameters.VirtualVolumeBgm.VVValue =
				stereoLevelControl.ValueAsParameterVolume;
			g.Parameters.VirtualFilterBass.VFValue =
				bassControl.ValueAsParameterFilter;
			g.Parameters.VirtualFilterTreble.VFValue =
				trebleControl.ValueAsParameterFilter;
			g.Parameters.VirtualVolumeMaster.VVValue =
				masterLevelControl.ValueAsParameterVolume;

			g.Parameters.VirtualVolumeBgmFlags.VVFlags =
				Convert.ToByte(stereoLevelControl.MuteButton.Activated);
			g.Parameters.VirtualVolumeMasterFlags.VVFlags =
				Convert.ToByte(masterLevelControl.MuteButton.Activated);

			g.Parameters.VirtualFilterBassFlags.VFFlags =
				Convert.ToByte(buttonBypassBass.Activated);
			g.Parameters.VirtualFilterTrebleFlags.VFFlags =
				Convert.ToByte(buttonBypassTreble.Activated);

			// The stereo selector's current channel is the last value copied.
			g.Parameters.ActiveBgm.ActiveBgmChannel = mainStereoInputControl1.BgmChannel;

			return true;
		}

		/// <summary>
		/// Displays the current information to the user.
		/// </summary>
		public override void OnUpdate() {
			var g = (AM.Protocol.Config.AM)Document;

			// Device readings queued while the document was being opened must not overwrite it.
			RestartSyncProtectionCounter();

			// Pushes every document value into its control. These lines mirror OnSave field by
			// field, so a parameter added to one method needs the matching line in the other.
			editZone.Text = g.Parameters.ZoneName.ZoneName;

			// Mic inputs.
			micLineControl1.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan1.VVValue;
			micLineControl2.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan2.VVValue;
			micLineControl3.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan3.VVValue;
			micLineControl4.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan4.VVValue;
			micLineControl5.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan5.VVValue;
			micLineControl6.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan6.VVValue;
			micLineControl7.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan7.VVValue;
			micLineControl8.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeChan8.VVValue;

			// Any non-zero flags byte in the document shows as muted.
			micLineControl1.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan1Flags.VVFlags);
			micLineControl2.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan2Flags.VVFlags);
			micLineControl3.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan3Flags.VVFlags);
			micLineControl4.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan4Flags.VVFlags);
			micLineControl5.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan5Flags.VVFlags);
			micLineControl6.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan6Flags.VVFlags);
			micLineControl7.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan7Flags.VVFlags);
			micLineControl8.Muted =
				Convert.ToBoolean(g.Parameters.VirtualVolumeChan8Flags.VVFlags);

			stereoLevelControl.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeBgm.VVValue;
			bassControl.ValueAsParameterFilter =
				g.Parameters.VirtualFilterBass.VFValue;
			trebleControl.ValueAsParameterFilter =
				g.Parameters.VirtualFilterTreble.VFValue;
			masterLevelControl.ValueAsParameterVolume =
				g.Parameters.VirtualVolumeMaster.VVValue;

			stereoLevelControl.MuteButton.Activated =
				Convert.ToBoolean(g.Parameters.VirtualVolumeBgmFlags.VVFlags);
			masterLevelControl.MuteButton.Activated =
				Convert.ToBoolean(g.Parameters.VirtualVolumeMasterFlags.VVFlags);

			buttonBypassBass.Activated =
				Convert.ToBoolean(g.Parameters.VirtualFilterBassFlags.VFFlags);
			buttonBypassTreble.Activated =
				Convert.ToBoolean(g.Parameters.VirtualFilterTrebleFlags.VFFlags);

			mainStereoInputControl1.BgmChannel =
				g.Parameters.ActiveBgm.ActiveBgmChannel;

			// The base update runs only after all controls hold the document values.
			base.OnUpdate();
		}

		/// <summary>
		/// Bass knob change: the new filter value goes into the document and, outside device
		/// applies, into a write packet. The packet carries the document parameter's
		/// VFValueReference.
		/// </summary>
		private void OnBassControlValueChanged(object sender, EventArgs e) {
			ParamVirtualFilterValue vfv = new ParamVirtualFilterValue();
			vfv.VFValue = bassControl.ValueAsParameterFilter;

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;
			g.Parameters.VirtualFilterBass.VFValue = vfv.VFValue;
			vfv.VFValueReference = g.Parameters.VirtualFilterBass.VFValueReference;
			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vfv.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Same flow as OnBassControlValueChanged, using VirtualFilterTreble.
		/// </summary>
		private void OnTrebleControlValueChanged(object sender, EventArgs e) {
			ParamVirtualFilterValue vfv = new ParamVirtualFilterValue();
			vfv.VFValue = trebleControl.ValueAsParameterFilter;

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;
			g.Parameters.VirtualFilterTreble.VFValue = vfv.VFValue;
			vfv.VFValueReference = g.Parameters.VirtualFilterTreble.VFValueReference;
			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vfv.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Bgm or master stereo levels.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBgmOrMasterLevelControlValueChanged(object sender,
			EventArgs e) {
			KnobLargeVolumeControl control = null;
			ParamVirtualVolumeValue vvv = new ParamVirtualVolumeValue();

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;

			// One handler serves both knobs, and reference equality with the sender picks the
			// document parameter. Any other sender returns before IsModified, so nothing changes.
			if (sender == this.stereoLevelControl) {
				control = this.stereoLevelControl;

				vvv.VVValue = control.ValueAsParameterVolume;
				// The packet takes the stereo level's VVValueReference. With the master knob as
				// sender, it takes VirtualVolumeMaster's reference instead.
				vvv.VVValueReference = g.Parameters.VirtualVolumeBgm.VVValueReference;
				g.Parameters.VirtualVolumeBgm.VVValue = vvv.VVValue;
			} else if (sender == this.masterLevelControl) {
				control = this.masterLevelControl;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeMaster.VVValueReference;
				g.Parameters.VirtualVolumeMaster.VVValue = vvv.VVValue;
			} else { return; }

			g.IsModified = true;

			// Outside device applies the write is sent, and TransmitUsbParameter also restarts the
			// sync protection.
			if (!commsBlockUpdate) {
				TransmitUsbParameter(vvv.GetParamWritePacket());
			}
		}

		private void OnMicLineControlMuteValueChanged(object sender,
			EventArgs e) {
			MicLineControl control = null;
			ParamVirtualVolumeFlags vvf = new ParamVirtualVolumeFlags();

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;

			// The sender selects one of eight channels. For example, muting micLineControl3 gives
			// VVFlags 1, takes the reference from VirtualVolumeChan3Flags, and stores 1 there.
			if (sender == this.micLineControl1) {
				control = this.micLineControl1;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan1Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan1Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl2) {
				control = this.micLineControl2;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan2Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan2Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl3) {
				control = this.micLineControl3;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan3Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan3Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl4) {
				control = this.micLineControl4;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan4Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan4Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl5) {
				control = this.micLineControl5;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan5Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan5Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl6) {
				control = this.micLineControl6;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan6Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan6Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl7) {
				control = this.micLineControl7;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan7Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan7Flags.VVFlags = vvf.VVFlags;
			} else if (sender == this.micLineControl8) {
				control = this.micLineControl8;

				vvf.VVFlags = Convert.ToByte(control.Muted);
				vvf.VVFlagsReference = g.Parameters.VirtualVolumeChan8Flags.VVFlagsReference;
				g.Parameters.VirtualVolumeChan8Flags.VVFlags = vvf.VVFlags;
			} else { return; }

			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vvf.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Mic/line 1-8 levels.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMicLineControlValueChanged(object sender, EventArgs e) {
			MicLineControl control = null;
			ParamVirtualVolumeValue vvv = new ParamVirtualVolumeValue();

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;

			// Same channel lookup as the mute handler, applied to volume. Moving micLineControl5
			// writes its ValueAsParameterVolume into VirtualVolumeChan5 and sends it with that
			// parameter's reference.
			if (sender == this.micLineControl1) {
				control = this.micLineControl1;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan1.VVValueReference;
				g.Parameters.VirtualVolumeChan1.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl2) {
				control = this.micLineControl2;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan2.VVValueReference;
				g.Parameters.VirtualVolumeChan2.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl3) {
				control = this.micLineControl3;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan3.VVValueReference;
				g.Parameters.VirtualVolumeChan3.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl4) {
				control = this.micLineControl4;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan4.VVValueReference;
				g.Parameters.VirtualVolumeChan4.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl5) {
				control = this.micLineControl5;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan5.VVValueReference;
				g.Parameters.VirtualVolumeChan5.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl6) {
				control = this.micLineControl6;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan6.VVValueReference;
				g.Parameters.VirtualVolumeChan6.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl7) {
				control = this.micLineControl7;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan7.VVValueReference;
				g.Parameters.VirtualVolumeChan7.VVValue = vvv.VVValue;
			} else if (sender == this.micLineControl8) {
				control = this.micLineControl8;

				vvv.VVValue = control.ValueAsParameterVolume;
				vvv.VVValueReference = g.Parameters.VirtualVolumeChan8.VVValueReference;
				g.Parameters.VirtualVolumeChan8.VVValue = vvv.VVValue;
			} else { return; }

			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(vvv.GetParamWritePacket());
			}
		}

		/// <summary>
		/// The stereo input selection has changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnStereoInputValueChanged(object sender, EventArgs e) {
			// Sends the newly selected BGM channel. Unlike the other handlers, it sets no
			// reference on the packet.
			ParamActiveBgm pab = new ParamActiveBgm();
			pab.ActiveBgmChannel = mainStereoInputControl1.BgmChannel;

			AM.Protocol.Config.AM g = (AM.Protocol.Config.AM)Document;
			g.Parameters.ActiveBgm.ActiveBgmChannel = pab.ActiveBgmChannel;

			g.IsModified = true;

			if (!commsBlockUpdate) {
				TransmitUsbParameter(pab.GetParamWritePacket());
			}
		}

		/// <summary>
		/// Loads the full count into ignoreSyncPacketsCounter. Called on every transmit and at the
		/// start of OnUpdate.
		/// </summary>
		private void RestartSyncProtectionCounter() {
			ignoreSyncPacketsCounter = IGNORE_SYNC_PACKETS_TIMER;
		}

		private void TransmitUsbParameter(BaseUsbPacket pkt) {
			// The counter restarts before the write is queued. Parameter packets arriving in the
			// next IGNORE_SYNC_PACKETS_TIMER ticks are then dropped, so a packet still carrying
			// the old value cannot reset the control while the write is pending.
			RestartSyncProtectionCounter();

			// The packet is wrapped as an online parameter write. It is then handed, as a one-item
			// list, to the scheduler service found through ServiceControlManager.
			var service = ServiceControlManager.GetService<DeviceNonVolatileSchedulerService>();
			DeviceCommsData data = new DeviceCommsData();
			data.Packet = pkt;
			data.Verb = DeviceCommsVerb.ACTION_ONLINE_PARAMETER_WRITE;
			var messages = new List<DeviceCommsData>(1);
			messages.Add(data);
			service.Notify(messages, true);
		}
		#endregion

	}
}
