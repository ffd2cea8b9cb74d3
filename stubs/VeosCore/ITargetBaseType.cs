// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): a base type of a target simulation configuration.

using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// A base data type of a target and its byte order.
    /// </summary>
    public interface ITargetBaseType
    {
        string Name { get; }

        ByteOrder ByteOrder { get; }
    }
}
