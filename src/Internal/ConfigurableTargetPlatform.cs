/*
 * Describes the target platform an import asks for, as a compiler, a controller name and a
 * platform configuration name, and maps a controller/compiler pair to a stored target simulation
 * configuration. The configuration reader is a static shared by every instance. It is filled
 * lazily from TargetSimulationConfigurations.Default the first time a constructor or the
 * ConfigurationReader property needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration;
using torneTec.Veos.Common.Libraries.VeosCore;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal {

	internal class ConfigurableTargetPlatform : ITargetPlatform, global::torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration.ITargetPlatform {

		private const string DefaultTsmBoardName = "HostPC";

		private static ITsmConfigurationReader configurationReader;

		/// <summary>
		/// Compiler comes from the reader's default compiler and ControllerName from
		/// DefaultTsmBoardName, so a new instance reports PlatformSpecification Real.
		/// PlatformTsmName and Version stay null.
		/// </summary>
		public ConfigurableTargetPlatform() {
			if (configurationReader == null) {
				configurationReader = TargetSimulationConfigurations.Default;
			}

			this.Compiler = configurationReader.DefaultCompiler;
			this.ControllerName = DefaultTsmBoardName;
		}

        internal static ITsmConfigurationReader ConfigurationReader {
			get {
				if (configurationReader == null) {
					configurationReader = TargetSimulationConfigurations.Default;
				}

				return configurationReader;
			}
		}

		public string Compiler { get; set; }

		public string ControllerName { get; set; }

		public string PlatformTsmName { get; set; }

		public string Version { get; set; }

		public bool IsValid {
			get { return !string.IsNullOrWhiteSpace(this.ControllerName) && !string.IsNullOrWhiteSpace(this.Compiler); }
		}

		public PlatformType PlatformSpecification {
			get {
				if (string.IsNullOrWhiteSpace(this.ControllerName)) {
					return PlatformType.Simulation;
				} else {
					return PlatformType.Real;
				}
			}
		}

		public ITsmConfiguration DesiredTargetPlatform {
			get { return ConfigurationReader.GetConfiguration(this.PlatformTsmName, true); }
		}

		/// <summary>
		/// Looks at every configuration whose MyC and Compiler match the arguments exactly
		/// (invariant culture, case-sensitive). It returns the name of the one with the highest
		/// CompilerVersion, or an empty string when none match.
		/// </summary>
		internal static string GetTargetSimulationConfigurationName(string controller, string compiler) {
			var configurationNames = ConfigurationReader.GetTargetSimulationConfigurations(true);
			IList<ITsmConfiguration> potentialConfigurations = new List<ITsmConfiguration>();

			foreach (var configurationName in configurationNames) {
				var configuration = configurationReader.GetConfiguration(configurationName, true);
				if (String.Equals(controller, configuration.MyC, StringComparison.InvariantCulture) && String.Equals(compiler,
					configuration.Compiler, StringComparison.InvariantCulture)) {
					potentialConfigurations.Add(configuration);
				}
			}

			var highestConfiguration = potentialConfigurations.OrderByDescending(tsm => tsm.CompilerVersion).FirstOrDefault();

			if (highestConfiguration != null) {
				return highestConfiguration.Name;
			}

			return String.Empty;
		}

	}

}
