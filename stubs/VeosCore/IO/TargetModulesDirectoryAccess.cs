// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.IO): the TSM root folder of the installation.

using System.IO;

namespace torneTec.Veos.Common.Libraries.VeosCore.IO
{
    /// <summary>
    /// The TSM root folder (see <see cref="SimulatorCore.TsmRoot" />).
    /// </summary>
    public class TargetModulesDirectoryAccess : DirectoryAccess
    {
        protected TargetModulesDirectoryAccess(string path)
            : base(path)
        {
        }

        /// <summary>
        /// The folder <c>BasicSw</c> in it.
        /// </summary>
        public BasicSwDirectoryAccess BasicSw
        {
            get { return new BasicSwDirectoryAccess(Path.Combine(this.FullPath, "BasicSw")); }
        }

        /// <summary>
        /// Access to the given TSM root folder.
        /// </summary>
        public static TargetModulesDirectoryAccess GetInstance(string tsmRoot)
        {
            return new TargetModulesDirectoryAccess(tsmRoot);
        }
    }
}
