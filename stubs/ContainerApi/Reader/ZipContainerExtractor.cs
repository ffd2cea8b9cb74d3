// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Reader): unpacks a .ctlgz and reads its catalog.

using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Reader
{
    /// <summary>
    /// Unpacks a compressed container (<c>.ctlgz</c>: a zip with exactly one <c>.ctlg</c> at its root) and
    /// reads the catalog it holds.
    /// </summary>
    public class ZipContainerExtractor
    {
        private const string CatalogFileExtension = ".ctlg";

        private readonly string fileName;
        private readonly ContainerErrorMessageDelegate messageHandler;

        public ZipContainerExtractor(string fileName, ContainerErrorMessageDelegate messageHandler)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentException("No container file name given.", nameof(fileName));
            }

            this.fileName = Path.GetFullPath(fileName);
            this.messageHandler = messageHandler;
        }

        /// <summary>
        /// Unpacks the zip into <c>&lt;targetDirectory&gt;/&lt;zip file name without extension&gt;</c>, replacing
        /// what is there, and returns the reader of its catalog. A zip with no or several catalogs at its root
        /// gives an Error message and null (and nothing is unpacked).
        /// </summary>
        public IContainerReader ExtractAll(string targetDirectory)
        {
            if (string.IsNullOrWhiteSpace(targetDirectory))
            {
                throw new ArgumentException("No target directory given.", nameof(targetDirectory));
            }

            if (!File.Exists(this.fileName))
            {
                throw new FileNotFoundException("The container file does not exist.", this.fileName);
            }

            var folderName = Path.GetFileNameWithoutExtension(this.fileName);
            if (folderName.Trim('.', ' ').Length == 0)
            {
                throw new ArgumentException("The container file name gives no folder name.", nameof(targetDirectory));
            }

            var extractionFolder = Path.Combine(Path.GetFullPath(targetDirectory), folderName);
            string catalogName;
            using (var archive = ZipFile.OpenRead(this.fileName))
            {
                var catalogs = archive.Entries
                    .Where(entry => entry.FullName.IndexOfAny(new[] { '/', '\\' }) < 0)
                    .Where(entry => string.Equals(Path.GetExtension(entry.FullName), CatalogFileExtension, StringComparison.OrdinalIgnoreCase))
                    .Select(entry => entry.FullName)
                    .ToList();
                if (catalogs.Count == 0)
                {
                    ContainerRawMessage.Report(this.messageHandler, Severity.Error, ContainerRawMessage.ExtractorSubModuleNumber,
                        ContainerRawMessage.NoRootCatalogCode, this.fileName);
                    return null;
                }

                if (catalogs.Count > 1)
                {
                    ContainerRawMessage.Report(this.messageHandler, Severity.Error, ContainerRawMessage.ExtractorSubModuleNumber,
                        ContainerRawMessage.SeveralRootCatalogsCode, this.fileName, string.Join(", ", catalogs));
                    return null;
                }

                catalogName = catalogs[0];

                if (Directory.Exists(extractionFolder))
                {
                    Directory.Delete(extractionFolder, true);
                }
                else if (File.Exists(extractionFolder))
                {
                    File.Delete(extractionFolder);
                }

                Directory.CreateDirectory(extractionFolder);
                archive.ExtractToDirectory(extractionFolder);
            }

            return ContainerReader.CreateContainerReaderInstance(Path.Combine(extractionFolder, catalogName), this.messageHandler);
        }
    }
}
