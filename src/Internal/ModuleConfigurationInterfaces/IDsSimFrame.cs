namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;

    /// <summary>
    /// Despite the description, these members are lifecycle phases, listed in the order they run.
    /// </summary>
    [Description("Baud rate of the serial port which is connected to the target board.")]
    public enum EnumDsSimFrameLifecyclephase
    {
        PreInitialize,
        Initialize,
        AfterStartup,
        BeforeShutdown,
        AfterShutdown
    }

    /// <summary>
    /// Values are bits per second, prefixed with b because an identifier cannot start with a digit.
    /// </summary>
    [Description("Baud rate of the serial port which is connected to the target board.")]
    public enum EnumDsSimFramePilSerialBaudRate
    {
        b9600,
        b19200,
        b38400,
        b57600,
        b115200
    }

    /// <summary>
    /// The categories line up with the data access contexts IoPoints, RawDataAccessPoints and
    /// TestPoints.
    /// </summary>
    [Description("Category of the VPU port")]
    public enum EnumDsSimFramePortCategory
    {
        IO,
        Raw,
        Testing
    }

    [Description("Direction of the VPU port")]
    public enum EnumDsSimFramePortDirection
    {
        In,
        InOut,
        Out
    }

    /// <summary>
    /// Vector ports carry arrays and scalar ports carry single values.
    /// </summary>
    [Description("Sets the type of the port depending on its data type")]
    public enum EnumDsSimFramePortTypeSettings
    {
        DsSimFramePortTypeScalar,
        DsSimFramePortTypeVector
    }
}
