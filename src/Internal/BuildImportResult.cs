/*
 * Holds everything one import produces: code file collections, module configurations, variable
 * descriptions, custom files, descriptive metadata and the desired target platform. The
 * constructor builds one ConfigurableTargetPlatform and passes that same instance to all three
 * code file collections and exposes it as DesiredTargetPlatform. Import steps fill the platform
 * and the collections through the getters instead of replacing them.
 */
using System;
using torneTec.Veos.Common.Libraries.BuilderCore.IO;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal {

	internal class BuildImportResult : IBuildImportResult {

		private readonly ICodeFileCollection applicationFiles;
		private readonly ICodeFileCollection applicationFrameFiles;
		private readonly ICodeFileCollection frameFiles;
		private readonly IModuleConfigurations moduleConfigurations;
		private readonly IFileCollection<IVariableDescriptionFileDescriptor> variableDescriptions;

		private readonly ConfigurableTargetPlatform targetPlatform;

		private readonly FileCollection<ICustomFileDescriptor> customFiles;

		/// <summary>
		/// Only UniqueId, Name and DataSource get explicit defaults (empty GUID, empty string,
		/// None). Description, Author and Creator stay null, and GenerationDate stays
		/// DateTime.MinValue until an import step sets them.
		/// </summary>
		public BuildImportResult() {

			this.targetPlatform = new ConfigurableTargetPlatform();

			this.applicationFiles = new CodeFileCollection(this.targetPlatform);
			this.applicationFrameFiles = new CodeFileCollection(this.targetPlatform);
			this.frameFiles = new CodeFileCollection(this.targetPlatform);
			this.moduleConfigurations = new global::torneTec.Veos.Common.Libraries.BuilderCore.IO.ModuleConfigurations();
			this.variableDescriptions = new FileCollection<IVariableDescriptionFileDescriptor>();
			this.customFiles = new FileCollection<ICustomFileDescriptor>();

			this.UniqueId = Guid.Empty;
			this.Name = string.Empty;
			this.DataSource = ImportDataSource.None;
		}

		public Guid UniqueId { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Author { get; set; }

		public string Creator { get; set; }

		public DateTime GenerationDate { get; set; }

		public ICodeFileCollection ApplicationFiles {
			get {
				return this.applicationFiles;
			}
		}

		public ICodeFileCollection ApplicationFrameFiles {
			get {
				return this.applicationFrameFiles;
			}
		}

		public ICodeFileCollection FrameFiles {
			get {
				return this.frameFiles;
			}
		}

		public IModuleConfigurations ModuleConfigurations {
			get {
				return this.moduleConfigurations;
			}
		}

		public IFileCollection<IVariableDescriptionFileDescriptor> VariableDescriptions {
			get {
				return this.variableDescriptions;
			}
		}

		public IFileCollection<ICustomFileDescriptor> CustomFiles {
			get { return this.customFiles; }
		}

		public ITargetPlatform DesiredTargetPlatform {
			get {
				return this.targetPlatform;
			}
		}

		/// <summary>
		/// Starts as None. The container import step sets Container, and sets SignedContainer only
		/// when the container's signature check succeeds.
		/// </summary>
		public ImportDataSource DataSource { get; set; }

	}

}
