// Stand-in for the host program's own data classes (torneTec.Veos.Host): a make package with code files, tasks and lifecycle functions.

using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Host
{
    /// <summary>
    /// A make package as the host builds it. All lists start empty; a list set to null counts as
    /// empty.
    /// </summary>
    public class MakePackage : IOperatingSystemMakePackage, ILifecycleMakePackage
    {
        public IList<ICodeFileDescriptor> ApplicationFiles { get; set; } = new List<ICodeFileDescriptor>();

        public IList<ICodeFileDescriptor> FrameFiles { get; set; } = new List<ICodeFileDescriptor>();

        public IList<ITaskTriggering> TaskRegistrations { get; set; } = new List<ITaskTriggering>();

        public IList<string> InitializationFunctions { get; set; } = new List<string>();

        public IDictionary<StartupPhase, IList<string>> StartupFunctions { get; set; } = new Dictionary<StartupPhase, IList<string>>();

        public IList<string> TerminateFunction { get; set; } = new List<string>();

        /// <summary>
        /// The task registrations are valid when every task has a non-blank name and no two tasks
        /// share a name.
        /// </summary>
        bool IOperatingSystemMakePackage.IsValid
        {
            get
            {
                List<ITaskTriggering> tasks = OrEmpty(this.TaskRegistrations).ToList();
                return tasks.All(task => task != null && !string.IsNullOrWhiteSpace(task.TaskName))
                    && tasks.Select(task => task.TaskName).Distinct(StringComparer.Ordinal).Count() == tasks.Count;
            }
        }

        /// <summary>
        /// The lifecycle functions are valid when every function name is non-blank.
        /// </summary>
        bool ILifecycleMakePackage.IsValid
        {
            get
            {
                IEnumerable<string> functions = OrEmpty(this.InitializationFunctions)
                    .Concat(OrEmpty(this.StartupFunctions).SelectMany(phase => OrEmpty(phase.Value)))
                    .Concat(OrEmpty(this.TerminateFunction));
                return functions.All(function => !string.IsNullOrWhiteSpace(function));
            }
        }

        IEnumerable<ICodeFileDescriptor> IMakePackage.ApplicationFiles
        {
            get { return OrEmpty(this.ApplicationFiles); }
        }

        IEnumerable<ICodeFileDescriptor> IMakePackage.FrameFiles
        {
            get { return OrEmpty(this.FrameFiles); }
        }

        IEnumerable<ITaskTriggering> IOperatingSystemMakePackage.TaskRegistrations
        {
            get { return OrEmpty(this.TaskRegistrations); }
        }

        IEnumerable<string> ILifecycleMakePackage.InitializationFunctions
        {
            get { return OrEmpty(this.InitializationFunctions); }
        }

        IDictionary<StartupPhase, IList<string>> ILifecycleMakePackage.StartupFunctions
        {
            get { return this.StartupFunctions ?? new Dictionary<StartupPhase, IList<string>>(); }
        }

        IEnumerable<string> ILifecycleMakePackage.TerminateFunction
        {
            get { return OrEmpty(this.TerminateFunction); }
        }

        private static IEnumerable<T> OrEmpty<T>(IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }
    }
}
