namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    /// <summary>
    /// Adjusts the module configurations of the pool for one imported input.
    /// </summary>
    internal interface IModuleConfigurationWorkflow
    {
        global::torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration.ITargetPlatform Platform { get; set; }

        void Execute(IModuleConfigurationPool moduleConfigurations);
    }
}
