// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): how a container message wants to be shown.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// The form in which a container message is shown.
    /// </summary>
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
}
