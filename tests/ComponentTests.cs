/*
 * Tests the build data importer through a disposable TestHost, one host per test. The first test
 * checks that a started importer turns a relative working directory into an absolute import order,
 * and that it refuses a missing or blank directory, each with one InvalidWorkingDirectoryMessage.
 * The second test makes a package's ApplicationFiles throw and expects a wrapped
 * BuildDataImporterException plus an InternalError report naming the component.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderTypes.Build;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;
using torneTec.Veos.Common.Libraries.VeosTypes;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class ComponentTests
    {
        [Fact]
        public void StartedComponentCreatesOrdersAndRefusesInvalidDirectories()
        {
            using var host = new TestHost();
            // The folder is made relative to the process's current directory, so the order's
            // WorkingDirectory must be that directory joined with "relative-wd". The finally
            // removes the folder even when the assertion fails.
            Directory.CreateDirectory("relative-wd");
            try
            {
                Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "relative-wd"), host.Importer.CreateImportOrder("relative-wd").WorkingDirectory);
            }
            finally
            {
                Directory.Delete("relative-wd");
            }

            // The two refused inputs are a path under the host's working directory that is never
            // created and a blank string. Both must give the same resource message.
            foreach (string invalid in new[] { Path.Combine(host.WorkingDirectory, "missing"), " " })
            {
                var exception = Assert.Throws<BuildDataImporterException>(() => host.Importer.CreateImportOrder(invalid));
                Assert.Equal(Resources.BuildDataImporterPart_CreateImportOrder_InvalidDirectory, exception.Message);
            }

            // The count is 2, one per refused call, so the valid relative call above must not
            // report this message.
            Assert.Equal(2, host.Messages.OfType<InvalidWorkingDirectoryMessage>().Count());
        }

        [Fact]
        public void UnexpectedExceptionIsReportedAsInternalErrorOfTheComponent()
        {
            using var host = new TestHost();

            // Reading ApplicationFiles throws InvalidOperationException. The import must wrap it
            // as the InnerException, not let it escape on its own.
            var exception = Assert.Throws<BuildDataImporterException>(() => host.Import(new BrokenMakePackage()));

            Assert.Equal(Resources.ImportOrder_PerformImport_UnhandledException, exception.Message);
            Assert.IsType<InvalidOperationException>(exception.InnerException);
            Assert.Contains(host.Messages, message => message.Severity == Severity.InternalError
                && message.ModuleName == "BuildDataImporter" && message.MainModuleNumber == 99 && message.SubModuleNumber == 1400);
        }

        /// <summary>
        /// FrameFiles is empty, so the only failure during import comes from the ApplicationFiles
        /// getter.
        /// </summary>
        private sealed class BrokenMakePackage : IMakePackage
        {
            public IEnumerable<ICodeFileDescriptor> ApplicationFiles => throw new InvalidOperationException("broken package");

            public IEnumerable<ICodeFileDescriptor> FrameFiles => Array.Empty<ICodeFileDescriptor>();
        }
    }
}
