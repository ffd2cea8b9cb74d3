// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): look-up of target simulation configurations.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// Reads the installed target simulation configurations.
    /// </summary>
    public interface ITsmConfigurationReader
    {
        string DefaultCompiler { get; }

        ITsmConfiguration GetConfiguration(string name, bool includeAll);

        IEnumerable<string> GetTargetSimulationConfigurations(bool includeAll);

        bool TryGetConfiguration(string name, out ITsmConfiguration configuration, bool includeAll);
    }
}
