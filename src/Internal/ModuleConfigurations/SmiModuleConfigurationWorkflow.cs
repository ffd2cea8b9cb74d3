using System;
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;
using torneTec.Veos.Common.Libraries.SmiReader;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    /// <summary>
    /// Represents the <see cref="ModuleConfigurationWorkflowBase"/> for module configurations obtained from SMIs.
    /// </summary>
    internal class SmiModuleConfigurationWorkflow : ModuleConfigurationWorkflowBase
    {
        /// <summary>
        /// The default XCP service buffer size
        /// </summary>
        private const int DefaultXcpBufferSize = 5000;

        /// <summary>
        /// Contains the configuration dataset from the SMI parser.
        /// </summary>
        private readonly SmiParseInfo parserResult;

        /// <summary>
        /// Contains the configuration dataset from the SMI Handler.
        /// </summary>
        private readonly ISmiHandlerConfiguration handlerResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmiModuleConfigurationWorkflow"/> class.
        /// </summary>
        /// <param name="parserResult">The configuration obtained by the SMI parser.</param>
        /// <param name="handlerResult">The configuration obtained by the SMI Handler.</param>
        /// <returns>The newly created instance.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Exception is thrown if one of the provided arguments is null.
        /// </exception>
        public static IModuleConfigurationWorkflow CreateNew(SmiParseInfo parserResult, ISmiHandlerConfiguration handlerResult)
        {
            if (parserResult == null)
                throw new ArgumentNullException("parserResult");

            if (handlerResult == null)
                throw new ArgumentNullException("handlerResult");

            return new SmiModuleConfigurationWorkflow(parserResult, handlerResult);
        }


        private SmiModuleConfigurationWorkflow(SmiParseInfo parserResult, ISmiHandlerConfiguration handlerResult)
        {
            this.parserResult = parserResult;
            this.handlerResult = handlerResult;
        }

        /// <summary>
        /// Executes the configuration workflow.
        /// </summary>
        /// <param name="moduleConfigurations">A container containing all module configurations.</param>
        public override void Execute(IModuleConfigurationPool moduleConfigurations)
        {
            if (moduleConfigurations == null) return;

            // Smart feature managers are configured first; each later step builds its own
            // configurator, so every module is exported and stored before the next one is read.
            ConfigureSmartFeatureManagers(moduleConfigurations);

            ConfigureOperatingSystem(moduleConfigurations);

            // The XCP module is only configured when the measurement type is XCP; for other
            // measurement types no XCP service instances are appended here.
            if (handlerResult.DaqType == DaqType.Xcp)
                ConfigureXcpService(moduleConfigurations);

            ConfigureSimulatorAbstraction(moduleConfigurations);

            ConfigureSimulationFrame(moduleConfigurations);
        }

        /// <summary>
        /// Gets the direction to the provided vpu port direction.
        /// </summary>
        /// <param name="vpuPortDirection">The vpu port direction for the translation.</param>
        /// <returns>The translation of vpu port direction to an <see cref="EnumDsSimFramePortDirection"/>.</returns>
        private static EnumDsSimFramePortDirection GetDirectionForVpuPort(VpuPortDirection vpuPortDirection)
        {
            switch (vpuPortDirection)
            {
                case VpuPortDirection.Input:
                    return EnumDsSimFramePortDirection.In;
                case VpuPortDirection.Output:
                    return EnumDsSimFramePortDirection.Out;
                // Any direction other than input or output, including values added to the
                // enumeration later, maps to a bidirectional port.
                default:
                    return EnumDsSimFramePortDirection.InOut;
            }
        }

        /// <summary>
        /// Configures the simulation frame.
        /// </summary>
        /// <param name="moduleConfigurations">The collection of module configurations.</param>
        private void ConfigureSimulationFrame(IModuleConfigurationPool moduleConfigurations)
        {          
            SimulationFrameModuleConfigurator simulationFrameModule = new SimulationFrameModuleConfigurator(moduleConfigurations);

            // Backplane modules are determined before ports and lifecycle functions are appended.
            simulationFrameModule.DetermineBackplaneModules(); 

            foreach (ISmiHandlerVpuPort smiHandlerVpuPort in handlerResult.VpuPorts)
            {
                IDsSimFramePortDeclaration vpuPort = simulationFrameModule.AppendVpuPort(smiHandlerVpuPort.Name, GetDirectionForVpuPort(smiHandlerVpuPort.Direction), EnumDsSimFramePortCategory.Raw, smiHandlerVpuPort.InitValues);

                // The origin joins model name and port name with the resource splitter, so a port
                // "Speed" in model "Ctrl" becomes "Ctrl" + splitter + "Speed".
                vpuPort.DsSimFramePortOrigin = parserResult.ModelName + Properties.Resources.SimulationFrameModuleConfigurator_ItemLevelSplitter + smiHandlerVpuPort.Name;
                vpuPort.DsSimFramePortUnit = string.Empty;     // Currently all ports are integer based and have no units
                // Single throws when no parsed port matches the handler port name, or when more
                // than one does; names are compared ignoring case.
                vpuPort.DsSimFramePortDescription = parserResult.Ports.Single(item => string.Compare(item.Name, smiHandlerVpuPort.Name, StringComparison.InvariantCultureIgnoreCase) == 0).Description;
            }

            // Initialize functions run before initialization, start functions at initialization,
            // and terminate functions after shutdown.
            foreach (string function in parserResult.InitializeFunctions)
                simulationFrameModule.AppendCustomFunction(function, EnumDsSimFrameLifecyclephase.PreInitialize);

            foreach (string function in parserResult.StartFunctions)
                simulationFrameModule.AppendCustomFunction(function, EnumDsSimFrameLifecyclephase.Initialize);

            foreach (string function in parserResult.TerminateFunctions)
                simulationFrameModule.AppendCustomFunction(function, EnumDsSimFrameLifecyclephase.AfterShutdown);

            // Nothing appended above is stored until this export replaces the stored module
            // configuration.
            simulationFrameModule.UpdateConfigurationPermanently();
        }

        /// <summary>
        /// Configures the operating system module.
        /// </summary>
        /// <param name="moduleConfigurations">The collection of module configurations.</param>
        private void ConfigureOperatingSystem(IModuleConfigurationPool moduleConfigurations)
        {
            OperatingSystemModuleConfigurator operatingSystemModule = new OperatingSystemModuleConfigurator(moduleConfigurations);

            // The operating system configuration is initialized before any task is appended.
            operatingSystemModule.InitializeOperatingSystemConfiguration();

            // add tasks to model
            foreach (ISmiHandlerTask task in handlerResult.Tasks)
            {
                // Tasks are appended in the order the handler lists them.
                operatingSystemModule.AppendTask(task.Name, task.SampleTime, task.AutomaticStart);
            }

            operatingSystemModule.UpdateConfigurationPermanently();
        }

        /// <summary>
        /// Configures the simulator abstraction.
        /// </summary>
        /// <param name="moduleConfigurations">The collection of module configurations.</param>
        private void ConfigureSimulatorAbstraction(IModuleConfigurationPool moduleConfigurations)
        {
            var simulatorAbstraction = new SimulationAbstractionModuleConfigurator(moduleConfigurations);

            simulatorAbstraction.SetupDsOffSimDefaultSettings();

            simulatorAbstraction.UpdateConfigurationPermanently();
        }

        /// <summary>
        /// Evaluates whether a smart feature manager module configuration should be applied at all and applies
        /// the SMI data via the <see cref="SmartFeatureManagerModuleConfigurator"/>.
        /// </summary>
        /// <param name="moduleConfigurations">A container containing all module configurations.</param>
        private void ConfigureSmartFeatureManagers(IModuleConfigurationPool moduleConfigurations)
        {
            bool autoTraceEnabled = handlerResult.DaqType == DaqType.AutoTrace;

            // A feature manager configuration is only written when memory diagnostics, runtime
            // tracing or automatic tracing is in use; otherwise any stored configuration stays
            // untouched.
            bool requiresSfmConfiguration = (parserResult.EnableMd || parserResult.EnableRtt) || autoTraceEnabled;

            if (requiresSfmConfiguration)
            {
                SmartFeatureManagerModuleConfigurator smartFeatureManagerModule = new SmartFeatureManagerModuleConfigurator(moduleConfigurations);

                smartFeatureManagerModule.ApplyConfiguration(parserResult.EnableRtt, autoTraceEnabled, parserResult.EnableMd);

                smartFeatureManagerModule.UpdateConfigurationPermanently();
            }
        }

        /// <summary>
        /// Evaluates whether a DsXcp module configuration should be applied at all and evaluates
        /// the SMI data for storage aggregation scope via the <see cref="XcpModuleConfigurator"/>.
        /// </summary>
        /// <param name="moduleConfigurations">A container containing all module configurations.</param>
        private void ConfigureXcpService(IModuleConfigurationPool moduleConfigurations)
        {
            XcpModuleConfigurator xcpModule = new XcpModuleConfigurator(moduleConfigurations);

            xcpModule.ApplyDefaultConfiguration();

            // Both parsed XCP ports get a service instance with the same default buffer size of
            // 5000.
            xcpModule.AppendServiceInstance(DefaultXcpBufferSize, parserResult.XcpPort1);
            xcpModule.AppendServiceInstance(DefaultXcpBufferSize, parserResult.XcpPort2);
            // Event channels and measurement rasters are determined only after both service
            // instances exist.
            xcpModule.DetermineEventChannelsAndMeasurementRasters();
            xcpModule.UpdateConfigurationPermanently();
        }
    }
}
