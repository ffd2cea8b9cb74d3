// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices.Messages): the plain message class and the catalogue of messages the library reports.
using System.Collections.Generic;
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
    /// A message of this library: its severity, numbers and parameters.
    /// </summary>
    internal sealed class ConfigurationMessage : IMessage
    {
        internal const string LibraryModuleName = "CmnEcuConfigBaseServices";
        internal const int LibraryMainModuleNumber = 740;

        private readonly List<IParameterListItem> parameters;

        internal ConfigurationMessage(Severity severity, int subModuleNumber, int messageCode, params string[] parameters)
        {
            Severity = severity;
            SubModuleNumber = subModuleNumber;
            MessageCode = messageCode;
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
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1001, fileName);
        }

        internal static IMessage DefinitionFileUnreadable(string fileName, string reason)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1002, fileName, reason);
        }

        internal static IMessage ModuleDefinitionNotFound(string definitionReference, string fileName)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1003, definitionReference, fileName);
        }

        internal static IMessage InvalidModuleInterface(string typeName)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1004, typeName);
        }

        internal static IMessage DefinitionRefMismatch(string typeName, string definitionReference, string interfaceReference)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1005, typeName, definitionReference, interfaceReference);
        }

        internal static IMessage InvalidDefinitionReference(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, GeneratorSubModule, 1006, definitionReference);
        }

        internal static IMessage ModuleConfigurationNotFound(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2001, definitionReference);
        }

        internal static IMessage UnknownDefinition(string definitionReference, string elementPath)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2002, definitionReference, elementPath);
        }

        internal static IMessage InvalidValue(string definitionReference, string elementPath, string value, string expectedType)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2003, definitionReference, elementPath, value, expectedType);
        }

        internal static IMessage MissingValue(string definitionReference, string elementPath)
        {
            return new ConfigurationMessage(Severity.Warning, ImportSubModule, 2004, definitionReference, elementPath);
        }

        internal static IMessage WrongKind(string definitionReference, string elementPath, string expectedKind)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2005, definitionReference, elementPath, expectedKind);
        }

        internal static IMessage IncompleteElement(string elementName, string elementPath)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2006, elementName, elementPath);
        }

        internal static IMessage NoDocument(string definitionReference)
        {
            return new ConfigurationMessage(Severity.Error, ImportSubModule, 2007, definitionReference);
        }

        internal static IMessage ValueNotWritable(string definitionReference, string elementPath, string value)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3001, definitionReference, elementPath, value);
        }

        internal static IMessage EmptyShortName(string definitionReference, string parentPath)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3002, definitionReference, parentPath);
        }

        internal static IMessage NoPackage(string definitionReference, string arPath)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3003, definitionReference, arPath);
        }

        internal static IMessage UnexpectedDocumentRoot(string rootName)
        {
            return new ConfigurationMessage(Severity.Error, ExportSubModule, 3004, rootName);
        }
    }
}
