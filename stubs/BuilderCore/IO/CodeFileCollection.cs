// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): code files for one target platform.

using torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// Code files built for the platform given at creation.
    /// </summary>
    public class CodeFileCollection : FileCollection<ICodeFileDescriptor>, ICodeFileCollection
    {
        public CodeFileCollection(ITargetPlatform targetPlatform)
        {
            // No caller reads the platform back, so the stand-in does not keep it.
        }
    }
}
