// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices.Messages): the message types the library reports problems with.
using System.Collections.Generic;

namespace torneTec.CmnEcuConfigBaseServices.Messages
{
    public enum Severity
    {
        None,
        Info,
        Advice,
        Warning,
        Error,
        InstallationError,
        InternalError,
        FatalError,
        MultipleLineMessage
    }

    public enum DialogFormat
    {
        Default,
        OffLine,
        CalibrationErrorCode,
        CalibrationInformation,
        CalibrationWarning,
        EsdError,
        PythonException,
        ObservableError,
        PythonMessage
    }

    /// <summary>
    /// One parameter of a message: its text and an optional link (file, folder or element path).
    /// </summary>
    public interface IParameterListItem
    {
        string Value { get; }

        string LinkInfo { get; }
    }

    /// <summary>
    /// A message of the library; the receiver builds the text from module, numbers, code and parameters.
    /// </summary>
    public interface IMessage
    {
        Severity Severity { get; }

        DialogFormat DialogFormat { get; }

        int MessageCode { get; }

        int MainModuleNumber { get; }

        int SubModuleNumber { get; }

        string ModuleName { get; }

        IEnumerable<IParameterListItem> Parameters { get; }
    }
}
