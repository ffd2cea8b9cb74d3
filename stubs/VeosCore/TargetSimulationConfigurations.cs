// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): reads the installed TSM list (<TsmRoot>/TargetSimulationConfigurations.xml) and looks configurations up.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// The target simulation configurations of the installation. The file is XML without a
    /// namespace: root <c>TargetSimulationConfigurations</c> (attribute <c>DefaultCompiler</c>)
    /// holding <c>Configuration</c> elements (<c>Name</c>, <c>MyC</c>, <c>Compiler</c>,
    /// <c>CompilerVersion</c>) with <c>BaseType</c> children (<c>Name</c>, <c>ByteOrder</c> = a
    /// <see cref="ByteOrder" /> member name).
    /// </summary>
    /// <remarks>
    /// The includeAll flag of the look-ups selects hidden configurations as well in the real
    /// library; the stand-in file has no hidden configurations, so the flag is accepted and
    /// ignored.
    /// </remarks>
    public class TargetSimulationConfigurations : ITsmConfigurationReader
    {
        /// <summary>
        /// Name of the TSM list in the TSM root folder.
        /// </summary>
        public const string FileName = "TargetSimulationConfigurations.xml";

        private static readonly object DefaultLock = new object();
        private static TargetSimulationConfigurations defaultInstance;

        private readonly List<TsmConfiguration> configurations = new List<TsmConfiguration>();

        /// <summary>
        /// Reads <c>&lt;TsmRoot&gt;/TargetSimulationConfigurations.xml</c>.
        /// </summary>
        /// <exception cref="FileNotFoundException">The file does not exist.</exception>
        /// <exception cref="InvalidDataException">The file's content is not a valid TSM list.</exception>
        public TargetSimulationConfigurations()
            : this(Path.Combine(SimulatorCore.TsmRoot, FileName))
        {
        }

        internal TargetSimulationConfigurations(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The list of target simulation configurations does not exist: " + fileName, fileName);
            }

            XDocument document;
            try
            {
                document = XDocument.Load(fileName);
            }
            catch (XmlException exception)
            {
                throw new InvalidDataException("The list of target simulation configurations is no valid XML: " + fileName, exception);
            }

            this.Read(document.Root, fileName);
        }

        /// <summary>
        /// The configurations of the installation, read once on first use.
        /// </summary>
        public static TargetSimulationConfigurations Default
        {
            get
            {
                lock (DefaultLock)
                {
                    if (defaultInstance == null)
                    {
                        defaultInstance = new TargetSimulationConfigurations();
                    }

                    return defaultInstance;
                }
            }
        }

        public string DefaultCompiler { get; private set; }

        /// <summary>
        /// The configuration of that name (ordinal match); null for a null or unknown name.
        /// </summary>
        public ITsmConfiguration GetConfiguration(string name, bool includeAll)
        {
            if (name == null)
            {
                return null;
            }

            return this.configurations.FirstOrDefault(configuration => string.Equals(configuration.Name, name, StringComparison.Ordinal));
        }

        /// <summary>
        /// The names of all configurations in file order.
        /// </summary>
        public IEnumerable<string> GetTargetSimulationConfigurations(bool includeAll)
        {
            return this.configurations.Select(configuration => configuration.Name).ToList();
        }

        public bool TryGetConfiguration(string name, out ITsmConfiguration configuration, bool includeAll)
        {
            configuration = this.GetConfiguration(name, includeAll);
            return configuration != null;
        }

        /// <summary>
        /// Finds the configuration for that controller and compiler whose compiler version equals
        /// the given one in the components the given version has (12.2 matches 12.2 and 12.2.5;
        /// 12.2.5 only 12.2.5); among several the highest version wins.
        /// </summary>
        /// <returns>false with an empty name when none matches.</returns>
        public bool TryGetTsmName(string controllerName, string compiler, Version compilerVersion, out string tsmName)
        {
            if (compilerVersion == null)
            {
                tsmName = string.Empty;
                return false;
            }

            return this.TryGetHighest(controllerName, compiler, version => VersionMatches(compilerVersion, version), out tsmName);
        }

        /// <summary>
        /// Finds, among the configurations for that controller and compiler, the one with the
        /// highest compiler version.
        /// </summary>
        /// <returns>false with an empty name when none matches.</returns>
        public bool TryGetTsmName(string controllerName, string compiler, out string tsmName)
        {
            return this.TryGetHighest(controllerName, compiler, version => true, out tsmName);
        }

        /// <summary>
        /// Turns a bare major number like "9" into "9.0"; any other text stays as it is.
        /// </summary>
        public static void CheckVersion(ref string version)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return;
            }

            string trimmed = version.Trim();
            if (trimmed.All(character => character >= '0' && character <= '9'))
            {
                version = trimmed + ".0";
            }
        }

        private static bool VersionMatches(Version wanted, Version candidate)
        {
            if (wanted.Major != candidate.Major || wanted.Minor != candidate.Minor)
            {
                return false;
            }

            if (wanted.Build >= 0 && wanted.Build != candidate.Build)
            {
                return false;
            }

            if (wanted.Revision >= 0 && wanted.Revision != candidate.Revision)
            {
                return false;
            }

            return true;
        }

        private bool TryGetHighest(string controllerName, string compiler, Func<Version, bool> versionFilter, out string tsmName)
        {
            TsmConfiguration best = this.configurations
                .Where(configuration => string.Equals(configuration.MyC, controllerName, StringComparison.Ordinal)
                                        && string.Equals(configuration.Compiler, compiler, StringComparison.Ordinal)
                                        && versionFilter(configuration.CompilerVersion))
                .OrderByDescending(configuration => configuration.CompilerVersion)
                .FirstOrDefault();

            tsmName = best == null ? string.Empty : best.Name;
            return best != null;
        }

        private void Read(XElement root, string fileName)
        {
            if (root == null || root.Name.LocalName != "TargetSimulationConfigurations" || root.Name.Namespace != XNamespace.None)
            {
                throw new InvalidDataException("The root of " + fileName + " is not TargetSimulationConfigurations.");
            }

            this.DefaultCompiler = (string)root.Attribute("DefaultCompiler") ?? string.Empty;

            foreach (XElement element in root.Elements("Configuration"))
            {
                string name = (string)element.Attribute("Name");
                string versionText = (string)element.Attribute("CompilerVersion");
                CheckVersion(ref versionText);
                Version version;
                if (!Version.TryParse(versionText, out version))
                {
                    throw new InvalidDataException("The configuration " + name + " in " + fileName + " has the invalid compiler version '" + versionText + "'.");
                }

                var baseTypes = new Dictionary<string, ITargetBaseType>(StringComparer.Ordinal);
                foreach (XElement baseTypeElement in element.Elements("BaseType"))
                {
                    string baseTypeName = (string)baseTypeElement.Attribute("Name");
                    string byteOrderText = (string)baseTypeElement.Attribute("ByteOrder");
                    if (!Enum.GetNames(typeof(ByteOrder)).Contains(byteOrderText, StringComparer.Ordinal))
                    {
                        throw new InvalidDataException("The base type " + baseTypeName + " of " + name + " in " + fileName + " has the unknown byte order '" + byteOrderText + "'.");
                    }

                    baseTypes[baseTypeName] = new TargetBaseType(baseTypeName, Enum.Parse<ByteOrder>(byteOrderText));
                }

                this.configurations.Add(new TsmConfiguration(
                    name,
                    (string)element.Attribute("MyC"),
                    (string)element.Attribute("Compiler"),
                    version,
                    new ReadOnlyDictionary<string, ITargetBaseType>(baseTypes)));
            }
        }

        private sealed class TargetBaseType : ITargetBaseType
        {
            public TargetBaseType(string name, ByteOrder byteOrder)
            {
                this.Name = name;
                this.ByteOrder = byteOrder;
            }

            public string Name { get; }

            public ByteOrder ByteOrder { get; }
        }

        private sealed class TsmConfiguration : ITsmConfiguration
        {
            public TsmConfiguration(string name, string myC, string compiler, Version compilerVersion, IDictionary<string, ITargetBaseType> targetBaseTypes)
            {
                this.Name = name;
                this.MyC = myC;
                this.Compiler = compiler;
                this.CompilerVersion = compilerVersion;
                this.TargetBaseTypes = targetBaseTypes;
            }

            public string Name { get; }

            public string MyC { get; }

            public string Compiler { get; }

            public Version CompilerVersion { get; }

            public IDictionary<string, ITargetBaseType> TargetBaseTypes { get; }
        }
    }
}
