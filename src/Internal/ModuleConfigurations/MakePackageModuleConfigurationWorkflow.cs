/*
 * Turns a make package's lifecycle functions and task registrations into simulation frame and
 * operating system module configuration entries in the pool. Execute probes the package with two
 * interface casts; a package may provide either part, both or neither, and each missing part is
 * skipped. The lifecycle part runs first and appends every function to the simulation frame
 * configurator under a lifecycle phase. The task part then appends each registered task as an
 * autostart task, and each part commits its configurator once at the end.
 */
using System;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal class MakePackageModuleConfigurationWorkflow : ModuleConfigurationWorkflowBase
    {
        private readonly Libraries.BuilderTypes.Build.IMakePackage makePackage;

        public static IModuleConfigurationWorkflow CreateNew(Libraries.BuilderTypes.Build.IMakePackage makePackage)
        {
            if (makePackage == null)
            {
                throw new ArgumentNullException("makePackage");
            }

            return new MakePackageModuleConfigurationWorkflow(makePackage);
        }

        private MakePackageModuleConfigurationWorkflow(Libraries.BuilderTypes.Build.IMakePackage makePackage)
        {
            this.makePackage = makePackage;
        }

        public override void Execute(IModuleConfigurationPool moduleConfigurations)
        {
            // A null pool makes Execute a no-op rather than an error.
            if (moduleConfigurations == null)
            {
                return;
            }

            // An "as" cast gives null for a package lacking the interface, and the helper treats
            // that as nothing to do.
            this.UpdateModuleConfigurationsForLifeCycleMakePackage(this.makePackage as ILifecycleMakePackage, moduleConfigurations);
            this.UpdateModuleConfigurationsForOperatingSystemMakePackage(this.makePackage as IOperatingSystemMakePackage, moduleConfigurations);
        }

        private void UpdateModuleConfigurationsForOperatingSystemMakePackage(
            IOperatingSystemMakePackage operatingSystemMakePackage, IModuleConfigurationPool moduleConfigurations)
        {
            if (operatingSystemMakePackage == null)
            {
                return;
            }

            var osConfigurator = new OperatingSystemModuleConfigurator(moduleConfigurations);

            foreach (ITaskTriggering task in operatingSystemMakePackage.TaskRegistrations)
            {
                // Each registration becomes one autostart task with its name and cycle time, in
                // the order the package lists them.
                osConfigurator.AppendAutostartTask(task.TaskName, task.TaskCycleTime);
            }

            osConfigurator.UpdateConfigurationPermanently();
        }

        private void UpdateModuleConfigurationsForLifeCycleMakePackage(
            ILifecycleMakePackage lifecycleMakePackage, IModuleConfigurationPool moduleConfigurations)
        {
            if (lifecycleMakePackage == null)
            {
                return;
            }

            var simFrameConfigurator = new SimulationFrameModuleConfigurator(moduleConfigurations);

            // Initialization functions are appended before any startup function, so they head the
            // PreInitialize list.
            foreach (string element in lifecycleMakePackage.InitializationFunctions)
            {
                simFrameConfigurator.AppendCustomFunction(element, EnumDsSimFrameLifecyclephase.PreInitialize);
            }

            foreach (var elementPair in lifecycleMakePackage.StartupFunctions)
            {
                // Example: a package with initialization function A and startup functions
                // {ReinitializePlatformEssential: B, ReinitializeApplication: C, Run: D} gives A
                // then B in PreInitialize, C in Initialize and D in AfterStartup. Startup phases
                // without a case here are dropped without any message.
                switch (elementPair.Key)
                {
                    case StartupPhase.ReinitializePlatformEssential:
                        {
                            foreach (var element in elementPair.Value)
                            {
                                simFrameConfigurator.AppendCustomFunction(element,
                                    EnumDsSimFrameLifecyclephase.PreInitialize);
                            }

                            break;
                        }

                    case StartupPhase.ReinitializeApplication:
                        {
                            foreach (var element in elementPair.Value)
                            {
                                simFrameConfigurator.AppendCustomFunction(element,
                                    EnumDsSimFrameLifecyclephase.Initialize);
                            }

                            break;
                        }

                    // Three startup phases collapse into the single AfterStartup phase, keeping
                    // the order in which the package enumerates them.
                    case StartupPhase.PostInit:
                    case StartupPhase.Ready:
                    case StartupPhase.Run:
                        {
                            foreach (var element in elementPair.Value)
                            {
                                simFrameConfigurator.AppendCustomFunction(element, EnumDsSimFrameLifecyclephase.AfterStartup);
                            }

                            break;
                        }
                }
            }

            foreach (string element in lifecycleMakePackage.TerminateFunction)
            {
                simFrameConfigurator.AppendCustomFunction(element, EnumDsSimFrameLifecyclephase.AfterShutdown);
            }

            // Committed once after every function is appended, including when the package lists
            // none.
            simFrameConfigurator.UpdateConfigurationPermanently();
        }
    }
}
