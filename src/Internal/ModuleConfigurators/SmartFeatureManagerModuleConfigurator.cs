namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
    using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;

    /// <summary>
    /// The module configurator for the SmartFeatureManager module.
    /// </summary>
    internal sealed class SmartFeatureManagerModuleConfigurator : ModuleConfiguratorBase<IDsSFMC>
    {
        #region Constructor (1x)

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartFeatureManagerModuleConfigurator"/> class.
        /// </summary>
        /// <param name="moduleConfigurations">
        /// The required module configurators are stored in this collection.
        /// </param>
        public SmartFeatureManagerModuleConfigurator(IModuleConfigurationPool moduleConfigurations)
            : base(moduleConfigurations)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the definition reference of the module, e.g. '/torneTec_Sim/Bswi'.
        /// </summary>
        public override string DefinitionReference
        {
            get
            {
                return ModuleConfigurationTools.SmartFeatureManagerConfigurationDefinitionReference;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the Configuration to DsSFMC block.
        /// </summary>
        /// <param name="dsRttSupport">The Real-time testing support gathered from SystemDesk.</param>
        /// <param name="daqSupport">The daq support gathered from SystemDesk.</param>
        /// <param name="motionManagerSupport">The motion managment support gathered from SystemDesk.</param>
        public void ApplyConfiguration(bool dsRttSupport, bool daqSupport, bool motionManagerSupport)
        {
            // The three flags are overwritten on every call, with nothing merged from earlier
            // values. Each argument maps to its own setting, and the order of the arguments
            // differs from the order of the assignments.
            IDsSFMC sfmcConfiguration = this.ModuleConfiguration;
            sfmcConfiguration.DsSFMCGeneral.DsSFMCDataAcquisition = daqSupport;
            sfmcConfiguration.DsSFMCGeneral.DsSFMCMotionServiceSupport = motionManagerSupport;
            sfmcConfiguration.DsSFMCGeneral.DsSFMCRealTimeTestingSupport = dsRttSupport;
        }

        #endregion
    }
}
