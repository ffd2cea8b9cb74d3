/*
 * Declares a store of XML module configuration documents, one per MIME type. Documents can be
 * appended, removed, listed, or looked up by MIME type or by definition reference.
 */
using System.Xml;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal {

	/// <summary>
	/// The imported module configuration documents, one per content type.
	/// </summary>
	internal interface IModuleConfigurationPool {

		void Initialize();

		void Reset();

		XmlDocument[] GetModuleConfigurations();

		XmlDocument GetModuleConfigurationForMimeType(string mimeType);

		XmlDocument GetModuleConfigurationForDefinitionReference(string definitionReference);

		string[] GetModuleConfigurationMimeTypes();

		void AppendModuleConfiguration(XmlDocument moduleConfiguration, string mimeType);

		void RemoveModuleConfiguration(string mimeType);

		string GetMimeTypeForDefinitionReference(string definitionReference);

	}

}
