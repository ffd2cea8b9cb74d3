namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// Where the imported build data came from.
	/// </summary>
	public enum ImportDataSource {
		None,
		Smi,
		Container,
		SignedContainer
	}

}
