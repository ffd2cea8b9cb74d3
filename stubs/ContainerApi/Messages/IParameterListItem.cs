// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): one parameter of a container message.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// One parameter of a container message: its text and an optional link (empty when none).
    /// </summary>
    public interface IParameterListItem
    {
        string Value { get; }

        string LinkInfo { get; }
    }
}
