using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    /// <summary>
    /// Handles the creation and modification of <see cref="IOs"/> configurations.
    /// </summary>
    internal sealed class OperatingSystemModuleConfigurator : ModuleConfiguratorBase<IOs>
    {
        // Default counter name.
        private const string SystemTimerDefaultName = "SystemTimer";

        // Name of the default AppMode.
        private const string OsekDefaultAppModeName = "OSDEFAULTAPPMODE";

        /// <summary>
        /// Sample times of every task appended so far, in seconds; the shared counter tick is their
        /// greatest common divisor.
        /// </summary>
        private readonly List<double> tickDurations;

        /// <summary>
        /// Maps each sample time to its alarm cycle in ticks of the shared counter, e.g. 0.01 s and
        /// 0.025 s with a 0.005 s tick give 2 and 5.
        /// </summary>
        private readonly IDictionary<double, uint> calculatedAlarmCycleTimes;

        /// <summary>
        /// The counter created here, or null when the configuration came with its own counter.
        /// </summary>
        private IOsCounter createdCounter;

        /// <summary>
        /// The autostart of every alarm created here, with the counter it references and its task's
        /// sample time.
        /// </summary>
        private readonly List<(IOsAlarmAutostart Autostart, IOsCounter Counter, double SampleTime)> createdAlarms;

        /// <inheritdoc />
        public override string DefinitionReference
        {
            get { return ModuleConfigurationTools.OperatingSystemDefinitionReference; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperatingSystemModuleConfigurator"/> class.
        /// </summary>
        /// <param name="moduleConfigurations">Pool of all module configurations to be taken into account.</param>
        public OperatingSystemModuleConfigurator(IModuleConfigurationPool moduleConfigurations)
            : base(moduleConfigurations)
        {
            this.tickDurations = new List<double>();
            this.calculatedAlarmCycleTimes = new Dictionary<double, uint>();
            this.createdAlarms = new List<(IOsAlarmAutostart Autostart, IOsCounter Counter, double SampleTime)>();
        }

        /// <summary>
        /// Appends a new autostart task to the synthesized configuration.
        /// New task and alarm definitions are created and linked automatically.
        /// Furthermore, a reasonable default counter setup is initialized if needed.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="sampleTime">Sample time of the task (in seconds).</param>
        public void AppendAutostartTask(string taskName, double sampleTime)
        {
            AppendTask(taskName, sampleTime, true);
        }

        /// <summary>
        /// Appends a new task with possible autostart to the resulting operating system configuration.
        /// New task and alarm definitions are created and linked automatically.
        /// Furthermore, a reasonable default counter setup is initialized if needed.
        /// </summary>
        /// <param name="taskName">Name of the desired task.</param>
        /// <param name="sampleTime">Sample time of the desired task (in seconds).</param>
        /// <param name="autostart">Indicates if the task shall be automatically started by <see cref="IOs"/>.</param>
        public void AppendTask(string taskName, double sampleTime, bool autostart)
        {
            IOs osConfiguration = ModuleConfiguration;

            // Use next free task index for the task name.
            int taskCount = osConfiguration.OsTask.Count;

            // The sample time must be recorded before the counter is created, because
            // InitializeSystemTimerCounters returns early while no durations or cycle times exist.
            this.tickDurations.Add(sampleTime);
            // Recomputes every cycle time for the new tick and throws on a zero, negative or NaN
            // sample time before any task or alarm is added.
            double tickDuration = DetermineTickDuration();

            // Check if counter has already been initialized.
            if (!osConfiguration.OsCounter.Any())
            {
                // First set up default task counter.
                InitializeSystemTimerCounters();
            }

            // Task and alarm share the index taken before adding, so "Task3" is always paired with
            // "Alarm3".
            IOsTask osTask = osConfiguration.OsTask.AddNew("Task" + taskCount);
            osTask.OsTaskSchedule = EnumOsTaskSchedule.NON;
            osTask.OsTaskActivation = 1;
            osTask.OsTaskPriority = 1;

            IOsAlarm alarm = osConfiguration.OsAlarm.AddNew("Alarm" + taskCount);
            // Can be null when no counter qualifies; the alarm is then left without a counter
            // reference.
            IOsCounter systemCounter = DetermineSystemCounter(osConfiguration);
            if (systemCounter != null)
            {
                alarm.OsAlarmCounterRef = systemCounter.ToString();
            }

            alarm.OsAlarmAction.ChoiceOsAlarmAction = EnumOsAlarmAction.OsAlarmActivateTask;
            IOsAlarmActivateTask alarmAction = alarm.OsAlarmAction.OsAlarmActivateTask.AddNew("TaskActivate");
            alarmAction.OsAlarmActivateTaskRef = osTask.ToString();

            if (autostart)
            {
                IOsAlarmAutostart alarmAutostart = alarm.OsAlarmAutostart.AddNew("Autostart");
                IOsAppMode appMode = GetDefaultAppMode();
                if (appMode != null)
                {
                    alarmAutostart.OsAlarmAppModeRef.Add(appMode.ToString());
                }

                alarmAutostart.OsAlarmAutostartType = EnumOsAlarmAutostartType.ABSOLUTE;
                alarmAutostart.OsAlarmAlarmTime = 0;
                this.createdAlarms.Add((alarmAutostart, systemCounter, sampleTime));

                IOsTaskAutostart taskAutostart = osTask.OsTaskAutostart.AddNew("Autostart");
                if (appMode != null)
                {
                    taskAutostart.OsTaskAppModeRef.Add(appMode.ToString());
                }
            }

            // The counter created here ticks at the greatest common divisor of all sample times so
            // far, so the cycles of alarms created earlier are rewritten for the new tick.
            if (this.createdCounter != null)
            {
                this.createdCounter.OsSecondsPerTick = tickDuration;
            }

            foreach (var createdAlarm in this.createdAlarms)
            {
                createdAlarm.Autostart.OsAlarmCycleTime = DetermineCycleTime(createdAlarm.SampleTime, createdAlarm.Counter);
            }
        }

        /// <summary>
        /// Initializes an empty OSEK-based operating system implementation.
        /// To that end, an appropriate <see cref="IOsAppMode"/> is added to the operating system configuration
        /// if it does not already exist.
        /// </summary>
        public void InitializeOperatingSystemConfiguration()
        {
            IOs configuration = ModuleConfiguration;
            // Guards against a second default mode and a second counter setup when called
            // repeatedly.
            if (configuration.OsAppMode.Any(appMode => string.Equals(appMode.GetName(), OsekDefaultAppModeName, StringComparison.InvariantCulture)))
            {
                // Already initialized
                return;
            }

            configuration.OsAppMode.AddNew(OsekDefaultAppModeName);

            // Does nothing until a task has been appended, since no tick duration is known yet.
            InitializeSystemTimerCounters();
        }

        /// <summary>
        /// Initializes the operating system configuration from an existing custom Simulation Abstraction configuration.
        /// To that end, the operating system shutdown hook is activated if a shutdown function is defined.
        /// </summary>
        public void InitializeFromSabConfiguration()
        {
            var sabConfig = ModuleConfigurationTools.GetModuleConfiguration<ISab>(ModuleConfigurations, ModuleConfigurationTools.SimulatorAbstractionDefinitionReference, ModuleManager, false);
            IOs osConfig = ModuleConfiguration;
            if (sabConfig == null)
            {
                return;
            }

            // Only a non-blank shutdown function turns the hook on; the hook is never switched off
            // here.
            if (!string.IsNullOrWhiteSpace(sabConfig.SabStateManagement.SabShutdownFunction))
            {
                osConfig.OsOS.OsHooks.OsShutdownHook = true;
            }
        }

        /// <summary>
        /// Tries to determine the system counter to be used for alarm initialization.
        /// </summary>
        /// <param name="osConfig">Operating system configuration to be analyzed.</param>
        /// <returns>The determined system counter or null if it could not be determined.</returns>
        internal static IOsCounter DetermineSystemCounter(IOs osConfig)
        {
            if (osConfig.OsCounter.Count > 0)
            {
                // First, try to find the default counter
                IOsCounter[] filteredCounters = (from ctr in osConfig.OsCounter where ctr.OsCounterType == EnumOsCounterType.HARDWARE select ctr).ToArray();
                // A counter named like the default is only chosen if it is still of HARDWARE type.
                IOsCounter systemTimer = filteredCounters.FirstOrDefault(ctr => string.Equals(ctr.GetName(), SystemTimerDefaultName, StringComparison.InvariantCulture));

                if (systemTimer != null)
                {
                    return systemTimer;
                }

                // Default counter has been deleted, so try to find a counter with a reasonable OsSecondsPerTick value
                filteredCounters = (from ctr in filteredCounters where ctr.OsSecondsPerTick > 0 && ctr.OsCounterTicksPerBase > 0 select ctr).ToArray();
                if (filteredCounters.Any())
                {
                    var minTickDuration = filteredCounters.Min(ctr => ctr.OsSecondsPerTick ?? (double.PositiveInfinity * ctr.OsCounterTicksPerBase));
                    // Picks the first counter whose tick equals the smallest one, keeping
                    // declaration order on ties.
                    return filteredCounters.FirstOrDefault(ctr => Math.Abs((ctr.OsSecondsPerTick ?? (double.PositiveInfinity * ctr.OsCounterTicksPerBase)) - minTickDuration) < double.Epsilon);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the reference of an existing <see cref="IOsAppMode"/>.
        /// If no defined <see cref="IOsAppMode"/> of name <see cref="OsekDefaultAppModeName"/> exists, the first defined AppMode will be returned.
        /// null will be returned if no defined AppMode exists.
        /// </summary>
        internal static IOsAppMode GetDefaultApplicationMode(IOs osConfiguration)
        {
            IOsAppMode defaultAppMode = null;
            foreach (IOsAppMode appMode in osConfiguration.OsAppMode)
            {
                // The exact name is preferred; otherwise any defined mode is used.
                if (OsekDefaultAppModeName == appMode.GetName())
                {
                    defaultAppMode = appMode;
                    break;
                }
            }

            if (defaultAppMode == null)
            {
                defaultAppMode = osConfiguration.OsAppMode.FirstOrDefault();
            }

            return defaultAppMode;
        }

        private static ulong GreatestCommonDivisor(ulong a, ulong b)
        {
            if (b == 0)
            {
                return a;
            }

            // Euclid's algorithm, e.g. (25, 10) becomes (10, 5), then (5, 0), giving 5.
            return GreatestCommonDivisor(b, a % b);
        }

        /// <summary>
        /// Folds the pairwise divisor over the first n entries; n must be at least 1 and at most
        /// the array length.
        /// </summary>
        private static ulong GreatestCommonDivisor(ulong[] a, uint n)
        {
            if (n == 1)
            {
                return a[0];
            }

            // Recursion depth grows with n, one level per task.
            return GreatestCommonDivisor(GreatestCommonDivisor(a, n - 1), a[n - 1]);
        }

        private void InitializeSystemTimerCounters()
        {
            IOs osConfig = ModuleConfiguration;

            // Without any sample time no tick length can be derived, so the counter is left unset.
            if (!this.tickDurations.Any() || !this.calculatedAlarmCycleTimes.Any())
            {
                return;
            }

            // An existing counter, default or user-defined, is never replaced or retuned; it keeps
            // its own tick.
            if (osConfig.OsCounter.Any())
            {
                return;
            }

            IOsCounter osCounter = osConfig.OsCounter.AddNew(SystemTimerDefaultName);
            osCounter.OsCounterMaxAllowedValue = 10000000;
            osCounter.OsSecondsPerTick = DetermineTickDuration();
            osCounter.OsCounterTicksPerBase = 1;
            this.createdCounter = osCounter;
        }

        private IOsAppMode GetDefaultAppMode()
        {
            return GetDefaultApplicationMode(ModuleConfiguration);
        }

        /// <summary>
        /// Counts a sample time in ticks of the given counter: the greatest common divisor for the
        /// counter created here (or none), the counter's own tick for one that came with the
        /// configuration.
        /// </summary>
        private uint DetermineCycleTime(double sampleTime, IOsCounter counter)
        {
            if (counter == null || counter == this.createdCounter || !(counter.OsSecondsPerTick > 0))
            {
                return this.calculatedAlarmCycleTimes[sampleTime];
            }

            return (uint)Math.Round(sampleTime / counter.OsSecondsPerTick.Value);
        }

        private double DetermineTickDuration()
        {
            double tickDuration = double.NaN;

            double[] durations = this.tickDurations.ToArray();
            var nanoSecondDurations = new ulong[durations.GetLength(0)];

            uint i = 0;
            foreach (double duration in durations)
            {
                if (!double.IsNaN(duration) && duration > 0)
                {
                    // round to nanoseconds
                    nanoSecondDurations[i++] = (ulong)Math.Round(Math.Round(duration, 9, MidpointRounding.AwayFromZero) * 1.0E09);
                }
                else
                {
                    // A non-positive or NaN step time stops the whole import; no cycle times are
                    // updated in that case.
                    new InvalidStepTimingMessage().Submit();
                    throw new
                        BuildDataImporterException(Properties.Resources.CycleTimeZero);
                }

                // Keys are the raw double sample times, so values that differ only beyond
                // nanoseconds get separate entries with the same cycle.
                this.calculatedAlarmCycleTimes[duration] = 0;
            }

            if (i > 0)
            {
                ulong greatestCommonDivisor = GreatestCommonDivisor(nanoSecondDurations, i);

                // Converts back to seconds, e.g. 10 ms and 25 ms give a 5000000 ns divisor, so
                // 0.005 s.
                tickDuration = greatestCommonDivisor * 1.0E-09;

                uint j = 0;
                foreach (double duration in durations)
                {
                    if (!double.IsNaN(duration))
                    {
                        ulong cycleTime = nanoSecondDurations[j] / greatestCommonDivisor;
                        // Cycle times are stored as uint, so a slow task over a very fine tick,
                        // such as 10 s over 1 ns, is rejected.
                        if (cycleTime > uint.MaxValue)
                        {
                            throw new BuildDataImporterException(Properties.Resources.CycleTimeExceeded);
                        }

                        this.calculatedAlarmCycleTimes[duration] = (uint)cycleTime;
                        // Indices here stay aligned with the first loop because every duration
                        // passed the positive check there.
                        j++;
                    }
                }
            }

            return tickDuration;
        }
    }
}
