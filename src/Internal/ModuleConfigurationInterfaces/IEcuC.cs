/*
 * Declares the module interface bound to /torneTec_Sim/EcuC: a list of Pdu collection containers,
 * each holding a list of Pdu containers with a settable length.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;

    [DefinitionRef("/torneTec_Sim/EcuC")]
    public interface IEcuC : IModule
    {
        IContainers<IPduCollection> PduCollection { get; }
    }

    public interface IPdu : IModuleContainer
    {
        long PduLength { get; set; }
    }

    public interface IPduCollection : IModuleContainer
    {
        IContainers<IPdu> Pdu { get; }
    }
}
