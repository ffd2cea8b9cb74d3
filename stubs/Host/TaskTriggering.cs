// Stand-in for the host program's own data classes (torneTec.Veos.Host): a task registration of a make package.

using torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem;

namespace torneTec.Veos.Host
{
    /// <summary>
    /// A task and its cycle time in seconds.
    /// </summary>
    public class TaskTriggering : ITaskTriggering
    {
        public TaskTriggering(string name, double cycleTime)
        {
            this.TaskName = name;
            this.TaskCycleTime = cycleTime;
        }

        public string TaskName { get; }

        public double TaskCycleTime { get; }
    }
}
