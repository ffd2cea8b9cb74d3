/*
 * Gives every import step a run-once life cycle over four phases, plus helpers for loading XML
 * configuration files and reading the target platform. ValidateInput runs before the import, and
 * UpdateModuleConfigurations and VerifyImportedData both call StartImport first, so callers may
 * invoke the phases in any order. Each phase sets its flag only after its internal method returns,
 * so a phase that threw runs again on the next call.
 */
using System;
using System.Xml;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using TypesNS = global::torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps {
	internal abstract class ImportStepBase : IImportStep {

		/// <summary>
		/// The single pool instance shared by all steps; StartImport calls its Initialize before
		/// each step's own import.
		/// </summary>
		private readonly IModuleConfigurationPool moduleConfigurations;

		private bool inputValidated;
		private bool importDone;
		private bool importedDataVerified;
		private bool moduleConfigurationsUpdated;

		protected ImportStepBase(ImportOrder owner) {

			CheckOwner(owner);

			this.Owner = owner;
			this.moduleConfigurations = ModuleConfigurationPool.Instance;
			
		}

		protected IModuleConfigurationPool ModuleConfigurations {
			get {
				return this.moduleConfigurations;
			}
		}

		internal ImportOrder Owner { get; private set; }

		public void StartImport() {
			if (this.importDone) {
				return;
			}

			this.ValidateInput();
			this.moduleConfigurations.Initialize();
			this.StartImportInternal();
			this.importDone = true;
		}

		public void UpdateModuleConfigurations() {
			if (this.moduleConfigurationsUpdated) {
				return;
			}

			this.StartImport();
			this.UpdateModuleConfigurationsInternal();
			this.moduleConfigurationsUpdated = true;
		}

		public void ValidateInput() {
			if (this.inputValidated) {
				return;
			}

			this.ValidateInputInternal();
			this.inputValidated = true;
		}

		public void VerifyImportedData() {
			if (this.importedDataVerified) {
				return;
			}

			this.StartImport();
			this.VerifyImportedDataInternal();
			this.importedDataVerified = true;
		}

		/// <summary>
		/// External resolution is switched off, so the loader does not fetch DTDs or entities the
		/// file refers to. Any load or parse failure becomes an invalid-XML
		/// BuildDataImporterException.
		/// </summary>
		internal static XmlDocument ImportEcuParameterConfigurationFile(string file) {

			try {
				var parameterConfiguration = new XmlDocument();
				parameterConfiguration.XmlResolver = null;
				parameterConfiguration.Load(file);

				return parameterConfiguration;
			}
			catch (Exception exception) {
				throw new BuildDataImporterException(Resources.ImportStepBase_ImportEcuParameterConfigurationFile_InvalidXmlSyntax, exception);
			}
		}

		protected static void CheckOwner(ImportOrder owner) {
			if (owner == null) {
				throw new ArgumentNullException("owner");
			}
		}

		/// <summary>
		/// Returns null when the result's platform does not also implement the code-generation
		/// ITargetPlatform.
		/// </summary>
		protected TypesNS.ITargetPlatform GetBuildTargetPlatform() {
			var importResult = this.Owner.CurrentResult;

			if (importResult.DesiredTargetPlatform is TypesNS.ITargetPlatform) {
				return (TypesNS.ITargetPlatform)importResult.DesiredTargetPlatform;
			}

			return null;
		}

		protected abstract void StartImportInternal();
		protected abstract void UpdateModuleConfigurationsInternal();
		protected abstract void ValidateInputInternal();

		protected virtual void VerifyImportedDataInternal() {
		}

	}

}
