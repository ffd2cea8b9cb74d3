// Stand-in for the host program's own data classes (torneTec.Veos.Host): the settings of one XCP service instance.

using torneTec.Veos.Common.Libraries.BuilderTypes.Build;

namespace torneTec.Veos.Host
{
    /// <summary>
    /// One XCP service instance; disabled by default, with a DAQ buffer of 5000 and TCP port 30000.
    /// </summary>
    public class XcpServiceInstanceConfiguration : IXcpServiceInstanceConfiguration
    {
        public bool Enabled { get; set; }

        public ushort BufferSize { get; set; } = 5000;

        public ushort TcpPort { get; set; } = 30000;
    }
}
