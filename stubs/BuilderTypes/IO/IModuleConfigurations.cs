// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): the module configuration files of a build.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// The module configuration files written for a build.
    /// </summary>
    public interface IModuleConfigurations : IFileCollection<IFileDescriptor>
    {
    }
}
