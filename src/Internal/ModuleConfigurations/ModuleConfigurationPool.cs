/*
 * Keeps one process-wide store of module configuration XML documents keyed by content type, plus a
 * fixed table from definition reference to content type. Import steps append documents, and
 * workflows and tools read them back by content type or, through the table, by definition
 * reference. Instance creates the store lazily. Initialize clears it only once, until Reset
 * re-arms it. Unknown content types are reported through a message but stored all the same, and a
 * second document for a key replaces the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.Veos.Common.Components.BuildDataImporter.Messages;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurations
{
    internal class ModuleConfigurationPool : IModuleConfigurationPool
    {
        /// <summary>
        /// Content type (the Namespace constants) and definition reference (the Identifier constants) of each known module.
        /// </summary>
        internal const string OsNamespace = ModuleConfigurationTools.OperatingSystemMimeType;
        internal const string OsIdentifier = ModuleConfigurationTools.OperatingSystemDefinitionReference;
        internal const string XcpNamespace = ModuleConfigurationTools.XcpMimeType;
        internal const string DsXCPIdentifier = ModuleConfigurationTools.XcpDefinitionReference;
        internal const string CanIfNamespace = ModuleConfigurationTools.CanInterfaceMimeType;
        internal const string CanIfIdentifier = ModuleConfigurationTools.CanInterfaceDefinitionReference;
        internal const string EcucNamespace = ModuleConfigurationTools.GlobalEcuConfigurationSettingsMimeType;
        internal const string EcucIdentifier = ModuleConfigurationTools.GlobalEcuConfigurationSettingsDefinitionReference;
        internal const string DapNamespace = ModuleConfigurationTools.DataAccessPointsMimeType;
        internal const string DapIdentifier = ModuleConfigurationTools.DataAccessPointsDefinitionReference;
        internal const string SabNamespace = ModuleConfigurationTools.SimulatorAbstractionMimeType;
        internal const string SabIdentifier = ModuleConfigurationTools.SimulatorAbstractionDefinitionReference;
        internal const string DsSFMCNamespace = ModuleConfigurationTools.SmartFeatureManagerConfigurationMimeType;
        internal const string DsSFMCIdentifier = ModuleConfigurationTools.SmartFeatureManagerConfigurationDefinitionReference;
        internal const string DsSimFrameNamespace = ModuleConfigurationTools.SimulationFrameConfigurationMimeType;
        internal const string DsSimFrameIdentifier = ModuleConfigurationTools.SimulationFrameConfigurationDefinitionReference;
        internal const string DsIdBusIfNamespace = ModuleConfigurationTools.IdealizedBusSimulationMimeType;
        internal const string DsIdBusIfIdentifier = ModuleConfigurationTools.IdealizedBusSimulationDefinitionReference;

        /// <summary>
        /// Locks only the creation of the single instance; the other members take no lock.
        /// </summary>
        private static readonly object syncroot = new object();
        private static IModuleConfigurationPool instance;

        /// <summary>
        /// Keys are compared by the SortedDictionary's default string comparer, which is case
        /// sensitive. Append and remove therefore distinguish "xml/autosar/epc/os" from
        /// "XML/AUTOSAR/EPC/OS", while GetModuleConfigurationForMimeType does not.
        /// </summary>
        private readonly IDictionary<string, XmlDocument> moduleConfigurations;
        /// <summary>
        /// Keys are definition references and values are content types. The constructor fills the
        /// table once and nothing changes it afterwards.
        /// </summary>
        private readonly IDictionary<string, string> mimeTypeDefinitionReferenceAssociation;
        private bool initialized;

        /// <summary>
        /// The null check and the creation share the lock, so two threads asking at once still get
        /// the same object.
        /// </summary>
        public static IModuleConfigurationPool Instance
        {
            get
            {
                lock (syncroot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleConfigurationPool();
                    }

                    return instance;
                }
            }
        }

        private ModuleConfigurationPool()
        {
            // Sorted dictionaries make GetModuleConfigurations and GetModuleConfigurationMimeTypes
            // return their entries in key order.
            this.moduleConfigurations = new SortedDictionary<string, XmlDocument>();
            this.mimeTypeDefinitionReferenceAssociation = new SortedDictionary<string, string>();

            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.OperatingSystemDefinitionReference, ModuleConfigurationTools.OperatingSystemMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.XcpDefinitionReference, ModuleConfigurationTools.XcpMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.CanInterfaceDefinitionReference, ModuleConfigurationTools.CanInterfaceMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.GlobalEcuConfigurationSettingsDefinitionReference, ModuleConfigurationTools.GlobalEcuConfigurationSettingsMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.DataAccessPointsDefinitionReference, ModuleConfigurationTools.DataAccessPointsMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.SimulatorAbstractionDefinitionReference, ModuleConfigurationTools.SimulatorAbstractionMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.SmartFeatureManagerConfigurationDefinitionReference, ModuleConfigurationTools.SmartFeatureManagerConfigurationMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.SimulationFrameConfigurationDefinitionReference, ModuleConfigurationTools.SimulationFrameConfigurationMimeType);
            this.mimeTypeDefinitionReferenceAssociation.Add(ModuleConfigurationTools.IdealizedBusSimulationDefinitionReference, ModuleConfigurationTools.IdealizedBusSimulationMimeType);
        }

        /// <summary>
        /// Content types that AppendModuleConfiguration accepts without submitting an
        /// unsupported-module message.
        /// </summary>
        private static readonly string[] ValidMimeTypes = new string[]
        {
            ModuleConfigurationTools.OperatingSystemMimeType,
            ModuleConfigurationTools.XcpMimeType,
            ModuleConfigurationTools.CanInterfaceMimeType,
            ModuleConfigurationTools.GlobalEcuConfigurationSettingsMimeType,
            ModuleConfigurationTools.DataAccessPointsMimeType,
            ModuleConfigurationTools.SimulationFrameConfigurationMimeType,
            ModuleConfigurationTools.SmartFeatureManagerConfigurationMimeType,
            ModuleConfigurationTools.SimulationFrameConfigurationMimeType,
            ModuleConfigurationTools.IdealizedBusSimulationMimeType,
            ModuleConfigurationTools.SimulatorAbstractionMimeType
        };

        public void Initialize()
        {
            // Once initialized, repeated calls keep the stored documents; only Reset clears them
            // again.
            if (this.initialized)
            {
                return;
            }

            this.moduleConfigurations.Clear();
            this.initialized = true;
        }

        public void Reset()
        {
            // Clearing the flag first forces Initialize to empty the store.
            this.initialized = false;

            this.Initialize();
        }

        public XmlDocument[] GetModuleConfigurations()
        {
            return this.moduleConfigurations.Values.ToArray();
        }

        public XmlDocument GetModuleConfigurationForMimeType(string mimeType)
        {
            // Scans every entry with a case-insensitive comparison instead of a dictionary lookup,
            // so "XML/AUTOSAR/EPC/OS" finds a document stored under the lowercase key. Gives null
            // when nothing matches.
            return this.moduleConfigurations
                .Where((keyValuePair) => string.Equals(keyValuePair.Key, mimeType, StringComparison.InvariantCultureIgnoreCase))
                .Select(keyValuePair => keyValuePair.Value)
                .FirstOrDefault();
        }

        public XmlDocument GetModuleConfigurationForDefinitionReference(string definitionReference)
        {
            // An unknown reference gives null rather than throwing, while a null reference throws
            // ArgumentNullException from the dictionary.
            if (!this.mimeTypeDefinitionReferenceAssociation.ContainsKey(definitionReference))
            {
                return null;
            }

            string mimeType = this.mimeTypeDefinitionReferenceAssociation[definitionReference];

            return this.GetModuleConfigurationForMimeType(mimeType);
        }

        public string[] GetModuleConfigurationMimeTypes()
        {
            return this.moduleConfigurations.Keys.ToArray();
        }

        public void AppendModuleConfiguration(XmlDocument moduleConfiguration, string mimeType)
        {
            // The check only reports; the document is stored below in either case, so a content
            // type made of just the prefix still ends up in the pool. A null content type is
            // reported and then makes ContainsKey throw.
            if (!ValidMimeTypes.Contains(mimeType))
            {
                new UnsupportedModuleConfigurationMessage(mimeType).Submit();
            }

            // An existing entry is overwritten, so the last document appended for a content type
            // wins.
            if (!this.moduleConfigurations.ContainsKey(mimeType))
            {
                this.moduleConfigurations.Add(mimeType, moduleConfiguration);
            }
            else
            {
                this.moduleConfigurations[mimeType] = moduleConfiguration;
            }
        }

        public void RemoveModuleConfiguration(string mimeType)
        {
            // Removing an absent content type is a no-op.
            if (!this.moduleConfigurations.ContainsKey(mimeType))
            {
                return;
            }

            this.moduleConfigurations.Remove(mimeType);
        }

        public string GetMimeTypeForDefinitionReference(string definitionReference)
        {
            // Same table lookup as GetModuleConfigurationForDefinitionReference, without fetching
            // the document.
            if (!this.mimeTypeDefinitionReferenceAssociation.ContainsKey(definitionReference))
            {
                return null;
            }

            return this.mimeTypeDefinitionReferenceAssociation[definitionReference];
        }
    }
}
