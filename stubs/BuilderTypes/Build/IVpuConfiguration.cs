// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build): the settings of a VPU (virtual processing unit).

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build
{
    /// <summary>
    /// The settings of a VPU: its target simulation module, XCP services, message service and
    /// serial link.
    /// </summary>
    public interface IVpuConfiguration
    {
        string TargetSimulationModuleIdentifier { get; }

        IXcpServiceInstanceConfiguration InternalXcpServiceInstance { get; }

        IXcpServiceInstanceConfiguration ExternalXcpServiceInstance { get; }

        bool XcpStimulationEnabled { get; }

        bool EnableDebugMessages { get; }

        bool EnableMessageService { get; }

        byte MessageBufferSize { get; }

        string TargetBoardName { get; }

        PilCommunicationBaudRate? SerialCommunicationBaudRate { get; }

        byte? SerialCommunicationPortId { get; }
    }
}
