/*
 * Base for import steps that read one input file. The path is checked on construction and kept in
 * FileName.
 */
using System;
using System.IO;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ImportSteps {

	internal abstract class FileBaseImportStep : ImportStepBase {

		protected string FileName { get; private set; }

		protected FileBaseImportStep(ImportOrder owner, string fileName)
			: base(owner) {

			CheckFileName(fileName);

			this.FileName = fileName;
		}
		/// <summary>
		/// A blank name throws ArgumentNullException. A path that does not exist submits a
		/// file-not-found message and throws a BuildDataImporterException carrying that message
		/// text, with a FileNotFoundException as inner exception.
		/// </summary>
		internal static void CheckFileName(string fileName) {
			if (string.IsNullOrWhiteSpace(fileName)) {
				throw new ArgumentNullException("fileName");
			}

			if (!File.Exists(fileName)) {
				var message = new FileNotFoundMessage(fileName).Submit().MessageText;
                var exception = new FileNotFoundException(Resources.FileBaseImportStep_CheckFileName_FileNotFound, fileName);
                
				throw new BuildDataImporterException(message, exception);
			}
		}

	}

}
