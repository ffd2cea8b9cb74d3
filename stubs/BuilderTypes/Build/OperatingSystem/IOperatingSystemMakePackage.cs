// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem): a build package with task registrations.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem
{
    /// <summary>
    /// A build package whose tasks are registered with the operating system.
    /// </summary>
    public interface IOperatingSystemMakePackage : IMakePackage
    {
        bool IsValid { get; }

        IEnumerable<ITaskTriggering> TaskRegistrations { get; }
    }
}
