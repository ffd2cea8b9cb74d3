// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): the severities as constants for comparisons.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// The <see cref="Severity"/> values as constants, so callers can write <c>severity &gt; MessageSeverity.Warning</c>.
    /// </summary>
    public static class MessageSeverity
    {
        public const Severity Warning = Severity.Warning;
    }
}
