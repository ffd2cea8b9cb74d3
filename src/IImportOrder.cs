using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;

namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// Collects the inputs of one import and performs it into the order's working directory.
	/// </summary>
	public interface IImportOrder {

		IEnumerable<IImportStep> Steps { get; }

		string WorkingDirectory { get; }

		IBuildImportResult PerformImport();

		void AddNewImportStep(object objectToImport);

		void AddNewImportStep(string fileToImport, BuildDataType buildDataType);

		void AddNewImportStep(IMakePackage makePackageToImport);

		void ImportVpuConfiguration(IVpuConfiguration vpuConfigurationToImport);

	}

}
