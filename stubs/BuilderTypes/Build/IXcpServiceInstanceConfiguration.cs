// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build): the settings of one XCP service instance of a VPU.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build
{
    /// <summary>
    /// One XCP service instance: whether it is on, its DAQ buffer size and its TCP port.
    /// </summary>
    public interface IXcpServiceInstanceConfiguration
    {
        bool Enabled { get; }

        ushort BufferSize { get; }

        ushort TcpPort { get; }
    }
}
