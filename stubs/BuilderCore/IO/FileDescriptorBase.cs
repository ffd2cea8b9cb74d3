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
        /// a rooted one is kept. Without a name the descriptor stands for the directory itself
        /// (and does not exist as a file).
        /// </summary>
        protected FileDescriptorBase(string fileName, string path)
        {
            string combined;
            if (string.IsNullOrWhiteSpace(fileName))
            {
                combined = path;
            }
            else if (Path.IsPathRooted(fileName) || string.IsNullOrWhiteSpace(path))
            {
                combined = fileName;
            }
            else
            {
                combined = Path.Combine(path, fileName);
            }

            if (string.IsNullOrWhiteSpace(combined))
            {
                throw new ArgumentException("A file name or a directory is required.", nameof(fileName));
            }

            this.FullPath = Path.GetFullPath(combined);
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
