// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): the module configuration files of a build.

using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// The module configuration files written for a build.
    /// </summary>
    public class ModuleConfigurations : FileCollection<IFileDescriptor>, IModuleConfigurations
    {
        public ModuleConfigurations()
        {
        }
    }
}
