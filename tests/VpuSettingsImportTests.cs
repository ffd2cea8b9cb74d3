/*
 * Tests that importing a VPU configuration shapes the exported build data. Each test builds an
 * import order on a disposable TestHost, feeds it a VpuConfiguration, runs PerformImport, then
 * reads back the target platform, the DsXCP and DsSimFrame modules or the host's collected
 * messages. The last test instead runs the settings workflow straight against an empty pool.
 */
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
using torneTec.Veos.Host;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class VpuSettingsImportTests
    {
        /// <summary>
        /// The module sources shared by the first two tests; the third test leaves out DsXCP.arxml.
        /// </summary>
        private static readonly string[] Configurations = { "Os.arxml", "Sab.arxml", "DsSimFrame.epc", "DsXCP.arxml" };

        [Fact]
        public void VpuConfigurationSetsPlatformXcpAndSimulationFrame()
        {
            using var host = new TestHost();
            // The cast to object makes ToArray yield an object array, the same kind of arguments
            // the third test passes to NewOrder one by one.
            IImportOrder order = host.NewOrder(Configurations.Select(file => (object)TestHost.Data("Ecu", file)).ToArray());
            order.ImportVpuConfiguration(new VpuConfiguration("PPC_GHS_2019")
            {
                InternalXcpServiceInstance = new XcpServiceInstanceConfiguration { Enabled = true, BufferSize = 4000, TcpPort = 32000 },
                ExternalXcpServiceInstance = new XcpServiceInstanceConfiguration { Enabled = true, BufferSize = 6000, TcpPort = 33000 },
                XcpStimulationEnabled = true,
                EnableDebugMessages = true,
                EnableMessageService = true,
                MessageBufferSize = 32,
                TargetBoardName = "PilBoard",
                SerialCommunicationBaudRate = PilCommunicationBaudRate.Rate57600,
            });

            // The TSM name given at construction is expected to set the compiler, version and
            // controller as well, checked as one tuple below.
            ITargetPlatform platform = order.PerformImport().DesiredTargetPlatform;

            Assert.Equal(("PPC_GHS_2019", "GHS", "2019.1", "PPC750"), (platform.PlatformTsmName, platform.Compiler, platform.Version, platform.ControllerName));
            IDsXCP xcp = host.Exported<IDsXCP>("/torneTec_VEOS/DsXCP");
            Assert.Equal(EnumDsXCPByteOrder.Motorola, xcp.DsXCPConfig.DsXCPByteOrder);
            Assert.True(xcp.DsXCPConfig.DsXCPResource.DsXCPResourceSupportedStimulation);
            // Assert.Equal on sequences checks order too, so the internal instance must come out
            // before the external one.
            Assert.Equal(new[] { (4000L, 32000L), (6000L, 33000L) },
                xcp.DsXcpServiceInstance.Select(instance => (instance.DsXCPServiceInstanceDaqBufferSize, instance.DsXCPTransportLayerPort)));
            IDsSimFrameGeneral general = host.Exported<IDsSimFrame>("/torneTec_VEOS/DsSimFrame").DsSimFrameGeneral;
            Assert.Equal((true, true, 32L), (general.DsSimFrameDebugServiceEnabled, general.DsSimFrameMessageServiceEnabled, general.DsSimFrameMessageBufferSize));
            IDsSimFramePilSimulation pil = general.DsSimFramePilSimulation.Single();
            // The first test sets no serial port id, so 1 here is the value expected when none is
            // given.
            Assert.Equal(("PilPlatform", "PilBoard", 1L, EnumDsSimFramePilSerialBaudRate.b57600),
                (pil.GetName(), pil.DsSimFramePilTargetBoard, pil.DsSimFramePilSerialPortId, pil.DsSimFramePilSerialBaudRate));
        }

        /// <summary>
        /// A null failure type means the import must succeed; otherwise it must throw, and its
        /// message must come from the named message type.
        /// </summary>
        [Theory]
        [InlineData("HostPC_GCC_12", null)]
        [InlineData("DualEndian_GCC_10", typeof(TargetPlatformInvalidMessage))]
        [InlineData("Unknown", typeof(TargetPlatformNotSetMessage))]
        public void XcpByteOrderNeedsAKnownTsmWithOneByteOrder(string tsmName, System.Type failure)
        {
            using var host = new TestHost();
            IImportOrder order = host.NewOrder(Configurations.Select(file => (object)TestHost.Data("Ecu", file)).ToArray());
            order.ImportVpuConfiguration(new VpuConfiguration(tsmName));

            if (failure == null)
            {
                order.PerformImport();
                // A host PC TSM is expected to give Intel byte order, while the PPC TSM in the
                // first test gives Motorola.
                Assert.Equal(EnumDsXCPByteOrder.Intel, host.Exported<IDsXCP>("/torneTec_VEOS/DsXCP").DsXCPConfig.DsXCPByteOrder);
                return;
            }

            var exception = Assert.Throws<BuildDataImporterException>(() => order.PerformImport());
            // Single demands exactly one collected message of the expected type and fails on none
            // or several, so this also checks that the error is reported only once.
            Assert.Equal(host.Messages.Single(message => message.GetType() == failure).MessageText, exception.Message);
        }

        [Fact]
        public void UnknownTsmLeavesThePlatformAsItWas()
        {
            using var host = new TestHost();
            // Without DsXCP.arxml, an unknown TSM gives only a warning, while the theory above
            // expects the same name to make the import throw.
            IImportOrder order = host.NewOrder(TestHost.Data("Ecu", "Os.arxml"), TestHost.Data("Ecu", "Sab.arxml"), TestHost.Data("Ecu", "DsSimFrame.epc"));
            order.ImportVpuConfiguration(new VpuConfiguration("Unknown"));

            ITargetPlatform platform = order.PerformImport().DesiredTargetPlatform;

            // HostPC with no TSM name is the platform the import keeps when the TSM is not
            // recognised.
            Assert.Equal(("HostPC", null), (platform.ControllerName, platform.PlatformTsmName));
            Assert.Contains(host.Messages, message => message is UnsupportedTsmMessage);
        }

        [Theory]
        [InlineData(PilCommunicationBaudRate.Rate9600, EnumDsSimFramePilSerialBaudRate.b9600)]
        [InlineData(PilCommunicationBaudRate.Rate19200, EnumDsSimFramePilSerialBaudRate.b19200)]
        [InlineData(PilCommunicationBaudRate.Rate38400, EnumDsSimFramePilSerialBaudRate.b38400)]
        [InlineData(PilCommunicationBaudRate.Rate115200, EnumDsSimFramePilSerialBaudRate.b115200)]
        public void BaudRateMapsOntoTheSimulationFrame(PilCommunicationBaudRate rate, EnumDsSimFramePilSerialBaudRate expected)
        {
            IModuleConfigurationPool pool = TestHost.EmptyPool();

            // The workflow is run without an import order; port id 3 must arrive as the long 3
            // beside the mapped baud rate.
            VpuSettingsModuleConfigurationWorkflow.CreateNew(new VpuConfiguration("PPC_GHS_2019") { SerialCommunicationBaudRate = rate, SerialCommunicationPortId = 3 }).Execute(pool);

            var pil = TestHost.Load<IDsSimFrame>(pool, "/torneTec_VEOS/DsSimFrame").DsSimFrameGeneral.DsSimFramePilSimulation.Single();
            Assert.Equal((expected, 3L), (pil.DsSimFramePilSerialBaudRate, pil.DsSimFramePilSerialPortId));
        }
    }
}
