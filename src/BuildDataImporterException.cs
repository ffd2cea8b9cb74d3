using System;

namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// The only exception the importer lets out to its host.
	/// </summary>
	public class BuildDataImporterException : Exception {

		public BuildDataImporterException(string message)
			: base(message) {
		}

		public BuildDataImporterException(string message, Exception innerException)
			: base(message, innerException) {
		}

	}

}
