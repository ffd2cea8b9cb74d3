namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps
{
   using System;
   using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
   using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
   using torneTec.Veos.Common.Libraries.BuilderTypes;
   using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
   using torneTec.Veos.Common.Libraries.VeosCore;

   /// <summary>
   /// Provides the functionality to import a VPU configuration.
   /// </summary>
   internal class VpuSettingsImportStep : ImportStepBase
   {
      /// <summary>
      /// A reference to my associated VPU configuration instance.
      /// </summary>
      private readonly IVpuConfiguration configuration;

      /// <summary>
      /// Initializes a new instance of the <see cref="VpuSettingsImportStep"/> class.
      /// </summary>
      /// <param name="owner">The instance that owns this import step.</param>
      /// <param name="configuration">The VPU settings.</param>
      private VpuSettingsImportStep(ImportOrder owner, IVpuConfiguration configuration)
         : base(owner)
      {
          this.UpdateTsmConfiguration = true;
          this.configuration = configuration;
      }

      /// <summary>
      /// Gets or sets a value indicating whether the TSM configuration should be updated.
      /// </summary>
      public bool UpdateTsmConfiguration
      {
          get;
          set;
      }

      /// <summary>
      /// Creates a new instance of this class.
      /// </summary>
      /// <param name="owner">
      /// The import order instance that is associated with this import step.
      /// </param>
      /// <param name="configuration">The VPU settings.</param>
      /// <returns>A new instance of this class.</returns>
      /// <exception cref="ArgumentException">
      /// Parameter <paramref name="owner"/> is a <see langword="null"/>.
      /// </exception>
      /// <exception cref="ArgumentNullException">
      /// Parameter <paramref name="configuration"/> is a <see langword="null"/>.
      /// </exception>
      public static IImportStep CreateNewStep(ImportOrder owner, IVpuConfiguration configuration)
      {
         CheckOwner(owner);
         CheckConfiguration(configuration);

         return new VpuSettingsImportStep(owner, configuration);
      }

      /// <summary>
      /// Extracts and imports the VPU configuration into the current model as best as possible.
      /// </summary>
      protected override void StartImportInternal()
      {
         IBuildImportResult buildImportResult = Owner.CurrentResult;

         // Without a result or a target platform there is nothing to update, so the step does
         // nothing.
         if (buildImportResult != null && buildImportResult.DesiredTargetPlatform != null)
         {
            ITsmConfiguration tsmDescription;
            string tsmIdentifier = this.configuration.TargetSimulationModuleIdentifier;

            // A VPU configuration without a TSM identifier leaves the target platform set by
            // earlier steps unchanged.
            if (string.IsNullOrWhiteSpace(tsmIdentifier))
            {
               return;
            }

            // The owner may turn this off via ImportTsmConfigurationFromVpuSettings, which keeps
            // the platform from other sources.
            if (this.UpdateTsmConfiguration)
            {
                // An unknown TSM is only reported here. The import fails later, during
                // verification, if no valid TSM name ends up on the target platform.
                if (TargetSimulationConfigurations.Default.TryGetConfiguration(tsmIdentifier, out tsmDescription, true))
                {
                    buildImportResult.DesiredTargetPlatform.PlatformTsmName = tsmDescription.Name;
                    buildImportResult.DesiredTargetPlatform.Compiler = tsmDescription.Compiler;
                    buildImportResult.DesiredTargetPlatform.Version = tsmDescription.CompilerVersion.ToString();
                    buildImportResult.DesiredTargetPlatform.ControllerName = tsmDescription.MyC;
                }
                else
                {
                    new UnsupportedTsmMessage(tsmIdentifier).Submit();
                }
            }
         }
      }

      /// <summary>
      /// Updates the provided module configurations with respect to the VPU configuration.
      /// </summary>
      protected override void UpdateModuleConfigurationsInternal()
      {
         IModuleConfigurationWorkflow workflow =
            VpuSettingsModuleConfigurationWorkflow.CreateNew(this.configuration);

         // The platform is read at update time, so it reflects any TSM change made during
         // StartImportInternal.
         workflow.Platform = this.GetBuildTargetPlatform();

         workflow.Execute(this.ModuleConfigurations);
      }

      /// <summary>
      /// Ensures that this import step is ready to execute.
      /// </summary>
      /// <exception cref="ArgumentNullException">
      /// The specified configuration is a <see langword="null"/>.
      /// </exception>
      protected override void ValidateInputInternal()
      {
         CheckConfiguration(this.configuration);
      }

      /// <summary>
      /// Verifies that imported data can be derived as desired.
      /// </summary>
      protected override void VerifyImportedDataInternal()
      {
          // Do nothing here
      }

      /// <summary>
      /// Checks whether or not the specified VPU data is valid.
      /// </summary>
      /// <param name="configuration">The VPU configuration to check.</param>
      private static void CheckConfiguration(IVpuConfiguration configuration)
      {
         if (configuration == null)
         {
            throw new ArgumentNullException("configuration");
         }
      }
   }
}
