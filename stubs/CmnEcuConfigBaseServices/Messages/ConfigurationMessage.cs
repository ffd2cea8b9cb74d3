// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices.Messages): the plain message class and the catalogue of messages the library reports.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace torneTec.CmnEcuConfigBaseServices.Messages
{
    /// <summary>
    /// A parameter of a <see cref="ConfigurationMessage"/>.
    /// </summary>
    internal sealed class ParameterListItem : IParameterListItem
    {
        public ParameterListItem(string value, string linkInfo)
        {
            Value = value ?? string.Empty;
            LinkInfo = linkInfo ?? string.Empty;
        }

        public string Value { get; }

        public string LinkInfo { get; }
    }

    /// <summary>
    /// A message of this library; <see cref="Text"/> is its English text for logs and tests.
    /// </summary>
    internal sealed class ConfigurationMessage : IMessage
    {
        internal const string LibraryModuleName = "CmnEcuConfigBaseServices";
        internal const int LibraryMainModuleNumber = 740;

        private readonly string textFormat;
        private readonly List<IParameterListItem> parameters;

        internal ConfigurationMessage(Severity severity, int subModuleNumber, int messageCode, string textFormat, params string[] parameters)
        {
            Severity = severity;
            SubModuleNumber = subModuleNumber;
            MessageCode = messageCode;
            this.textFormat = textFormat;
            this.parameters = parameters.Select(parameter => (IParameterListItem)new ParameterListItem(parameter, null)).ToList();
        }

        public Severity Severity { get; }

        public DialogFormat DialogFormat
        {
            get { return DialogFormat.Default; }
        }

        public int MessageCode { get; }

        public int MainModuleNumber
        {
            get { return LibraryMainModuleNumber; }
        }

        public int SubModuleNumber { get; }

        public string ModuleName
        {
            get { return LibraryModuleName; }
        }

        public IEnumerable<IParameterListItem> Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// The text with the parameters filled in.
        /// </summary>
        internal string Text
        {
            get { return string.Format(CultureInfo.InvariantCulture, textFormat, parameters.Select(parameter => (object)parameter.Value).ToArray()); }
        }
    }

    /// <summary>
    /// Every message the library reports. Sub-module 1 is the wrapper generator, 2 the import, 3 the export.
    /// </summary>
    internal static class MessageCatalog
    {
        private const int GeneratorSubModule = 1;
        private const int ImportSubModule = 2;
        private const int ExportSubModule = 3;

        internal static IMessage DefinitionFileNotFound(string fileName)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1001,
                "The module definition file '{0}' does not exist.", fileName);
        }

        internal static IMessage DefinitionFileUnreadable(string fileName, string reason)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1002,
                "The module definition file '{0}' cannot be read: {1}", fileName, reason);
        }

        internal static IMessage ModuleDefinitionNotFound(string definitionReference, string fileName)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1003,
                "The module definition '{0}' is not defined in '{1}'.", definitionReference, fileName);
        }

        internal static IMessage InvalidModuleInterface(string typeName)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1004,
                "The type '{0}' is no module interface (an interface derived from IModule).", typeName);
        }

        internal static IMessage DefinitionRefMismatch(string typeName, string definitionReference, string interfaceReference)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1005,
                "The module interface '{0}' does not wrap the module definition '{1}'; its definition reference is '{2}'.",
                typeName, definitionReference, interfaceReference);
        }

        internal static IMessage InvalidDefinitionReference(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1006,
                "'{0}' is no valid module definition reference.", definitionReference);
        }

        internal static IMessage ModuleConfigurationNotFound(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2001,
                "The document holds no module configuration of the definition '{0}'.", definitionReference);
        }

        internal static IMessage UnknownDefinition(string definitionReference, string elementPath)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2002,
                "The definition '{0}' of '{1}' is unknown to the module.", definitionReference, elementPath);
        }

        internal static IMessage InvalidValue(string definitionReference, string elementPath, string value, string expectedType)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2003,
                "The value '{2}' of '{0}' in '{1}' is no valid {3}.", definitionReference, elementPath, value, expectedType);
        }

        internal static IMessage MissingValue(string definitionReference, string elementPath)
        {
            return new ConfigurationMessage(Severity.Warning, ImportSubModule, 2004,
                "The parameter '{0}' in '{1}' has no value and is skipped.", definitionReference, elementPath);
        }

        internal static IMessage WrongKind(string definitionReference, string elementPath, string expectedKind)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2005,
                "The definition '{0}' used in '{1}' is no {2}.", definitionReference, elementPath, expectedKind);
        }

        internal static IMessage IncompleteElement(string elementName, string elementPath)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2006,
                "A {0} in '{1}' has no SHORT-NAME or DEFINITION-REF.", elementName, elementPath);
        }

        internal static IMessage NoDocument(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2007,
                "There is no document to import the module configuration '{0}' from.", definitionReference);
        }

        internal static IMessage ValueNotWritable(string definitionReference, string elementPath, string value)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3001,
                "The value '{2}' of '{0}' in '{1}' cannot be written.", definitionReference, elementPath, value);
        }

        internal static IMessage EmptyShortName(string definitionReference, string parentPath)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3002,
                "A container of the definition '{0}' in '{1}' has no short name.", definitionReference, parentPath);
        }

        internal static IMessage NoPackage(string definitionReference, string arPath)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3003,
                "The module configuration '{1}' of the definition '{0}' lies in no AUTOSAR package or has no short name.", definitionReference, arPath);
        }

        internal static IMessage UnexpectedDocumentRoot(string rootName)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3004,
                "The document to export into has the root element '{0}' instead of AUTOSAR.", rootName);
        }
    }
}
