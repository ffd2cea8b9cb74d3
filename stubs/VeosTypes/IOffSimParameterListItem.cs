// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): one parameter of a tool message.

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// A message parameter: its value and what kind of link it is (empty for a plain value).
    /// </summary>
    public interface IOffSimParameterListItem
    {
        string Value { get; }

        string LinkInfo { get; }
    }
}
