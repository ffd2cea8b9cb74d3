// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Reader): reads a .ctlg catalog and checks its signed checksums.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    /// <summary>
    /// Reads a container catalog (<c>.ctlg</c>): root <c>Container</c> (Guid, ShortName, Creator) with
    /// <c>AdminData</c> (Name) holding <c>Data</c> (Key, text value) and <c>File</c> (Path relative to the
    /// catalog's folder, Category, MimeType). The whole catalog is read when the reader is made; a listed
    /// file that does not exist is reported as an Error message and left out of the file list.
    /// </summary>
    public class ContainerReader : IContainerReader
    {
        private const string RootElementName = "Container";
        private const string AdminDataElementName = "AdminData";
        private const string DataElementName = "Data";
        private const string FileElementName = "File";
        private const string ChecksumsAdminDataName = "Checksums";
        private const string SignatureKey = "Signature";

        private readonly string catalogFile;
        private readonly ContainerErrorMessageDelegate messageHandler;
        private readonly List<ContainerFileInformation> listedFiles = new List<ContainerFileInformation>();
        private readonly List<ContainerFileInformation> existingFiles = new List<ContainerFileInformation>();
        private readonly Dictionary<string, OrderedDictionary<string, string>> adminData =
            new Dictionary<string, OrderedDictionary<string, string>>(StringComparer.Ordinal);

        private string guid = string.Empty;
        private string shortName = string.Empty;
        private string creator = string.Empty;

        private ContainerReader(string catalogFile, ContainerErrorMessageDelegate messageHandler)
        {
            this.catalogFile = catalogFile;
            this.messageHandler = messageHandler;
        }

        /// <summary>
        /// Reads the catalog. Throws when the file is missing, is no XML or its root isn't <c>Container</c>;
        /// problems with single entries go to <paramref name="messageHandler"/>.
        /// </summary>
        public static IContainerReader CreateContainerReaderInstance(string fileName, ContainerErrorMessageDelegate messageHandler)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException("No catalog file name given.", nameof(fileName));
            }

            var fullName = Path.GetFullPath(fileName);
            if (!File.Exists(fullName))
            {
                throw new FileNotFoundException("The catalog file does not exist.", fullName);
            }

            var reader = new ContainerReader(fullName, messageHandler);
            reader.Read();
            return reader;
        }

        public IEnumerable<ContainerFileInformation> GetFileInformation()
        {
            return this.existingFiles.ToList();
        }

        public bool CheckGetAdminData(string fieldName)
        {
            return fieldName != null && this.adminData.ContainsKey(fieldName);
        }

        public IDictionary<string, string> GetAdminData(string fieldName)
        {
            var result = new OrderedDictionary<string, string>(StringComparer.Ordinal);
            OrderedDictionary<string, string> data;
            if (fieldName != null && this.adminData.TryGetValue(fieldName, out data))
            {
                foreach (var pair in data)
                {
                    result.Add(pair.Key, pair.Value);
                }
            }

            return result;
        }

        public string GetContainerCreator()
        {
            return this.creator;
        }

        public string GetContainerGuid()
        {
            return this.guid;
        }

        public string GetContainerShortName()
        {
            return this.shortName;
        }

        /// <summary>
        /// Checks the <c>Checksums</c> admin data: each entry but <c>Signature</c> maps a listed file's Path to
        /// the lowercase hex SHA-256 of that file; <c>Signature</c> is the Base64 RSA signature (SHA-256,
        /// PKCS#1 v1.5) over the UTF-8 text of the lines "Key=hash\n" of those entries in catalog order.
        /// Every mismatch is reported as a Warning message.
        /// </summary>
        public bool GetSecurityInformation(RSAParameters publicKey)
        {
            var checksums = GetAdminData(ChecksumsAdminDataName);
            var entries = checksums.Where(pair => pair.Key != SignatureKey).ToList();
            if (entries.Count == 0)
            {
                Warn(ContainerRawMessage.ChecksumsMissingCode, this.catalogFile);
                return false;
            }

            var valid = true;
            var signedText = new StringBuilder();
            foreach (var entry in entries)
            {
                signedText.Append(entry.Key).Append('=').Append(entry.Value).Append('\n');
                valid &= CheckFileHash(entry.Key, entry.Value);
            }

            string signature;
            if (!checksums.TryGetValue(SignatureKey, out signature) || string.IsNullOrEmpty(signature))
            {
                Warn(ContainerRawMessage.SignatureMissingCode, this.catalogFile);
                return false;
            }

            return VerifySignature(signedText.ToString(), signature, publicKey) && valid;
        }

        private void Read()
        {
            var document = new XmlDocument();
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var xmlReader = XmlReader.Create(this.catalogFile, settings))
            {
                document.Load(xmlReader);
            }

            var root = document.DocumentElement;
            if (root == null || root.LocalName != RootElementName || !string.IsNullOrEmpty(root.NamespaceURI))
            {
                throw new InvalidDataException(string.Format("'{0}' is no container catalog: its root element is not '{1}'.",
                    this.catalogFile, RootElementName));
            }

            this.guid = root.GetAttribute("Guid");
            this.shortName = root.GetAttribute("ShortName");
            this.creator = root.GetAttribute("Creator");

            foreach (var element in root.ChildNodes.OfType<XmlElement>())
            {
                if (element.Name == AdminDataElementName)
                {
                    ReadAdminData(element);
                }
                else if (element.Name == FileElementName)
                {
                    ReadFile(element);
                }
            }
        }

        /// <summary>
        /// Adds the Data entries of one AdminData; AdminData elements of the same name are merged, a repeated
        /// Key keeps its place and takes the later value. File elements inside an AdminData count as listed files.
        /// </summary>
        private void ReadAdminData(XmlElement adminDataElement)
        {
            var name = adminDataElement.GetAttribute("Name");
            OrderedDictionary<string, string> data;
            if (!this.adminData.TryGetValue(name, out data))
            {
                data = new OrderedDictionary<string, string>(StringComparer.Ordinal);
                this.adminData.Add(name, data);
            }

            foreach (var element in adminDataElement.ChildNodes.OfType<XmlElement>())
            {
                if (element.Name == DataElementName)
                {
                    data[element.GetAttribute("Key")] = element.InnerText.Trim();
                }
                else if (element.Name == FileElementName)
                {
                    ReadFile(element);
                }
            }
        }

        private void ReadFile(XmlElement fileElement)
        {
            var listedPath = fileElement.GetAttribute("Path").Trim();
            if (listedPath.Length == 0)
            {
                Report(Severity.Error, ContainerRawMessage.ReaderSubModuleNumber, ContainerRawMessage.FileWithoutPathCode, this.catalogFile);
                return;
            }

            var information = new ContainerFileInformation
            {
                Category = fileElement.GetAttribute("Category"),
                MimeType = fileElement.GetAttribute("MimeType"),
                Fullname = ToFullPath(listedPath),
                ListedPath = listedPath
            };
            this.listedFiles.Add(information);

            if (File.Exists(information.Fullname))
            {
                this.existingFiles.Add(information);
            }
            else
            {
                Report(Severity.Error, ContainerRawMessage.ReaderSubModuleNumber, ContainerRawMessage.ListedFileMissingCode,
                    this.catalogFile, listedPath, information.Fullname);
            }
        }

        private bool CheckFileHash(string key, string expectedHash)
        {
            var normalizedKey = NormalizeSeparators(key);
            var file = this.listedFiles.FirstOrDefault(information => NormalizeSeparators(information.ListedPath) == normalizedKey);
            if (file == null)
            {
                Warn(ContainerRawMessage.ChecksumFileUnknownCode, this.catalogFile, key);
                return false;
            }

            if (!File.Exists(file.Fullname))
            {
                Warn(ContainerRawMessage.ChecksumFileMissingCode, this.catalogFile, file.Fullname);
                return false;
            }

            string actualHash;
            using (var stream = File.OpenRead(file.Fullname))
            {
                actualHash = Convert.ToHexStringLower(SHA256.HashData(stream));
            }

            if (!string.Equals(actualHash, expectedHash, StringComparison.OrdinalIgnoreCase))
            {
                Warn(ContainerRawMessage.ChecksumMismatchCode, file.Fullname, expectedHash, actualHash);
                return false;
            }

            return true;
        }

        private bool VerifySignature(string signedText, string signature, RSAParameters publicKey)
        {
            try
            {
                var signatureBytes = Convert.FromBase64String(signature);
                using (var rsa = RSA.Create())
                {
                    rsa.ImportParameters(publicKey);
                    if (rsa.VerifyData(Encoding.UTF8.GetBytes(signedText), signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                    {
                        return true;
                    }
                }

                Warn(ContainerRawMessage.SignatureInvalidCode, this.catalogFile, "the signature does not verify with the given key");
            }
            catch (FormatException)
            {
                Warn(ContainerRawMessage.SignatureInvalidCode, this.catalogFile, "the signature is no Base64 text");
            }
            catch (CryptographicException exception)
            {
                Warn(ContainerRawMessage.SignatureInvalidCode, this.catalogFile, exception.Message);
            }
            catch (ArgumentException exception)
            {
                Warn(ContainerRawMessage.SignatureInvalidCode, this.catalogFile, exception.Message);
            }

            return false;
        }

        private string ToFullPath(string listedPath)
        {
            var directory = Path.GetDirectoryName(this.catalogFile) ?? string.Empty;
            var relative = listedPath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            return Path.GetFullPath(Path.Combine(directory, relative));
        }

        private static string NormalizeSeparators(string path)
        {
            return (path ?? string.Empty).Trim().Replace('\\', '/');
        }

        private void Warn(int messageCode, params string[] parameters)
        {
            Report(Severity.Warning, ContainerRawMessage.SecuritySubModuleNumber, messageCode, parameters);
        }

        private void Report(Severity severity, int subModuleNumber, int messageCode, params string[] parameters)
        {
            ContainerRawMessage.Report(this.messageHandler, severity, subModuleNumber, messageCode, parameters);
        }
    }
}
