/*
 * Describes the simulation frame module as one general container plus a collection of port
 * declarations. The general container nests one set of basic software switches, collections of
 * custom function groups and PIL simulation entries, and buffer and service settings. Each port
 * declaration carries a category, direction, index, origin, unit and a type settings container.
 * That container holds a scalar-or-vector choice together with a collection for each shape.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;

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
    /// The members are numbered 0 to 4 in order, so b115200 is 4; the rate itself appears only in
    /// the member name, not in the underlying value.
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

    [Description("Sets the type of the port depending on its data type")]
    public enum EnumDsSimFramePortTypeSettings
    {
        DsSimFramePortTypeScalar,
        DsSimFramePortTypeVector
    }

    [DefinitionRef("/torneTec_VEOS/DsSimFrame")]
    public interface IDsSimFrame : IModule
    {
        IDsSimFrameGeneral DsSimFrameGeneral { get; }
        IContainers<IDsSimFramePortDeclaration> DsSimFramePortDeclaration { get; }
    }

    /// <summary>
    /// There is one boolean per basic software part, and among the names are CanIf, Dap, IdBusIf,
    /// Os and Xcp, matching module interfaces declared in this namespace.
    /// </summary>
    public interface IDsSimFrameBasicSoftwareConfiguration : IModuleContainer
    {
        bool DsSimFrameCanIfAvailable { get; set; }
        bool DsSimFrameDapAvailable { get; set; }
        bool DsSimFrameIdBusIfAvailable { get; set; }
        bool DsSimFrameOsAvailable { get; set; }
        bool DsSimFrameSabAvailable { get; set; }
        bool DsSimFrameSFMCAvailable { get; set; }
        bool DsSimFrameXcpAvailable { get; set; }
    }

    public interface IDsSimFrameCustomFunction : IModuleContainer
    {
        string DsSimFrameFunctionName { get; set; }
        EnumDsSimFrameLifecyclephase DsSimFrameLifecyclephase { get; set; }
    }

    public interface IDsSimFrameCustomFunctions : IModuleContainer
    {
        IContainers<IDsSimFrameCustomFunction> DsSimFrameCustomFunction { get; }
    }

    public interface IDsSimFrameGeneral : IModuleContainer
    {
        IDsSimFrameBasicSoftwareConfiguration DsSimFrameBasicSoftwareConfiguration { get; }
        IContainers<IDsSimFrameCustomFunctions> DsSimFrameCustomFunctions { get; }
        bool DsSimFrameDebugServiceEnabled { get; set; }
        /// <summary>
        /// The message buffer size is a plain long and always holds a value, while the PDU buffer
        /// size is nullable and may be left unset.
        /// </summary>
        long DsSimFrameMessageBufferSize { get; set; }
        bool DsSimFrameMessageServiceEnabled { get; set; }
        long? DsSimFramePduBufferSize { get; set; }
        IContainers<IDsSimFramePilSimulation> DsSimFramePilSimulation { get; }
    }

    public interface IDsSimFramePilSimulation : IModuleContainer
    {
        EnumDsSimFramePilSerialBaudRate DsSimFramePilSerialBaudRate { get; set; }
        long DsSimFramePilSerialPortId { get; set; }
        string DsSimFramePilTargetBoard { get; set; }
    }

    public interface IDsSimFramePortDeclaration : IModuleContainer
    {
        EnumDsSimFramePortCategory DsSimFramePortCategory { get; set; }
        string DsSimFramePortDescription { get; set; }
        EnumDsSimFramePortDirection DsSimFramePortDirection { get; set; }
        long DsSimFramePortIndex { get; set; }
        string DsSimFramePortOrigin { get; set; }
        string DsSimFramePortOriginRef { get; set; }
        IDsSimFramePortTypeSettings DsSimFramePortTypeSettings { get; }
        string DsSimFramePortUnit { get; set; }
    }

    public interface IDsSimFramePortTypeScalar : IModuleContainer
    {
        double DsSimFramePortTypeScalarInitialValue { get; set; }
    }

    public interface IDsSimFramePortTypeSettings : IModuleContainer
    {
        /// <summary>
        /// The two enum members share their names with the scalar and vector container collections
        /// below, but the interface itself does not tie the choice to which collection is filled.
        /// </summary>
        EnumDsSimFramePortTypeSettings ChoiceDsSimFramePortTypeSettings { get; set; }
        IContainers<IDsSimFramePortTypeScalar> DsSimFramePortTypeScalar { get; }
        IContainers<IDsSimFramePortTypeVector> DsSimFramePortTypeVector { get; }
    }

    public interface IDsSimFramePortTypeVector : IModuleContainer
    {
        long? DsSimFramePortTypeVectorArraySize { get; set; }
        /// <summary>
        /// This is a multi-valued parameter, so a vector port can list several initial values; the
        /// array size above is nullable and is not linked to this count by the interface.
        /// </summary>
        IParameters<double> DsSimFramePortTypeVectorInitialValue { get; }
    }
}
