using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    /// <summary>
    /// Handles the creation and modification of <see cref="ISab"/> configurations.
    /// </summary>
    internal class SimulationAbstractionModuleConfigurator : ModuleConfiguratorBase<ISab>
    {
        // Default name of the Provide Autostart simulation state control function.
        private const string DefaultStartupFunctionName = "Osim_StartVpu";

        /// <inheritdoc />
        public override string DefinitionReference
        {
            get { return ModuleConfigurationTools.SimulatorAbstractionDefinitionReference; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationAbstractionModuleConfigurator"/> class.
        /// </summary>
        /// <param name="moduleConfigurations">The module configuration pool; may not be null.</param>
        public SimulationAbstractionModuleConfigurator(IModuleConfigurationPool moduleConfigurations)
            : base(moduleConfigurations)
        {
        }

        /// <summary>
        /// Sets up the default settings for the non VEOS-based use cases.
        /// </summary>
        public void SetupDsOffSimDefaultSettings()
        {
            ISab sabModuleConfiguration = ModuleConfiguration;
            // Autostart and the startup function are set together so that the startup function is
            // what runs when the simulation starts.
            sabModuleConfiguration.SabStateManagement.SabAutostart = true;
            // Always overwrites any startup function already configured.
            sabModuleConfiguration.SabStateManagement.SabStartupFunction = DefaultStartupFunctionName;
        }
    }
}
