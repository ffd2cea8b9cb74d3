// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem): a periodic task to register.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem
{
    /// <summary>
    /// A task and its cycle time in seconds.
    /// </summary>
    public interface ITaskTriggering
    {
        string TaskName { get; }

        double TaskCycleTime { get; }
    }
}
