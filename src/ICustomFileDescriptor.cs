using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Components.BuildDataImporter {

	/// <summary>
	/// A file of the result that is to be copied to a path relative to the build's folder.
	/// </summary>
	public interface ICustomFileDescriptor : IFileDescriptor {

		string DesiredRelativePath { get; }

	}

}
