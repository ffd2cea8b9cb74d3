/*
 * Tests the import of a container catalog, plain or zipped, and read the derived module
 * configurations back from the exported file. Other tests drive SimulationFrameModuleConfigurator
 * directly on the shared pool to check DAP-derived ports and PDU buffer sizing. Faulty catalog
 * content and faulty DAP signals must throw BuildDataImporterException whose text matches a
 * resource string or a prefix, and a message of the matching type must have been submitted. The
 * pool-based tests build a module with ModuleConfigurationTools, append it to the pool, run
 * configurator steps and persist them with UpdateConfigurationPermanently before loading the
 * result back.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class ContainerImportTests
    {
        /// <summary>
        /// The same expectations hold for the Ecu data folder given as a .ctlg catalog and as a
        /// .ctlgz zip built from that folder, so zipping must not change what the import finds.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ContainerGivesFilesMetadataAndDerivedConfigurations(bool zipped)
        {
            using var host = new TestHost();
            string catalog = TestHost.Data("Ecu", "Ecu.ctlg");
            if (zipped)
            {
                // The zip is written into the host's working directory, so Dispose deletes it with
                // the rest. CreateFromDirectory stores the folder's contents at the archive root,
                // without the folder itself.
                catalog = Path.Combine(host.WorkingDirectory, "Ecu.ctlgz");
                ZipFile.CreateFromDirectory(TestHost.Data("Ecu"), catalog);
            }

            IBuildImportResult result = host.Import(catalog);

            // Name, creator, unique id and data source come from the catalog; comparing them as
            // one tuple reports every mismatch at once.
            Assert.Equal(("EcuContainer", "Container Builder", "6f1c2a9e-4b7d-4e0a-9c3f-2d8b5a1e7c40", ImportDataSource.Container),
                (result.Name, result.Creator, result.UniqueId.ToString(), result.DataSource));
            Assert.Equal(("GCC", "HostPC", "HostPC_GCC_12"), (result.DesiredTargetPlatform.Compiler, result.DesiredTargetPlatform.ControllerName, result.DesiredTargetPlatform.PlatformTsmName));
            Assert.Equal(new[] { "Os.c" }, result.ApplicationFrameFiles.Select(file => Path.GetFileName(file.FullPath)));
            Assert.Equal(new[] { "Component.c", "Util.c" }, result.ApplicationFiles.Select(file => Path.GetFileName(file.FullPath)));
            Assert.Equal(VariableDescriptionType.Xcp, result.VariableDescriptions.Single().VariableFilesType);
            // A standard-code BSW file in the container is expected to be skipped with a message
            // rather than stop the import.
            Assert.Contains(host.Messages, message => message is StandardCodeBswFileIgnoredMessage);

            // Exported parses the generated vscan file, so these checks cover what the import
            // wrote, not any in-memory state.
            IDsSimFrame frame = host.Exported<IDsSimFrame>("/torneTec_VEOS/DsSimFrame");
            Assert.Equal(8, frame.DsSimFrameGeneral.DsSimFramePduBufferSize);
            var modules = frame.DsSimFrameGeneral.DsSimFrameBasicSoftwareConfiguration;
            Assert.Equal((true, true, true, false), (modules.DsSimFrameOsAvailable, modules.DsSimFrameDapAvailable, modules.DsSimFrameXcpAvailable, modules.DsSimFrameCanIfAvailable));
            // Ports keep declaration order with indices 0 and 1. The second port has no unit or
            // description, and these are expected to come back as empty strings.
            Assert.Equal(
                new[] { ("Speed", 0L, EnumDsSimFramePortDirection.In, EnumDsSimFramePortCategory.IO, "rpm", "Engine speed", "DapIoGroupEngineSpeed"), ("Gains", 1L, EnumDsSimFramePortDirection.Out, EnumDsSimFramePortCategory.IO, "", "", "DapIoGroupEngineGains") },
                frame.DsSimFramePortDeclaration.Select(port => (port.GetName(), port.DsSimFramePortIndex, port.DsSimFramePortDirection, port.DsSimFramePortCategory,
                    port.DsSimFramePortUnit, port.DsSimFramePortDescription, port.DsSimFramePortOrigin)));
            // The out port is a vector whose initial values are 1, 2 and 3.
            Assert.Equal(new double[] { 1, 2, 3 }, frame.DsSimFramePortDeclaration.Last().DsSimFramePortTypeSettings.DsSimFramePortTypeVector.Single().DsSimFramePortTypeVectorInitialValue);
            Assert.True(host.Exported<IOs>("/torneTec_Sim/Os").OsOS.OsHooks.OsShutdownHook);
            var channel = host.Exported<IDsXCP>("/torneTec_VEOS/DsXCP").DsXcpEventChannel.Single();
            Assert.Equal(("Task0", 1L, EnumDsXCPTimeStampUnit.TenMilliSeconds), (channel.GetName(), channel.DsXCPEventChannelTimeCycle, channel.DsXCPTimeStampUnit));
        }

        /// <summary>
        /// Each row adds one fault to an otherwise minimal catalog: an unknown file category, a
        /// file that is not on disk, and a checksum entry that the resource name ties to the
        /// container-origin error. resourceName names the resource whose text the exception must
        /// carry.
        /// </summary>
        [Theory]
        [InlineData("<File Path='Os.c' Category='Code.Unknown' />", typeof(UnsupportedContainerItemCategoryMessage), nameof(Resources.ContainerImportStep_ImportFiles_FileImportFailed))]
        [InlineData("<File Path='Missing.c' Category='Code.Component' />", typeof(DataImportErrorMessage), nameof(Resources.ContainerImportStep_StartImportInternal_ContainerImportError))]
        [InlineData("<AdminData Name='Checksums'><Data Key='Os.c'>00</Data></AdminData>", typeof(DataImportErrorMessage), nameof(Resources.ContainerImportStep_ImportMetaData_ContainerOriginDeterminationError))]
        public void ContainerFaultsStopTheImport(string content, System.Type messageType, string resourceName)
        {
            using var host = new TestHost();
            // Os.c is written so that the first row fails only on its category; Missing.c is never
            // written.
            File.WriteAllText(Path.Combine(host.WorkingDirectory, "Os.c"), "void Os(void) {}");
            string catalog = Path.Combine(host.WorkingDirectory, "Faulty.ctlg");
            // The catalog is written in the same directory as Os.c.
            File.WriteAllText(catalog, "<Container Guid='' ShortName='Faulty' Creator='Test'>" + content + "</Container>");

            var exception = Assert.Throws<BuildDataImporterException>(() => host.Import(catalog));

            // The exception text must equal the resource string exactly, so any rewording of the
            // resource carries over to the test.
            Assert.Equal(Resources.ResourceManager.GetString(resourceName), exception.Message);
            Assert.Contains(host.Messages, message => message.GetType() == messageType);
        }

        [Fact]
        public void RepeatedDapSignalNamesArePrefixedWithTheirBlock()
        {
            // Two blocks each hold a signal named Value, so the plain signal name would clash; the
            // configurator is expected to prefix each with its block, giving First_Value and
            // Second_Value.
            IModuleConfigurationPool pool = PoolWithDap(("First", "Value", null, null), ("Second", "Value", null, null));
            var frame = new SimulationFrameModuleConfigurator(pool);
            // ImportVpuPortFromDataAccesses reads the Dap module from the pool.
            // UpdateConfigurationPermanently runs before Load so that the added ports can be read
            // back.
            frame.ImportVpuPortFromDataAccesses();
            frame.UpdateConfigurationPermanently();

            var ports = TestHost.Load<IDsSimFrame>(pool, "/torneTec_VEOS/DsSimFrame").DsSimFramePortDeclaration;
            Assert.Equal(new[] { "First_Value", "Second_Value" }, ports.Select(port => port.GetName()));
        }

        /// <summary>
        /// Rows: an init value with 2 entries against an array size of 3; an entry 'x' that is not
        /// a number; and a signal name starting with a digit, which is not a C identifier. Each
        /// must throw, with text starting with the given prefix.
        /// </summary>
        [Theory]
        [InlineData("Value", "1,2", 3L, typeof(DataAccessPointInitialValueInvalidArraySizeMessage), "The configured size of DAP signal")]
        [InlineData("Value", "1,x", 2L, typeof(InvalidDataAccessPointSignalInitValueMessage), "The default value 'x' of port instance 'Value' contains")]
        [InlineData("2Fast", "1", null, typeof(InvalidCIdentifierMessage), "Port list couldn't be updated")]
        public void FaultyDapSignalsStopTheImport(string signal, string initValue, long? arraySize, System.Type messageType, string text)
        {
            // The host is created here only to collect submitted messages; the configurator works
            // on the shared pool without any import order.
            using var host = new TestHost();
            IModuleConfigurationPool pool = PoolWithDap(("Block", signal, initValue, arraySize));

            var exception = Assert.Throws<BuildDataImporterException>(() => new SimulationFrameModuleConfigurator(pool).ImportVpuPortFromDataAccesses());

            Assert.StartsWith(text, exception.Message);
            Assert.Contains(host.Messages, message => message.GetType() == messageType);
        }

        /// <summary>
        /// The buffer size is the largest PDU length in bits, rounded up to whole bytes: 13 bits
        /// need 2 bytes, and 64 bits need exactly 8. The 1-bit Small PDU never decides the result.
        /// </summary>
        [Theory]
        [InlineData(13, 2)]
        [InlineData(64, 8)]
        public void PduBufferIsTheLargestPduInWholeBytes(long bits, long bytes)
        {
            IModuleConfigurationPool pool = TestHost.EmptyPool();
            // The EcuC module is built with the tools and appended to the pool under its path, the
            // same way PoolWithDap adds the Dap module.
            var ecuc = ModuleConfigurationTools.CreateNewModuleConfiguration<IEcuC>("/torneTec_Sim/EcuC", new ModuleManager());
            var pdus = ecuc.PduCollection.AddNew("Pdus");
            pdus.Pdu.AddNew("Small").PduLength = 1;
            pdus.Pdu.AddNew("Large").PduLength = bits;
            pool.AppendModuleConfiguration(ModuleConfigurationTools.ExportModule(ecuc as Module), "xml/autosar/epc/ecuc");

            var frame = new SimulationFrameModuleConfigurator(pool);
            frame.DetermineBusBackplaneSettings();
            frame.UpdateConfigurationPermanently();

            Assert.Equal(bytes, TestHost.Load<IDsSimFrame>(pool, "/torneTec_VEOS/DsSimFrame").DsSimFrameGeneral.DsSimFramePduBufferSize);
        }

        /// <summary>
        /// Resets the shared pool and adds one Dap module with one context and one group. Each
        /// tuple adds a new block holding one signal with the given init value and array size; null
        /// leaves them unset.
        /// </summary>
        private static IModuleConfigurationPool PoolWithDap(params (string Block, string Signal, string InitValue, long? ArraySize)[] signals)
        {
            IModuleConfigurationPool pool = TestHost.EmptyPool();
            var dap = ModuleConfigurationTools.CreateNewModuleConfiguration<IDap>("/torneTec_Sim/Dap", new ModuleManager());
            IDapGroup group = dap.DapContext.AddNew("Context").DapGroup.AddNew("Group");
            // Each tuple adds its own block, even when two tuples share a block name.
            foreach (var (block, signal, initValue, arraySize) in signals)
            {
                IDapSignal dapSignal = group.DapBlock.AddNew(block).DapSignal.AddNew(signal);
                dapSignal.DapInitValue = initValue;
                dapSignal.DapArraySize = arraySize;
            }

            // The module is exported and appended to the pool, which is where configurators read
            // it from; the in-memory dap object is not used after this.
            pool.AppendModuleConfiguration(ModuleConfigurationTools.ExportModule(dap as Module), "xml/autosar/epc/dap");
            return pool;
        }
    }
}
