/*
 * Applies VPU settings to a pool of module configurations by updating the XCP service module, only
 * when the pool already holds one, and then the simulation frame module's message and target
 * platform settings. CreateNew rejects a null configuration, and Execute does nothing when the
 * pool is null. Each configurator loads its module from the pool, or creates a new one, in its
 * constructor. Its changes reach the pool only through UpdateConfigurationPermanently, so that
 * call closes each step.
 */
using System;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal class VpuSettingsModuleConfigurationWorkflow : ModuleConfigurationWorkflowBase
    {
        private readonly IVpuConfiguration configuration;

        public static IModuleConfigurationWorkflow CreateNew(IVpuConfiguration configuration)
        {
            if (configuration == null) 
                throw new ArgumentNullException("configuration");

            return new VpuSettingsModuleConfigurationWorkflow(configuration);
        }

        private VpuSettingsModuleConfigurationWorkflow(IVpuConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public override void Execute(IModuleConfigurationPool moduleConfigurations)
        {
            if (configuration == null)
                return;

            if (moduleConfigurations == null)
                return;
            
            ConfigureXcpService(moduleConfigurations);

            ConfigureSimulationFrame(moduleConfigurations);
        }

        /// <summary>
        /// Returns early because the XcpModuleConfigurator constructor would otherwise create a
        /// fresh XCP module, and UpdateConfigurationPermanently would then add it to a pool that
        /// had none.
        /// </summary>
        private void ConfigureXcpService(IModuleConfigurationPool moduleConfigurations)
        {
            // do nothing if module instance isn't contained
            if (moduleConfigurations.GetModuleConfigurationForDefinitionReference(ModuleConfigurationTools.XcpDefinitionReference) == null)
                return;
            
            XcpModuleConfigurator xcpModule = new XcpModuleConfigurator(moduleConfigurations);

            // The byte order is taken from the Platform value of the base workflow.
            xcpModule.UpdateByteOrder(Platform);

            var xcpConfiguration = configuration.InternalXcpServiceInstance;

            // The internal instance is appended before the external one, and each is appended only
            // when present and enabled; with both disabled, only the byte order and the
            // stimulation flag change.
            if (xcpConfiguration != null && xcpConfiguration.Enabled)
                xcpModule.AppendServiceInstance(xcpConfiguration.BufferSize, xcpConfiguration.TcpPort);

            xcpConfiguration = configuration.ExternalXcpServiceInstance;

            if ((xcpConfiguration != null) && (xcpConfiguration.Enabled))
                xcpModule.AppendServiceInstance(xcpConfiguration.BufferSize, xcpConfiguration.TcpPort);

            xcpModule.SetStimulationFeature(configuration.XcpStimulationEnabled);

            xcpModule.UpdateConfigurationPermanently();
        }

        /// <summary>
        /// Unlike the XCP step, this runs without checking the pool, so a missing simulation frame
        /// module is created and appended.
        /// </summary>
        private void ConfigureSimulationFrame(IModuleConfigurationPool moduleConfigurations)
        {
            SimulationFrameModuleConfigurator simulationFrame = new SimulationFrameModuleConfigurator(moduleConfigurations);

            simulationFrame.SetupMessageSettings(configuration.EnableDebugMessages, configuration.EnableMessageService, configuration.MessageBufferSize);
            // Target platform settings change only when a baud rate is set; a missing serial port
            // id falls back to 1.
            if (configuration.SerialCommunicationBaudRate != null)
                simulationFrame.UpdateTargetPlatformSettings(configuration.TargetBoardName, GetTargetBaudRate(configuration.SerialCommunicationBaudRate.Value), configuration.SerialCommunicationPortId.HasValue ? configuration.SerialCommunicationPortId.Value : (byte)1);

            simulationFrame.UpdateConfigurationPermanently();
        }

        private EnumDsSimFramePilSerialBaudRate GetTargetBaudRate(PilCommunicationBaudRate value)
        {
            // Any PilCommunicationBaudRate value without a case below keeps this 9600 default, the
            // same result as Rate9600.
            EnumDsSimFramePilSerialBaudRate returnValue = EnumDsSimFramePilSerialBaudRate.b9600;

            switch (value)
            {
                case PilCommunicationBaudRate.Rate9600:
                    returnValue = EnumDsSimFramePilSerialBaudRate.b9600;
                    break;
                case PilCommunicationBaudRate.Rate19200:
                    returnValue = EnumDsSimFramePilSerialBaudRate.b19200;
                    break;
                case PilCommunicationBaudRate.Rate38400:
                    returnValue = EnumDsSimFramePilSerialBaudRate.b38400;
                    break;
                case PilCommunicationBaudRate.Rate57600:
                    returnValue = EnumDsSimFramePilSerialBaudRate.b57600;
                    break;
                case PilCommunicationBaudRate.Rate115200:
                    returnValue = EnumDsSimFramePilSerialBaudRate.b115200;
                    break;
            }

            return returnValue;
        }
    }
}
