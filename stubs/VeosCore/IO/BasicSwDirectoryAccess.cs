// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.IO): the BasicSw folder of the TSM installation.

using System.IO;

namespace torneTec.Veos.Common.Libraries.VeosCore.IO
{
    /// <summary>
    /// The folder <c>&lt;TsmRoot&gt;/BasicSw</c>.
    /// </summary>
    public class BasicSwDirectoryAccess : DirectoryAccess
    {
        public BasicSwDirectoryAccess(string path)
            : base(path)
        {
        }

        /// <summary>
        /// The folder <c>Autosar</c> in it, which holds the module definition files.
        /// </summary>
        public DirectoryAccess Autosar
        {
            get { return new DirectoryAccess(Path.Combine(this.FullPath, "Autosar")); }
        }
    }
}
