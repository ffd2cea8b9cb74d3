// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): the plain message the reader and extractor report.

using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// A container message of module "ContainerApi" (main module number 71). Sub-module 1 is the
    /// catalog reader, 2 the zip extractor, 3 the security check; each code below names its parameters.
    /// </summary>
    public class ContainerRawMessage : IRawMessage
    {
        public const string ContainerModuleName = "ContainerApi";
        public const int ContainerMainModuleNumber = 71;

        public const int ReaderSubModuleNumber = 1;
        public const int ExtractorSubModuleNumber = 2;
        public const int SecuritySubModuleNumber = 3;

        /// <summary>Error: a listed file does not exist. Parameters: catalog file, listed path, full path.</summary>
        public const int ListedFileMissingCode = 101;

        /// <summary>Error: a File element has no Path. Parameters: catalog file.</summary>
        public const int FileWithoutPathCode = 102;

        /// <summary>Error: the zip has no catalog at its root. Parameters: zip file.</summary>
        public const int NoRootCatalogCode = 201;

        /// <summary>Error: the zip has several catalogs at its root. Parameters: zip file, their names.</summary>
        public const int SeveralRootCatalogsCode = 202;

        /// <summary>Warning: no Checksums admin data or no entry in it. Parameters: catalog file.</summary>
        public const int ChecksumsMissingCode = 301;

        /// <summary>Warning: a checksum entry names no listed file. Parameters: catalog file, key.</summary>
        public const int ChecksumFileUnknownCode = 302;

        /// <summary>Warning: a checked file does not exist. Parameters: catalog file, full path.</summary>
        public const int ChecksumFileMissingCode = 303;

        /// <summary>Warning: a file's SHA-256 differs from its entry. Parameters: full path, expected, actual.</summary>
        public const int ChecksumMismatchCode = 304;

        /// <summary>Warning: the Signature entry is missing. Parameters: catalog file.</summary>
        public const int SignatureMissingCode = 305;

        /// <summary>Warning: the signature is no Base64 or does not verify with the key. Parameters: catalog file, reason.</summary>
        public const int SignatureInvalidCode = 306;

        private readonly List<IParameterListItem> parameters;

        public ContainerRawMessage(Severity severity, int subModuleNumber, int messageCode, params string[] parameters)
        {
            Severity = severity;
            DialogFormat = DialogFormat.OffLine;
            ModuleName = ContainerModuleName;
            MainModuleNumber = ContainerMainModuleNumber;
            SubModuleNumber = subModuleNumber;
            MessageCode = messageCode;
            this.parameters = new List<IParameterListItem>();
            foreach (var parameter in parameters ?? new string[0])
            {
                this.parameters.Add(new ParameterListItem(parameter));
            }
        }

        public Severity Severity { get; }

        public DialogFormat DialogFormat { get; }

        public int MessageCode { get; }

        public int MainModuleNumber { get; }

        public int SubModuleNumber { get; }

        public string ModuleName { get; }

        public IEnumerable<IParameterListItem> Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Makes a message and hands it to the handler, if there is one.
        /// </summary>
        internal static void Report(ContainerErrorMessageDelegate handler, Severity severity, int subModuleNumber, int messageCode,
            params string[] parameters)
        {
            if (handler != null)
            {
                handler(new ContainerRawMessage(severity, subModuleNumber, messageCode, parameters));
            }
        }

        private sealed class ParameterListItem : IParameterListItem
        {
            public ParameterListItem(string value)
            {
                Value = value ?? string.Empty;
                LinkInfo = string.Empty;
            }

            public string Value { get; }

            public string LinkInfo { get; }
        }
    }
}
