using System;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators
{
    /// <summary>
    /// The base class for module configurators
    /// </summary>
    /// <typeparam name="TModule">The <see cref="IModule"/> type on which the configurator should operate.</typeparam>
    internal abstract class ModuleConfiguratorBase<TModule> : IModuleConfigurator
        where TModule : class, IModule
    {
        private readonly ModuleManager moduleManager;

        /// <summary>
        /// Gets the definition reference of the configurator's module.
        /// </summary>
        /// <value>The definition reference.</value>
        public abstract string DefinitionReference { get; }

        /// <summary>
        /// Gets the module configurations.
        /// </summary>
        protected IModuleConfigurationPool ModuleConfigurations { get; private set; }

        /// <summary>
        /// Gets the module configuration.
        /// </summary>
        protected TModule ModuleConfiguration { get; private set; }

        /// <summary>
        /// Gets the module manager instance.
        /// </summary>
        protected ModuleManager ModuleManager
        {
            get { return moduleManager; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ModuleConfiguratorBase{TModule}"/> was reverted.
        /// </summary>
        /// <value><c>true</c> if reverted; otherwise, <c>false</c>.</value>
        protected bool Reverted { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleConfiguratorBase{TModule}"/> class.
        /// </summary>
        public ModuleConfiguratorBase(IModuleConfigurationPool moduleConfigurations)
        {
            if (moduleConfigurations == null)
               throw new ArgumentNullException("moduleConfigurations");

            this.ModuleConfigurations = moduleConfigurations;
            this.moduleManager = new ModuleManager();
            this.Reverted = false;


            // Initialize runs inside the base constructor, so DefinitionReference in a derived
            // class must not depend on fields that class sets in its own constructor.
            Initialize();
        }

        /// <summary>
        /// Updates the configuration permanently inside the provided model.
        /// </summary>
        public void UpdateConfigurationPermanently()
        {
            // The mime type is looked up before the revert check, so the lookup runs even for a
            // reverted configurator.
            string mimeType = ModuleConfigurations.GetMimeTypeForDefinitionReference(DefinitionReference);

            if (Reverted)
            {
                // A reverted configurator never writes back, which keeps the removal done by
                // Revert.
                return;
            }

            // The stored configuration is removed before the export, so a failed export leaves no
            // configuration for this mime type and then throws.
            ModuleConfigurations.RemoveModuleConfiguration(mimeType);

            XmlDocument content = ModuleConfigurationTools.ExportModule(this.ModuleConfiguration as Module);

            if (content != null)
                ModuleConfigurations.AppendModuleConfiguration(content, mimeType);
            else
                throw new BuildDataImporterException(Resources.ModuleConfiguratorBase_UpdateConfigurationPermanently_ExportError + DefinitionReference);
        }

        /// <summary>
        /// Returns true only for a non-blank name that does not start with a digit and holds only
        /// letters, digits and underscores; letter tests accept any Unicode letter.
        /// </summary>
        protected bool CheckForCIdentifier(string valueToCheck)
        {
            if (string.IsNullOrWhiteSpace(valueToCheck))
                return false;

            // Normalizing first lets composed and decomposed forms of the same letter test alike.
            valueToCheck = valueToCheck.Normalize();

            if (char.IsDigit(valueToCheck[0]))
                return false;

            return valueToCheck.All(c => Char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// Reverts this instance and marks it as such.
        /// </summary>
        protected void Revert()
        {
            string mimeType = ModuleConfigurations.GetMimeTypeForDefinitionReference(DefinitionReference);

            ModuleConfigurations.RemoveModuleConfiguration(mimeType);

            Reverted = true;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <exception cref="BuildDataImporterException">Exception is thrown if the needed module instance isn't contained.</exception>
        private void Initialize()
        {
            var moduleContent = ModuleConfigurations.GetModuleConfigurationForDefinitionReference(DefinitionReference);

            if (moduleContent != null)
            {
                // An existing stored module is loaded; otherwise a new one is created from the
                // definition reference.
                this.ModuleConfiguration = ModuleConfigurationTools.GetModuleConfiguration<TModule>(ModuleConfigurations, DefinitionReference, ModuleManager, true);
            }
            else
            {
                this.ModuleConfiguration = ModuleConfigurationTools.CreateNewModuleConfiguration<TModule>(DefinitionReference, ModuleManager);
            }

            // A null module here means the stored or created module did not match the expected
            // definition, so construction fails with a mismatch message.
            if (this.ModuleConfiguration == null)
            {
                string moduleDefinitionMismatchText = (new DefinitionMismatchDetectedMessage(DefinitionReference)).Submit().MessageText;
                throw new BuildDataImporterException(moduleDefinitionMismatchText);
            }
        }
    }
}
