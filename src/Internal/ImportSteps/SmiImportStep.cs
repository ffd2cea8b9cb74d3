/*
 * Imports a Simulink model information file into the owning order's current result.
 * StartImportInternal parses the file with SmiParser, forwarding parser errors and warnings as
 * messages. It then asks SmiHandler for a configuration for the working directory and keeps the
 * parse info and the configuration in fields. Next it fills the result in a fixed order: code
 * files, include-directory headers, the application frame file and an optional ModelDesk file,
 * then target platform settings, the variable description and metadata.
 * UpdateModuleConfigurationsInternal passes the two stored objects to its workflow, so they are
 * null if the import has not run or stopped early.
 */
using System;
using System.IO;
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderCore.IO;
using torneTec.Veos.Common.Libraries.SmiHandler;
using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;
using torneTec.Veos.Common.Libraries.SmiReader;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosCore.IO;


namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps
{
    /// <summary>
    ///     Import step for Simulink model information files (*.smi).
    /// </summary>
    internal class SmiImportStep : FileBaseImportStep
    {
        #region Fields

        /// <summary>
        ///     A collection of file extensions, that are assumed to be include files
        ///     if encountered inside the include directories.
        /// </summary>
        internal static readonly string[] ValidExtensions = { 
            SimulinkModelInformationExtension 
        };

        /// <summary>
        /// Selects header files inside include directories; the comparison ignores case, so ".H"
        /// also matches.
        /// </summary>
        private const string HeaderFileExtension = ".h";
        /// <summary>
        /// This is the only entry in ValidExtensions; validation lowercases the extension first, so
        /// "model.SMI" is accepted.
        /// </summary>
        private const string SimulinkModelInformationExtension = ".smi";
        /// <summary>
        /// A ModelDesk file is looked for beside the SMI file with ".xml" and copied into the
        /// working directory under the ".mdxml" extension.
        /// </summary>
        private const string ModelDeskInformationFileExtension = ".xml";
        private const string InternalModelDeskInformationFileExtension = ".mdxml";
        /// <summary>
        /// Relative path attached to the copied ModelDesk file when it is added as a custom file.
        /// </summary>
        private const string ModelDeskFilesRelativePath = @"ModelDesk";

        /// <summary>
        /// Set after a successful parse and cleared at the start of every import run.
        /// </summary>
        private SmiParseInfo currentImportObjectParser;
        /// <summary>
        /// Supplies the application frame file path and feeds the module configuration workflow
        /// together with the parse info.
        /// </summary>
        private ISmiHandlerConfiguration currentImportObjectHandler;

        /// <summary>
        /// Absolute directory of the SMI file, used as the base for header, source and library
        /// paths from the parse info.
        /// </summary>
        private readonly string importFileDirectory;
        #endregion

        #region Creation

        /// <summary>
        ///     Creates a new import step.
        /// </summary>
        /// <param name="owner">
        ///     The owning <see cref="ImportOrder" /> instance.
        /// </param>
        /// <param name="fileToImport">
        ///     The SMI file.
        /// </param>
        /// <returns>
        ///     A newly initialized instance of the <see cref="SmiImportStep" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="owner" /> is <c>null</c>.<para>-or-</para><paramref name="fileToImport" /> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     <paramref name="owner" /> has an unexpected type.
        /// </exception>
        public static IImportStep CreateNewImportStep(ImportOrder owner, string fileToImport)
        {
            // Both checks run before construction, so the constructor can assume a usable file
            // name.
            CheckOwner(owner);
            CheckFileName(fileToImport);

            return new SmiImportStep(owner, fileToImport);
        }

        /// <summary>
        ///     Private constructor for creating new instances.
        /// </summary>
        /// <param name="owner">
        ///     The owning <see cref="ImportOrder" /> instance.
        /// </param>
        /// <param name="fileName">The name of the SMI file.</param>
        private SmiImportStep(ImportOrder owner, string fileName)
            : base(owner, fileName)
        {
            // GetFullPath comes first so that a relative name is resolved against the process's
            // current directory at construction. For example, "models\a.smi" with current
            // directory "C:\w" yields "C:\w\models".
            importFileDirectory = Path.GetFullPath(fileName);
            importFileDirectory = Path.GetDirectoryName(importFileDirectory);
        }

        #endregion

        #region Public Methods

        #region Overrides of ImportStepBase

        protected override void StartImportInternal()
        {
            // Submitted before any check, so the message appears even when there is no current
            // result.
            new SmiImportStartedMessage().Submit();

            // Cleared first so that a run which returns or throws below leaves no parse info from
            // an earlier run for the workflow.
            currentImportObjectParser = null;
            var currentResult = Owner.CurrentResult;
            if (currentResult == null)
            {
                return;
            }

            // ParseSmiFile already wraps parser exceptions; a null return is the second failure
            // case and is turned into an exception here.
            var buildInformation = ParseSmiFile();
            if (buildInformation == null)
            {
                throw new BuildDataImporterException(Resources.SmiImportStep_StartImportInternal_SmiParserError);
            }

            currentImportObjectParser = buildInformation;

            // create service manager (caches configurations internally so we reuse it all the time)
            var smiHandler = new SmiHandler();

            ISmiHandlerConfiguration smiObjects = null;
            try
            {
                // Handler exceptions are wrapped with the original kept as inner exception. A null
                // configuration gets its own resource message below.
                smiObjects = smiHandler.GetConfiguration(buildInformation, Owner.WorkingDirectory);
            }
            catch (Exception ex)
            {
                throw new BuildDataImporterException(Resources.SmiImportStep_StartImportInternal_SmiHanderException, ex);
            }

            if (smiObjects == null)
            {
                throw new BuildDataImporterException(Resources.SmiImportStep_StartImportInternal_SmiHanderError);
            }

            currentImportObjectHandler = smiObjects;

            // The order matters: ImportFiles reads the handler configuration for the frame file,
            // so it must be stored first. ImportMetaData runs last and changes an owner setting.
            ImportFiles();

            ImportTargetSettings();

            ImportVariableDescriptions();

            ImportMetaData();
        }

        protected override void UpdateModuleConfigurationsInternal()
        {
            var moduleConfigurationWorkflow = SmiModuleConfigurationWorkflow.CreateNew(currentImportObjectParser, currentImportObjectHandler);
            moduleConfigurationWorkflow.Platform = GetBuildTargetPlatform();
            moduleConfigurationWorkflow.Execute(ModuleConfigurations);
        }

        protected override void ValidateInputInternal()
        {
            CheckFileName(FileName);
            // The null fallback keeps ToLowerInvariant from failing. A name without an extension
            // yields "" and is rejected with that empty value in the message.
            var extension = Path.GetExtension(FileName) ?? string.Empty;
            extension = extension.ToLowerInvariant();
            if (!ValidExtensions.Contains(extension))
            {
                throw new BuildDataImporterException(string.Format(Resources.SmiImportStep_ValidateInputInternal_InvalidFileExtension, extension));
            }
        }


        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        ///     Imports the VariableDesription file, so the MAPort objects will have proper names.
        /// </summary>
        private void ImportVariableDescriptions()
        {
            // Each private import method re-checks the stored parse info and the current result,
            // and returns silently if either is null.
            if (currentImportObjectParser == null)
            {
                return;
            }

            var result = Owner.CurrentResult;
            if (result == null)
            {
                return;
            }

            // assume varDesc File is in same directory as smi file
            var variableDescriptionDirectoryHint = Path.GetDirectoryName(FileName);
            var newFileDesc = new VariableDescriptionFileDescriptor(
                currentImportObjectParser.VariableDescription,
                variableDescriptionDirectoryHint);

            // A missing variable description file does not fail the import; only a message with
            // the resolved path is submitted.
            if (newFileDesc.Exists)
            {
                result.VariableDescriptions.Add(newFileDesc);
            }
            else
            {
                new ImportFileMissingMessage(newFileDesc.FullPath).Submit();
            }
        }

        /// <summary>
        ///     Imports the target information from the smi import object.
        /// </summary>
        private void ImportTargetSettings()
        {
            if (currentImportObjectParser == null)
            {
                return;
            }

            var result = Owner.CurrentResult;
            if (result == null)
            {
                return;
            }

            // Name and DataSource exist only on BuildImportResult. Other result types receive only
            // the target platform values.
            var buildImportResult = result as BuildImportResult;
            if (buildImportResult != null)
            {
                buildImportResult.Name = currentImportObjectParser.ModelName;
                buildImportResult.DataSource = ImportDataSource.Smi;
            }
            
            // Compiler and version are copied even when blank, but the platform name is looked up
            // only for a non-blank compiler name.
            result.DesiredTargetPlatform.Compiler = currentImportObjectParser.CompilerName;
            result.DesiredTargetPlatform.Version = currentImportObjectParser.CompilerVersion;
            if (!string.IsNullOrWhiteSpace(currentImportObjectParser.CompilerName))
            {
                // determine platform name, because we need to set it!
                string platformName;
                Version version;
                var compilerVersion = result.DesiredTargetPlatform.Version;
                // CheckVersion may rewrite the string through ref. Because it works on a local
                // copy, DesiredTargetPlatform.Version keeps the value read from the SMI file.
                TargetSimulationConfigurations.CheckVersion(ref compilerVersion);
                // If the string parses as System.Version (for example "14.0"), the lookup uses
                // controller, compiler and version. Otherwise it uses the overload without a
                // version.
                var identified = Version.TryParse(compilerVersion, out version)
                                     ? TargetSimulationConfigurations.Default.TryGetTsmName(
                                         result.DesiredTargetPlatform.ControllerName,
                                         result.DesiredTargetPlatform.Compiler,
                                         version,
                                         out platformName)
                                     : TargetSimulationConfigurations.Default.TryGetTsmName(
                                         result.DesiredTargetPlatform.ControllerName,
                                         result.DesiredTargetPlatform.Compiler, out platformName);

                // Assigned from the out value whatever TryGetTsmName returned.
                result.DesiredTargetPlatform.PlatformTsmName = platformName;
            }
        }

        /// <summary>
        ///     Imports all files that are referenced by the <see cref="SmiParseInfo" /> object.
        /// </summary>
        private void ImportFiles()
        {
            if (currentImportObjectParser == null)
            {
                return;
            }

            var result = Owner.CurrentResult;
            if (result == null)
            {
                return;
            }

            ImportImplementationFiles(result);
        }

        /// <summary>
        ///     Imports the author, description and modification time.
        /// </summary>
        private void ImportMetaData()
        {
            if (currentImportObjectParser == null)
            {
                return;
            }

            // Metadata applies only when the current result is a BuildImportResult.
            var result = Owner.CurrentResult as BuildImportResult;
            if (result == null)
            {
                return;
            }

            result.Author = currentImportObjectParser.ModelAuthor;
            result.Description = currentImportObjectParser.ModelDescription;
            // The generation date is the local time of this import, not a value from the SMI file.
            result.GenerationDate = DateTime.Now;
            // After an SMI import that reaches this point, the owner no longer imports the TSM
            // configuration from VPU settings.
            Owner.ImportTsmConfigurationFromVpuSettings = false;
        }

        /// <summary>
        ///     Imports the build files.
        /// </summary>
        /// <param name="result">The import result.</param>
        private void ImportImplementationFiles(IBuildImportResult result)
        {
            // Headers, sources and libraries all go to ApplicationFiles in that order, each
            // resolved against the SMI file's directory.
            foreach (var headerFile in currentImportObjectParser.HeaderFiles)
            {
                result.ApplicationFiles.Add(new CodeFileDescriptor(headerFile, importFileDirectory));
            }

            foreach (var implementationFile in currentImportObjectParser.SourceFiles)
            {
                result.ApplicationFiles.Add(new CodeFileDescriptor(implementationFile, importFileDirectory));
            }

            foreach (var library in currentImportObjectParser.Libraries)
            {
                result.ApplicationFiles.Add(new CodeFileDescriptor(library, importFileDirectory));
            }

            // add all headers found in include directory to header files
            foreach (var includeDir in currentImportObjectParser.IncludeDirectories)
            {
                var includeDirAccess = new DirectoryAccess(includeDir);
                if (includeDirAccess.Exists)
                {
                    var files = includeDirAccess.ListFiles(
                        file => !string.IsNullOrWhiteSpace(file.Extension) && 
                            string.Equals(
                                file.Extension, 
                                HeaderFileExtension, 
                                StringComparison.InvariantCultureIgnoreCase));

                    foreach (var file in files)
                    {
                        result.FrameFiles.Add(new CodeFileDescriptor(file.FullPath));
                    }
                }
            }

            // The application frame file comes from the handler configuration, not from the parse
            // info.
            result.ApplicationFrameFiles.Add(new CodeFileDescriptor(currentImportObjectHandler.PathToApplicationFrameFile));
            ImportModelDeskInfoFile(result);
        }

        /// <summary>
        ///     Imports the ModelDesk information file (ASM) file.
        /// </summary>
        /// <param name="result">The import result object.</param>
        private void ImportModelDeskInfoFile(IBuildImportResult result)
        {
            if (result == null)
            {
                return;
            }

            // Without ASM enabled in the SMI data, no ModelDesk file is looked for.
            if (!currentImportObjectParser.EnableAsm)
            {
                return;
            }

            var directory = Path.GetDirectoryName(FileName) ?? string.Empty;
            // For "C:\m\plant.smi" this gives "plant", so "C:\m\plant.xml" is copied to
            // "plant.mdxml" in the working directory. ModelName is used only when the name lookup
            // returns null.
            var fileName = Path.GetFileNameWithoutExtension(FileName) ?? currentImportObjectParser.ModelName;

            var importedMdFileName = fileName + ModelDeskInformationFileExtension;
            var fullImportedMdFilePath = Path.Combine(directory, importedMdFileName);
            // A missing ModelDesk file only produces a message; the import continues without it.
            if (!File.Exists(fullImportedMdFilePath))
            {
                new ModelDeskInformationFileNotFoundMessage().Submit();
                return;
            }

            var modelDeskFileName = fileName + InternalModelDeskInformationFileExtension;
            var targetMdFilePath = Path.Combine(Owner.WorkingDirectory, modelDeskFileName);

            // overwrite existing MDXML file with imported file
            try
            {
                // The existing target is deleted first because File.Copy without an overwrite flag
                // throws when the target exists. Any I/O failure in either call is wrapped.
                if (File.Exists(targetMdFilePath))
                {
                    File.Delete(targetMdFilePath);
                }

                File.Copy(fullImportedMdFilePath, targetMdFilePath);
            }
            catch (Exception ex)
            {
                throw new BuildDataImporterException(Resources.SmiImportStep_ImportModelDeskInfoFile_ASMError, ex);
            }

            // Reached only after the copy succeeded, so the descriptor always points at the
            // working-directory copy.
            result.CustomFiles.Add(new CustomFileDescriptor(targetMdFilePath, ModelDeskFilesRelativePath));
        }

        /// <summary>
        ///     Parses the file denoted by <see cref="FileBaseImportStep.FileName" />.
        /// </summary>
        /// <returns>The smi parse info object.</returns>
        private SmiParseInfo ParseSmiFile()
        {
            var parser = new SmiParser();
            SmiParseInfo buildInformation = null;
            try
            {
                // Exceptions from the parser are wrapped with a resource message and the original
                // as inner exception.
                buildInformation = parser.ParseSmiFile(FileName);
            }
            catch (Exception ex)
            {
                throw new BuildDataImporterException(Resources.SmiImportStep_ParseSmiFile_SmiImportError, ex);
            }

            // Errors and warnings are only forwarded as messages and do not stop the import; only
            // an exception or a null result does.
            if (parser.ErrorMessages.Any())
            {
                foreach (var error in parser.ErrorMessages)
                {
                    new SmiImportErrorMessage(error).Submit();
                }
            }

            if (parser.WarningMessages.Any())
            {
                foreach (var warning in parser.WarningMessages)
                {
                    new SmiImportWarningMessage(warning).Submit();
                }
            }

            // May be null; the caller turns that into an exception.
            return buildInformation;
        }
        #endregion
    }
}
