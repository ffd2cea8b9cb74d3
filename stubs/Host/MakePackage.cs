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
    /// A make package as the host builds it. All lists start empty.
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
                IList<ITaskTriggering> tasks = this.TaskRegistrations;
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
                IEnumerable<string> functions = this.InitializationFunctions
                    .Concat(this.StartupFunctions.SelectMany(phase => phase.Value))
                    .Concat(this.TerminateFunction);
                return functions.All(function => !string.IsNullOrWhiteSpace(function));
            }
        }

        IEnumerable<ICodeFileDescriptor> IMakePackage.ApplicationFiles
        {
            get { return this.ApplicationFiles; }
        }

        IEnumerable<ICodeFileDescriptor> IMakePackage.FrameFiles
        {
            get { return this.FrameFiles; }
        }

        IEnumerable<ITaskTriggering> IOperatingSystemMakePackage.TaskRegistrations
        {
            get { return this.TaskRegistrations; }
        }

        IEnumerable<string> ILifecycleMakePackage.InitializationFunctions
        {
            get { return this.InitializationFunctions; }
        }

        IEnumerable<string> ILifecycleMakePackage.TerminateFunction
        {
            get { return this.TerminateFunction; }
        }
    }
}
