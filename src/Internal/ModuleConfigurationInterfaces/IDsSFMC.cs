/*
 * Declares the module interface bound to definition reference /torneTec_VEOS/DsSFMC; its single
 * general container exposes three boolean switches that can be read and set.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;

    [DefinitionRef("/torneTec_VEOS/DsSFMC")]
    public interface IDsSFMC : IModule
    {
        IDsSFMCGeneral DsSFMCGeneral { get; }
    }

    public interface IDsSFMCGeneral : IModuleContainer
    {
        bool DsSFMCDataAcquisition { get; set; }
        bool DsSFMCMotionServiceSupport { get; set; }
        bool DsSFMCRealTimeTestingSupport { get; set; }
    }
}
