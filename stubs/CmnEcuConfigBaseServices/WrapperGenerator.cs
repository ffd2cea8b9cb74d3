// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): reads module definition files and makes module wrappers for generated interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices.Messages;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Makes module configuration objects for generated module interfaces from AUTOSAR definition files.
    /// </summary>
    public static class WrapperGenerator
    {
        /// <summary>
        /// The MODULE-DEF elements of a definition file by their reference ("/torneTec_Sim/Os"): the
        /// short names of the enclosing AR-PACKAGEs and of the MODULE-DEF.
        /// </summary>
        /// <exception cref="FileNotFoundException">The file does not exist.</exception>
        /// <exception cref="XmlException">The file is no XML document.</exception>
        public static IDictionary<string, XmlElement> GetModules(string definitionFileName)
        {
            if (definitionFileName == null)
            {
                throw new ArgumentNullException("definitionFileName");
            }

            if (!File.Exists(definitionFileName))
            {
                throw new FileNotFoundException("The module definition file does not exist.", definitionFileName);
            }

            var document = new XmlDocument();
            document.Load(definitionFileName);

            var modules = new Dictionary<string, XmlElement>(StringComparer.Ordinal);
            if (document.DocumentElement == null)
            {
                return modules;
            }

            foreach (XmlElement moduleDefinition in AutosarXml.Descendants(document.DocumentElement, AutosarXml.ModuleDef))
            {
                string shortName = AutosarXml.ChildText(moduleDefinition, AutosarXml.ShortName);
                if (string.IsNullOrEmpty(shortName))
                {
                    continue;
                }

                string reference = AutosarXml.PackagePath(moduleDefinition) + ElementContent.PathSeparator + shortName;
                if (!modules.ContainsKey(reference))
                {
                    modules.Add(reference, moduleDefinition);
                }
            }

            return modules;
        }

        /// <summary>
        /// Makes a new, empty module configuration of the given module interface, named after the last
        /// segment of the reference and placed in the package "EcuConfig" (ARPath "/EcuConfig/Os"), and
        /// registers it in <paramref name="moduleManager"/>. On a missing or unreadable definition file, a
        /// module the file does not define, or an interface whose [DefinitionRef] is not the reference, the
        /// result is null and <paramref name="messages"/> holds an Error message; otherwise it is empty.
        /// </summary>
        public static IModule CreateNewModuleClass(
            string definitionFileName,
            string definitionReference,
            Type moduleInterface,
            ModuleManager moduleManager,
            out List<IMessage> messages)
        {
            messages = new List<IMessage>();

            string shortName = AutosarXml.LastSegment(definitionReference);
            if (string.IsNullOrWhiteSpace(definitionReference) || definitionReference[0] != ElementContent.PathSeparator
                || string.IsNullOrWhiteSpace(shortName))
            {
                messages.Add(MessageCatalog.InvalidDefinitionReference(definitionReference ?? string.Empty));
                return null;
            }

            if (moduleInterface == null || !moduleInterface.IsInterface || !typeof(IModule).IsAssignableFrom(moduleInterface))
            {
                messages.Add(MessageCatalog.InvalidModuleInterface(moduleInterface == null ? "(null)" : moduleInterface.FullName));
                return null;
            }

            DefinitionRefAttribute attribute = moduleInterface.GetCustomAttribute<DefinitionRefAttribute>(false);
            if (attribute == null || !string.Equals(attribute.DefinitionReference, definitionReference, StringComparison.Ordinal))
            {
                messages.Add(MessageCatalog.DefinitionRefMismatch(
                    moduleInterface.FullName, definitionReference, attribute == null ? "(none)" : attribute.DefinitionReference));
                return null;
            }

            if (string.IsNullOrWhiteSpace(definitionFileName) || !File.Exists(definitionFileName))
            {
                messages.Add(MessageCatalog.DefinitionFileNotFound(definitionFileName ?? string.Empty));
                return null;
            }

            IDictionary<string, XmlElement> modules;
            try
            {
                modules = GetModules(definitionFileName);
            }
            catch (Exception exception) when (exception is XmlException || exception is IOException || exception is UnauthorizedAccessException)
            {
                messages.Add(MessageCatalog.DefinitionFileUnreadable(definitionFileName, exception.Message));
                return null;
            }

            XmlElement moduleDefinition;
            if (!modules.TryGetValue(definitionReference, out moduleDefinition))
            {
                messages.Add(MessageCatalog.ModuleDefinitionNotFound(definitionReference, definitionFileName));
                return null;
            }

            var module = (Module)DispatchProxy.Create(moduleInterface, typeof(Module));
            module.Initialize(moduleInterface, definitionReference, shortName, moduleDefinition.NamespaceURI);

            if (moduleManager != null)
            {
                moduleManager.AddModule(module);
            }

            return (IModule)module;
        }
    }
}
