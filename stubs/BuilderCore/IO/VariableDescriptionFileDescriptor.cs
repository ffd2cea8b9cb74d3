// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): a variable description file, typed by its extension.

using System;
using System.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// A variable description file; its type comes from the extension, case-insensitive:
    /// .a2l is <see cref="VariableDescriptionType.Xcp" />, .sfm
    /// <see cref="VariableDescriptionType.SmartFeatureManager" />, anything else
    /// <see cref="VariableDescriptionType.Unknown" />.
    /// </summary>
    public class VariableDescriptionFileDescriptor : FileDescriptorBase, IVariableDescriptionFileDescriptor
    {
        public VariableDescriptionFileDescriptor(string fullPath)
            : base(fullPath)
        {
        }

        /// <summary>
        /// A file named relative to <paramref name="directoryHint" /> (a rooted name is kept).
        /// </summary>
        public VariableDescriptionFileDescriptor(string fileName, string directoryHint)
            : base(fileName, directoryHint)
        {
        }

        public VariableDescriptionType VariableFilesType
        {
            get
            {
                string extension = Path.GetExtension(this.FullPath) ?? string.Empty;
                if (string.Equals(extension, ".a2l", StringComparison.OrdinalIgnoreCase))
                {
                    return VariableDescriptionType.Xcp;
                }

                if (string.Equals(extension, ".sfm", StringComparison.OrdinalIgnoreCase))
                {
                    return VariableDescriptionType.SmartFeatureManager;
                }

                return VariableDescriptionType.Unknown;
            }
        }
    }
}
