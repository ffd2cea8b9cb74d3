namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// One input of an import order, run through the order's four stages.
	/// </summary>
	public interface IImportStep {

		void ValidateInput();

		void StartImport();

		void UpdateModuleConfigurations();

		void VerifyImportedData();

	}

}
