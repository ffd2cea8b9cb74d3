/*
 * Declares the module interface bound to /torneTec_Sim/Sab; its state management container holds
 * an autostart flag and string settings for a startup and a shutdown function.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;

    [DefinitionRef("/torneTec_Sim/Sab")]
    public interface ISab : IModule
    {
        ISabStateManagement SabStateManagement { get; }
    }

    public interface ISabStateManagement : IModuleContainer
    {
        bool SabAutostart { get; set; }
        string SabShutdownFunction { get; set; }
        string SabStartupFunction { get; set; }
    }
}
