// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.IO): a file of the installation or the file system.

using System;
using System.IO;

namespace torneTec.Veos.Common.Libraries.VeosCore.IO
{
    /// <summary>
    /// A file given by its path; the path is made absolute.
    /// </summary>
    public class FileAccess
    {
        public FileAccess(string fullPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath))
            {
                throw new ArgumentException("A file path is required.", nameof(fullPath));
            }

            this.FullPath = Path.GetFullPath(fullPath);
        }

        public string FullPath { get; }

        /// <summary>
        /// The file name with its extension.
        /// </summary>
        public string Name
        {
            get { return Path.GetFileName(this.FullPath); }
        }

        /// <summary>
        /// The extension with its dot; empty when there is none.
        /// </summary>
        public string Extension
        {
            get { return Path.GetExtension(this.FullPath) ?? string.Empty; }
        }

        public bool Exists
        {
            get { return File.Exists(this.FullPath); }
        }
    }
}
