/*
 * Models the data access point configuration as a four-level tree. A module holds contexts, and
 * each context has a kind and a set of groups. Groups hold blocks, and blocks hold signals
 * carrying the access method, an optional array size, an initial value and a unit. Every level
 * below the module is an IContainers<T> collection, so each level can have any number of children.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;

    [Description("Describes the data flow direction and the signature of the access function, e.g. 'ReadByReference' or 'WriteByReference'.")]
    public enum EnumDapAccessMethod
    {
        ReadByReference,
        WriteByReference
    }

    [Description("Base type of the accessed value (boolean, uint8/16/32, sint8/16/32, float32/64). Fixed-point signals are converted to float64.")]
    public enum EnumDapBaseType
    {
        boolean,
        uint8,
        uint16,
        uint32,
        sint8,
        sint16,
        sint32,
        float32,
        float64
    }

    [Description("Describes the type of context where the data access points are used, e.g. 'IoPoints', 'TestPoints', or 'RawDataAccessPoints'.")]
    public enum EnumDapContextKind
    {
        IoPoints,
        TestPoints,
        RawDataAccessPoints
    }

    [DefinitionRef("/torneTec_Sim/Dap")]
    public interface IDap : IModule
    {
        IContainers<IDapContext> DapContext { get; }
    }

    public interface IDapBlock : IModuleContainer
    {
        IContainers<IDapSignal> DapSignal { get; }
    }

    public interface IDapContext : IModuleContainer
    {
        EnumDapContextKind DapContextKind { get; set; }
        IContainers<IDapGroup> DapGroup { get; }
    }

    public interface IDapGroup : IModuleContainer
    {
        IContainers<IDapBlock> DapBlock { get; }
    }

    public interface IDapSignal : IModuleContainer
    {
        EnumDapAccessMethod DapAccessMethod { get; set; }
        /// <summary>
        /// The array size is nullable, so a signal can omit it; the initial value is plain text
        /// rather than a typed number.
        /// </summary>
        long? DapArraySize { get; set; }
        string DapInitValue { get; set; }
        string DapUnit { get; set; }
    }
}
