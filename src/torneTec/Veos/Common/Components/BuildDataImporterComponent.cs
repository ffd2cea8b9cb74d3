/*
 * Registers the build data importer as a component that provides IBuildDataImporter, backed by one
 * BuildDataImporterPart. ManageUnhandledException forwards exceptions tagged with the module name
 * and the two module numbers declared here.
 */
using System;
using torneTec.Veos.Common.Components.BuildDataImporter.Internal;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;
using torneTec.Veos.Common.Components.BuildDataImporter.Properties;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation;
using torneTec.Veos.Common.Components.BuildDataImporter;

namespace torneTec.Veos.Common.Components {

	[MultiPortProvider(typeof(IBuildDataImporter))]
	public class BuildDataImporterComponent : ComponentBase {

		internal const string ModuleName = "BuildDataImporter";
		internal const int MainModuleNumber = 99;
		internal const int SubModuleNumber = 1400;

		/// <summary>
		/// The part created here supplies CreateImportOrder for the provided interface.
		/// </summary>
		protected override void CreateParts() {
			CreateIncludedComponentPart<BuildDataImporterPart>();
		}

		protected override void ConnectRequiredInternal() {
		}

		internal static void ManageUnhandledException(Exception exception) {
			OffSimMessageForwarder.SubmitException(exception, ModuleName, MainModuleNumber, SubModuleNumber);
		}

	}

}
