/*
 * Holds the content type and definition reference constants of the known modules, and the helpers
 * that move module configurations between XML documents and generated module wrapper objects. A
 * definition reference is split at its last '/' into namespace and name. The namespace picks the
 * definition file under the simulator's AUTOSAR basic software directory, and the generator builds
 * a wrapper type from that file. XmlImport or XmlExport then fills the wrapper from a document or
 * writes it to one. Failures are surfaced as submitted messages, and import failures also as
 * BuildDataImporterException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.CmnEcuConfigBaseServices.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosCore.IO;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal static class ModuleConfigurationTools
    {
        private const char ArNamespaceSeparator = '/';
        private const string EpdFileSuffix = ".arxml";
        private const char Underscore = '_';

        /// <summary>
        /// Each known content type is this prefix plus the lowercased last segment of its
        /// definition reference; for example, "DsXCP" gives "xml/autosar/epc/dsxcp". The import
        /// step derives its keys the same way, so its documents land under these constants.
        /// </summary>
        internal const string ParameterConfigurationMimeTypePrefix = "xml/autosar/epc/";
        internal const string OperatingSystemMimeType = "xml/autosar/epc/os";
        internal const string XcpMimeType = "xml/autosar/epc/dsxcp";
        internal const string CanInterfaceMimeType = "xml/autosar/epc/canif";
        internal const string GlobalEcuConfigurationSettingsMimeType = "xml/autosar/epc/ecuc";
        internal const string DataAccessPointsMimeType = "xml/autosar/epc/dap";
        internal const string SimulatorAbstractionMimeType = "xml/autosar/epc/sab";
        internal const string SmartFeatureManagerConfigurationMimeType = "xml/autosar/epc/dssfmc";
        internal const string SimulationFrameConfigurationMimeType = "xml/autosar/epc/dssimframe";
        internal const string IdealizedBusSimulationMimeType = "xml/autosar/epc/dsidbusif";

        /// <summary>
        /// Every definition reference must start with one of these two prefixes; otherwise
        /// DetermineModuleDefinitionFileNameFromDefinitionReference reports it and throws.
        /// </summary>
        internal const string VeosModuleConfigurationPrefix = "/torneTec_VEOS/";
        internal const string VirtualEcuTestingModuleConfigurationPrefix = "/torneTec_Sim/";

        internal const string OperatingSystemDefinitionReference = VirtualEcuTestingModuleConfigurationPrefix + "Os";
        internal const string XcpDefinitionReference = VeosModuleConfigurationPrefix + "DsXCP";
        internal const string CanInterfaceDefinitionReference = VirtualEcuTestingModuleConfigurationPrefix + "CanIf";
        internal const string GlobalEcuConfigurationSettingsDefinitionReference = VirtualEcuTestingModuleConfigurationPrefix + "EcuC";
        internal const string DataAccessPointsDefinitionReference = VirtualEcuTestingModuleConfigurationPrefix + "Dap";
        internal const string SimulatorAbstractionDefinitionReference = VirtualEcuTestingModuleConfigurationPrefix + "Sab";
        internal const string SmartFeatureManagerConfigurationDefinitionReference = VeosModuleConfigurationPrefix + "DsSFMC";
        internal const string SimulationFrameConfigurationDefinitionReference = VeosModuleConfigurationPrefix + "DsSimFrame";
        internal const string IdealizedBusSimulationDefinitionReference = VeosModuleConfigurationPrefix + "DsIdBusIf";

        /// <summary>
        /// Passes straight through to CreateNewModuleInstance, so it gives default(TModule) and
        /// throws in the same cases.
        /// </summary>
        internal static TModule CreateNewModuleConfiguration<TModule>(
            string definitionReference,
            ModuleManager moduleManager)
            where TModule : IModule
        {
            return CreateNewModuleInstance<TModule>(definitionReference, moduleManager);
        }

        internal static void ImportModule(Module moduleInstance, XmlDocument document, string definitionReference)
        {
            if (moduleInstance == null)
            {
                throw new ArgumentNullException("moduleInstance");
            }

            // Only an ERROR result is handled; every other result returns normally.
            EnumImportExportResult enumImportExportResult = XmlImport.Import(document, moduleInstance);

            switch (enumImportExportResult)
            {
                case EnumImportExportResult.ERROR:
                    {
                        if (moduleInstance.ImportExportResult != null)
                        {
                            // An error result with an error count of zero would otherwise leave
                            // nothing reported, so a generic failure message is submitted first.
                            if (moduleInstance.ImportExportResult.Errors == 0)
                            {
                                new ModuleConfigurationImportFailedMessage(moduleInstance.DefinitionReference).Submit();
                            }

                            // Forwards every message the import recorded, not just the errors.
                            foreach (IMessage message in moduleInstance.ImportExportResult.Messages)
                            {
                                new AdapterMessage(message).Submit();
                            }
                        }
                        else
                        {
                            // Without a result object, only a failure message naming the caller's
                            // definition reference is submitted.
                            new ModuleConfigurationImportFailureMessage(definitionReference).Submit();
                        }

                        // Every ERROR path ends here, so callers see one exception type whatever
                        // was reported.
                        throw new BuildDataImporterException(Properties.Resources.ModuleConfigurationTools_ImportModule_ModuleImportFailed);
                    }
            }
        }

        /// <summary>
        /// Loads the stored document of the definition reference into a new module; null when no
        /// document is stored. A failed load throws, or gives null when throwOnError is false.
        /// </summary>
        internal static TModule GetModuleConfiguration<TModule>(
            IModuleConfigurationPool moduleConfigurations,
            string definitionReference,
            ModuleManager moduleManager,
            bool throwOnError = true)
            where TModule : class, IModule
        {
            XmlDocument document = moduleConfigurations.GetModuleConfigurationForDefinitionReference(definitionReference);
            if (document == null)
            {
                return null;
            }

            // The instance is built outside the try, so a reference with an unknown prefix throws
            // from here even when throwOnError is false.
            TModule moduleInstance = CreateNewModuleInstance<TModule>(definitionReference, moduleManager);
            if (moduleInstance == null)
            {
                return null;
            }

            try
            {
                // The "as" cast gives null for a TModule that is not a Module. ImportModule then
                // throws ArgumentNullException, which this catch does not handle.
                ImportModule(moduleInstance as Module, document, definitionReference);
            }
            catch (BuildDataImporterException)
            {
                if (throwOnError)
                {
                    throw;
                }

                return null;
            }

            return moduleInstance;
        }

        /// <summary>
        /// Writes the module into the document (a new one when none is given) and returns it; null,
        /// after the export's messages are submitted, when the export reports an error.
        /// </summary>
        internal static XmlDocument ExportModule(Module moduleInstance, XmlDocument document = null)
        {
            if (moduleInstance == null)
            {
                throw new ArgumentNullException("moduleInstance");
            }

            document = document ?? new XmlDocument();
            if (XmlExport.Export(document, moduleInstance) == EnumImportExportResult.ERROR)
            {
                // Every message of the export is forwarded before null signals the failure; unlike
                // ImportModule, no exception is thrown.
                foreach (IMessage message in moduleInstance.ImportExportResult.Messages)
                {
                    new AdapterMessage(message).Submit();
                }

                return null;
            }

            return document;
        }

        internal static TModule CreateNewModuleInstance<TModule>(
            string definitionReference,
            ModuleManager moduleManager)
            where TModule : IModule
        {
            // Gives null for a blank reference and an empty string when no definition file
            // matches; both end in default(TModule) here.
            string definitionFilename = DetermineModuleDefinitionFileNameFromDefinitionReference(definitionReference);

            if (string.IsNullOrWhiteSpace(definitionFilename))
            {
                return default(TModule);
            }

            List<IMessage> messages;

            // The messages below are only checked for severity and never submitted, so a failed
            // creation returns default(TModule) without any report from this method.
            IModule instance = WrapperGenerator.CreateNewModuleClass(
                definitionFilename, definitionReference, typeof(TModule), moduleManager, out messages);

            if (HasMessageListErrors(messages))
            {
                return default(TModule);
            }

            // The cast throws InvalidCastException if the generator returns an object of another
            // type.
            return (TModule)instance;
        }

        internal static string GetAutosarPackagePath(Module moduleInstance)
        {
            if (moduleInstance == null)
            {
                return string.Empty;
            }

            string arObjectPath = moduleInstance.ARPath ?? string.Empty;

            // Example: "/Pkg/Sub/Os" gives "/Pkg/Sub", and "/Os" gives an empty string. A path
            // without '/' is returned whole.
            int lastIndex = arObjectPath.LastIndexOf(ArNamespaceSeparator);
            string autosarPackagePath = arObjectPath;

            if (lastIndex >= 0)
            {
                autosarPackagePath = arObjectPath.Substring(0, lastIndex);
            }

            return autosarPackagePath;
        }

        internal static string DetermineModuleDefinitionFileNameFromDefinitionReference(
            string definitionReference)
        {
            if (string.IsNullOrWhiteSpace(definitionReference))
            {
                return null;
            }

            // Leading whitespace is ignored only for the prefix check; the namespace below is
            // taken from the untrimmed reference.
            var trimmedReference = definitionReference.TrimStart();

            if (trimmedReference.StartsWith(VeosModuleConfigurationPrefix)
                || trimmedReference.StartsWith(VirtualEcuTestingModuleConfigurationPrefix))
            {
                string torneTecArNamespace
                    = GetModuleConfigurationNamespaceFromDefinitionReference(definitionReference) ?? string.Empty;

                // "/torneTec_Sim/Os" gives namespace "/torneTec_Sim", which becomes "torneTec_Sim"
                // to match against file names.
                torneTecArNamespace = torneTecArNamespace.Replace(ArNamespaceSeparator, Underscore).Trim(Underscore);

                TargetModulesDirectoryAccess tsmDirAccess
                    = TargetModulesDirectoryAccess.GetInstance(SimulatorCore.TsmRoot);

                // The match is a substring test on the file name, so every definition reference in
                // the same namespace resolves to the same file, for example the operating system
                // and CAN interface references. Among several matching files, the first one listed
                // wins.
                Libraries.VeosCore.IO.FileAccess[] moduleConfigurationDefinitionFiles = tsmDirAccess.BasicSw.Autosar.ListFiles(
                    (file) => file.Name.Contains(torneTecArNamespace)
                              && file.Extension.Equals(EpdFileSuffix, StringComparison.InvariantCultureIgnoreCase));

                if (moduleConfigurationDefinitionFiles.Any())
                {
                    return moduleConfigurationDefinitionFiles.First().FullPath;
                }
            }
            else
            {
                // A reference outside both known prefixes is reported and then thrown. A missing
                // file, by contrast, only yields an empty string.
                new ModuleConfigurationDefinitionNotFoundMessage(definitionReference).Submit();
                throw new BuildDataImporterException(string.Format(
                    Properties.Resources.ModuleConfigurationTools_DetermineModuleDefinitionFileNameFromDefinitionReference_UnknownModuleConfigurationDefinition,
                    definitionReference));
            }

            return string.Empty;
        }

        internal static string GetModuleConfigurationNameFromDefinitionReference(
            string definitionReference)
        {
            return GetModuleConfigurationNamespaceAndNameFromDefinitionReference(definitionReference).Item2;
        }

        internal static string GetModuleConfigurationNamespaceFromDefinitionReference(
            string definitionReference)
        {
            return GetModuleConfigurationNamespaceAndNameFromDefinitionReference(definitionReference).Item1;
        }

        internal static string DetermineAutosarVersion(Module moduleWrapper)
        {
            if (moduleWrapper == null)
            {
                return string.Empty;
            }

            // The version is the last '/'-separated segment of the wrapper's XML namespace URI; a
            // blank namespace gives an empty string.
            return GetAutosarVersionFromXmlNamespace(moduleWrapper.NamespaceURI);
        }

        internal static string DetermineAutosarVersion(string definitionFilename, string definitionReference)
        {
            if (!File.Exists(definitionFilename))
            {
                // The text returned by OffSimMessageForwarder.Submit becomes the exception
                // message, so the message is submitted before the exception is thrown.
                throw new FileNotFoundException(OffSimMessageForwarder.Submit(new AutosarDefinitionFileNotFoundMessage(definitionFilename)));
            }

            // Definitions are keyed by definition reference; a reference absent from the file
            // gives an empty string rather than an error.
            var definitions = WrapperGenerator.GetModules(definitionFilename);
            if (definitions.ContainsKey(definitionReference))
            {
                return GetAutosarVersionFromXmlNamespace(definitions[definitionReference].NamespaceURI);
            }

            return string.Empty;
        }

        private static string GetAutosarVersionFromXmlNamespace(string xmlNamespace)
        {
            if (string.IsNullOrWhiteSpace(xmlNamespace))
            {
                return string.Empty;
            }

            // A namespace ending in '/' gives an empty last segment, and one without '/' is
            // returned whole.
            return xmlNamespace.Split(ArNamespaceSeparator).Last();
        }

        private static Tuple<string, string> GetModuleConfigurationNamespaceAndNameFromDefinitionReference(
            string definitionReference)
        {
            string moduleNamespace = string.Empty;
            string moduleName = string.Empty;

            if (!string.IsNullOrWhiteSpace(definitionReference))
            {
                // Requires the last '/' at index 1 or later. "/A/Os" splits at index 3 into name
                // "Os" and namespace "/A", with trailing separators trimmed. "/Os" and "Os" give
                // an empty namespace and an empty name, and "/A/" gives namespace "/A" and an
                // empty name.
                int arNamespaceNameSplitIndex = definitionReference.LastIndexOf(ArNamespaceSeparator) + 1;
                if (arNamespaceNameSplitIndex > 1)
                {
                    moduleName = definitionReference.Substring(arNamespaceNameSplitIndex);
                    moduleNamespace = definitionReference.Remove(arNamespaceNameSplitIndex);
                    moduleNamespace = moduleNamespace.TrimEnd(ArNamespaceSeparator);
                }
            }

            return new Tuple<string, string>(moduleNamespace, moduleName);
        }

        private static bool HasMessageListErrors(IEnumerable<IMessage> messages)
        {
            // A null list counts as having no errors. MultipleLineMessage severity is treated as
            // an error along with Error and FatalError.
            return messages != null && messages.Any(
                message => (message.Severity == Severity.Error)
                           || (message.Severity == Severity.FatalError)
                           || (message.Severity == Severity.MultipleLineMessage));
        }
    }
}
