// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): writes a module configuration into an AUTOSAR value document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices.Messages;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Writes a module as MODULE-CONFIGURATION into an AUTOSAR document, in the form <see cref="XmlImport"/> reads.
    /// </summary>
    public static class XmlExport
    {
        /// <summary>
        /// Appends the module's MODULE-CONFIGURATION to the ELEMENTS of its AR-PACKAGE, creating
        /// AUTOSAR/TOP-LEVEL-PACKAGES/AR-PACKAGE/ELEMENTS in an empty document and reusing packages of the
        /// same short names. Only parameters that were set are written; "...Ref" string properties are
        /// written as REFERENCE-VALUEs. A value that cannot be written (NaN, infinity) or a container without
        /// short name is an Error in <see cref="Module.ImportExportResult"/>; the document is then left as it was.
        /// </summary>
        public static EnumImportExportResult Export(XmlDocument document, Module module)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            if (module == null)
            {
                throw new ArgumentNullException("module");
            }

            ImportExportResult result = module.ResetImportExportResult();
            XmlElement root = document.DocumentElement;
            if (root != null && root.LocalName != AutosarXml.Autosar)
            {
                result.Add(MessageCatalog.UnexpectedDocumentRoot(root.Name));
                return result.Result;
            }

            ElementContent content = module.Content;
            string[] packageNames = content.PackagePath.Split(new[] { ElementContent.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            if (packageNames.Length == 0 || string.IsNullOrEmpty(content.ShortName))
            {
                result.Add(MessageCatalog.NoPackage(module.DefinitionReference, module.ARPath));
                return result.Result;
            }

            string namespaceUri = root == null ? string.Empty : root.NamespaceURI;
            var writer = new ModuleWriter(document, namespaceUri, result);
            XmlElement moduleConfiguration = writer.WriteModule(content);
            if (result.Errors > 0)
            {
                return result.Result;
            }

            if (root == null)
            {
                root = AutosarXml.AppendElement(document, AutosarXml.Autosar, namespaceUri);
            }

            XmlElement elements = FindOrCreatePackageElements(root, packageNames, namespaceUri);
            elements.AppendChild(moduleConfiguration);
            return result.Result;
        }

        private static XmlElement FindOrCreatePackageElements(XmlElement root, IEnumerable<string> packageNames, string namespaceUri)
        {
            XmlElement packages = FindOrCreateChild(root, AutosarXml.TopLevelPackages, namespaceUri);
            XmlElement package = null;
            foreach (string packageName in packageNames)
            {
                if (package != null)
                {
                    packages = FindOrCreateChild(package, AutosarXml.SubPackages, namespaceUri);
                }

                XmlElement found = AutosarXml.ChildElements(packages, AutosarXml.ArPackage)
                    .FirstOrDefault(element => AutosarXml.ChildText(element, AutosarXml.ShortName) == packageName);
                if (found == null)
                {
                    found = AutosarXml.AppendElement(packages, AutosarXml.ArPackage, namespaceUri);
                    AutosarXml.AppendTextElement(found, AutosarXml.ShortName, namespaceUri, packageName);
                }

                package = found;
            }

            XmlElement elements = AutosarXml.ChildElement(package, AutosarXml.Elements);
            if (elements == null)
            {
                elements = package.OwnerDocument.CreateElement(AutosarXml.Elements, namespaceUri);
                XmlElement subPackages = AutosarXml.ChildElement(package, AutosarXml.SubPackages);
                package.InsertBefore(elements, subPackages);
            }

            return elements;
        }

        private static XmlElement FindOrCreateChild(XmlElement parent, string localName, string namespaceUri)
        {
            return AutosarXml.ChildElement(parent, localName) ?? AutosarXml.AppendElement(parent, localName, namespaceUri);
        }

        /// <summary>
        /// Builds the MODULE-CONFIGURATION element (not yet part of the document) and reports what cannot be written.
        /// </summary>
        private sealed class ModuleWriter
        {
            private readonly XmlDocument document;
            private readonly string namespaceUri;
            private readonly ImportExportResult result;

            internal ModuleWriter(XmlDocument document, string namespaceUri, ImportExportResult result)
            {
                this.document = document;
                this.namespaceUri = namespaceUri;
                this.result = result;
            }

            internal XmlElement WriteModule(ElementContent content)
            {
                XmlElement moduleConfiguration = document.CreateElement(AutosarXml.ModuleConfiguration, namespaceUri);
                AutosarXml.AppendTextElement(moduleConfiguration, AutosarXml.ShortName, namespaceUri, content.ShortName);
                AutosarXml.AppendDefinitionRef(moduleConfiguration, namespaceUri, AutosarXml.ModuleDefDestination, content.DefinitionReference);
                WriteContainers(moduleConfiguration, AutosarXml.Containers, content);
                return moduleConfiguration;
            }

            private void WriteContainers(XmlElement parent, string listName, ElementContent content)
            {
                List<ModuleContainer> children = content.GetChildren().Select(child => child.Value).ToList();
                if (children.Count == 0)
                {
                    return;
                }

                XmlElement list = AutosarXml.AppendElement(parent, listName, namespaceUri);
                foreach (ModuleContainer child in children)
                {
                    WriteContainer(list, child.Content);
                }
            }

            private void WriteContainer(XmlElement parent, ElementContent content)
            {
                if (string.IsNullOrEmpty(content.ShortName))
                {
                    result.Add(MessageCatalog.EmptyShortName(content.DefinitionReference, content.Parent.Path));
                }

                XmlElement container = AutosarXml.AppendElement(parent, AutosarXml.Container, namespaceUri);
                AutosarXml.AppendTextElement(container, AutosarXml.ShortName, namespaceUri, content.ShortName);
                if (content.Description != null)
                {
                    AutosarXml.AppendTextElement(container, AutosarXml.Desc, namespaceUri, content.Description);
                }

                AutosarXml.AppendDefinitionRef(container, namespaceUri, AutosarXml.ContainerDefDestination, content.DefinitionReference);

                var parameters = new List<KeyValuePair<ConfigurationMember, object>>();
                foreach (ConfigurationMember member in content.Members.All)
                {
                    object value;
                    if (member.Kind == MemberKind.Parameter && content.TryGetSetValue(member, out value))
                    {
                        parameters.Add(new KeyValuePair<ConfigurationMember, object>(member, value));
                    }
                    else if (member.Kind == MemberKind.ParameterList)
                    {
                        IParameterList list = content.GetParameterList(member, false);
                        if (list != null)
                        {
                            parameters.AddRange(list.Values.Select(item => new KeyValuePair<ConfigurationMember, object>(member, item)));
                        }
                    }
                }

                WriteValues(container, AutosarXml.ParameterValues, content, parameters.Where(parameter => !parameter.Key.IsReference));
                WriteValues(container, AutosarXml.ReferenceValues, content, parameters.Where(parameter => parameter.Key.IsReference));
                WriteContainers(container, AutosarXml.SubContainers, content);
            }

            private void WriteValues(XmlElement container, string listName, ElementContent content, IEnumerable<KeyValuePair<ConfigurationMember, object>> parameters)
            {
                XmlElement list = null;
                foreach (KeyValuePair<ConfigurationMember, object> parameter in parameters)
                {
                    ConfigurationMember member = parameter.Key;
                    string definitionReference = content.DefinitionReference + ElementContent.PathSeparator + member.Name;
                    string text;
                    if (!ValueConversion.TryFormat(parameter.Value, out text))
                    {
                        string path = content.Path + ElementContent.PathSeparator + member.Name;
                        result.Add(MessageCatalog.ValueNotWritable(definitionReference, path, text ?? string.Empty));
                        continue;
                    }

                    if (list == null)
                    {
                        list = AutosarXml.AppendElement(container, listName, namespaceUri);
                    }

                    if (member.IsReference)
                    {
                        XmlElement reference = AutosarXml.AppendElement(list, AutosarXml.ReferenceValue, namespaceUri);
                        AutosarXml.AppendDefinitionRef(reference, namespaceUri, AutosarXml.ReferenceDefDestination, definitionReference);
                        AutosarXml.AppendTextElement(reference, AutosarXml.ValueRef, namespaceUri, text);
                    }
                    else
                    {
                        XmlElement value = AutosarXml.AppendElement(list, ValueConversion.ElementName(member.ValueType), namespaceUri);
                        AutosarXml.AppendDefinitionRef(value, namespaceUri, ValueConversion.DefinitionDestination(member.ValueType), definitionReference);
                        AutosarXml.AppendTextElement(value, AutosarXml.Value, namespaceUri, text);
                    }
                }
            }
        }
    }
}
