// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): the severity of a tool message.

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// How serious a submitted message is. <see cref="Information" /> is another name of <see cref="Info" />.
    /// </summary>
    public enum Severity
    {
        None,
        Info,
        Information = Info,
        Advice,
        Warning,
        Error,
        InstallationError,
        InternalError
    }
}
