namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    /// <summary>
    /// Edits one module configuration and writes it back into the pool.
    /// </summary>
    internal interface IModuleConfigurator
    {
        string DefinitionReference { get; }

        void UpdateConfigurationPermanently();
    }
}
