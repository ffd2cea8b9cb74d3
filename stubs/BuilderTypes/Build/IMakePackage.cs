// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build): the files of a build package.

using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build
{
    /// <summary>
    /// A package of code files to build: application files and frame files.
    /// </summary>
    public interface IMakePackage
    {
        IEnumerable<ICodeFileDescriptor> ApplicationFiles { get; }

        IEnumerable<ICodeFileDescriptor> FrameFiles { get; }
    }
}
