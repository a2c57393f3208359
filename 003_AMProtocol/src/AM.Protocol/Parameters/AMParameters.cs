/*
 * Holds one parameter object for each setting of the device, so a caller can reach every readable
 * and writable setting of a unit through one container. Every type stored here is one that
 * BaseParameter.CreateParameterFromPar can return, so each is a BaseParameter that builds its own
 * read and write packets. The constructor creates all objects up front. Where one class serves
 * several settings, the constructor then sets a reference property on each instance so it knows
 * which setting it stands for. The public properties are plain get/set pairs over the private
 * fields. Range checks and the choice of parameter id happen inside the parameter classes, not
 * here.
 */
namespace AM.Protocol.Parameters
{
    /// <summary>
    /// There is one field for each AppParams id from PARAM_ACTIVE_BGM (1) to
    /// PARAM_VIRTUAL_MASTER_FLAGS (45), 45 objects in all. PARAM_UNDEFINED (0) and NUM_APP_PARAMS
    /// (46) name no setting and get no slot.
    /// </summary>
    public class AMParameters
    {
        /// <summary>
        /// Each field gets a new instance, so a fresh container returns no null until a setter
        /// replaces something. For shared classes, the reference assignment after each construction
        /// is what separates the instances. ParamVirtualFilterValue's parameterless constructor
        /// starts every instance as BASS, so leaving out the TREBLE assignment below would make the
        /// treble object report PARAM_VIRTUAL_BASS_VALUE (31) instead of PARAM_VIRTUAL_TREBLE_VALUE
        /// (32).
        /// </summary>
        public AMParameters()
        {
            // These five settings (ids 1 to 5) each map to a class of their own in
            // CreateParameterFromPar, so they need no reference assignment.
            _paramActiveBgm = new ParamActiveBgm();
            _paramFrontPanelEnable = new ParamFrontPanelEnable();
            _paramVcaInputEnable = new ParamVcaInputEnable();
            _paramVoxMonitorChannels = new ParamVoxMonitorChannels();
            _paramVoxMonitorSigLevel = new ParamVoxMonitorSigLevel();

            // Ten instances of one priority class cover channels 1 to 8 plus the bell and chimes
            // tones. These match the ten ids, PARAM_CHANNEL1_PRIORITY (6) to
            // PARAM_CHIMES_TONE_PRIORITY (15), that CreateParameterFromPar sends to that same
            // class. Within this container, the ChannelReference set right after each construction
            // is the only thing telling them apart.
            _paramChannel1Priority = new ParamChannelPriority();
            _paramChannel1Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_1;
            _paramChannel2Priority = new ParamChannelPriority();
            _paramChannel2Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_2;
            _paramChannel3Priority = new ParamChannelPriority();
            _paramChannel3Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_3;
            _paramChannel4Priority = new ParamChannelPriority();
            _paramChannel4Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_4;
            _paramChannel5Priority = new ParamChannelPriority();
            _paramChannel5Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_5;
            _paramChannel6Priority = new ParamChannelPriority();
            _paramChannel6Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_6;
            _paramChannel7Priority = new ParamChannelPriority();
            _paramChannel7Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_7;
            _paramChannel8Priority = new ParamChannelPriority();
            _paramChannel8Priority.ChannelReference = ParamChannelPriority.ChannelRef.CHANNEL_8;
            // The bell and chimes tones take part in the priority scheme through the channel
            // priority class, not a tone class. That is why they also appear a second time below
            // as tone volumes.
            _paramBellTonePriority = new ParamChannelPriority();
            _paramBellTonePriority.ChannelReference = ParamChannelPriority.ChannelRef.BELL_TONE;
            _paramChimesTonePriority = new ParamChannelPriority();
            _paramChimesTonePriority.ChannelReference = ParamChannelPriority.ChannelRef.CHIMES_TONE;

            // The priority monitor signal level (16) and the zone name (17) are single-instance
            // settings, each with its own class and no reference to set.
            _paramPriorityMonitorSigLevel = new ParamPriorityMonitorSigLevel();
            _paramZoneName = new ParamZoneName();

            // Four tone volumes (ids 18 to 21) share one class and are told apart only by
            // ToneReference. The bell and chimes tones therefore each have two objects in the
            // container: a priority and a volume.
            _paramBellToneVolume = new ParamToneVolume();
            _paramBellToneVolume.ToneReference = ParamToneVolume.ToneRef.BELL_TONE;
            _paramChimesToneVolume = new ParamToneVolume();
            _paramChimesToneVolume.ToneReference = ParamToneVolume.ToneRef.CHIMES_TONE;
            _paramAlertToneVolume = new ParamToneVolume();
            _paramAlertToneVolume.ToneReference = ParamToneVolume.ToneRef.ALERT_TONE;
            _paramEvacToneVolume = new ParamToneVolume();
            _paramEvacToneVolume.ToneReference = ParamToneVolume.ToneRef.EVAC_TONE;

            // The twelve value settings (ids 22 to 33) use two classes: volume values for channels
            // 1 to 8, BGM and master, and filter values for bass and treble. They are created in
            // id order, which is why master is built after the two filter entries.
            _paramVirtualChan1Value = new ParamVirtualVolumeValue();
            _paramVirtualChan1Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_1;
            _paramVirtualChan2Value = new ParamVirtualVolumeValue();
            _paramVirtualChan2Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_2;
            _paramVirtualChan3Value = new ParamVirtualVolumeValue();
            _paramVirtualChan3Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_3;
            _paramVirtualChan4Value = new ParamVirtualVolumeValue();
            _paramVirtualChan4Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_4;
            _paramVirtualChan5Value = new ParamVirtualVolumeValue();
            _paramVirtualChan5Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_5;
            _paramVirtualChan6Value = new ParamVirtualVolumeValue();
            _paramVirtualChan6Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_6;
            _paramVirtualChan7Value = new ParamVirtualVolumeValue();
            _paramVirtualChan7Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_7;
            _paramVirtualChan8Value = new ParamVirtualVolumeValue();
            _paramVirtualChan8Value.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.CHANNEL_8;
            _paramVirtualBgmValue = new ParamVirtualVolumeValue();
            _paramVirtualBgmValue.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.BGM;
            // A filter value starts at VIRTUAL_FILTER_VALUE_DEFAULT (10) with BASS already set.
            // This assignment keeps the choice explicit, and its GetParameterIndex then yields 31.
            _paramVirtualBassValue = new ParamVirtualFilterValue();
            _paramVirtualBassValue.VFValueReference = ParamVirtualFilterValue.VirtualFilterValueRef.BASS;
            // Without this assignment the instance would keep its BASS start, and its read and
            // write packets would both carry id 31 instead of 32.
            _paramVirtualTrebleValue = new ParamVirtualFilterValue();
            _paramVirtualTrebleValue.VFValueReference = ParamVirtualFilterValue.VirtualFilterValueRef.TREBLE;
            // Master volume value is id 33, the last of the value group, right after the treble
            // filter (32).
            _paramVirtualMasterValue = new ParamVirtualVolumeValue();
            _paramVirtualMasterValue.VVValueReference = ParamVirtualVolumeValue.VirtualVolumeValueRef.MASTER;
            // The twelve flag settings (ids 34 to 45) follow the same layout as the values: ten
            // volume flag instances for channels 1 to 8, BGM and master, and two filter flag
            // instances for bass and treble.
            _paramVirtualChan1Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan1Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_1;
            _paramVirtualChan2Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan2Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_2;
            _paramVirtualChan3Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan3Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_3;
            _paramVirtualChan4Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan4Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_4;
            _paramVirtualChan5Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan5Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_5;
            _paramVirtualChan6Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan6Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_6;
            _paramVirtualChan7Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan7Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_7;
            _paramVirtualChan8Flags = new ParamVirtualVolumeFlags();
            _paramVirtualChan8Flags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.CHANNEL_8;
            _paramVirtualBgmFlags = new ParamVirtualVolumeFlags();
            _paramVirtualBgmFlags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.BGM;
            // Bass and treble flags use the filter flag class with VFFlagsReference rather than
            // the volume flag class, mirroring the split of the value settings above.
            _paramVirtualBassFlags = new ParamVirtualFilterFlags();
            _paramVirtualBassFlags.VFFlagsReference = ParamVirtualFilterFlags.VirtualFilterFlagsRef.BASS;
            _paramVirtualTrebleFlags = new ParamVirtualFilterFlags();
            _paramVirtualTrebleFlags.VFFlagsReference = ParamVirtualFilterFlags.VirtualFilterFlagsRef.TREBLE;
            _paramVirtualMasterFlags = new ParamVirtualVolumeFlags();
            _paramVirtualMasterFlags.VVFlagsReference = ParamVirtualVolumeFlags.VirtualVolumeFlagsRef.MASTER;
        }

        /// <summary>
        /// These fields are the container's only state. No table links an id to its field, so a new
        /// setting needs a field, a constructor entry and a property added by hand.
        /// </summary>
        private Parameters.ParamActiveBgm _paramActiveBgm;
        private Parameters.ParamFrontPanelEnable _paramFrontPanelEnable;
        private Parameters.ParamVcaInputEnable _paramVcaInputEnable;
        private Parameters.ParamVoxMonitorChannels _paramVoxMonitorChannels;
        private Parameters.ParamVoxMonitorSigLevel _paramVoxMonitorSigLevel;

        /// <summary>
        /// All ten fields share one type. The ChannelRef given in the constructor, not the type,
        /// fixes which priority setting each one represents.
        /// </summary>
        private Parameters.ParamChannelPriority _paramChannel1Priority;
        private Parameters.ParamChannelPriority _paramChannel2Priority;
        private Parameters.ParamChannelPriority _paramChannel3Priority;
        private Parameters.ParamChannelPriority _paramChannel4Priority;
        private Parameters.ParamChannelPriority _paramChannel5Priority;
        private Parameters.ParamChannelPriority _paramChannel6Priority;
        private Parameters.ParamChannelPriority _paramChannel7Priority;
        private Parameters.ParamChannelPriority _paramChannel8Priority;
        private Parameters.ParamChannelPriority _paramBellTonePriority;
        private Parameters.ParamChannelPriority _paramChimesTonePriority;
        private Parameters.ParamPriorityMonitorSigLevel _paramPriorityMonitorSigLevel;

        private Parameters.ParamZoneName _paramZoneName;

        private Parameters.ParamToneVolume _paramBellToneVolume;
        private Parameters.ParamToneVolume _paramChimesToneVolume;
        private Parameters.ParamToneVolume _paramAlertToneVolume;
        private Parameters.ParamToneVolume _paramEvacToneVolume;

        private Parameters.ParamVirtualVolumeValue _paramVirtualChan1Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan2Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan3Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan4Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan5Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan6Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan7Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualChan8Value;
        private Parameters.ParamVirtualVolumeValue _paramVirtualBgmValue;
        private Parameters.ParamVirtualFilterValue _paramVirtualBassValue;
        private Parameters.ParamVirtualFilterValue _paramVirtualTrebleValue;
        private Parameters.ParamVirtualVolumeValue _paramVirtualMasterValue;

        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan1Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan2Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan3Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan4Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan5Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan6Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan7Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualChan8Flags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualBgmFlags;
        private Parameters.ParamVirtualFilterFlags _paramVirtualBassFlags;
        private Parameters.ParamVirtualFilterFlags _paramVirtualTrebleFlags;
        private Parameters.ParamVirtualVolumeFlags _paramVirtualMasterFlags;

        /// <summary>
        /// Each getter returns the stored object itself, not a copy, so changes made through it,
        /// such as its WriteParamToNvMemory flag, are kept in the container. Each setter stores
        /// whatever object it is given, null included, and checks nothing about it.
        /// </summary>
        public Parameters.ParamActiveBgm ActiveBgm
        {
            get { return _paramActiveBgm; }
            set { _paramActiveBgm = value; }
        }

        public Parameters.ParamFrontPanelEnable FrontPanelEnable
        {
            get { return _paramFrontPanelEnable; }
            set { _paramFrontPanelEnable = value; }
        }

        public Parameters.ParamVcaInputEnable VcaInputEnable
        {
            get { return _paramVcaInputEnable; }
            set { _paramVcaInputEnable = value; }
        }

        public Parameters.ParamVoxMonitorChannels VoxMonitorChannels
        {
            get { return _paramVoxMonitorChannels; }
            set { _paramVoxMonitorChannels = value; }
        }

        public Parameters.ParamVoxMonitorSigLevel VoxMonitorSigLevel
        {
            get { return _paramVoxMonitorSigLevel; }
            set { _paramVoxMonitorSigLevel = value; }
        }

        /// <summary>
        /// Assigning an object whose ChannelReference names a different channel is not prevented.
        /// The property name and the object's reference then disagree, so anything reading them
        /// must not assume they match.
        /// </summary>
        public Parameters.ParamChannelPriority Channel1Priority
        {
            get { return _paramChannel1Priority; }
            set { _paramChannel1Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel2Priority
        {
            get { return _paramChannel2Priority; }
            set { _paramChannel2Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel3Priority
        {
            get { return _paramChannel3Priority; }
            set { _paramChannel3Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel4Priority
        {
            get { return _paramChannel4Priority; }
            set { _paramChannel4Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel5Priority
        {
            get { return _paramChannel5Priority; }
            set { _paramChannel5Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel6Priority
        {
            get { return _paramChannel6Priority; }
            set { _paramChannel6Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel7Priority
        {
            get { return _paramChannel7Priority; }
            set { _paramChannel7Priority = value; }
        }

        public Parameters.ParamChannelPriority Channel8Priority
        {
            get { return _paramChannel8Priority; }
            set { _paramChannel8Priority = value; }
        }

        /// <summary>
        /// BellTonePriority is a channel priority object, separate from BellToneVolume, which is a
        /// tone volume object. Changing one does not touch the other.
        /// </summary>
        public Parameters.ParamChannelPriority BellTonePriority
        {
            get { return _paramBellTonePriority; }
            set { _paramBellTonePriority = value; }
        }

        public Parameters.ParamChannelPriority ChimesTonePriority
        {
            get { return _paramChimesTonePriority; }
            set { _paramChimesTonePriority = value; }
        }

        public Parameters.ParamPriorityMonitorSigLevel PriorityMonitorSigLevel
        {
            get { return _paramPriorityMonitorSigLevel; }
            set { _paramPriorityMonitorSigLevel = value; }
        }

        /// <summary>
        /// Zone name is the one text-like setting here; this container treats it like any other
        /// parameter object.
        /// </summary>
        public Parameters.ParamZoneName ZoneName
        {
            get { return _paramZoneName; }
            set { _paramZoneName = value; }
        }

        public Parameters.ParamToneVolume BellToneVolume
        {
            get { return _paramBellToneVolume; }
            set { _paramBellToneVolume = value; }
        }

        public Parameters.ParamToneVolume ChimesToneVolume
        {
            get { return _paramChimesToneVolume; }
            set { _paramChimesToneVolume = value; }
        }

        public Parameters.ParamToneVolume AlertToneVolume
        {
            get { return _paramAlertToneVolume; }
            set { _paramAlertToneVolume = value; }
        }

        public Parameters.ParamToneVolume EvacToneVolume
        {
            get { return _paramEvacToneVolume; }
            set { _paramEvacToneVolume = value; }
        }

        /// <summary>
        /// The virtual volume properties follow the id order 22 to 29 for channels 1 to 8, with BGM
        /// (30) and master (33) further down.
        /// </summary>
        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan1
        {
            get { return _paramVirtualChan1Value; }
            set { _paramVirtualChan1Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan2
        {
            get { return _paramVirtualChan2Value; }
            set { _paramVirtualChan2Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan3
        {
            get { return _paramVirtualChan3Value; }
            set { _paramVirtualChan3Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan4
        {
            get { return _paramVirtualChan4Value; }
            set { _paramVirtualChan4Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan5
        {
            get { return _paramVirtualChan5Value; }
            set { _paramVirtualChan5Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan6
        {
            get { return _paramVirtualChan6Value; }
            set { _paramVirtualChan6Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan7
        {
            get { return _paramVirtualChan7Value; }
            set { _paramVirtualChan7Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeChan8
        {
            get { return _paramVirtualChan8Value; }
            set { _paramVirtualChan8Value = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeBgm
        {
            get { return _paramVirtualBgmValue; }
            set { _paramVirtualBgmValue = value; }
        }

        /// <summary>
        /// A ParamVirtualFilterValue built from a packet takes its reference from the packet id,
        /// and any id other than 31 becomes TREBLE. An object from a reply is therefore consistent
        /// with this bass slot only if that reply carried id 31.
        /// </summary>
        public Parameters.ParamVirtualFilterValue VirtualFilterBass
        {
            get { return _paramVirtualBassValue; }
            set { _paramVirtualBassValue = value; }
        }

        public Parameters.ParamVirtualFilterValue VirtualFilterTreble
        {
            get { return _paramVirtualTrebleValue; }
            set { _paramVirtualTrebleValue = value; }
        }

        public Parameters.ParamVirtualVolumeValue VirtualVolumeMaster
        {
            get { return _paramVirtualMasterValue; }
            set { _paramVirtualMasterValue = value; }
        }

        /// <summary>
        /// The flag properties mirror the value properties one for one, ids 34 to 45 against 22 to
        /// 33, so each value has a matching flags object.
        /// </summary>
        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan1Flags
        {
            get { return _paramVirtualChan1Flags; }
            set { _paramVirtualChan1Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan2Flags
        {
            get { return _paramVirtualChan2Flags; }
            set { _paramVirtualChan2Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan3Flags
        {
            get { return _paramVirtualChan3Flags; }
            set { _paramVirtualChan3Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan4Flags
        {
            get { return _paramVirtualChan4Flags; }
            set { _paramVirtualChan4Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan5Flags
        {
            get { return _paramVirtualChan5Flags; }
            set { _paramVirtualChan5Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan6Flags
        {
            get { return _paramVirtualChan6Flags; }
            set { _paramVirtualChan6Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan7Flags
        {
            get { return _paramVirtualChan7Flags; }
            set { _paramVirtualChan7Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeChan8Flags
        {
            get { return _paramVirtualChan8Flags; }
            set { _paramVirtualChan8Flags = value; }
        }

        public Parameters.ParamVirtualVolumeFlags VirtualVolumeBgmFlags
        {
            get { return _paramVirtualBgmFlags; }
            set { _paramVirtualBgmFlags = value; }
        }

        /// <summary>
        /// The filter flag properties hold the other parameter type used in the flags group;
        /// assigning a volume flags object here does not compile.
        /// </summary>
        public Parameters.ParamVirtualFilterFlags VirtualFilterBassFlags
        {
            get { return _paramVirtualBassFlags; }
            set { _paramVirtualBassFlags = value; }
        }

        public Parameters.ParamVirtualFilterFlags VirtualFilterTrebleFlags
        {
            get { return _paramVirtualTrebleFlags; }
            set { _paramVirtualTrebleFlags = value; }
        }

        /// <summary>
        /// This is the last property, for id 45, the highest real parameter; NUM_APP_PARAMS (46) is
        /// a count and has no property.
        /// </summary>
        public Parameters.ParamVirtualVolumeFlags VirtualVolumeMasterFlags
        {
            get { return _paramVirtualMasterFlags; }
            set { _paramVirtualMasterFlags = value; }
        }
    }
}
