/*
 * Turns a caller-supplied working directory into an import order after checking it: blank input is
 * rejected, a relative path is resolved against the process's current directory, and the resulting
 * directory must exist. Any failure in these checks submits an invalid-working-directory message
 * and is rethrown as a BuildDataImporterException that wraps the original cause.
 */
using System;
using System.IO;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.VeosCore;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal {

	internal class BuildDataImporterPart : IBuildDataImporter {

		public IImportOrder CreateImportOrder(string workingDirectory) {

            try
            {
                if (string.IsNullOrWhiteSpace(workingDirectory))
                {
                    throw new ArgumentNullException("workingDirectory");
                }

                // For example, "data" with a current directory of C:\work becomes C:\work\data,
                // and that rooted path is what the existence check and the returned ImportOrder
                // use.
                if (!Path.IsPathRooted(workingDirectory))
                {
                    workingDirectory = Path.Combine(Directory.GetCurrentDirectory(), workingDirectory);
                }

                if (!Directory.Exists(workingDirectory))
                {
                    throw new DirectoryNotFoundException(string.Format(Resources.BuildDataImporterPart_CreateImportOrder_WorkingDirectoryNotFound, workingDirectory));
                }
            }
            catch (ArgumentNullException argumentNullException)
            {
                new InvalidWorkingDirectoryMessage(workingDirectory).Submit();
                throw new BuildDataImporterException(Resources.BuildDataImporterPart_CreateImportOrder_InvalidDirectory, argumentNullException);
            }
            catch (Exception exception)
            {
                new InvalidWorkingDirectoryMessage(workingDirectory).Submit();
                throw new BuildDataImporterException(Resources.BuildDataImporterPart_CreateImportOrder_InvalidDirectory, exception);
            }
            
            return new ImportOrder(workingDirectory);
		}

	}
}
