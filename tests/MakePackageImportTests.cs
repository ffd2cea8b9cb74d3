/*
 * Tests the import of a MakePackage, an in-memory list of code files, periodic tasks and lifecycle
 * functions, added as an import step after a Sab file. The checks cover the Os tasks, alarms and
 * counter and the custom frame functions in the exported file. Through PoolWithOs, other tests
 * check how the Os configurator picks the system timer tick and keeps an existing counter. Further
 * tests check that a zero sample time and blank names are refused, each with a message.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderCore.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle;
using torneTec.Veos.Host;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class MakePackageImportTests
    {
        [Fact]
        public void MakePackageGivesFilesOsTasksAndLifecycleFunctions()
        {
            // Three tasks at 5, 10 and 25 ms, and lifecycle functions for every startup phase
            // covered by the mapping asserted below.
            var package = new MakePackage
            {
                ApplicationFiles = { new CodeFileDescriptor(TestHost.Data("Ecu", "App", "Component.c")), new CodeFileDescriptor(TestHost.Data("Ecu", "Shared", "Util.c")) },
                FrameFiles = { new CodeFileDescriptor(TestHost.Data("Ecu", "Bsw", "Os.c")) },
                TaskRegistrations = { new TaskTriggering("Fast", 0.005), new TaskTriggering("Mid", 0.01), new TaskTriggering("Slow", 0.025) },
                InitializationFunctions = { "App_Init" },
                StartupFunctions =
                {
                    [StartupPhase.ReinitializePlatformEssential] = new List<string> { "Platform_Init" },
                    [StartupPhase.ReinitializeApplication] = new List<string> { "App_Reinit" },
                    [StartupPhase.PostInit] = new List<string> { "App_PostInit" },
                    [StartupPhase.Ready] = new List<string> { "App_Ready" },
                    [StartupPhase.Run] = new List<string> { "App_Run" },
                },
                TerminateFunction = { "App_Term" },
            };
            using var host = new TestHost();
            // Sab.arxml becomes the first step of the order, and the package is added to the same
            // order as a second step.
            IImportOrder order = host.NewOrder(TestHost.Data("Ecu", "Sab.arxml"));
            order.AddNewImportStep(package);

            IBuildImportResult result = order.PerformImport();

            // Descriptor sequences are compared element by element, so the result must return the
            // package's own files in their order.
            Assert.Equal(package.ApplicationFiles, result.ApplicationFiles);
            Assert.Equal(package.FrameFiles, result.FrameFiles);
            IOs os = host.Exported<IOs>("/torneTec_Sim/Os");
            IOsCounter counter = os.OsCounter.Single();
            // A tick of 0.005 is the greatest common divisor of 0.005, 0.01 and 0.025.
            Assert.Equal(("SystemTimer", 0.005), (counter.GetName(), counter.OsSecondsPerTick.Value));
            Assert.Equal(new[] { "Task0", "Task1", "Task2" }, os.OsTask.Select(task => task.GetName()));
            Assert.Equal(new[] { "Alarm0", "Alarm1", "Alarm2" }, os.OsAlarm.Select(alarm => alarm.GetName()));
            // Each cycle time is the sample time divided by the tick: 0.005/0.005 = 1, 0.01/0.005
            // = 2 and 0.025/0.005 = 5.
            Assert.Equal(new long[] { 1, 2, 5 }, os.OsAlarm.Select(alarm => alarm.OsAlarmAutostart.Single().OsAlarmCycleTime));
            // Each alarm activates the task at the same position, referenced by that task's string
            // form.
            Assert.Equal(os.OsTask.Select(task => task.ToString()), os.OsAlarm.Select(alarm => alarm.OsAlarmAction.OsAlarmActivateTask.Single().OsAlarmActivateTaskRef));
            var functions = host.Exported<IDsSimFrame>("/torneTec_VEOS/DsSimFrame").DsSimFrameGeneral.DsSimFrameCustomFunctions.Single().DsSimFrameCustomFunction
                .Select(function => (function.DsSimFrameFunctionName, function.DsSimFrameLifecyclephase));
            // InitializationFunctions and ReinitializePlatformEssential map to PreInitialize,
            // ReinitializeApplication maps to Initialize, PostInit, Ready and Run map to
            // AfterStartup, and the terminate function maps to AfterShutdown. The order follows
            // the input.
            Assert.Equal(
                new[]
                {
                    ("App_Init", EnumDsSimFrameLifecyclephase.PreInitialize), ("Platform_Init", EnumDsSimFrameLifecyclephase.PreInitialize),
                    ("App_Reinit", EnumDsSimFrameLifecyclephase.Initialize), ("App_PostInit", EnumDsSimFrameLifecyclephase.AfterStartup),
                    ("App_Ready", EnumDsSimFrameLifecyclephase.AfterStartup), ("App_Run", EnumDsSimFrameLifecyclephase.AfterStartup),
                    ("App_Term", EnumDsSimFrameLifecyclephase.AfterShutdown),
                },
                functions);
        }

        [Fact]
        public void TickIsTheGreatestCommonDivisorWhileAnExistingCounterIsKept()
        {
            // Sample times 0.01, 0.025 and 0.004 give a tick of 0.001. A second configurator then
            // appends a 0.02 task, and the existing counter is expected to stay, so the alarms
            // cycle 10, 25, 4 and 20 ticks.
            IModuleConfigurationPool pool = TestHost.PoolWithOs(0.01, 0.025, 0.004);
            var existing = new OperatingSystemModuleConfigurator(pool);
            existing.AppendAutostartTask("Task", 0.02);
            existing.UpdateConfigurationPermanently();
            IOs os = TestHost.Load<IOs>(pool, "/torneTec_Sim/Os");

            Assert.Equal(0.001, os.OsCounter.Single().OsSecondsPerTick);
            Assert.Equal(new long[] { 10, 25, 4, 20 }, os.OsAlarm.Select(alarm => alarm.OsAlarmAutostart.Single().OsAlarmCycleTime));
        }

        [Fact]
        public void SampleTimeOfZeroStopsTheImport()
        {
            using var host = new TestHost();

            // A sample time of 0 must stop the Os configurator with the CycleTimeZero text, even
            // after a valid 0.01.
            var exception = Assert.Throws<BuildDataImporterException>(() => ConfigureTasks(0.01, 0.0));

            Assert.Equal(Resources.CycleTimeZero, exception.Message);
            Assert.Contains(host.Messages, message => message is InvalidStepTimingMessage);
        }

        [Fact]
        public void InvalidPackagesAreRefusedBeforeTheImport()
        {
            using var host = new TestHost();
            // A whitespace-only task name and an empty function name are each invalid. Each
            // package gets its own fresh order, so one refusal cannot hide the other.
            var withoutTaskName = new MakePackage { TaskRegistrations = { new TaskTriggering(" ", 0.01) } };
            var withoutFunctionName = new MakePackage { TerminateFunction = { "" } };

            foreach (var (package, text) in new[] {
                (withoutTaskName, Resources.PlainMakePackageImportStep_ValidateInputInternal_InvalidTriggerings),
                (withoutFunctionName, Resources.PlainMakePackageImportStep_ValidateInputInternal_InvalidFunctions) })
            {
                IImportOrder order = host.NewOrder();
                order.AddNewImportStep(package);
                Assert.Equal(text, Assert.Throws<BuildDataImporterException>(() => order.PerformImport()).Message);
            }

            // Exactly one validation message is expected per refused package.
            Assert.Equal(2, host.Messages.OfType<ValidationErrorMessage>().Count());
        }

        /// <summary>
        /// Builds a pool with one autostart task per sample time, then loads the Os back from it.
        /// </summary>
        private static IOs ConfigureTasks(params double[] sampleTimes)
        {
            return TestHost.Load<IOs>(TestHost.PoolWithOs(sampleTimes), "/torneTec_Sim/Os");
        }
    }
}
