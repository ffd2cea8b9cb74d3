/*
 * Describes the read-only outcome of one build data import: identity and authorship metadata,
 * generation time, three sets of code files, module configurations, variable description and
 * custom files, the desired target platform and the source of the data.
 */
using System;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// Everything one import produced: files, module configurations, metadata and target platform.
	/// </summary>
	public interface IBuildImportResult {

		Guid UniqueId { get; }

		string Name { get; }

		string Description { get; }

		string Author { get; }

		string Creator { get; }

		DateTime GenerationDate { get; }

		ICodeFileCollection ApplicationFiles { get; }

		ICodeFileCollection ApplicationFrameFiles { get; }

		ICodeFileCollection FrameFiles { get; }

		IModuleConfigurations ModuleConfigurations { get; }

		IFileCollection<IVariableDescriptionFileDescriptor> VariableDescriptions { get; }

		IFileCollection<ICustomFileDescriptor> CustomFiles { get; }

		ITargetPlatform DesiredTargetPlatform { get; }

		ImportDataSource DataSource { get; }

	}

}
