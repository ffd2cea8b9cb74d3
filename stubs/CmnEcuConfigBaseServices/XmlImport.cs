// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): loads a module configuration from an AUTOSAR value document.
using System;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices.Messages;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Reads the MODULE-CONFIGURATION of a module's definition from an AUTOSAR document into the module.
    /// </summary>
    public static class XmlImport
    {
        /// <summary>
        /// Replaces the module's content with the first MODULE-CONFIGURATION whose DEFINITION-REF is the
        /// module's definition reference; the module takes its short name and package path from the
        /// document. Problems go to <see cref="Module.ImportExportResult"/>: an unknown definition, an
        /// unconvertible value or a missing module configuration is an Error (result ERROR, the rest is
        /// still read), a parameter without value a Warning (result WARNING).
        /// </summary>
        public static EnumImportExportResult Import(XmlDocument document, Module module)
        {
            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            ImportExportResult result = module.ResetImportExportResult();
            if (document == null || document.DocumentElement == null)
            {
                result.Add(MessageCatalog.NoDocument(module.DefinitionReference));
                return result.Result;
            }

            XmlElement moduleConfiguration = AutosarXml.Descendants(document.DocumentElement, AutosarXml.ModuleConfiguration)
                .FirstOrDefault(element => string.Equals(
                    AutosarXml.ChildText(element, AutosarXml.DefinitionRef), module.DefinitionReference, StringComparison.Ordinal));
            if (moduleConfiguration == null)
            {
                result.Add(MessageCatalog.ModuleConfigurationNotFound(module.DefinitionReference));
                return result.Result;
            }

            ElementContent content = module.Content;
            content.Clear();
            content.PackagePath = AutosarXml.PackagePath(moduleConfiguration);
            string shortName = AutosarXml.ChildText(moduleConfiguration, AutosarXml.ShortName);
            if (!string.IsNullOrEmpty(shortName))
            {
                content.ShortName = shortName;
            }

            XmlElement containers = AutosarXml.ChildElement(moduleConfiguration, AutosarXml.Containers);
            if (containers != null)
            {
                ReadContainers(containers, content, result);
            }

            return result.Result;
        }

        private static void ReadContainers(XmlElement containersElement, ElementContent parent, ImportExportResult result)
        {
            foreach (XmlElement containerElement in AutosarXml.ChildElements(containersElement, AutosarXml.Container))
            {
                string shortName = AutosarXml.ChildText(containerElement, AutosarXml.ShortName);
                string definitionReference = AutosarXml.ChildText(containerElement, AutosarXml.DefinitionRef);
                if (string.IsNullOrEmpty(shortName) || string.IsNullOrEmpty(definitionReference))
                {
                    result.Add(MessageCatalog.IncompleteElement(AutosarXml.Container, parent.Path));
                    continue;
                }

                string path = parent.Path + ElementContent.PathSeparator + shortName;
                ConfigurationMember member = parent.Members.Find(AutosarXml.LastSegment(definitionReference));
                ModuleContainer container;
                if (member == null)
                {
                    result.Add(MessageCatalog.UnknownDefinition(definitionReference, path));
                    continue;
                }
                else if (member.Kind == MemberKind.SingleContainer)
                {
                    container = parent.GetSingleContainer(member, true);
                    container.Content.ShortName = shortName;
                }
                else if (member.Kind == MemberKind.ContainerList)
                {
                    container = parent.GetContainerList(member).AddNewContainer(shortName);
                }
                else
                {
                    result.Add(MessageCatalog.WrongKind(definitionReference, path, "container"));
                    continue;
                }

                ReadContainer(containerElement, container.Content, result);
            }
        }

        private static void ReadContainer(XmlElement containerElement, ElementContent content, ImportExportResult result)
        {
            XmlElement description = AutosarXml.ChildElement(containerElement, AutosarXml.Desc);
            if (description != null)
            {
                content.Description = description.InnerText;
            }

            foreach (string valuesName in new[] { AutosarXml.ParameterValues, AutosarXml.ReferenceValues })
            {
                foreach (XmlElement values in AutosarXml.ChildElements(containerElement, valuesName))
                {
                    foreach (XmlElement valueElement in values.ChildNodes.OfType<XmlElement>())
                    {
                        ReadValue(valueElement, content, result);
                    }
                }
            }

            foreach (XmlElement subContainers in AutosarXml.ChildElements(containerElement, AutosarXml.SubContainers))
            {
                ReadContainers(subContainers, content, result);
            }
        }

        private static void ReadValue(XmlElement valueElement, ElementContent content, ImportExportResult result)
        {
            string definitionReference = AutosarXml.ChildText(valueElement, AutosarXml.DefinitionRef);
            if (string.IsNullOrEmpty(definitionReference))
            {
                result.Add(MessageCatalog.IncompleteElement(valueElement.LocalName, content.Path));
                return;
            }

            string propertyName = AutosarXml.LastSegment(definitionReference);
            string path = content.Path + ElementContent.PathSeparator + propertyName;
            ConfigurationMember member = content.Members.Find(propertyName);
            if (member == null)
            {
                result.Add(MessageCatalog.UnknownDefinition(definitionReference, path));
                return;
            }

            if (member.Kind != MemberKind.Parameter && member.Kind != MemberKind.ParameterList)
            {
                result.Add(MessageCatalog.WrongKind(definitionReference, path, "parameter or reference"));
                return;
            }

            XmlElement textElement = AutosarXml.ChildElement(valueElement, AutosarXml.Value)
                                     ?? AutosarXml.ChildElement(valueElement, AutosarXml.ValueRef);
            if (textElement == null)
            {
                result.Add(MessageCatalog.MissingValue(definitionReference, path));
                return;
            }

            string text = textElement.InnerText;
            object value;
            if (!ValueConversion.TryParse(text, member.ValueType, out value))
            {
                result.Add(MessageCatalog.InvalidValue(definitionReference, path, text, ValueConversion.TypeDescription(member.ValueType)));
                return;
            }

            if (member.Kind == MemberKind.Parameter)
            {
                content.SetValue(member, value);
            }
            else if (value != null)
            {
                content.GetParameterList(member).AddValue(value);
            }
        }
    }
}
