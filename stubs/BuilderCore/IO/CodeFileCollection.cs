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
            this.TargetPlatform = targetPlatform;
        }

        /// <summary>
        /// The platform the files are built for (the very instance given at creation).
        /// </summary>
        public ITargetPlatform TargetPlatform { get; }
    }
}
