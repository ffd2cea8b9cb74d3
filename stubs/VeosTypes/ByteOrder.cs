// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): the byte order of a target base type.

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// Byte order of a base type on a target.
    /// </summary>
    public enum ByteOrder
    {
        ByteOrderNotApplicable,
        LittleEndian,
        LittleEndianSwapped,
        BigEndian,
        BigEndianSwapped
    }
}
