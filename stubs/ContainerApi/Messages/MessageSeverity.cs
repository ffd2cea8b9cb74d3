// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): the severities as constants for comparisons.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// The <see cref="Severity"/> values as constants, so callers can write <c>severity &gt; MessageSeverity.Warning</c>.
    /// </summary>
    public static class MessageSeverity
    {
        public const Severity None = Severity.None;
        public const Severity Info = Severity.Info;
        public const Severity Advice = Severity.Advice;
        public const Severity Warning = Severity.Warning;
        public const Severity Error = Severity.Error;
        public const Severity InstallationError = Severity.InstallationError;
        public const Severity InternalError = Severity.InternalError;
    }
}
