// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): one target simulation module (TSM) configuration.

using System;
using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// A target simulation configuration: its name, controller (MyC), compiler and compiler
    /// version, and its base types by name.
    /// </summary>
    public interface ITsmConfiguration
    {
        string Name { get; }

        string MyC { get; }

        string Compiler { get; }

        Version CompilerVersion { get; }

        IDictionary<string, ITargetBaseType> TargetBaseTypes { get; }
    }
}
