// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the proxy class behind every generated container interface.
using System;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// A container of a module configuration. Instances are made with
    /// <c>DispatchProxy.Create(containerInterface, typeof(ModuleContainer))</c>, so the object is both this
    /// class and the container interface; its properties map by name to parameters and sub-containers.
    /// </summary>
    public class ModuleContainer : DispatchProxy, IModuleContainer
    {
        private readonly ElementContent content;

        public ModuleContainer()
        {
            content = new ElementContent(this);
        }

        /// <summary>
        /// Gets or sets the description (DESC) of the container.
        /// </summary>
        public virtual string Description
        {
            get { return content.Description; }
            set { content.Description = value; }
        }

        internal ElementContent Content
        {
            get { return content; }
        }

        /// <summary>
        /// Gets the short name of the container.
        /// </summary>
        public virtual string GetName()
        {
            return content.ShortName;
        }

        /// <summary>
        /// The AUTOSAR path of the container, e.g. "/EcuConfig/Os/SystemTimer".
        /// </summary>
        public override string ToString()
        {
            return content.Path;
        }

        /// <summary>
        /// Creates a container proxy of the given interface below <paramref name="parent"/>.
        /// </summary>
        internal static ModuleContainer Create(ElementContent parent, Type interfaceType, string shortName, string propertyName)
        {
            var container = (ModuleContainer)Create(interfaceType, typeof(ModuleContainer));
            string definitionReference = parent.DefinitionReference + ElementContent.PathSeparator + propertyName;
            container.content.Initialize(parent, interfaceType, shortName, definitionReference);
            return container;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            return content.Invoke(targetMethod, args);
        }
    }
}
