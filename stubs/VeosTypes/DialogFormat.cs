// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): how a tool message is to be shown.

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// The way a message is presented to the user.
    /// </summary>
    public enum DialogFormat
    {
        Default,
        OffLine,
        Archiving,
        Output,
        CalibrationErrorCode,
        CalibrationInformation,
        CalibrationWarning,
        EsdError,
        PythonException,
        ObservableError,
        PythonMessage
    }
}
