// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle): a build package with lifecycle functions.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle
{
    /// <summary>
    /// A build package whose functions are called at initialization, in the startup phases and at
    /// termination.
    /// </summary>
    public interface ILifecycleMakePackage : IMakePackage
    {
        bool IsValid { get; }

        IEnumerable<string> InitializationFunctions { get; }

        IDictionary<StartupPhase, IList<string>> StartupFunctions { get; }

        IEnumerable<string> TerminateFunction { get; }
    }
}
