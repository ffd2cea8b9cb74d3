namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Linq;
   using System.Xml;
   using torneTec.CmnEcuConfigBaseServices;
   using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps;
   using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
   using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
   using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
   using torneTec.Veos.Common.Libraries.BuilderCore;
   using torneTec.Veos.Common.Libraries.BuilderCore.Messages;
   using torneTec.Veos.Common.Libraries.BuilderTypes;
   using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
   using torneTec.Veos.Common.Libraries.BuilderTypes.IO;
   using torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription;
   using torneTec.Veos.Common.Libraries.VeosCore;
   using torneTec.Veos.Common.Libraries.VeosTypes;

   /// <summary>
   /// Defines all methods that are needed for importing data into build systems without
   /// regarding the source format required for import.
   /// </summary>
   internal partial class ImportOrder : IImportOrder
   {
      /// <summary>
      /// The priority of <see cref="ModuleConfigurationImportStep"/> instances.
      /// </summary>
      private const int ModuleConfigurationStepPriority = 1;

      /// <summary>
      /// The priority of <see cref="PlainMakePackageImportStep"/> instances.
      /// </summary>
      private const int MakePackageStepPriority = 2;

      /// <summary>
      /// The priority of <see cref="SmiImportStep"/> instances.
      /// </summary>
      private const int SmiFormatStepPriority = 3;

      /// <summary>
      /// The priority of <see cref="ContainerImportStep"/> instances.
      /// </summary>
      private const int ContainerStepPriority = 4;

      /// <summary>
      /// The priority of <see cref="VpuSettingsImportStep"/> instances.
      /// </summary>
      private const int VpuSettingsPriority = 5;

      /// <summary>
      /// The maximum allowed file path length.
      /// </summary>
      private const int MaximumPathLength = 260;

      /// <summary>
      /// Contains all currently registered import steps.
      /// </summary>
      private readonly List<IImportStep> steps;

      /// <summary>
      ///  Initializes a new instance of the <see cref="ImportOrder" /> class.
      /// </summary>
      /// <param name="workingDirectory">The path to the working directory.</param>
      /// <remarks>
      ///   Note that the <paramref name="workingDirectory"/> provided is
      ///   not checked and must exist or be likely to be created.
      /// </remarks>
      public ImportOrder(string workingDirectory)
      {
         this.WorkingDirectory = workingDirectory;
         this.steps = new List<IImportStep>();
         this.ImportTsmConfigurationFromVpuSettings = true;
      }

      /// <summary>
      /// Gets all currently registered import steps.
      /// </summary>
      public IEnumerable<IImportStep> Steps
      {
         get
         {
            return this.steps;
         }
      }

      /// <summary>
      /// Gets the path to the currently used working directory.
      /// </summary>
      /// <value>The path to the working directory.</value>
      public string WorkingDirectory
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets the build import result of the current workflow.
      /// </summary>
      internal IBuildImportResult CurrentResult
      {
         get;
         private set;
      }

      /// <summary>
      /// Gets or sets a value indicating whether the TSM configuration should be imported from a VPU settings file.
      /// </summary>
      internal bool ImportTsmConfigurationFromVpuSettings
      {
         get;
         set;
      }

      /// <summary>
      /// Sorts and executes all registered import steps.
      /// </summary>
      /// <returns>A build import result that can be used to parameterize builds.</returns>
      public IBuildImportResult PerformImport()
      {
         try
         {
            // The pool is a shared singleton, so it is reset and reinitialized on every import;
            // without this, module configurations from an earlier import would leak into this one.
            ModuleConfigurationPool.Instance.Reset();
            ModuleConfigurationPool.Instance.Initialize();

            new ImportStartedMessage().SubmitWithContext(false);

            this.CurrentResult = new BuildImportResult();

            // The sort is deferred, so each later stage re-sorts the step list; the stages still
            // see the same order because the priority of a step depends only on its type. OrderBy
            // is stable, so steps of equal priority keep the order in which they were added.
            IEnumerable<IImportStep> orderedSteps = this.Steps.OrderBy(this.GetStepPriority);
            // Every step is validated before any step runs, so a bad input fails the import before
            // any data is changed.
            ValidateStepInput(orderedSteps);
            // Steps run in ascending priority: module configuration files first, then make
            // packages, SMI files, containers and VPU settings last. VPU settings can therefore
            // overwrite the target platform that earlier steps set.
            this.RunImportSteps(orderedSteps);
            // This runs only after every step has imported, so each step updates the module
            // configurations from the complete imported result.
            UpdateModuleConfigurations(orderedSteps);
            // Verification comes after the update because it checks the mime types present in the
            // pool, which the update stage may add.
            this.VerifyImportedData(orderedSteps);
            this.ExportModuleConfigurations();

            new ImportFinishedMessage().Submit();
         }
         catch (PathTooLongException pathTooLongException)
         {
            new ImportPathToLongMessage(this.WorkingDirectory).Submit();
            new ImportErrorMessage().Submit();
            throw new BuildDataImporterException(pathTooLongException.Message, pathTooLongException);
         }
         catch (Exception ex)
         {
            new ImportErrorMessage().Submit();

            // An importer exception already carries its own message, so it is passed on unchanged.
            // Any other exception is wrapped so callers only ever see BuildDataImporterException.
            if (ex is BuildDataImporterException)
            {
                throw;
            }

            BuildDataImporterComponent.ManageUnhandledException(ex);
            throw new BuildDataImporterException(Properties.Resources.ImportOrder_PerformImport_UnhandledException, ex);
         }
         finally
         {
            // The message context opened when the import started is removed on every exit path,
            // including failures.
            BuilderCore.Default.MessageForwarder.RemoveContext();
         }

         return this.CurrentResult;
      }

      /// <summary>
      /// Adds a new import step that will be derived for the specified object.
      /// </summary>
      /// <param name="objectToImport">The object that should be imported.</param>
      public void AddNewImportStep(object objectToImport)
      {
         var importStep = this.CreateNewImportStep(objectToImport, BuildDataType.Unknown);
         CheckCreatedStep(importStep);

         this.steps.Add(importStep);
      }

      /// <summary>
      /// Adds a new import step that will be derived for the specified object.
      /// </summary>
      /// <param name="fileToImport">File that should be imported.</param>
      /// <param name="buildDataType">Type of data to import.</param>
      public void AddNewImportStep(string fileToImport, BuildDataType buildDataType)
      {
         var importStep = this.CreateNewImportStep(fileToImport, buildDataType);
         CheckCreatedStep(importStep);

         this.steps.Add(importStep);
      }

      /// <summary>
      /// Adds a new import step that will be derived for the specified object.
      /// </summary>
      /// <param name="makePackageToImport">A make package object that should be imported.</param>
      public void AddNewImportStep(IMakePackage makePackageToImport)
      {
         IImportStep importStep = this.CreateNewImportStep(makePackageToImport, BuildDataType.MakePackage);
         CheckCreatedStep(importStep);

         this.steps.Add(importStep);
      }

      /// <summary>
      /// Adds a new import step that will be derived for the specified VPU configuration.
      /// </summary>
      /// <param name="vpuConfigurationToImport">The VPU configuration that should be imported.</param>
      public void ImportVpuConfiguration(IVpuConfiguration vpuConfigurationToImport)
      {
         IImportStep importStep = this.CreateNewImportStep(vpuConfigurationToImport, BuildDataType.VpuSettings);
         CheckCreatedStep(importStep);

         this.steps.Add(importStep);
      }

      /// <summary>
      /// Checks whether the given module configuration is present in the list
      /// of <paramref name="mimeTypes"/>.
      /// </summary>
      /// <typeparam name="TMessageType">The type of the message to submit if an error occurs.</typeparam>
      /// <param name="mimeTypes">The list of mime types that should be checked.</param>
      /// <param name="requiredModuleConfiguration">The required module configuration.</param>
      /// <param name="presentConfigurations">The configurations that must be present to require the mandatory configuration.</param>
      private static void CheckModuleConfigurationPresent<TMessageType>(string[] mimeTypes, string requiredModuleConfiguration, params string[] presentConfigurations) where TMessageType : RawBuilderMessage, new()
      {
         if (mimeTypes == null)
         {
            return;
         }

         bool presentConfigurationsArePresent = true;

         // The required configuration is demanded only if every listed trigger configuration is
         // present. With no triggers, it is always required. Example: EcuC is required only when
         // DsIdBusIf is present.
         if (presentConfigurations != null && presentConfigurations.Length > 0)
         {
            foreach (string currentPresentConfiguration in presentConfigurations)
            {
               presentConfigurationsArePresent = presentConfigurationsArePresent && mimeTypes.Contains(currentPresentConfiguration);
            }
         }

         if (presentConfigurationsArePresent && !mimeTypes.Contains(requiredModuleConfiguration))
         {
             var requiredConfigMessage = new TMessageType();
             // A missing configuration only stops the import when its message has error severity.
             // Lower severities are reported and the import goes on.
             var messageText = requiredConfigMessage.Submit().MessageText;

             if (requiredConfigMessage.Severity == Severity.Error)
             {
                 throw new BuildDataImporterException(messageText);
             }
         }
      }

      /// <summary>
      /// Determines the import format of the specified object to import.
      /// </summary>
      /// <param name="objectToImport">The object to import.</param>
      /// <returns>An enumeration constant that represent the build import format of the specified object.</returns>
      private static BuildDataType DetermineBuildImportFormat(object objectToImport)
      {
         BuildDataType buildImportFormat = BuildDataType.Unknown;

         if (objectToImport is IMakePackage)
         {
            buildImportFormat = BuildDataType.MakePackage;
         }
         else if (objectToImport is string || objectToImport is FileInfo || objectToImport is IFileDescriptor)
         {
            string path;

            if (objectToImport is string)
            {
               path = objectToImport.ToString();
            }
            else if (objectToImport is FileInfo)
            {
               path = ((FileInfo)objectToImport).FullName;
            }
            else
            {
               path = ((IFileDescriptor)objectToImport).FullPath;
            }

            // The extension is lowercased, so ".XML" and ".xml" are treated the same. A path
            // without an extension yields an empty string and ends up in the unsupported branch.
            string fileExtension = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();

            // Container extensions are checked first, then SMI, then module configuration, so an
            // extension listed by more than one step type goes to the first match.
            if (ContainerImportStep.ValidExtensions.Contains(fileExtension))
            {
               buildImportFormat = BuildDataType.Container;
            }
            else if (SmiImportStep.ValidExtensions.Contains(fileExtension))
            {
               buildImportFormat = BuildDataType.Smi;
            }
            else if (ModuleConfigurationImportStep.ValidExtensions.Contains(fileExtension))
            {
               buildImportFormat = BuildDataType.ModuleConfiguration;
            }
            else
            {
               new UnsupportedImportFormatMessage().Submit();
               throw new BuildDataImporterException(
                  string.Format(Properties.Resources.ImportOrder_DetermineBuildImportFormat_UnsupportedFileExtension, ContainerImportStep.ValidExtensions.Concat(SmiImportStep.ValidExtensions).Concat(ModuleConfigurationImportStep.ValidExtensions).ToArray<object>()));
            }
         }
         else if (objectToImport is IVpuConfiguration)
         {
            buildImportFormat = BuildDataType.VpuSettings;
         }
         else if (objectToImport is XmlDocument)
         {
            buildImportFormat = BuildDataType.ModuleConfiguration;
         }
         else
         {
            new UnsupportedImportFormatMessage().Submit();
            throw new BuildDataImporterException(
               string.Format(Properties.Resources.ImportOrder_DetermineBuildImportFormat_UnsupportedFormat, objectToImport.GetType().FullName));
         }

         return buildImportFormat;
      }

      /// <summary>
      /// Gets the configurations out of the specified mime types.
      /// </summary>
      /// <param name="configurations">The configurations pool.</param>
      /// <param name="mimeTypes">The mime types.</param>
      /// <returns>The module configurations that fit the mime types, grouped by their AUTOSAR version.</returns>
      private static IEnumerable<IGrouping<string, Module>> GetModuleConfigurationsFromMimeTypes(IModuleConfigurationPool configurations, string[] mimeTypes)
      {
         List<Module> result = new List<Module>();

         if (mimeTypes == null)
         {
            // When there are no mime types, an empty grouping is returned rather than null.
            return result.GroupBy(m => m.NamespaceURI);
         }

         var moduleManager = new ModuleManager();

         if (mimeTypes.Contains(ModuleConfigurationPool.CanIfNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<ICanIf>(
                  configurations,
                  ModuleConfigurationPool.CanIfIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.DapNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IDap>(
                  configurations,
                  ModuleConfigurationPool.DapIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.EcucNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IEcuC>(
                  configurations,
                  ModuleConfigurationPool.EcucIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.DsIdBusIfNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IDsIdBusIf>(
                  configurations,
                  ModuleConfigurationPool.DsIdBusIfIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.OsNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IOs>(
                  configurations,
                  ModuleConfigurationPool.OsIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.DsSimFrameNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IDsSimFrame>(
                  configurations,
                  ModuleConfigurationPool.DsSimFrameIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.SabNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<ISab>(
                  configurations,
                  ModuleConfigurationPool.SabIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.DsSFMCNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IDsSFMC>(
                  configurations,
                  ModuleConfigurationPool.DsSFMCIdentifier,
                  moduleManager) as Module);
         }

         if (mimeTypes.Contains(ModuleConfigurationPool.XcpNamespace))
         {
            result.Add(
               ModuleConfigurationTools.GetModuleConfiguration<IDsXCP>(
                  configurations,
                  ModuleConfigurationPool.DsXCPIdentifier,
                  moduleManager) as Module);
         }

         // Lookups that do not produce a Module yield null, and those entries are dropped before
         // grouping.
         IEnumerable<Module> presentConfigurations = result.Where(module => module != null);

         return presentConfigurations.GroupBy(ModuleConfigurationTools.DetermineAutosarVersion);
      }

      /// <summary>
      /// Ensures that all steps to execute are prepared with all information needed.
      /// </summary>
      /// <param name="orderedSteps">The ordered steps to validate.</param>
      private static void ValidateStepInput(IEnumerable<IImportStep> orderedSteps)
      {
         try
         {
            foreach (IImportStep currentStep in orderedSteps)
            {
               currentStep.ValidateInput();
            }
         }
         catch (BuildDataImporterException exception)
         {
            new ValidationErrorMessage(exception.Message).Submit();
            throw;
         }
      }

      /// <summary>
      /// Runs all import steps in their prioritized order.
      /// </summary>
      /// <param name="orderedSteps">The ordered steps to execute.</param>
      private void RunImportSteps(IEnumerable<IImportStep> orderedSteps)
      {
         try
         {
            foreach (IImportStep currentStep in orderedSteps)
            {
                // The owner's setting is copied onto each VPU step just before it runs, so a
                // change made after the step was added still takes effect.
                if (currentStep is VpuSettingsImportStep)
                {
                    var vpuStep = (VpuSettingsImportStep)currentStep;
                    vpuStep.UpdateTsmConfiguration = this.ImportTsmConfigurationFromVpuSettings;
                }

               currentStep.StartImport();
            }
         }
         catch (BuildDataImporterException exception)
         {
            new DataImportErrorMessage(exception.Message).Submit();
            throw;
         }
      }

      /// <summary>
      /// Checks the created step for <see langword="null"/>.
      /// </summary>
      /// <param name="newImportStep">The new import step.</param>
      private static void CheckCreatedStep(IImportStep newImportStep)
      {
         if (newImportStep == null)
         {
            throw new BuildDataImporterException(Properties.Resources.ImportOrder_CheckCreatedStep_UnsupportedFormat);
         }
      }

      /// <summary>
      /// Updates the provided module configurations with respect to the imported build information.
      /// </summary>
      /// <param name="orderedSteps">The ordered steps to check.</param>
      private static void UpdateModuleConfigurations(IEnumerable<IImportStep> orderedSteps)
      {
         try
         {
            foreach (IImportStep currentStep in orderedSteps)
            {
               currentStep.UpdateModuleConfigurations();
            }
         }
         catch (BuildDataImporterException exception)
         {
            new ModuleConfigurationUpdateFailedMessage(exception.Message).Submit();
            throw;
         }
      }

      /// <summary>
      /// Creates a new instance of an import step.
      /// </summary>
      /// <param name="objectToImport">The object to import.</param>
      /// <param name="buildData">The type of build data to import.</param>
      /// <returns>A new instance of an import step.</returns>
      private IImportStep CreateNewImportStep(object objectToImport, BuildDataType buildData)
      {
         IImportStep result = null;

         if (objectToImport == null)
         {
            throw new BuildDataImporterException(Properties.Resources.ImportOrder_CreateNewImportStep_NoDataToImport, new ArgumentNullException("objectToImport"));
         }

         if (buildData == BuildDataType.Unknown)
         {
            // An explicit type from the caller is trusted without checking. Only Unknown triggers
            // detection from the object's type or file extension.
            buildData = DetermineBuildImportFormat(objectToImport);
         }

         // File-based types are imported from the file's full path.
         string path = objectToImport is FileInfo ? ((FileInfo)objectToImport).FullName : objectToImport is IFileDescriptor ? ((IFileDescriptor)objectToImport).FullPath : objectToImport.ToString();

         if (BuildDataType.MakePackage == buildData)
         {
            // The result stays null if the object does not match the type, for example a
            // non-make-package passed as MakePackage. CheckCreatedStep then rejects it.
            result = PlainMakePackageImportStep.CreateNewImportStep(this, objectToImport as IMakePackage);
         }

         if (BuildDataType.Container == buildData)
         {
            result = ContainerImportStep.CreateNewImportStep(this, path);
         }

         if (BuildDataType.Smi == buildData)
         {
            result = SmiImportStep.CreateNewImportStep(this, path);
         }

         if (BuildDataType.ModuleConfiguration == buildData)
         {
            if (objectToImport is XmlDocument)
            {
               result = ModuleConfigurationImportStep.CreateNewImportStep(this, (XmlDocument)objectToImport);
            }
            else
            {
               result = ModuleConfigurationImportStep.CreateNewImportStep(this, path);
            }
         }

         if (BuildDataType.VpuSettings == buildData)
         {
            result = VpuSettingsImportStep.CreateNewStep(this, objectToImport as IVpuConfiguration);
         }

         return result;
      }

      /// <summary>
      /// Gets the priority of the specified step.
      /// </summary>
      /// <param name="stepToWeight">The step to weight.</param>
      /// <returns>
      /// Zero indicates the highest priority.
      /// </returns>
      private byte GetStepPriority(IImportStep stepToWeight)
      {
         if (stepToWeight == null)
         {
            // Null steps and unknown step types sort last (255), after all known priorities 1 to
            // 5.
            return byte.MaxValue;
         }

         if (stepToWeight is ModuleConfigurationImportStep)
         {
            return ModuleConfigurationStepPriority;
         }

         if (stepToWeight is PlainMakePackageImportStep)
         {
            return MakePackageStepPriority;
         }

         if (stepToWeight is SmiImportStep)
         {
            return SmiFormatStepPriority;
         }

         if (stepToWeight is ContainerImportStep)
         {
            return ContainerStepPriority;
         }

         if (stepToWeight is VpuSettingsImportStep)
         {
            return VpuSettingsPriority;
         }

         return byte.MaxValue;
      }

      /// <summary>
      /// Verifies that the imported configuration is derivable and required module configurations are present.
      /// </summary>
      /// <param name="orderedSteps">The ordered steps to verify.</param>
      private void VerifyImportedData(IEnumerable<IImportStep> orderedSteps)
      {
         try
         {
            foreach (IImportStep currentStep in orderedSteps)
            {
               currentStep.VerifyImportedData();
            }

            this.VerifyImportedData();
         }
         catch (BuildDataImporterException)
         {
            new PostImportVerificationFailedMessage().Submit();
            throw;
         }
      }

      /// <summary>
      /// Verifies that the imported configuration is derivable and required module configurations are present.
      /// </summary>
      private void VerifyImportedData()
      {
         ITsmConfiguration tempTsmConfiguration;
         // An empty TSM name is reported but does not stop the import. Only a name that cannot be
         // resolved throws.
         if (!string.IsNullOrWhiteSpace(this.CurrentResult.DesiredTargetPlatform.PlatformTsmName))
         {
             if (!ConfigurableTargetPlatform.ConfigurationReader.TryGetConfiguration(
                     this.CurrentResult.DesiredTargetPlatform.PlatformTsmName,
                     out tempTsmConfiguration,
                     true))
             {
                 new UnsupportedTsmMessage(this.CurrentResult.DesiredTargetPlatform.PlatformTsmName).Submit();
                 throw new BuildDataImporterException(
                     string.Format(Properties.Resources.ImportOrder_VerifyImportedData_InvalidTsm, this.CurrentResult.DesiredTargetPlatform.PlatformTsmName));
             }
         }
         else
         {
             new UnsupportedTsmMessage(this.CurrentResult.DesiredTargetPlatform.PlatformTsmName).Submit();
         }

         IModuleConfigurationPool configurations = ModuleConfigurationPool.Instance;
         string[] mimeTypes = configurations.GetModuleConfigurationMimeTypes();

         CheckModuleConfigurationPresent<OperatingSystemModuleConfigurationNotFoundMessage>(
            mimeTypes,
            ModuleConfigurationPool.OsNamespace);

         // EcuC is checked twice with different triggers: it is required when either DsIdBusIf or
         // CanIf is present.
         CheckModuleConfigurationPresent<EcuCModuleConfigurationNotFoundMessage>(
            mimeTypes,
            ModuleConfigurationPool.EcucNamespace,
            ModuleConfigurationPool.DsIdBusIfNamespace);

         CheckModuleConfigurationPresent<EcuCModuleConfigurationNotFoundMessage>(
            mimeTypes,
            ModuleConfigurationPool.EcucNamespace,
            ModuleConfigurationPool.CanIfNamespace);

         CheckModuleConfigurationPresent<SabModuleConfigurationNotFoundMessage>(
            mimeTypes,
            ModuleConfigurationPool.SabNamespace);

         CheckModuleConfigurationPresent<SimulationFrameNotDerivedMessage>(
            mimeTypes,
            ModuleConfigurationPool.DsSimFrameNamespace);

         if (this.CurrentResult != null)
         {
            // XCP and SmartFeatureManager configurations are required only when a matching
            // variable description was imported.
            if (this.CurrentResult.VariableDescriptions.Any(descriptor =>
               descriptor.VariableFilesType == VariableDescriptionType.Xcp))
            {
               CheckModuleConfigurationPresent<XcpConfigurationNotDerivedMessage>(
                  mimeTypes,
                  ModuleConfigurationPool.XcpNamespace);
            }

            if (this.CurrentResult.VariableDescriptions.Any(descriptor =>
              descriptor.VariableFilesType == VariableDescriptionType.SmartFeatureManager))
            {
               CheckModuleConfigurationPresent<SmartFeatureManagerConfiguration>(
                  mimeTypes,
                  ModuleConfigurationPool.DsSFMCNamespace);
            }
         }
      }
   }
}
