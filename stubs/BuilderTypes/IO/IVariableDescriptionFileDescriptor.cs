// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): a variable description file.

using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// A variable description file and its kind.
    /// </summary>
    public interface IVariableDescriptionFileDescriptor : IFileDescriptor
    {
        VariableDescriptionType VariableFilesType { get; }
    }
}
