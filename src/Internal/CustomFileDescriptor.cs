/*
 * Describes a custom file together with the relative path it should be placed under; a null
 * relative path is stored as an empty string.
 */
using torneTec.Veos.Common.Libraries.BuilderCore.IO;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal {

	internal class CustomFileDescriptor : FileDescriptorBase, ICustomFileDescriptor {

		public string DesiredRelativePath { get; set; }

		public CustomFileDescriptor(string path, string fileName, string relativePath)
			: base(fileName, path) {
			this.DesiredRelativePath = relativePath ?? string.Empty;
		}

		public CustomFileDescriptor(string fullPath, string relativePath)
			: base(fullPath) {
			this.DesiredRelativePath = relativePath ?? string.Empty;
		}

	}

}
