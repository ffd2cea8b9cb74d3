/*
 * Imports a catalog container file (.ctlg, or a zipped .ctlgz extracted into the order's working
 * directory) into the owning order's current result. StartImportInternal opens the container, then
 * ImportFiles sorts each contained item by category into code, variable-description and
 * module-configuration stores. ImportMetaData then copies platform and descriptive admin data and
 * tries to verify the container signature. Messages from the container API are collected
 * throughout, and any above warning severity aborts the import after the phase that produced them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderCore.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Reader;
using TypesNS = torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps {

	internal class ContainerImportStep : FileBaseImportStep {

		private const char Slash = '/';
		private const char BackSlash = '\\';

		private const string CatalogFileExtension = ".ctlg";
		private const string CompressedCatalogFileExtension = ".ctlgz";
		/// <summary>
		/// Compared against the lower-cased extension in ValidateInputInternal, so both entries
		/// must stay lower case.
		/// </summary>
		internal static readonly string[] ValidExtensions = new string[] { CatalogFileExtension, CompressedCatalogFileExtension };

		private const string BswCodeFile = "Code.Bsw";
		private const string IgnoredBswCodeFile = "Code.Bsw.Standard";
		private const string ApplicationCodeFile = "Code.Component";
		private const string SharedApplicationCodeFile = "Code.Shared";

		private const string TornetecBswConfigFile = "MetaData.Bsw.torneTec";
		private const string BswConfigFile = "MetaData.Bsw";

		private const string Asap2FileMimeType = "text/a2l";
		private const string Asap2FileCategory = "MetaData.Ecu.A2l";

		private const string PlatformAdminDataFieldName = "Platform";
		private const string CompilerSpecialDataGroupName = "Compiler";
		private const string ControllerTypeSpecialDataGroupName = "ControllerType";
		private const string PlatformNameSpecialDataGroupName = "PlatformName";

		private const string SignatureAdminDataFieldName = "Checksums";

		private readonly string verificationObject;
		private IContainerReader currentImportObject;

		/// <summary>
		/// Full names of shared code files found in the current container. The default string
		/// comparer keeps each exact, case-sensitive name once, and ImportFiles adds the collected
		/// names to ApplicationFiles after all other items.
		/// </summary>
		private readonly ISet<string> sharedCodeFiles;

		/// <summary>
		/// Checks the owner and the file's existence before construction; the base constructor and
		/// ValidateInputInternal check the file again.
		/// </summary>
		public static IImportStep CreateNewImportStep(ImportOrder owner, string fileToImport) {
			CheckOwner(owner);
			CheckFileName(fileToImport);

			return new ContainerImportStep(owner, fileToImport);
		}

		private ContainerImportStep(ImportOrder owner, string fileName)
			: base(owner, fileName) {

			this.verificationObject = Resources.ContainerVerification;
			this.sharedCodeFiles = new HashSet<string>();
		}

		protected override void StartImportInternal() {

			new ContainerImportMessage().Submit();

			IList<IRawMessage> rawMessages = new List<IRawMessage>();
			var workingDirectory = Owner.WorkingDirectory;
            // Every raw message from the container API is kept for the severity checks below and
            // is also forwarded at once as an AdapterMessage.
            var messageHandler = new ContainerErrorMessageDelegate(message =>
            {
                rawMessages.Add(message);
                new AdapterMessage(message).Submit();
            });

		    IContainerReader containerReader = null;
			try {
				// Only .ctlgz, matched case-insensitively, is extracted into the working directory
				// and read from there; any other file is opened in place.
				if (string.Equals(Path.GetExtension(this.FileName), CompressedCatalogFileExtension,
					StringComparison.InvariantCultureIgnoreCase)) {
						var extractor = new ZipContainerExtractor(this.FileName, messageHandler);
						containerReader = extractor.ExtractAll(workingDirectory);
				}else {
                    containerReader = ContainerReader.CreateContainerReaderInstance(this.FileName, messageHandler);
                }

			}
			catch (Exception exception) {

				throw new BuildDataImporterException(Resources.ContainerImportStep_StartImportInternal_ContainerApiError, exception);
			}

			// Errors reported while opening abort before any item is imported. The same check
			// follows each later phase, so the result may already hold files when a metadata error
			// aborts.
			if (CheckForErrors(rawMessages)) {
				throw new BuildDataImporterException(Resources.ContainerImportStep_StartImportInternal_ContainerImportError);
			}
			else {
				this.currentImportObject = containerReader;
				ImportFiles();

				if (this.CheckForErrors(rawMessages)) {
					throw new BuildDataImporterException(Resources.ContainerImportStep_StartImportInternal_ContainerImportError);
				}

				ImportMetaData();

				if (this.CheckForErrors(rawMessages)) {
					throw new BuildDataImporterException(Resources.ContainerImportStep_StartImportInternal_ContainerImportError);
				}
			}

		}

		/// <summary>
		/// Runs after StartImport, which the base class calls first, and does nothing when no
		/// container was read or there is no result. Otherwise the workflow gets the build target
		/// platform, which may be null, and is applied to the shared module configuration pool.
		/// </summary>
		protected override void UpdateModuleConfigurationsInternal() {
			if (this.currentImportObject == null) {
				return;
			}

			var importResult = this.Owner.CurrentResult;

			if (importResult == null) {
				return;
			}

			var workflow = ContainerModuleConfigurationWorkflow.CreateNew();
			workflow.Platform = GetBuildTargetPlatform();
			workflow.Execute(this.ModuleConfigurations);
		}

		/// <summary>
		/// Runs before the import through ImportStepBase.StartImport. Because the extension is
		/// lower-cased first, .CTLG is accepted, while a file without an extension yields an empty
		/// string and is rejected.
		/// </summary>
		protected override void ValidateInputInternal() {
			CheckFileName(this.FileName);

			var fileExtension = Path.GetExtension(this.FileName) ?? string.Empty;
			fileExtension = fileExtension.ToLowerInvariant();
			if (!ValidExtensions.Contains(fileExtension)) {
				throw new BuildDataImporterException(string.Format(Resources.ContainerImportStep_ValidateInputInternal_InvalidFileExtension, fileExtension));
			}
		}

		private bool CheckForErrors(IEnumerable<IRawMessage> rawMessages) {
			if (rawMessages != null) {
				// Only severities above Warning count as errors; warnings stay forwarded messages
				// only.
				return rawMessages.Any(message => message.Severity > MessageSeverity.Warning);
			}

			return false;
		}

		/// <summary>
		/// Categories are tested in this order and the first match wins; null inputs are ignored.
		/// </summary>
		private void ImportContainerFile(ContainerFileInformation containerFileInformation, IBuildImportResult result) {
			if (result == null || containerFileInformation == null) {
				return;
			}

			if (string.Equals(containerFileInformation.Category, BswCodeFile, StringComparison.InvariantCultureIgnoreCase)) {
				// BSW code goes to ApplicationFrameFiles and component code to ApplicationFiles;
				// this step never fills FrameFiles.
				result.ApplicationFrameFiles.Add(new CodeFileDescriptor(containerFileInformation.Fullname));
			} else if (string.Equals(containerFileInformation.Category, IgnoredBswCodeFile, StringComparison.InvariantCultureIgnoreCase)) {
				// Standard BSW code files are not imported; only a message naming the file is
				// submitted.
				var fileName = Path.GetFileName(containerFileInformation.Fullname);
				new StandardCodeBswFileIgnoredMessage(fileName, IgnoredBswCodeFile).Submit();
			} else if (string.Equals(containerFileInformation.Category, ApplicationCodeFile, StringComparison.InvariantCultureIgnoreCase)) {
				result.ApplicationFiles.Add(new CodeFileDescriptor(containerFileInformation.Fullname));
			} else if (string.Equals(containerFileInformation.Category, TornetecBswConfigFile, StringComparison.InvariantCultureIgnoreCase)) {
				// Both BSW configuration categories are loaded as XML and appended to the shared
				// module configuration pool together with the item's MIME type.
				var parameterConfiguration = ImportEcuParameterConfigurationFile(containerFileInformation.Fullname);
				var configurationMimeType = containerFileInformation.MimeType;
				this.ModuleConfigurations.AppendModuleConfiguration(parameterConfiguration, configurationMimeType);
			} else if (string.Equals(containerFileInformation.Category, BswConfigFile, StringComparison.InvariantCultureIgnoreCase)) {
				var parameterConfiguration = ImportEcuParameterConfigurationFile(containerFileInformation.Fullname);
				var configurationMimeType = containerFileInformation.MimeType;
				this.ModuleConfigurations.AppendModuleConfiguration(parameterConfiguration, configurationMimeType);
			} else if (string.Equals(containerFileInformation.Category, Asap2FileCategory, StringComparison.CurrentCultureIgnoreCase) || string.Equals(containerFileInformation.MimeType, Asap2FileMimeType, StringComparison.CurrentCultureIgnoreCase)) {
				// ASAP2 files are recognized by either their category or their MIME type, using
				// current-culture case-insensitive comparison.
				result.VariableDescriptions.Add(new VariableDescriptionFileDescriptor(containerFileInformation.Fullname));
			} else if (string.Equals(containerFileInformation.Category, SharedApplicationCodeFile, StringComparison.CurrentCultureIgnoreCase)) {
				// Shared code files are only collected here; ImportFiles adds them once the loop
				// has finished.
				if (!this.sharedCodeFiles.Contains(containerFileInformation.Fullname)) {
					this.sharedCodeFiles.Add(containerFileInformation.Fullname);
				}
			} else {
				// An unknown category stops the whole import. The submitted message's text becomes
				// the exception message, and ImportFiles wraps it again as a file-import failure.
				var errorMessage = new UnsupportedContainerItemCategoryMessage(containerFileInformation.Fullname, containerFileInformation.Category).Submit().MessageText;
				throw new BuildDataImporterException(errorMessage);
			}
		}

		private void ImportFiles() {
			if (this.currentImportObject == null) {
				return;
			}

			var result = this.Owner.CurrentResult;

			if (result == null) {
				return;
			}

			try {
				this.sharedCodeFiles.Clear();
				var containerFileInformations = this.currentImportObject.GetFileInformation();
				foreach (var containerFileInformation in containerFileInformations) {
					ImportContainerFile(containerFileInformation, result);
				}

				foreach (var sharedCodeFile in this.sharedCodeFiles) {
					result.ApplicationFiles.Add(new CodeFileDescriptor(sharedCodeFile));
				}
			}
			catch (Exception exception) {
				// Any failure while reading items, including an unknown category, ends up as one
				// file-import exception.
				throw new BuildDataImporterException(Resources.ContainerImportStep_ImportFiles_FileImportFailed, exception);
			}
		}

		private void ImportMetaData() {
			if (this.currentImportObject == null) {
				return;
			}

			var result = this.Owner.CurrentResult;

			if (result == null) {
				return;
			}

			var currentResult = result as BuildImportResult;

			if (currentResult != null) {
				try {
					ImportContainerMetadata(currentResult);
				}
				catch (Exception exception) {
					throw new BuildDataImporterException(Resources.ContainerImportStep_ImportMetaData_MetaDataError, exception);
				}

				// Container is the fallback. It becomes SignedContainer only when a Checksums
				// field exists and holds data, the resource key is non-empty, and the reader
				// accepts the signature information.
				currentResult.DataSource = ImportDataSource.Container;

				if (!this.currentImportObject.CheckGetAdminData(SignatureAdminDataFieldName)) {
					return;
				}

				var adminData = this.currentImportObject.GetAdminData(SignatureAdminDataFieldName);

				if (adminData == null || !adminData.Any()) {
					return;
				}

				try {
					if (this.verificationObject != null && this.verificationObject.Any()) {
						// The resource text is Base64 of an ASCII XML RSA key. Only its public
						// parameters, from ExportParameters(false), are handed to the reader for
						// the check.
						var keyBytes = Convert.FromBase64String(this.verificationObject);
						var keyXml = System.Text.Encoding.ASCII.GetString(keyBytes);

						var rsaProvider = new RSACryptoServiceProvider();
						rsaProvider.FromXmlString(keyXml);

						var rsaParameters = rsaProvider.ExportParameters(false);

						if (this.currentImportObject.GetSecurityInformation(rsaParameters)) {
							currentResult.DataSource = ImportDataSource.SignedContainer;
						}else {
							// A failed check keeps DataSource as Container and only submits a
							// message; an exception here aborts the import.
							new ContainerOriginDeterminationFailedMessage().Submit();
						}
					}
				}catch (Exception exception) {

				    throw new BuildDataImporterException(Resources.ContainerImportStep_ImportMetaData_ContainerOriginDeterminationError, exception);
				}
			}
		}

		/// <summary>
		/// Reads the Platform admin data, if present, into the desired target platform. It then
		/// sets the creator, the author (the current OS user), the local generation time, an empty
		/// description, the container GUID and the short name.
		/// </summary>
		private void ImportContainerMetadata(BuildImportResult currentResult) {
			if (this.currentImportObject.CheckGetAdminData(PlatformAdminDataFieldName)) {
				var adminData = this.currentImportObject.GetAdminData(PlatformAdminDataFieldName);

				if (adminData.Any()) {
					foreach (var specialData in adminData) {
						// Keys are matched case-sensitively, a null value becomes an empty string,
						// and unknown keys are ignored.
						if (string.Equals(specialData.Key, CompilerSpecialDataGroupName, StringComparison.InvariantCulture)) {
							currentResult.DesiredTargetPlatform.Compiler = specialData.Value ?? string.Empty;
						} else if (string.Equals(specialData.Key, ControllerTypeSpecialDataGroupName, StringComparison.InvariantCulture)) {
							currentResult.DesiredTargetPlatform.ControllerName = specialData.Value ?? string.Empty;
						} else if (string.Equals(specialData.Key, PlatformNameSpecialDataGroupName, StringComparison.InvariantCulture)) {
							currentResult.DesiredTargetPlatform.PlatformTsmName = specialData.Value ?? string.Empty;

							// Legacy code: Changed from torneTec.AR404.Platform.DS1006/PC_x64 to torneTec.AR404.Platform.DS1006\PC_x64
							currentResult.DesiredTargetPlatform.PlatformTsmName = currentResult.DesiredTargetPlatform.PlatformTsmName.Replace(
								Slash, BackSlash);
						}
					}

					// When controller and compiler are both set, the PlatformName value read above
					// is replaced by the best matching configuration name, which is empty if
					// nothing matches. For example, ControllerType "A" with Compiler "B" picks the
					// highest CompilerVersion among configurations with MyC "A" and Compiler "B".
					// Since the platform starts with HostPC and the default compiler, this branch
					// can run even when the admin data lacks those keys.
					if (currentResult.DesiredTargetPlatform.IsValid) {
						currentResult.DesiredTargetPlatform.PlatformTsmName = ConfigurableTargetPlatform.GetTargetSimulationConfigurationName(
							currentResult.DesiredTargetPlatform.ControllerName, currentResult.DesiredTargetPlatform.Compiler);
					} else {
						new PlatformMissingMessage(this.FileName).Submit();
					}
				}
			}

			currentResult.Creator = this.currentImportObject.GetContainerCreator();
			currentResult.Author = Environment.UserName;
			currentResult.GenerationDate = DateTime.Now;
			currentResult.Description = string.Empty;

			var containerGuidString = this.currentImportObject.GetContainerGuid();
			Guid containerGuid;

			// A GUID string that does not parse leaves UniqueId unchanged, which is Guid.Empty for
			// a fresh result.
			if (Guid.TryParse(containerGuidString, out containerGuid)) {
				currentResult.UniqueId = containerGuid;
			}

			currentResult.Name = this.currentImportObject.GetContainerShortName();
		}

	}

}
