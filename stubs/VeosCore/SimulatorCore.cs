// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): where the host's TSM installation data lies.

using System;
using System.IO;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// Installation paths of the simulator.
    /// </summary>
    public static class SimulatorCore
    {
        /// <summary>
        /// Name of the environment variable that names the TSM root folder.
        /// </summary>
        public const string TsmRootVariable = "TSM_ROOT";

        /// <summary>
        /// The TSM root folder: the folder named by the environment variable TSM_ROOT when it is
        /// set, else the folder "Tsm" beside the assemblies. Read anew on every call.
        /// </summary>
        public static string TsmRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable(TsmRootVariable);
                if (string.IsNullOrWhiteSpace(root))
                {
                    root = Path.Combine(AppContext.BaseDirectory, "Tsm");
                }

                return Path.GetFullPath(root);
            }
        }
    }
}
