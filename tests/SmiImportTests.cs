/*
 * Tests the import of an SMI model description: its files and metadata, the target platform
 * lookup, the frame C file and ModelDesk file generated in the working directory, and the derived
 * Os, XCP, Sab, SFMC and simulation frame modules. Parser errors and warnings become messages
 * without stopping the import; only a file that cannot be read as an SMI throws. A missing file is
 * refused as soon as it is added to an order. Direct configurator tests on the shared pool cover
 * the XCP timestamp per timer tick, event channels derived from Os alarms, and VPU port indexing.
 */
using System.IO;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class SmiImportTests
    {
        [Fact]
        public void SmiFileGivesFilesMetadataPlatformAndModuleConfigurations()
        {
            using var host = new TestHost();
            string smiFolder = TestHost.Data("Smi");

            IBuildImportResult result = host.Import(Path.Combine(smiFolder, "Model.smi"));

            Assert.Equal(("Model", ImportDataSource.Smi, "Jane Doe", "Throttle controller"), (result.Name, result.DataSource, result.Author, result.Description));
            Assert.Equal(("GCC", "12.2", "HostPC", "HostPC_GCC_12"), (result.DesiredTargetPlatform.Compiler, result.DesiredTargetPlatform.Version,
                result.DesiredTargetPlatform.ControllerName, result.DesiredTargetPlatform.PlatformTsmName));
            // Application files keep their SMI order with paths in the SMI folder, while the frame
            // C file and the ModelDesk file are generated into the working directory and exist
            // after the import.
            Assert.Equal(new[] { "Model.h", "Model.c", "libModelMath.a" }.Select(file => Path.Combine(smiFolder, file)), result.ApplicationFiles.Select(file => file.FullPath));
            Assert.Equal(Path.Combine(smiFolder, "include", "Model_types.h"), result.FrameFiles.Single().FullPath);
            Assert.True(result.ApplicationFrameFiles.Single().Exists);
            Assert.Equal(Path.Combine(host.WorkingDirectory, "Model_frame.c"), result.ApplicationFrameFiles.Single().FullPath);
            Assert.Equal(Path.Combine(smiFolder, "Model.a2l"), result.VariableDescriptions.Single().FullPath);
            ICustomFileDescriptor modelDesk = result.CustomFiles.Single();
            Assert.Equal((Path.Combine(host.WorkingDirectory, "Model.mdxml"), "ModelDesk", true), (modelDesk.FullPath, modelDesk.DesiredRelativePath, modelDesk.Exists));

            Assert.Equal(2, host.Exported<IOs>("/torneTec_Sim/Os").OsTask.Count);
            IDsXCP xcp = host.Exported<IDsXCP>("/torneTec_VEOS/DsXCP");
            // The XCP service instances use consecutive transport ports.
            Assert.Equal(new long[] { 31000, 31001 }, xcp.DsXcpServiceInstance.Select(instance => instance.DsXCPTransportLayerPort));
            // Both channels cycle once per unit, so the tasks' different periods show only in
            // their timestamp units.
            Assert.Equal(
                new[] { ("Task0", 1L, EnumDsXCPTimeStampUnit.OneMilliSecond), ("Task1", 1L, EnumDsXCPTimeStampUnit.TenMilliSeconds) },
                xcp.DsXcpEventChannel.Select(channel => (channel.DsXCPEventChannelOsTaskName, channel.DsXCPEventChannelTimeCycle, channel.DsXCPTimeStampUnit)));
            ISabStateManagement sab = host.Exported<ISab>("/torneTec_Sim/Sab").SabStateManagement;
            Assert.Equal((true, "Osim_StartVpu"), (sab.SabAutostart, sab.SabStartupFunction));
            Assert.True(host.Exported<IDsSFMC>("/torneTec_VEOS/DsSFMC").DsSFMCGeneral.DsSFMCRealTimeTestingSupport);
            IDsSimFrame frame = host.Exported<IDsSimFrame>("/torneTec_VEOS/DsSimFrame");
            Assert.Equal(
                new[] { ("Throttle", EnumDsSimFramePortDirection.In, "ModelThrottle", "Throttle pedal"), ("Torque", EnumDsSimFramePortDirection.Out, "ModelTorque", "Requested torque") },
                frame.DsSimFramePortDeclaration.Select(port => (port.GetName(), port.DsSimFramePortDirection, port.DsSimFramePortOrigin, port.DsSimFramePortDescription)));
            Assert.Equal(
                new[] { "Model_Init", "Model_Start", "Model_Term" },
                frame.DsSimFrameGeneral.DsSimFrameCustomFunctions.Single().DsSimFrameCustomFunction.Select(function => function.DsSimFrameFunctionName));
        }

        /// <summary>
        /// The TSM name comes from controller, compiler and version: version 9 selects the GCC 9
        /// platform, no version selects GCC 12, and an unknown 7.1 gives an empty name rather than
        /// an error.
        /// </summary>
        [Theory]
        [InlineData("9", "HostPC_GCC_9")]
        [InlineData("", "HostPC_GCC_12")]
        [InlineData("7.1", "")]
        public void TsmNameIsLookedUpFromControllerCompilerAndVersion(string version, string tsmName)
        {
            using var host = new TestHost();
            // Each SMI written here has a model and one task, so only the compiler element varies
            // between rows.
            string smi = WriteSmi(host, "<Model Name='M' /><Compiler Name='GCC' Version='" + version + "' /><Task Name='T' SampleTime='0.01' />");

            Assert.Equal(tsmName, host.Import(smi).DesiredTargetPlatform.PlatformTsmName);
        }

        [Fact]
        public void ParserProblemsAreReportedAndUnreadableFilesRefused()
        {
            using var host = new TestHost();
            // An unknown element and an unknown port direction submit an error and a warning
            // message, but the import still returns a result.
            host.Import(WriteSmi(host, "<Model Name='M' /><Unknown /><Port Name='P' Direction='Sideways' /><Task Name='T' SampleTime='0.01' />"));
            Assert.Contains(host.Messages, message => message is SmiImportErrorMessage);
            Assert.Contains(host.Messages, message => message is SmiImportWarningMessage);

            string file = Path.Combine(host.WorkingDirectory, "Broken.smi");
            // A root element other than Smi makes the import throw with the parser error text.
            File.WriteAllText(file, "<Other />");
            var exception = Assert.Throws<BuildDataImporterException>(() => host.Import(file));
            Assert.Equal(Resources.SmiImportStep_StartImportInternal_SmiParserError, exception.Message);

            // A missing SMI is refused when NewOrder adds it as a step, before PerformImport.
            Assert.Throws<BuildDataImporterException>(() => host.NewOrder(Path.Combine(host.WorkingDirectory, "Missing.smi")));
            Assert.Contains(host.Messages, message => message is FileNotFoundMessage);
        }

        /// <summary>
        /// Tick to count and unit: 0.0025 s is 25 steps of 100 µs; 2.57e-7 s is 25.7 steps of 10
        /// ns, truncated to 25; 300 s is capped at 255 steps of 1 s; 10 s is 10 steps of 1 s.
        /// </summary>
        [Theory]
        [InlineData(0.0025, 25, EnumDsXCPTimeStampUnit.HundretMicroSeconds)]
        [InlineData(0.000000257, 25, EnumDsXCPTimeStampUnit.TenNanoSeconds)]
        [InlineData(300, 255, EnumDsXCPTimeStampUnit.OneSecond)]
        [InlineData(10, 10, EnumDsXCPTimeStampUnit.OneSecond)]
        public void XcpTimeStampFollowsTheSystemTimerTick(double tick, long ticks, EnumDsXCPTimeStampUnit unit)
        {
            IModuleConfigurationPool pool = TestHost.PoolWithOs(tick);
            var xcp = new XcpModuleConfigurator(pool);
            xcp.ApplyDefaultConfiguration();
            xcp.UpdateConfigurationPermanently();

            var timeStamp = TestHost.Load<IDsXCP>(pool, "/torneTec_VEOS/DsXCP").DsXCPConfig.DsXCPTimeStampConfiguration.Single();

            Assert.Equal((ticks, unit), (timeStamp.DsXCPTimeStampTicks, timeStamp.DsXCPTimeStampUnit));
        }

        [Fact]
        public void EventChannelsSkipTasksWithoutActivationAndZeroAmbiguousOnes()
        {
            // Starts from Task0 and Task1 at 0.01 and 0.02 s, then edits the Os in memory. It adds
            // an Idle task with no alarm, and a second alarm on Task1 so that this task has two
            // activations. It also adds SlowTask on a separate 0.002 s counter with a cycle of 10.
            IModuleConfigurationPool pool = TestHost.PoolWithOs(0.01, 0.02);
            IOs os = TestHost.Load<IOs>(pool, "/torneTec_Sim/Os");
            os.OsTask.AddNew("Idle");
            IOsAlarm second = os.OsAlarm.AddNew("Second");
            second.OsAlarmCounterRef = os.OsCounter.Single().ToString();
            second.OsAlarmAction.OsAlarmActivateTask.AddNew("TaskActivate").OsAlarmActivateTaskRef = os.OsTask.ElementAt(1).ToString();
            second.OsAlarmAutostart.AddNew("Autostart");
            IOsCounter slow = os.OsCounter.AddNew("Slow");
            (slow.OsSecondsPerTick, slow.OsCounterTicksPerBase) = (0.002, 1);
            IOsAlarm onSlow = os.OsAlarm.AddNew("OnSlow");
            onSlow.OsAlarmCounterRef = slow.ToString();
            onSlow.OsAlarmAction.OsAlarmActivateTask.AddNew("TaskActivate").OsAlarmActivateTaskRef = os.OsTask.AddNew("SlowTask").ToString();
            IOsAlarmAutostart slowStart = onSlow.OsAlarmAutostart.AddNew("Autostart");
            slowStart.OsAlarmCycleTime = 10;
            slowStart.OsAlarmAppModeRef.Add(os.OsAppMode.Single().ToString());
            // The edited Os is appended to the pool so that the XCP configurator works on it.
            pool.AppendModuleConfiguration(ModuleConfigurationTools.ExportModule(os as Module), "xml/autosar/epc/os");

            var xcp = new XcpModuleConfigurator(pool);
            xcp.DetermineEventChannelsAndMeasurementRasters();
            xcp.UpdateConfigurationPermanently();

            // Idle gets no channel. Task1 has two alarms, so its cycle is 0 with unit
            // OneNanoSecond. SlowTask's 10 ticks of 0.002 s make 0.02 s, given as 2 × 10 ms, and
            // Task0's 0.01 s is 1 × 10 ms. Channel numbers run from 0 to 2 over the kept tasks.
            Assert.Equal(
                new[] { ("Task0", 0L, 1L, EnumDsXCPTimeStampUnit.TenMilliSeconds), ("Task1", 1L, 0L, EnumDsXCPTimeStampUnit.OneNanoSecond), ("SlowTask", 2L, 2L, EnumDsXCPTimeStampUnit.TenMilliSeconds) },
                TestHost.Load<IDsXCP>(pool, "/torneTec_VEOS/DsXCP").DsXcpEventChannel.Select(channel =>
                    (channel.GetName(), channel.DsXCPEventChannelNumber, channel.DsXCPEventChannelTimeCycle, channel.DsXCPTimeStampUnit)));
        }

        [Fact]
        public void VpuPortsTakeConsecutiveIndicesAndUniqueNames()
        {
            using var host = new TestHost();
            IModuleConfigurationPool pool = TestHost.EmptyPool();
            var frame = new SimulationFrameModuleConfigurator(pool);
            // Indices count array elements: scalar A takes index 0 and vector B with 3 values
            // takes 1 to 3, so C starts at 4.
            var scalar = frame.AppendVpuPort("A", EnumDsSimFramePortDirection.In, EnumDsSimFramePortCategory.Raw, 1.5);
            var vector = frame.AppendVpuPort("B", EnumDsSimFramePortDirection.Out, EnumDsSimFramePortCategory.Raw, 1, 2, 3);
            var empty = frame.AppendVpuPort("C", EnumDsSimFramePortDirection.In, EnumDsSimFramePortCategory.Raw);

            Assert.Equal(new long[] { 0, 1, 4 }, new[] { scalar, vector, empty }.Select(port => port.DsSimFramePortIndex));
            Assert.Equal(1.5, scalar.DsSimFramePortTypeSettings.DsSimFramePortTypeScalar.Single().DsSimFramePortTypeScalarInitialValue);
            var settings = vector.DsSimFramePortTypeSettings.DsSimFramePortTypeVector.Single();
            Assert.Equal(3, settings.DsSimFramePortTypeVectorArraySize);
            Assert.Equal(new double[] { 1, 2, 3 }, settings.DsSimFramePortTypeVectorInitialValue);
            // A port given no initial values becomes a scalar.
            Assert.Equal(EnumDsSimFramePortTypeSettings.DsSimFramePortTypeScalar, empty.DsSimFramePortTypeSettings.ChoiceDsSimFramePortTypeSettings);
            // Reusing the name B throws and submits a message, whatever the direction.
            Assert.Throws<BuildDataImporterException>(() => frame.AppendVpuPort("B", EnumDsSimFramePortDirection.In, EnumDsSimFramePortCategory.Raw));
            Assert.Contains(host.Messages, message => message is VpuPortAlreadyDefinedErrorMessage);

            frame.UpdateConfigurationPermanently();
            // A new configurator on the persisted pool continues after the last used index, so D
            // gets 5.
            var next = new SimulationFrameModuleConfigurator(pool).AppendVpuPort("D", EnumDsSimFramePortDirection.In, EnumDsSimFramePortCategory.Raw);
            Assert.Equal(5, next.DsSimFramePortIndex);
        }

        /// <summary>
        /// Writes M.smi into the working directory with the given elements inside an Smi root;
        /// every call overwrites the same file.
        /// </summary>
        private static string WriteSmi(TestHost host, string elements)
        {
            string file = Path.Combine(host.WorkingDirectory, "M.smi");
            File.WriteAllText(file, "<Smi>" + elements + "</Smi>");
            return file;
        }
    }
}
