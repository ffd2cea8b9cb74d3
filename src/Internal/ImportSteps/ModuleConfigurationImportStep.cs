/*
 * Wraps one module configuration XML document as an import step that files it into the module
 * configuration pool under a content type derived from the document itself. The document is either
 * read from a file path or passed in as an XmlDocument, and both factories check the owner first.
 * StartImportInternal finds the first DEFINITION-REF under a MODULE-CONFIGURATION and turns the
 * last path segment of its text into the content type. UpdateModuleConfigurationsInternal then
 * stores the document in the pool under that key, and does nothing until the content type has been
 * derived.
 */
using System;
using System.Xml;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;
using torneTec.Veos.Common.Libraries.BuilderTypes.Project;
using torneTec.Veos.Common.Libraries.VeosCore;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps
{
    internal class ModuleConfigurationImportStep : ImportStepBase
    {
        private const string ModuleConfigurationAutosarExtension = ".arxml";
        private const string ModuleConfigurationPropretiaryExtension = ".epc";
        private const string ModuleConfigurationXmlNodeName = "MODULE-CONFIGURATION";
        private const string DefinitionReferenceXmlNodeName = "DEFINITION-REF";
        /// <summary>
        /// The leading "//" makes the search start at the document root whatever node it is run
        /// from, so the whole document is searched. The names carry no prefix, so with XPath 1.0
        /// selection and no namespace manager only elements outside any XML namespace match.
        /// </summary>
        private const string DefinitionReferenceXPathExpression = "//" +
                                                                  ModuleConfigurationXmlNodeName + "/" +
                                                                  DefinitionReferenceXmlNodeName;

        internal static readonly string[] ValidExtensions = {ModuleConfigurationPropretiaryExtension, ModuleConfigurationAutosarExtension};

        private XmlDocument importedModuleConfiguration;
        /// <summary>
        /// Stays null until StartImportInternal succeeds; UpdateModuleConfigurationsInternal stores
        /// nothing while it is null or blank.
        /// </summary>
        private string calculatedMimeType;

        public static IImportStep CreateNewImportStep(ImportOrder owner, string fileToImport)
        {
            CheckOwner(owner);
            FileBaseImportStep.CheckFileName(fileToImport);

            var moduleConfiguration = ImportEcuParameterConfigurationFile(fileToImport);

            return new ModuleConfigurationImportStep(owner, moduleConfiguration);
        }

        public static IImportStep CreateNewImportStep(ImportOrder owner, XmlDocument moduleConfiguration)
        {
            CheckOwner(owner);

            return new ModuleConfigurationImportStep(owner, moduleConfiguration);
        }

        private ModuleConfigurationImportStep(ImportOrder owner, XmlDocument moduleConfiguration)
            : base(owner)
        {
            this.importedModuleConfiguration = moduleConfiguration;
        }

        protected override void StartImportInternal()
        {
            XmlNode definitionNode = FindDefinitionReferenceNode(this.importedModuleConfiguration.DocumentElement);

            if (definitionNode != null)
            {
                string moduleDefinitionReference = definitionNode.InnerText;
                // A definition reference text "/Pkg/Os" yields the name "Os", so the content type
                // becomes "xml/autosar/epc/os", the same key the pool's known constants use. A
                // text with no separator past its first character yields an empty name, which
                // leaves just the prefix; the pool reports that as unsupported but still stores
                // the document.
                moduleDefinitionReference = ModuleConfigurationTools.GetModuleConfigurationNameFromDefinitionReference(
                        moduleDefinitionReference) ?? string.Empty;

                this.calculatedMimeType = ModuleConfigurationTools.ParameterConfigurationMimeTypePrefix +
                                          moduleDefinitionReference.ToLowerInvariant();
            }
            else
            {
                throw new BuildDataImporterException(Properties.Resources.ModuleConfigurationImportStep_StartImportInternal_InvalidXmlFormat);
            }
        }

        protected override void UpdateModuleConfigurationsInternal()
        {
            // Guards against a missing document and against running before StartImportInternal has
            // derived the content type.
            if ((this.importedModuleConfiguration == null) || string.IsNullOrWhiteSpace(this.calculatedMimeType))
            {
                return;
            }

            // A document already stored under the same content type is replaced, so the last
            // imported configuration of a module wins.
            this.ModuleConfigurations.AppendModuleConfiguration(
                this.importedModuleConfiguration, this.calculatedMimeType);
        }

        protected override void ValidateInputInternal()
        {
            if (this.importedModuleConfiguration == null)
            {
                throw new BuildDataImporterException(Properties.Resources.ModuleConfigurationImportStep_ValidateInputInternal_NoDocumentToImport);
            }

            // Uses the same search as StartImportInternal, so input that passes here also yields a
            // definition node there.
            XmlNode definitionNode = FindDefinitionReferenceNode(this.importedModuleConfiguration.DocumentElement);

            if (definitionNode == null)
            {
                throw new BuildDataImporterException(Properties.Resources.ModuleConfigurationImportStep_StartImportInternal_InvalidXmlFormat);
            }
        }

        /// <summary>
        /// Returns the first match in document order. It returns null for a null start node or when
        /// nothing matches, and the callers turn that null into an exception.
        /// </summary>
        private XmlNode FindDefinitionReferenceNode(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            XmlNode definitionNode = node.SelectSingleNode(DefinitionReferenceXPathExpression);
            if (definitionNode == null)
            {
                return null;
            }

            if (!string.Equals(
                definitionNode.LocalName, DefinitionReferenceXmlNodeName, StringComparison.InvariantCulture))
            {
                return null;
            }

            return definitionNode;
        }
    }
}
