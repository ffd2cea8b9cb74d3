/*
 * Gives each module configuration workflow its own ModuleManager, created with the workflow and
 * kept for its lifetime, plus a settable target platform. Subclasses supply Execute, which applies
 * their configuration steps to the pool passed in.
 */
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
using torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurators;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal abstract class ModuleConfigurationWorkflowBase : IModuleConfigurationWorkflow
    {
        /// <summary>
        /// One per workflow instance, created in the constructor and never replaced.
        /// </summary>
        private readonly ModuleManager moduleManager;

        public ModuleConfigurationWorkflowBase()
        {
            this.moduleManager = new ModuleManager();
        }

        public global::torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration.ITargetPlatform Platform { get; set; }

        protected ModuleManager ModuleManager
        {
            get
            {
                return this.moduleManager;
            }
        }

        public abstract void Execute(IModuleConfigurationPool moduleConfigurations);
    }
}
