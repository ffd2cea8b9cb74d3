// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): a code file (source, header or library).

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// A source, header or library file of a build.
    /// </summary>
    public interface ICodeFileDescriptor : IFileDescriptor
    {
    }
}
