// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): a file the build uses.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// A file given by its absolute path.
    /// </summary>
    public interface IFileDescriptor
    {
        string FullPath { get; }

        bool Exists { get; }
    }
}
