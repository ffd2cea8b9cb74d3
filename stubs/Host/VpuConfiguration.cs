// Stand-in for the host program's own data classes (torneTec.Veos.Host): the settings of a VPU.

using torneTec.Veos.Common.Libraries.BuilderTypes.Build;

namespace torneTec.Veos.Host
{
    /// <summary>
    /// The settings of a VPU for one target simulation module. Both XCP service instances start
    /// disabled (never null), the message buffer holds 64 messages, and there is no serial link.
    /// </summary>
    public class VpuConfiguration : IVpuConfiguration
    {
        public VpuConfiguration(string tsmIdentifier)
        {
            this.TargetSimulationModuleIdentifier = tsmIdentifier;
        }

        public string TargetSimulationModuleIdentifier { get; set; }

        public IXcpServiceInstanceConfiguration InternalXcpServiceInstance { get; set; } = new XcpServiceInstanceConfiguration();

        public IXcpServiceInstanceConfiguration ExternalXcpServiceInstance { get; set; } = new XcpServiceInstanceConfiguration();

        public bool XcpStimulationEnabled { get; set; }

        public bool EnableDebugMessages { get; set; }

        public bool EnableMessageService { get; set; }

        public byte MessageBufferSize { get; set; } = 64;

        public string TargetBoardName { get; set; }

        public PilCommunicationBaudRate? SerialCommunicationBaudRate { get; set; }

        public byte? SerialCommunicationPortId { get; set; }
    }
}
