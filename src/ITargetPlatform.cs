namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// The target platform an import asks for, as the import steps fill it in.
	/// </summary>
	public interface ITargetPlatform {

		string Compiler { get; set; }

		string ControllerName { get; set; }

		string PlatformTsmName { get; set; }

		string Version { get; set; }

		bool IsValid { get; }

	}

}
