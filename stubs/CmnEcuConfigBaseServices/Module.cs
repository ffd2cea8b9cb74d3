// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the proxy class behind every generated module interface.
using System;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// A module configuration. Instances are made by <see cref="WrapperGenerator.CreateNewModuleClass"/> with
    /// <c>DispatchProxy.Create(moduleInterface, typeof(Module))</c>, so the object is both this class and the
    /// module interface; its properties map by name to sub-containers.
    /// </summary>
    public class Module : DispatchProxy, IModule
    {
        /// <summary>
        /// The AUTOSAR package a new module configuration is placed in.
        /// </summary>
        internal const string DefaultPackageName = "EcuConfig";

        private readonly ElementContent content;
        private ImportExportResult importExportResult = new ImportExportResult();

        public Module()
        {
            content = new ElementContent(this);
            content.PackagePath = ElementContent.PathSeparator + DefaultPackageName;
            NamespaceURI = string.Empty;
        }

        /// <summary>
        /// Gets the definition reference, e.g. "/torneTec_Sim/Os".
        /// </summary>
        public virtual string DefinitionReference
        {
            get { return content.DefinitionReference; }
        }

        /// <summary>
        /// Gets the AUTOSAR path of the module configuration, e.g. "/EcuConfig/Os".
        /// </summary>
        public string ARPath
        {
            get { return content.Path; }
        }

        /// <summary>
        /// Gets the XML namespace of the module definition, e.g. "http://autosar.org/3.1.4"; its last
        /// segment is the AUTOSAR version.
        /// </summary>
        public string NamespaceURI { get; private set; }

        /// <summary>
        /// Gets the messages of the last import or export (empty before the first one).
        /// </summary>
        public ImportExportResult ImportExportResult
        {
            get { return importExportResult; }
        }

        internal ElementContent Content
        {
            get { return content; }
        }

        /// <summary>
        /// Gets the short name of the module configuration.
        /// </summary>
        public virtual string GetName()
        {
            return content.ShortName;
        }

        internal void Initialize(Type moduleInterface, string definitionReference, string shortName, string namespaceUri)
        {
            content.Initialize(null, moduleInterface, shortName, definitionReference);
            NamespaceURI = namespaceUri ?? string.Empty;
        }

        /// <summary>
        /// Starts a new import or export result.
        /// </summary>
        internal ImportExportResult ResetImportExportResult()
        {
            importExportResult = new ImportExportResult();
            return importExportResult;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            return content.Invoke(targetMethod, args);
        }
    }
}
