// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): a code file of a build.

using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// A source, header or library file.
    /// </summary>
    public class CodeFileDescriptor : FileDescriptorBase, ICodeFileDescriptor
    {
        public CodeFileDescriptor(string fullPath)
            : base(fullPath)
        {
        }

        /// <summary>
        /// A file named relative to <paramref name="baseDirectory" /> (a rooted name is kept).
        /// </summary>
        public CodeFileDescriptor(string fileName, string baseDirectory)
            : base(fileName, baseDirectory)
        {
        }
    }
}
