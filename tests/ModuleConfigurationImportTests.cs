/*
 * Tests the import of module configuration inputs (arxml and epc paths, an already loaded
 * XmlDocument, or a host file descriptor) into one generated vscan file in the working directory.
 * A verification after the import requires Sab, Os and a derivable simulation frame, plus EcuC
 * once CanIf is present. Each missing module is reported by its own message, whose text becomes
 * the exception text. Further tests cover recognising inputs by extension, refusing XML without a
 * definition reference, and resolving the references written by the Os configurator through a
 * ModuleManager.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using torneTec.CmnEcuConfigBaseServices;
using torneTec.Veos.Common.Components.BuildDataImporter;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;
using Xunit;

namespace BuildDataImporter.Tests
{
    public class ModuleConfigurationImportTests
    {
        [Fact]
        public void ConfigurationFilesAreVerifiedAndExportedIntoTheWorkingDirectory()
        {
            using var host = new TestHost();
            var sab = new XmlDocument();
            sab.Load(TestHost.Data("Ecu", "Sab.arxml"));

            // Three kinds of input go into one order: a descriptor whose string form is not its
            // path, a document that is already loaded, and a plain path.
            IBuildImportResult result = host.Import(new HostFile(TestHost.Data("Ecu", "Os.arxml")), sab, TestHost.Data("Ecu", "DsSimFrame.epc"));

            string exported = Path.Combine(host.WorkingDirectory, "PartConfiguration_3.1.4.vscan");
            // The working directory holds only the exported file; the inputs are not copied there.
            Assert.Equal(new[] { exported }, Directory.GetFiles(host.WorkingDirectory));
            Assert.Equal(new[] { exported }, result.ModuleConfigurations.Select(file => file.FullPath));
            Assert.StartsWith("<!-- Generated module configuration file", File.ReadAllText(exported));
            IOs os = host.Exported<IOs>("/torneTec_Sim/Os");
            Assert.Equal(0.001, os.OsCounter.Single().OsSecondsPerTick);
            // The alarm's counter reference is expected to use the /EcuConfig/Os path.
            Assert.Equal("/EcuConfig/Os/SystemTimer", os.OsAlarm.Single().OsAlarmCounterRef);
            Assert.Equal("App_Shutdown", host.Exported<ISab>("/torneTec_Sim/Sab").SabStateManagement.SabShutdownFunction);
            Assert.Equal(16, host.Exported<IDsSimFrame>("/torneTec_VEOS/DsSimFrame").DsSimFrameGeneral.DsSimFrameMessageBufferSize);
        }

        /// <summary>
        /// Each row leaves out one required input, and the message type names what is missing.
        /// Adding CanIf.arxml brings in the need for EcuC, and the last row, which has every file,
        /// must import.
        /// </summary>
        [Theory]
        [InlineData(typeof(SabModuleConfigurationNotFoundMessage), "Os.arxml", "DsSimFrame.epc")]
        [InlineData(typeof(OperatingSystemModuleConfigurationNotFoundMessage), "Sab.arxml", "DsSimFrame.epc")]
        [InlineData(typeof(SimulationFrameNotDerivedMessage), "Os.arxml", "Sab.arxml")]
        [InlineData(typeof(EcuCModuleConfigurationNotFoundMessage), "Os.arxml", "Sab.arxml", "DsSimFrame.epc", "CanIf.arxml")]
        [InlineData(null, "Os.arxml", "Sab.arxml", "DsSimFrame.epc", "CanIf.arxml", "EcuC.arxml")]
        public void RequiredConfigurationsAreVerified(Type missingMessage, params string[] files)
        {
            using var host = new TestHost();
            // Each file name becomes its own step, given as a full path in the Ecu data folder.
            IImportOrder order = host.NewOrder(files.Select(file => (object)TestHost.Data("Ecu", file)).ToArray());

            if (missingMessage == null)
            {
                order.PerformImport();
                Assert.True(host.Exports("/torneTec_Sim/CanIf"));
                return;
            }

            var exception = Assert.Throws<BuildDataImporterException>(() => order.PerformImport());
            // Single requires exactly one message of the missing type; the exception must carry
            // that message's text.
            var message = Assert.Single(host.Messages, submitted => submitted.GetType() == missingMessage);
            Assert.Equal(message.MessageText, exception.Message);
            Assert.Contains(host.Messages, submitted => submitted is PostImportVerificationFailedMessage);
        }

        [Fact]
        public void InputsAreRecognisedByExtensionAndNeedADefinitionReference()
        {
            using var host = new TestHost();
            IImportOrder order = host.NewOrder();
            // The extension is matched regardless of case, so OS.ARXML is accepted as a single
            // step.
            string upperCase = Path.Combine(host.WorkingDirectory, "OS.ARXML");
            File.Copy(TestHost.Data("Ecu", "Os.arxml"), upperCase);
            order.AddNewImportStep(upperCase);
            Assert.Single(order.Steps);

            // An unknown extension is refused in AddNewImportStep, before any import runs, and the
            // text ends with the list of accepted extensions.
            var unknown = Assert.Throws<BuildDataImporterException>(() => order.AddNewImportStep(Path.Combine(host.WorkingDirectory, "notes.txt")));
            Assert.EndsWith("'.ctlg|.ctlgz|.smi|.epc|.arxml'.", unknown.Message);
            Assert.Contains(host.Messages, message => message is UnsupportedImportFormatMessage);

            var withoutReference = new XmlDocument();
            // This XML parses but has no definition reference. It is still accepted as a step and
            // is refused only when PerformImport runs.
            withoutReference.LoadXml("<AUTOSAR><MODULE-CONFIGURATION><SHORT-NAME>Os</SHORT-NAME></MODULE-CONFIGURATION></AUTOSAR>");
            order.AddNewImportStep(withoutReference);
            var invalid = Assert.Throws<BuildDataImporterException>(() => order.PerformImport());
            Assert.Equal(Resources.ModuleConfigurationImportStep_StartImportInternal_InvalidXmlFormat, invalid.Message);
            Assert.Contains(host.Messages, message => message is ValidationErrorMessage);
        }

        [Fact]
        public void ReferencesWrittenByOneConfiguratorResolveWhenTheNextLoadsTheModule()
        {
            // PoolWithOs writes a task, a counter, an app mode and an alarm that refers to them.
            // Loading with a ModuleManager must resolve the stored reference strings to those same
            // objects.
            IModuleConfigurationPool pool = TestHost.PoolWithOs(0.01);
            var manager = new ModuleManager();
            IOs os = ModuleConfigurationTools.GetModuleConfiguration<IOs>(pool, "/torneTec_Sim/Os", manager);
            IOsAlarm alarm = os.OsAlarm.Single();

            Assert.Same(os.OsTask.Single(), manager.GetReferenceTarget(alarm.OsAlarmAction.OsAlarmActivateTask.Single().OsAlarmActivateTaskRef));
            Assert.Same(os.OsCounter.Single(), manager.GetReferenceTarget(alarm.OsAlarmCounterRef));
            Assert.Same(os.OsAppMode.Single(), manager.GetReferenceTarget(alarm.OsAlarmAutostart.Single().OsAlarmAppModeRef.Single()));
        }

        /// <summary>A host's own file descriptor, whose string form is not its path.</summary>
        private sealed record HostFile(string FullPath, bool Exists = true) : IFileDescriptor;
    }
}
