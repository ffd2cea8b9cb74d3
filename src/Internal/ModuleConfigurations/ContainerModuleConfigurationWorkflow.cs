/*
 * Runs a fixed sequence of module configurators against one pool: the XCP service first, then the
 * simulation frame, then the operating system. Each configurator is built fresh on the pool, runs
 * its own steps in the order shown and finishes with UpdateConfigurationPermanently. No state is
 * kept between Execute calls.
 */
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal class ContainerModuleConfigurationWorkflow : ModuleConfigurationWorkflowBase
    {
        public static IModuleConfigurationWorkflow CreateNew()
        {
            return new ContainerModuleConfigurationWorkflow();
        }

        private ContainerModuleConfigurationWorkflow()
        {
        }

        /// <summary>
        /// The sequence runs unconditionally; unlike the make package workflow, a null pool is
        /// handed straight to the configurators.
        /// </summary>
        public override void Execute(IModuleConfigurationPool moduleConfigurations)
        {
            this.ConfigureXcpService(moduleConfigurations);
            this.ConfigureSimulationFrame(moduleConfigurations);
            this.ConfigureOperatingSystem(moduleConfigurations);
        }

        private void ConfigureOperatingSystem(IModuleConfigurationPool moduleConfigurations)
        {
            var operatingSystemConfigurator = new OperatingSystemModuleConfigurator(moduleConfigurations);
            // The operating system configurator reads the SAB configuration before its result is
            // committed.
            operatingSystemConfigurator.InitializeFromSabConfiguration();
            operatingSystemConfigurator.UpdateConfigurationPermanently();
        }

        private void ConfigureSimulationFrame(IModuleConfigurationPool moduleConfigurations)
        {
            var simulationFrameConfigurator = new SimulationFrameModuleConfigurator(moduleConfigurations);
            simulationFrameConfigurator.DetermineBusBackplaneSettings();
            simulationFrameConfigurator.DetermineBackplaneModules();
            simulationFrameConfigurator.ImportVpuPortFromDataAccesses();
            simulationFrameConfigurator.UpdateConfigurationPermanently();
        }

        private void ConfigureXcpService(IModuleConfigurationPool moduleConfigurations)
        {
            var xcpConfigurator = new XcpModuleConfigurator(moduleConfigurations);
            xcpConfigurator.ApplyDefaultConfiguration();
            // Defaults are applied before event channels and measurement rasters are determined,
            // and the result is committed last.
            xcpConfigurator.DetermineEventChannelsAndMeasurementRasters();
            xcpConfigurator.UpdateConfigurationPermanently();
        }
    }
}
