namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// The kind of an import input; Unknown lets the import order detect it.
	/// </summary>
	public enum BuildDataType {
		Unknown,
		MakePackage,
		Container,
		Smi,
		ModuleConfiguration,
		VpuSettings
	}

}
