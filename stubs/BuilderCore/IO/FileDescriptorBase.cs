// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): the base of the file descriptors, which resolves their paths.

using System;
using System.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// A file given by its path, which is made absolute.
    /// </summary>
    public abstract class FileDescriptorBase : IFileDescriptor
    {
        /// <summary>
        /// A file given by its path; a relative path is taken from the current directory.
        /// </summary>
        protected FileDescriptorBase(string fullPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath))
            {
                throw new ArgumentException("A file path is required.", nameof(fullPath));
            }

            this.FullPath = Path.GetFullPath(fullPath);
        }

        /// <summary>
        /// A file given by its name and a directory: a relative name is taken from the directory,
        /// a rooted one is kept.
        /// </summary>
        protected FileDescriptorBase(string fileName, string path)
        {
            this.FullPath = Path.GetFullPath(Path.Combine(path ?? string.Empty, fileName ?? string.Empty));
        }

        public string FullPath { get; }

        /// <summary>
        /// Whether the file exists.
        /// </summary>
        public bool Exists
        {
            get { return File.Exists(this.FullPath); }
        }

        public override string ToString()
        {
            return this.FullPath;
        }
    }
}
