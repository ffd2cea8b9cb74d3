/*
 * Copies a make package's application and frame files into the owning import order's current
 * result, and hands the package to a module configuration workflow. Instances come from the
 * factory, which checks the owner and rejects a null package; the private constructor only stores
 * it. ValidateInputInternal rejects a null package. It also rejects an operating-system or
 * lifecycle package whose IsValid is false. StartImportInternal adds files only when a current
 * result exists. UpdateModuleConfigurationsInternal passes the package and the build target
 * platform to the workflow.
 */
using System;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build.OperatingSystem;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps
{
    internal class PlainMakePackageImportStep : ImportStepBase
    {
        private readonly IMakePackage makePackage;

        #region Creation

        /// <summary>
        /// The owner is checked by the base before the package null check, so an invalid owner is
        /// reported first.
        /// </summary>
        public static IImportStep CreateNewImportStep(ImportOrder owner, IMakePackage makePackage)
        {
            CheckOwner(owner);
            if (makePackage == null)
            {
                throw new ArgumentNullException("makePackage");
            }

            return new PlainMakePackageImportStep(owner, makePackage);
        }

        private PlainMakePackageImportStep(ImportOrder owner, IMakePackage makePackage) :
            base(owner)
        {
            this.makePackage = makePackage;
        }

        #endregion

        protected override void StartImportInternal()
        {
            if (makePackage == null)
            {
                return;
            }

            // With no current result the step adds nothing and returns without raising an error.
            if (Owner.CurrentResult == null)
            {
                return;
            }

            // Entries are appended to whatever the result already holds; nothing here filters
            // duplicates.
            foreach (var applicationFile in makePackage.ApplicationFiles)
            {
                Owner.CurrentResult.ApplicationFiles.Add(applicationFile);
            }

            foreach (var frameFile in makePackage.FrameFiles)
            {
                Owner.CurrentResult.FrameFiles.Add(frameFile);
            }
        }

        protected override void UpdateModuleConfigurationsInternal()
        {
            // The platform must be set before Execute, which writes into the base's
            // ModuleConfigurations.
            var moduleConfigurationWorkflow = MakePackageModuleConfigurationWorkflow.CreateNew(makePackage);
            moduleConfigurationWorkflow.Platform = GetBuildTargetPlatform();
            moduleConfigurationWorkflow.Execute(ModuleConfigurations);
        }

        protected override void ValidateInputInternal()
        {
            if (makePackage == null)
            {
                throw new BuildDataImporterException(Resources.PlainMakePackageImportStep_ValidateInputInternal_NoMakePackageApplied);
            }

            // The two type checks are independent. A package implementing both interfaces faces
            // both checks, and the triggering check runs first, so its message wins when both
            // fail.
            if (makePackage is IOperatingSystemMakePackage && !((IOperatingSystemMakePackage)makePackage).IsValid)
            {
                throw new BuildDataImporterException(Resources.PlainMakePackageImportStep_ValidateInputInternal_InvalidTriggerings);
            }

            if (makePackage is ILifecycleMakePackage && !((ILifecycleMakePackage)makePackage).IsValid)
            {
                throw new BuildDataImporterException(Resources.PlainMakePackageImportStep_ValidateInputInternal_InvalidFunctions);
            }
        }
    }
}
