namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// The port the component offers to its host: creates import orders for a working directory.
	/// </summary>
	public interface IBuildDataImporter {

		IImportOrder CreateImportOrder(string workingDirectory);

	}

}
