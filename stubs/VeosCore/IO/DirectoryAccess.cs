// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.IO): a directory and the files in it.

using System;
using System.IO;
using System.Linq;

namespace torneTec.Veos.Common.Libraries.VeosCore.IO
{
    /// <summary>
    /// A directory given by its path; the path is made absolute.
    /// </summary>
    public class DirectoryAccess
    {
        public DirectoryAccess(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("A directory path is required.", nameof(path));
            }

            this.FullPath = Path.GetFullPath(path);
        }

        public string FullPath { get; }

        public bool Exists
        {
            get { return Directory.Exists(this.FullPath); }
        }

        /// <summary>
        /// The files directly in the directory (no subdirectories) that pass the filter (all when
        /// it is null), sorted by name; empty when the directory does not exist.
        /// </summary>
        public FileAccess[] ListFiles(Func<FileAccess, bool> filter)
        {
            if (!this.Exists)
            {
                return new FileAccess[0];
            }

            return Directory.GetFiles(this.FullPath, "*", SearchOption.TopDirectoryOnly)
                .Select(file => new FileAccess(file))
                .Where(file => filter == null || filter(file))
                .OrderBy(file => file.Name, StringComparer.Ordinal)
                .ToArray();
        }
    }
}
