// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): a collection of code files.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// Code files built for one target platform.
    /// </summary>
    public interface ICodeFileCollection : IFileCollection<ICodeFileDescriptor>
    {
    }
}
