// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): element names and small helpers for AUTOSAR XML documents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Elements are matched by local name, so documents with and without an XML namespace are read alike.
    /// </summary>
    internal static class AutosarXml
    {
        internal const string Autosar = "AUTOSAR";
        internal const string TopLevelPackages = "TOP-LEVEL-PACKAGES";
        internal const string ArPackage = "AR-PACKAGE";
        internal const string SubPackages = "SUB-PACKAGES";
        internal const string Elements = "ELEMENTS";
        internal const string ShortName = "SHORT-NAME";
        internal const string Desc = "DESC";
        internal const string ModuleDef = "MODULE-DEF";
        internal const string ModuleConfiguration = "MODULE-CONFIGURATION";
        internal const string DefinitionRef = "DEFINITION-REF";
        internal const string Dest = "DEST";
        internal const string Containers = "CONTAINERS";
        internal const string Container = "CONTAINER";
        internal const string SubContainers = "SUB-CONTAINERS";
        internal const string ParameterValues = "PARAMETER-VALUES";
        internal const string ReferenceValues = "REFERENCE-VALUES";
        internal const string ReferenceValue = "REFERENCE-VALUE";
        internal const string Value = "VALUE";
        internal const string ValueRef = "VALUE-REF";
        internal const string ModuleDefDestination = "MODULE-DEF";
        internal const string ContainerDefDestination = "PARAM-CONF-CONTAINER-DEF";
        internal const string ReferenceDefDestination = "REFERENCE-PARAM-DEF";

        internal static IEnumerable<XmlElement> ChildElements(XmlNode parent, string localName)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(element => element.LocalName == localName);
        }

        internal static XmlElement ChildElement(XmlNode parent, string localName)
        {
            return ChildElements(parent, localName).FirstOrDefault();
        }

        /// <summary>
        /// The trimmed text of the first child of that name; null when there is no such child.
        /// </summary>
        internal static string ChildText(XmlNode parent, string localName)
        {
            XmlElement child = ChildElement(parent, localName);
            return child == null ? null : child.InnerText.Trim();
        }

        internal static IEnumerable<XmlElement> Descendants(XmlNode root, string localName)
        {
            return root.SelectNodes("descendant::*").OfType<XmlElement>().Where(element => element.LocalName == localName);
        }

        /// <summary>
        /// The path of the AR-PACKAGEs enclosing an element, e.g. "/EcuConfig" or "/A/B"; empty when none.
        /// </summary>
        internal static string PackagePath(XmlElement element)
        {
            var names = new List<string>();
            for (XmlNode node = element.ParentNode; node != null; node = node.ParentNode)
            {
                if (node is XmlElement && node.LocalName == ArPackage)
                {
                    names.Insert(0, ChildText(node, ShortName) ?? string.Empty);
                }
            }

            return string.Concat(names.Select(name => ElementContent.PathSeparator + name));
        }

        /// <summary>
        /// The last segment of a definition reference ("/torneTec_Sim/Os/OsCounter" gives "OsCounter").
        /// </summary>
        internal static string LastSegment(string definitionReference)
        {
            if (string.IsNullOrEmpty(definitionReference))
            {
                return string.Empty;
            }

            return definitionReference.Substring(definitionReference.LastIndexOf(ElementContent.PathSeparator) + 1);
        }

        internal static XmlElement AppendElement(XmlNode parent, string localName, string namespaceUri)
        {
            XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
            XmlElement element = document.CreateElement(localName, namespaceUri);
            parent.AppendChild(element);
            return element;
        }

        internal static XmlElement AppendTextElement(XmlNode parent, string localName, string namespaceUri, string text)
        {
            XmlElement element = AppendElement(parent, localName, namespaceUri);
            element.InnerText = text;
            return element;
        }

        internal static XmlElement AppendDefinitionRef(XmlNode parent, string namespaceUri, string destination, string definitionReference)
        {
            XmlElement element = AppendTextElement(parent, DefinitionRef, namespaceUri, definitionReference);
            element.SetAttribute(Dest, destination);
            return element;
        }

        internal static bool Is(XmlNode node, string localName)
        {
            return node is XmlElement && string.Equals(node.LocalName, localName, StringComparison.Ordinal);
        }
    }
}
