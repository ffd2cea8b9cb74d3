namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    #region Using directives

    using System;
    using System.Linq;

    using torneTec.CmnEcuConfigBaseServices;
    using torneTec.Veos.Common.Libraries.BuilderCore;
    using torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;
    using torneTec.Veos.Common.Libraries.VeosCore;
    using torneTec.Veos.Common.Libraries.VeosTypes;
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
    using torneTec.Veos.Common.Components.BuildDataImporter.Messages;

    #endregion

    /// <summary>
    /// Handles DsXCP configuration.
    /// </summary>
    internal sealed class XcpModuleConfigurator : ModuleConfiguratorBase<IDsXCP>
    {
        #region Constants

        private const uint MinimumSupportedTaskId = 1;

        private const uint MaximumSupportedTaskId = 256;

        private const string LocalHostTransportLayerAddress = "127.0.0.1";

        #endregion

        #region Properties
        public override string DefinitionReference
        {
            get
            {
                return ModuleConfigurationTools.XcpDefinitionReference;
            }
        }

        #endregion

        #region Constructor & Methods

        public XcpModuleConfigurator(IModuleConfigurationPool moduleConfigurations)
            : base(moduleConfigurations)
        {
        }

        /// <summary>
        /// Sets the service according to its configuration ids and projected resources.
        /// </summary>
        public void AppendServiceInstance(ushort bufferSize, ushort tcpPort)
        {
            IDsXCP service = ModuleConfiguration;

            int serviceInstanceCount = service.DsXcpServiceInstance.Count;

            // Names are numbered by the current count, so the first instance is
            // XcpServiceInstance0. Removing an earlier instance could make a later name repeat an
            // existing one.
            string newServiceInstanceReference = string.Format("{0}{1}", "XcpServiceInstance", serviceInstanceCount);

            IDsXcpServiceInstance serviceInstance = service.DsXcpServiceInstance.AddNew(newServiceInstanceReference);

            // Defaults are applied first so that the buffer size and port passed in override the
            // defaults of 5000 and 30000.
            AutoConfigureServiceInstance(serviceInstance);

            serviceInstance.DsXCPServiceInstanceDaqBufferSize = bufferSize;

            serviceInstance.DsXCPTransportLayerPort = tcpPort;
        }

        /// <summary>
        /// Sets the default configuration for the XCP service.
        /// </summary>
        public void ApplyDefaultConfiguration()
        {
            IDsXCP service = ModuleConfiguration;

            service.DsXCPConfig.DsXCPCommandModeBackground = true;
            // Intel is only a placeholder. UpdateByteOrder replaces it with the order derived from
            // the target platform.
            service.DsXCPConfig.DsXCPByteOrder = EnumDsXCPByteOrder.Intel;
            service.DsXCPConfig.DsXCPMasterBlockMode = false;
            service.DsXCPConfig.DsXCPSlaveBlockMode = false;
            service.DsXCPConfig.DsXCPDisableService = false;
            service.DsXCPConfig.DsXCPDebug = false;
            service.DsXCPConfig.DsXCPErrorCheck = true;
            service.DsXCPConfig.DsXCPEnableMemoryProtection = false;
            service.DsXCPConfig.DsXCPTransportLayerCommands = true;
            service.DsXCPConfig.DsXCPOverloadIndication = false;
            service.DsXCPConfig.DsXCPResumeMode = false;
            service.DsXCPConfig.DsXCPPackageIdentificationOffSupported = false;
            service.DsXCPConfig.DsXCPDAQEntrySizeGranularity = EnumDsXCPDAQEntrySizeGranularity.Byte;
            service.DsXCPConfig.DsXCPDAQEntrySize = 254;
            service.DsXCPConfig.DsXCPPrescalerSupported = true;
            service.DsXCPConfig.DsXCPProtocolLayerDaqDtoBufferEnabled = false;
            service.DsXCPConfig.DsXCPBitModification = false;
            service.DsXCPConfig.DsXCPInfoCommandsDaq = true;
            service.DsXCPConfig.DsXCPCommandInfoMaximumBlockSize = 20;
            service.DsXCPConfig.DsXCPCommandInfoMinimumSequenceTime = 0x14;
            service.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedStimulation = false;
            service.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedMemoryProgramming = false;
            service.DsXCPConfig.DsXCPResource.DsXCPResourceProtection = false;
            service.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedCalPageSwitching = true;
            service.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedDAQ = true;
            // Every call adds another checksum entry and another time stamp entry, so this is
            // meant to run once per configuration.
            IDsXCPChecksumConfig checksumConfig = service.DsXCPConfig.DsXCPChecksumConfig.AddNew("ChecksumConfig");
            checksumConfig.DsXCPChecksumBlockSize = 0x1000;
            checksumConfig.DsXCPChecksumType = EnumDsXCPChecksumType.Crc32;
            service.DsXCPConfig.DsXCPStandardInfoCommandsSupported = true;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageDaqStimulation = false;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageSwitching = false;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageCopying = false;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageFreezing = false;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageCommands = false;
            service.DsXCPConfig.DsXCPCalibrationPage.DsXCPCalibrationPageMaximumSegment = 1;
            IDsXCPTimeStampConfiguration timeStampConfig =
                service.DsXCPConfig.DsXCPTimeStampConfiguration.AddNew("TimeStampConfiguration");
            timeStampConfig.DsXCPTimeStampSize = EnumDsXCPTimeStampSize.DoubleWord;
            var osConfig =
                ModuleConfigurationTools.GetModuleConfiguration<IOs>(ModuleConfigurations, ModuleConfigurationTools.OperatingSystemDefinitionReference, ModuleManager, true);
            IOsCounter systemTimer = osConfig == null ? null : OperatingSystemModuleConfigurator.DetermineSystemCounter(osConfig);

            // The time stamp ticks and unit are only set when the system timer has a known
            // resolution. Otherwise they keep the values AddNew gave them.
            if (systemTimer != null && systemTimer.OsSecondsPerTick != null)
            {
                // The sample time is the timer's seconds per tick times ticks per base. For
                // example 0.001 s × 1 gives 1 tick in OneMilliSecond units.
                double sampleTime = systemTimer.OsSecondsPerTick.Value * systemTimer.OsCounterTicksPerBase;
                byte timeCycle;
                EnumDsXCPTimeStampUnit timeUnit;
                CalculateTimeCycleAndUnit(sampleTime, out timeCycle, out timeUnit);
                timeStampConfig.DsXCPTimeStampTicks = timeCycle;
                timeStampConfig.DsXCPTimeStampUnit = timeUnit;
            }
        }

        /// <summary>
        /// Appends a slave identification to the current dsxcp configuration.
        /// </summary>
        public void AppendSlaveIdentification()
        {
            IDsXCP xcpService = ModuleConfiguration;
            // The identification text is stored, but the flag that advertises it is left off.
            IDsXCPSlaveIdentification slaveIdentification =
                xcpService.DsXCPConfig.DsXCPSlaveIdentification.AddNew("SlaveIdentification");
            slaveIdentification.DsXCPSlaveIdentificationA2lName = false;
            slaveIdentification.DsXCPSlaveIdentificationA2lPath = false;
            slaveIdentification.DsXCPSlaveIdentificationA2lUrl = false;
            slaveIdentification.DsXCPSlaveIdentificationA2lUpload = false;
            slaveIdentification.DsXCPSlaveIdentificationTypeTextData = "torneTec VEOS VPU";
            slaveIdentification.DsXCPSlaveIdentificationTypeTextSupported = false;
        }

        /// <summary>
        /// Updates the byte order of DsXcp module configuration, according to the selected target hardware platform.
        /// </summary>
        public void UpdateByteOrder(ITargetPlatform platform)
        {
            IDsXCP xcpService = ModuleConfiguration;
            xcpService.DsXCPConfig.DsXCPByteOrder = GetByteOrderFromPlatform(platform);
        }

        /// <summary>
        /// Determines the event channel and the measurement rasters for the tasks in the given operating system configuration.
        /// </summary>
        /// <exception cref="BuildDataImporterException">The OS does not contain any tasks.</exception>
        public void DetermineEventChannelsAndMeasurementRasters()
        {
            var osConfig =
                ModuleConfigurationTools.GetModuleConfiguration<IOs>(ModuleConfigurations, ModuleConfigurationTools.OperatingSystemDefinitionReference, ModuleManager, true);
            IDsXCP xcpService = ModuleConfiguration;

    #region Parameter validation

            if (osConfig == null)
            {
                new NoOperatingSystemConfigurationFoundMessage().Submit();

                throw new BuildDataImporterException(Properties.Resources.XcpModuleConfigurator_DetermineEventChannelsAndMeasurementRasters_NoOperatingSystemConfigurationFound);
            }

            // The OS configuration is registered with the module manager here. Reference lookups
            // made later through GetReferenceTarget, such as task, counter and app mode refs,
            // depend on this.
            Module module = osConfig as Module;

            // This is not a 'real' module, so adding of external tasks may need opening this module.
            if (module != null && !ModuleManager.GetAllModules().Contains(module))
            {
                ModuleManager.AddModule(module);
            }

            IOsCounter systemTimer = OperatingSystemModuleConfigurator.DetermineSystemCounter(osConfig);

            // Every cycle time is scaled by the system timer resolution, so a timer without
            // seconds-per-tick makes event channels impossible to derive.
            if (systemTimer == null || systemTimer.OsSecondsPerTick == null)
            {
                throw new BuildDataImporterException("Operating system has no valid system timer specified.");
            }
    #endregion
            ushort eventChannelNumber = 0;

            // Get the 'ready' event channel and all other event channel
            foreach (IOsTask task in osConfig.OsTask)
            {
                // No detection of event channel with extended priority.
                if (IsTaskExtended(task))
                {
                    continue;
                }

                // The result is NaN when more than one alarm or schedule table activates the task,
                // which gives a channel with cycle 0. It is negative infinity when nothing
                // activates the task, and the task is then skipped as non-periodic. It is 0 when
                // the OS has no application modes.
                double sampleTime = FindSampleTimeForOsTask(osConfig, task, systemTimer);

                if (double.IsNaN(sampleTime))
                {
                    sampleTime = 0.0;
                }
                else if (double.IsInfinity(sampleTime))
                {
                    continue;
                }

                xcpService.DsXCPConfig.DsXCPDisableService = false;

                IDsXcpEventChannel eventChannel = xcpService.DsXcpEventChannel.AddNew(task.GetName());
                eventChannel.DsXCPEventChannelMaxDaq = 0x01;
                eventChannel.DsXCPEventChannelPriority = task.OsTaskPriority;
                eventChannel.DsXCPEventChannelOsTaskRef = task.ToString();
                eventChannel.DsXCPEventChannelOsTaskName = task.GetName();

                byte timeCycle;

                EnumDsXCPTimeStampUnit timeUnit;

                // A zero sample time, from a NaN result or an unresolved cycle, still produces a
                // channel, written as cycle 0 in nanoseconds.
                if (0.0 < sampleTime)
                {
                    // determine the smallest necessary unit
                    CalculateTimeCycleAndUnit(sampleTime, out timeCycle, out timeUnit);
                }
                else
                {
                    timeCycle = 0;
                    timeUnit = EnumDsXCPTimeStampUnit.OneNanoSecond;
                }

                eventChannel.DsXCPEventChannelTimeCycle = timeCycle;

                eventChannel.DsXCPTimeStampUnit = timeUnit;

                // The number is only incremented for channels that are actually created. Channel
                // numbers therefore run consecutively from 0 in task order, with no gaps for
                // skipped tasks.
                eventChannel.DsXCPEventChannelNumber = eventChannelNumber;
                eventChannelNumber++;
            }

            // Without any periodic task there is nothing to measure, so every change this
            // configurator made is reverted.
            if (xcpService.DsXcpEventChannel.Count == 0)
            {
                new NoSynchronousTaskDetectedMessage().Submit();

                Revert();
            }
        }

        /// <summary>
        /// Sets the status of the stimulation feature. If no task is configured, this method reverts the changes made within this configurator.
        /// </summary>
        /// <param name="xcpStimulationEnabled">if set to <c>true</c>, stimulation is supported.</param>
        public void SetStimulationFeature(bool xcpStimulationEnabled)
        {
            IDsXCP xcpService = ModuleConfiguration;

            // The check follows the flag so that a configuration with no event channels is still
            // reverted as a whole, including this setting.
            xcpService.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedStimulation = xcpStimulationEnabled;

            if (xcpService.DsXcpEventChannel.Count == 0)
            {
                new NoSynchronousTaskDetectedMessage().Submit();

                Revert();
            }
        }

        /// <summary>
        /// Converts a sample time in seconds into an 8-bit tick count and a power-of-ten unit.
        /// Example: 0.01 s is 10,000,000 ns, which is divided by ten seven times down to 1, giving
        /// cycle 1 with unit index 7 (TenMilliSeconds). Example: 0.0025 s is 2,500,000 ns, which
        /// becomes 25 with unit index 5 (HundretMicroSeconds), and 25 × 100 µs is 2.5 ms.
        /// </summary>
        private static void CalculateTimeCycleAndUnit(double sampleTime, out byte timeCycle, out EnumDsXCPTimeStampUnit timeUnit)
        {
            timeCycle = 0;
            timeUnit = EnumDsXCPTimeStampUnit.OneNanoSecond;

            // Anything above 255 s cannot be expressed with a byte count, so it is clamped to 255
            // × 1 s.
            if (255 < sampleTime)
            {
                timeCycle = 0xff;
                timeUnit = EnumDsXCPTimeStampUnit.OneSecond;

                return;
            }

            // Rounding to whole nanoseconds means a sample time below 0.5 ns becomes 0. The
            // outputs then keep cycle 0 and OneNanoSecond.
            long sampleTimeInNs = (long)Math.Round(sampleTime * 1e9);
            int timeUnitAsInt = 0;

            if (0 < sampleTimeInNs)
            {
                // Trailing zeros are stripped up to index 9 (OneSecond) even when the count already
                // fits, so each value gets the largest exact unit, and 10 s stays 10 × 1 s. A value
                // above 255 with no trailing zero is truncated, for example 257 ns becomes
                // 25 × 10 ns. Because the input is at most 255 s (2.55e11 ns), the index stops at 9
                // or below.
                while ((0 == sampleTimeInNs % 10 && timeUnitAsInt < 9) || 255 < sampleTimeInNs)
                {
                    sampleTimeInNs /= 10;
                    timeUnitAsInt++;
                }

                timeCycle = (byte)sampleTimeInNs;

                timeUnit = GetTimeStampUnit(timeUnitAsInt);
            }
        }

        /// <summary>
        /// Returns 0 for the idle task and otherwise the task's 1-based position, with idle tasks
        /// skipped. A name that is not found yields the count of non-idle tasks plus 1.
        /// </summary>
        private static uint GetTaskId(IOs osConfig, string taskName)
        {
            // an exception for the idle task which should always be set to id 0
            if ("IDLE_LOOP" == taskName)
            {
                return 0;
            }

            uint taskId = MinimumSupportedTaskId;
            foreach (IOsTask task in osConfig.OsTask)
            {
                string nameOnTask = task.GetName();
                if ("IDLE_LOOP" == nameOnTask)
                {
                    continue;
                }

                if (nameOnTask == taskName)
                {
                    break;
                }

                ++taskId;
            }

            return taskId;
        }

        private static EnumDsXCPTimeStampUnit GetTimeStampUnit(int timeUnit)
        {
            switch (timeUnit)
            {
                case 0:
                    return EnumDsXCPTimeStampUnit.OneNanoSecond;
                case 1:
                    return EnumDsXCPTimeStampUnit.TenNanoSeconds;
                case 2:
                    return EnumDsXCPTimeStampUnit.HundretNanoSeconds;
                case 3:
                    return EnumDsXCPTimeStampUnit.OneMicroSecond;
                case 4:
                    return EnumDsXCPTimeStampUnit.TenMicroSeconds;
                case 5:
                    return EnumDsXCPTimeStampUnit.HundretMicroSeconds;
                case 6:
                    return EnumDsXCPTimeStampUnit.OneMilliSecond;
                case 7:
                    return EnumDsXCPTimeStampUnit.TenMilliSeconds;
                case 8:
                    return EnumDsXCPTimeStampUnit.HundretMilliSeconds;
                case 9:
                // Indices above 9 cannot come from CalculateTimeCycleAndUnit, and they fall back
                // to one second.
                default:
                    return EnumDsXCPTimeStampUnit.OneSecond;
            }
        }

        /// <summary>
        /// Gets the ByteOrder from a given target platform.
        /// </summary>
        /// <remarks>This method supports firmware using 'TsmConfiguration', only</remarks>
        /// <param name="platform">The target platform.</param>
        /// <returns>The IDsXCP byte order.</returns>
        /// <exception cref="BuildDataImporterException">There ecu specification contains no valid target platform configured.</exception>
       private EnumDsXCPByteOrder GetByteOrderFromPlatform(ITargetPlatform platform)
        {
            // The message is submitted before throwing, so the user sees the same text as the
            // exception.
            if (platform == null || platform.DesiredTargetPlatform == null)
            {
                string exceptionText = new TargetPlatformNotSetMessage().Submit().MessageText;

                throw new BuildDataImporterException(exceptionText);
            }

            ITsmConfiguration tsmConfiguration = platform.DesiredTargetPlatform;

            if (tsmConfiguration.TargetBaseTypes == null || !tsmConfiguration.TargetBaseTypes.Any())
            {
                string exceptionText = new TargetPlatformInvalidMessage(tsmConfiguration.Name).Submit().MessageText;

                throw new BuildDataImporterException(exceptionText);
            }

            // Entries with no value or with a byte order that is not applicable are ignored. If no
            // entry is left, All returns true, so the big-endian check wins and the result is
            // Motorola. Big endian is tested first for that reason. A mix of big and little endian
            // entries fails both checks and throws.
            bool isBigEndian = tsmConfiguration.TargetBaseTypes.Where(item => (item.Value != null && item.Value.ByteOrder != ByteOrder.ByteOrderNotApplicable)).All(item => item.Value.ByteOrder == ByteOrder.BigEndian || item.Value.ByteOrder == ByteOrder.BigEndianSwapped);

            bool isLittleEndian = tsmConfiguration.TargetBaseTypes.Where(item => (item.Value != null && item.Value.ByteOrder != ByteOrder.ByteOrderNotApplicable)).All(item => item.Value.ByteOrder == ByteOrder.LittleEndian || item.Value.ByteOrder == ByteOrder.LittleEndianSwapped);

            if (isBigEndian)
            {
                return EnumDsXCPByteOrder.Motorola;
            }

            if (isLittleEndian)
            {
                return EnumDsXCPByteOrder.Intel;
            }

            string exceptionTextByteOrder = new TargetPlatformInvalidMessage(tsmConfiguration.Name).Submit().MessageText;

            throw new BuildDataImporterException(exceptionTextByteOrder);
        }

        /// <summary>
        /// Automatically configures the service instance.
        /// </summary>
        /// <param name="serviceInstance">The service instance.</param>
        private void AutoConfigureServiceInstance(IDsXcpServiceInstance serviceInstance)
        {
            // A null instance from AddNew leaves nothing to configure, and the caller's subsequent
            // property writes would then fail.
            if (serviceInstance == null)
            {
                return;
            }

            // leave the service instance name as it is, as we must support multiple service instances

            // Try sane defaults for every service instance.
            serviceInstance.DsXCPServiceInstanceDynamicDaqConfiguration = true;

            serviceInstance.DsXCPServiceInstanceDaqBufferSize = 5000;
            serviceInstance.DsXCPServiceInstanceMaxCto = 0xfc;
            serviceInstance.DsXCPServiceInstanceMaxDto = 0x584;

            serviceInstance.DsXCPServiceInstanceFifoSizeDaqDto = 0x05;

            serviceInstance.DsXCPTransportLayerAddress = LocalHostTransportLayerAddress;
            serviceInstance.DsXCPTransportLayerPort = 30000;
        }

        /// <summary>
        /// Calculates the counter tick time factor.
        /// </summary>
        /// <param name="counterReference">The counter reference.</param>
        /// <param name="systemTimer">The system timer.</param>
        private double CalculateCounterTickTimeFactor(string counterReference, IOsCounter systemTimer)
        {
            // The tick factor is the system timer's seconds per base times the ratio between the
            // referenced counter and the system timer, which is the referenced counter's own
            // resolution. For the system timer itself the ratio is 1, so alarm or table ticks are
            // multiplied by its seconds per base. Example: 0.001 s per tick with 1 tick per base
            // turns a cycle of 10 into 0.01 s.
            var osCounterContainer = ModuleManager.GetReferenceTarget(counterReference) as IOsCounter;
            double systemTimerResolution = GetCounterResolution(systemTimer);

            // An unresolved counter reference yields NaN, which then propagates into the cycle
            // time.
            if (osCounterContainer == null)
            {
                return double.NaN;
            }

            double counterOffSet = 1;

            if (osCounterContainer != systemTimer)
            {
                counterOffSet = GetCounterOffSet(osCounterContainer, systemTimer);

                // A zero or NaN ratio would divide to infinity or NaN, so a factor of 1 is
                // returned instead.
                if (Math.Abs(counterOffSet - 0.0) < double.Epsilon || double.IsNaN(counterOffSet))
                {
                    return 1;
                }
            }

            return systemTimerResolution * counterOffSet;
        }

        /// <summary>
        /// Determines whether the specified OS task container uses a specific application mode.
        /// </summary>
        /// <param name="parameters">The parameter container.</param>
        /// <param name="defaultAppMode">The default application mode.</param>
        /// <returns><c>true</c> if the specified container is valid; otherwise, <c>false</c>.</returns>
        private bool ReferencesAppMode(IParameters<string> parameters, IOsAppMode defaultAppMode)
        {
            // Returns true as soon as any referenced app mode resolves to the default mode. An
            // empty reference list returns false.
            bool canUse = false;
            IOsAppMode appModeContainer;

            foreach (string appModeReference in parameters)
            {
                // looking for the 'default' app mode should be sufficient until we support AutoSAR event management
                appModeContainer = ModuleManager.GetReferenceTarget(appModeReference) as IOsAppMode;
                canUse = (appModeContainer == defaultAppMode);

                if (canUse)
                {
                    break;
                }
            }

            return canUse;
        }

        /// <summary>
        /// Calculates the period of the configured OS Task container.
        /// </summary>
        /// <remarks>If there are more than one counters or custom time triggers configured for the task, the container idles.</remarks>
        /// <param name="osConfiguration">The os configuration.</param>
        /// <param name="osTaskContainer">The OS task container.</param>
        /// <param name="osCounterContainer">The OS counter container.</param>
        private double FindSampleTimeForOsTask(IOs osConfiguration, IOsTask osTaskContainer, IOsCounter osCounterContainer)
        {
            double calculatedSampleTime = 0.0;

            // Not supported in time triggered mode
            if (!osConfiguration.OsAppMode.Any())
            {
                return calculatedSampleTime;
            }

            // This value is only returned when exactly one activation was counted, and in that
            // case a callee has always overwritten it.
            double cycleTime = 1.0f;
            uint eventsCount = 0;

            IOsAppMode defaultAppMode = OperatingSystemModuleConfigurator.GetDefaultApplicationMode(osConfiguration);

            eventsCount += GetSampleTimeFromAlarmProperties(osConfiguration, osTaskContainer, osCounterContainer, defaultAppMode, ref cycleTime);
            eventsCount += GetSampleTimeFromScheduleTableProperties(osConfiguration, osTaskContainer, osCounterContainer, defaultAppMode, ref cycleTime);

            if (1 < eventsCount)
            {
                calculatedSampleTime = double.NaN;
            }
            else if (1 == eventsCount)
            {
                calculatedSampleTime = cycleTime;
            }
            else
            {
                calculatedSampleTime = double.NegativeInfinity;
            }

            return calculatedSampleTime;
        }

        /// <summary>
        /// Gets the cycle time of an OS alarm.
        /// </summary>
        /// <param name="osAlarmContainer">The OS alarm container.</param>
        /// <param name="osCounterContainer">The os counter container.</param>
        /// <returns>Returns the cycle time of the OS alarm</returns>
        /// <exception cref="BuildDataImporterException">The OsAlarmCounterRef of the OS alarm container is invalid.</exception>
        private double GetAlarmCycleTime(IOsAlarm osAlarmContainer, IOsCounter osCounterContainer)
        {
            if (osAlarmContainer == null)
            {
                return 0;
            }

            // Only the first autostart is used. An alarm without autostart has no cycle and yields
            // 0.
            IOsAlarmAutostart autoStart = osAlarmContainer.OsAlarmAutostart.FirstOrDefault();

            if (autoStart == null)
            {
                return 0;
            }

            // A blank counter reference cannot be scaled into seconds, so it is rejected.
            if (string.IsNullOrWhiteSpace(osAlarmContainer.OsAlarmCounterRef))
            {
                throw new BuildDataImporterException(string.Format("OsAlarmCounterRef for {0} must not be null.", osAlarmContainer.GetName()));
            }

            double counterResolutionFactor = CalculateCounterTickTimeFactor(osAlarmContainer.OsAlarmCounterRef, osCounterContainer);

            return autoStart.OsAlarmCycleTime * counterResolutionFactor;
        }

        /// <summary>
        /// Gets the counter tick time offset between two counters.
        /// </summary>
        /// <param name="firstOsCounter">The first OS counter.</param>
        /// <param name="secondOsCounter">The second OS counter.</param>
        private double GetCounterOffSet(IOsCounter firstOsCounter, IOsCounter secondOsCounter)
        {
            double firstOsCounterResolution = GetCounterResolution(firstOsCounter);
            double secondOsCounterResolution = GetCounterResolution(secondOsCounter);

            // Returns 1, meaning the counters are treated as equal, whenever either resolution is
            // unknown or the divisor is not positive.
            if (!double.IsNaN(firstOsCounterResolution) && !double.IsNaN(secondOsCounterResolution))
            {
                if (secondOsCounterResolution > 0)
                {
                    return firstOsCounterResolution / secondOsCounterResolution;
                }
            }

            return 1;
        }

        /// <summary>
        /// Gets the resolution of a configured Os counter.
        /// </summary>
        /// <param name="counter">The counter.</param>
        private double GetCounterResolution(IOsCounter counter)
        {
            // Resolution is seconds per tick times ticks per base. NaN signals that it is unknown.
            if (counter != null && counter.OsSecondsPerTick != null)
            {
                return counter.OsSecondsPerTick.Value * counter.OsCounterTicksPerBase;
            }

            return double.NaN;
        }

        /// <summary>
        /// Gets the sample time from alarm properties.
        /// </summary>
        /// <param name="osConfiguration">The OS configuration.</param>
        /// <param name="osTaskContainer">The OS task container.</param>
        /// <param name="osCounterContainer">The OS counter container.</param>
        /// <param name="defaultAppMode">The default application mode.</param>
        /// <returns>The number of alarms activating the OS task.</returns>
        private uint GetSampleTimeFromAlarmProperties(IOs osConfiguration, IOsTask osTaskContainer, IOsCounter osCounterContainer, IOsAppMode defaultAppMode, ref double cycleTime)
        {
            uint alarmCount = 0;

            // Each matching alarm overwrites the cycle time, so with several matches only the
            // count matters to the caller, which turns it into NaN.
            foreach (IOsAlarm alarm in osConfiguration.OsAlarm)
            {
                bool hasCorrectAppMode = false;

                // multiple appmode autostarts are not supported.
                if (alarm.OsAlarmAutostart.Any())
                {
                    IOsAlarmAutostart autostart = alarm.OsAlarmAutostart.First();
                    
                    if (autostart.OsAlarmCycleTime > 0)
                    {
                        // Examine if the autostart is triggered in default application mode.
                        hasCorrectAppMode = ReferencesAppMode(autostart.OsAlarmAppModeRef, defaultAppMode);
                    }
                    else
                    {
                        hasCorrectAppMode = true;
                    }
                }

                if (hasCorrectAppMode)
                {
                    IOsAlarmAction osAlarmAction = alarm.OsAlarmAction;
                    if (osAlarmAction != null && osAlarmAction.OsAlarmActivateTask != null && osAlarmAction.OsAlarmActivateTask.Any())
                    {
                        // Activation of multiple tasks are not supported. useful when DsVABlock have more than one rate transition in model.
                        IOsAlarmActivateTask osAlarmActivateTask = osAlarmAction.OsAlarmActivateTask.First();
                        if (osAlarmActivateTask != null)
                        {
                            var activateTask = ModuleManager.GetReferenceTarget(osAlarmActivateTask.OsAlarmActivateTaskRef) as IOsTask;

                            // Identity comparison: the reference must resolve to this very task
                            // object.
                            if (activateTask != null && activateTask == osTaskContainer)
                            {
                                cycleTime = GetAlarmCycleTime(alarm, osCounterContainer);

                                ++alarmCount;
                            }
                        }
                    }
                }
            }

            return alarmCount;
        }

        /// <summary>
        /// Gets the sample time from schedule table properties.
        /// </summary>
        /// <remarks>Does not support multiple schedule delays for OS tasks.</remarks>
        /// <param name="osConfiguration">The OS configuration.</param>
        /// <param name="osTaskContainer">The OS task container.</param>
        /// <param name="osCounterContainer">The OS counter container.</param>
        /// <param name="defaultAppMode">The default application mode.</param>
        /// <returns>The number of schedule table activations of the OS task.</returns>
        private uint GetSampleTimeFromScheduleTableProperties(IOs osConfiguration, IOsTask osTaskContainer, IOsCounter osCounterContainer, IOsAppMode defaultAppMode, ref double cycleTime)
        {
            uint scheduleTableCount = 0;

            foreach (IOsScheduleTable osScheduleTable in osConfiguration.OsScheduleTable)
            {
                bool hasCorrectAppMode = false;

                if (osScheduleTable.OsScheduleTableAutostart.Any())
                {
                    IOsScheduleTableAutostart autostart = osScheduleTable.OsScheduleTableAutostart.First();

                    // A repeating table with positive duration must autostart in the default app
                    // mode. Any other autostarting table is accepted regardless of mode. Tables
                    // without autostart never count.
                    if (osScheduleTable.OsScheduleTableRepeating && osScheduleTable.OsScheduleTableDuration > 0.0)
                    {
                        // Examine if the table should be autostarted in default app mode
                        hasCorrectAppMode = this.ReferencesAppMode(autostart.OsScheduleTableAppModeRef, defaultAppMode);
                    }
                    else
                    {
                        hasCorrectAppMode = true;
                    }
                }

                if (hasCorrectAppMode)
                {
                    foreach (IOsScheduleTableExpiryPoint expiryPoint in osScheduleTable.OsScheduleTableExpiryPoint)
                    {
                        // Each activation of the task in a table is counted separately. Two
                        // activations in one table therefore give a count above 1, and the caller
                        // turns that into NaN.
                        foreach (IOsScheduleTableTaskActivation taskActivation in expiryPoint.OsScheduleTableTaskActivation)
                        {
                            var activateTask = this.ModuleManager.GetReferenceTarget(taskActivation.OsScheduleTableActivateTaskRef) as IOsTask;

                            if (activateTask != null && activateTask == osTaskContainer)
                            {
                                cycleTime = GetScheduleTableCycleTime(osScheduleTable, osTaskContainer, osCounterContainer);

                                ++scheduleTableCount;
                            }
                        }
                    }
                }
            }

            return scheduleTableCount;
        }

        /// <summary>
        /// Gets the cycle time of an OS schedule table.
        /// </summary>
        /// <param name="scheduleTable">The schedule table container.</param>
        /// <param name="osTaskContainer">The OS task container.</param>
        /// <param name="osCounterContainer">The OS counter container.</param>
        /// <returns>Returns a cycle time related to the scheduling parameters.</returns>
        private double GetScheduleTableCycleTime(IOsScheduleTable scheduleTable, IOsTask osTaskContainer, IOsCounter osCounterContainer)
        {
            double cycleTime = 0;

            // we need only one, especially for fixed priority operating systems
            int expiryPointsUsingTask = 0;

            if (scheduleTable == null || osTaskContainer == null)
            {
                return double.NaN;
            }

            // Only repeating tables have a period. A non-repeating table leaves the usage count at
            // 0 and returns 0.
            if (scheduleTable.OsScheduleTableRepeating)
            {
                double counterResolutionFactor = CalculateCounterTickTimeFactor(
                    scheduleTable.OsScheduleTableCounterRef, osCounterContainer);
                // The period is the table duration in counter ticks scaled to seconds, independent
                // of where the task's expiry point lies.
                cycleTime = scheduleTable.OsScheduleTableDuration * counterResolutionFactor;

                foreach (IOsScheduleTableExpiryPoint expiryPoint in scheduleTable.OsScheduleTableExpiryPoint)
                {
                    foreach (IOsScheduleTableTaskActivation taskActivation in
                        expiryPoint.OsScheduleTableTaskActivation)
                    {
                        var activateTask = ModuleManager.GetReferenceTarget(
                            taskActivation.OsScheduleTableActivateTaskRef) as IOsTask;

                        if (activateTask != null && activateTask == osTaskContainer)
                        {
                            ++expiryPointsUsingTask;

                            // a task should not be used more than once within one table
                            if (expiryPointsUsingTask > 1)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }

            // the task is not configured in the table - return 'no configuration'
            if (expiryPointsUsingTask == 0)
            {
                return 0;
            }

            return cycleTime;
        }

        /// <summary>
        /// Determines whether the specified OS task uses extended scheduling.
        /// </summary>
        /// <param name="osTask">The os task container.</param>
        /// <returns><c>true</c> if the specified OS task is an extended one; otherwise, <c>false</c>.</returns>
        private bool IsTaskExtended(IOsTask osTask)
        {
            return osTask.OsTaskEventRef.Cast<string>().Any(parameter => !string.IsNullOrWhiteSpace(parameter) && ModuleManager.GetReferenceTarget(parameter) != null);
        }

        #endregion
    }
}
