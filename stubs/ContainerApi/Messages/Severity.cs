// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): severity of a container message.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// Severity of a container message, in rising order.
    /// </summary>
    public enum Severity
    {
        None,
        Info,
        Advice,
        Warning,
        Error,
        InstallationError,
        InternalError
    }
}
