// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the values and sub-containers behind a module or container proxy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Holds what a module or container proxy carries: its name and place, the parameters that were set,
    /// its single sub-containers (created on first use), its container lists and its parameter lists.
    /// Answers the proxy's interface calls.
    /// </summary>
    internal sealed class ElementContent
    {
        internal const char PathSeparator = '/';

        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.Ordinal);
        private readonly Dictionary<string, ModuleContainer> singleContainers = new Dictionary<string, ModuleContainer>(StringComparer.Ordinal);
        private readonly Dictionary<string, IContainerList> containerLists = new Dictionary<string, IContainerList>(StringComparer.Ordinal);
        private readonly Dictionary<string, IParameterList> parameterLists = new Dictionary<string, IParameterList>(StringComparer.Ordinal);

        internal ElementContent(object owner)
        {
            Owner = owner;
            Members = ConfigurationMembers.Empty;
            ShortName = string.Empty;
            DefinitionReference = string.Empty;
            PackagePath = string.Empty;
        }

        /// <summary>
        /// The proxy (a <see cref="Module"/> or <see cref="ModuleContainer"/>) this content belongs to.
        /// </summary>
        internal object Owner { get; }

        /// <summary>
        /// The content of the enclosing container or module; null for a module.
        /// </summary>
        internal ElementContent Parent { get; private set; }

        internal Type InterfaceType { get; private set; }

        internal ConfigurationMembers Members { get; private set; }

        internal string ShortName { get; set; }

        internal string DefinitionReference { get; private set; }

        internal string Description { get; set; }

        /// <summary>
        /// The AUTOSAR package path of a module, e.g. "/EcuConfig"; unused for containers.
        /// </summary>
        internal string PackagePath { get; set; }

        /// <summary>
        /// The AUTOSAR path: "/EcuConfig/Os" for a module, "/EcuConfig/Os/SystemTimer" for a container.
        /// </summary>
        internal string Path
        {
            get
            {
                string prefix = Parent == null ? PackagePath : Parent.Path;
                return prefix + PathSeparator + ShortName;
            }
        }

        internal void Initialize(ElementContent parent, Type interfaceType, string shortName, string definitionReference)
        {
            Parent = parent;
            InterfaceType = interfaceType;
            Members = ConfigurationMembers.For(interfaceType);
            ShortName = shortName ?? string.Empty;
            DefinitionReference = definitionReference ?? string.Empty;
        }

        /// <summary>
        /// Forgets every value, sub-container and list (before an import).
        /// </summary>
        internal void Clear()
        {
            values.Clear();
            singleContainers.Clear();
            containerLists.Clear();
            parameterLists.Clear();
            Description = null;
        }

        /// <summary>
        /// Answers a call of the wrapper interface.
        /// </summary>
        internal object Invoke(MethodInfo targetMethod, object[] args)
        {
            string methodName = targetMethod.Name;
            int argumentCount = args == null ? 0 : args.Length;
            if (methodName == "GetName" && argumentCount == 0)
            {
                return ShortName;
            }

            if (targetMethod.IsSpecialName && methodName.StartsWith("get_", StringComparison.Ordinal) && argumentCount == 0)
            {
                string propertyName = methodName.Substring(4);
                if (targetMethod.DeclaringType == typeof(IModuleContainer) && propertyName == "Description")
                {
                    return Description;
                }

                if (targetMethod.DeclaringType == typeof(IModule) && propertyName == "DefinitionReference")
                {
                    return DefinitionReference;
                }

                return GetMember(FindMember(propertyName, targetMethod));
            }

            if (targetMethod.IsSpecialName && methodName.StartsWith("set_", StringComparison.Ordinal) && argumentCount == 1)
            {
                string propertyName = methodName.Substring(4);
                if (targetMethod.DeclaringType == typeof(IModuleContainer) && propertyName == "Description")
                {
                    Description = (string)args[0];
                    return null;
                }

                ConfigurationMember member = FindMember(propertyName, targetMethod);
                if (member.Kind != MemberKind.Parameter)
                {
                    throw new NotSupportedException(string.Format("The property '{0}' of '{1}' cannot be set.", propertyName, InterfaceType));
                }

                SetValue(member, args[0]);
                return null;
            }

            throw new NotSupportedException(string.Format("The method '{0}' of '{1}' is not supported by the module wrapper.", methodName, targetMethod.DeclaringType));
        }

        /// <summary>
        /// The value a property returns: a parameter value (or its default), a single sub-container
        /// (created now if needed), or the cached list object.
        /// </summary>
        internal object GetMember(ConfigurationMember member)
        {
            switch (member.Kind)
            {
                case MemberKind.Parameter:
                    object value;
                    return values.TryGetValue(member.Name, out value) ? value : ValueConversion.DefaultValue(member.ValueType);
                case MemberKind.SingleContainer:
                    return GetSingleContainer(member, true);
                case MemberKind.ContainerList:
                    return GetContainerList(member);
                default:
                    return GetParameterList(member);
            }
        }

        /// <summary>
        /// Sets a parameter; null makes it unset again.
        /// </summary>
        internal void SetValue(ConfigurationMember member, object value)
        {
            if (value == null)
            {
                values.Remove(member.Name);
            }
            else
            {
                values[member.Name] = value;
            }
        }

        /// <summary>
        /// The value of a parameter that was set (or imported); false when it is unset.
        /// </summary>
        internal bool TryGetSetValue(ConfigurationMember member, out object value)
        {
            return values.TryGetValue(member.Name, out value);
        }

        internal ModuleContainer GetSingleContainer(ConfigurationMember member, bool create)
        {
            ModuleContainer container;
            if (!singleContainers.TryGetValue(member.Name, out container) && create)
            {
                container = ModuleContainer.Create(this, member.ValueType, member.Name, member.Name);
                singleContainers.Add(member.Name, container);
            }

            return container;
        }

        internal IContainerList GetContainerList(ConfigurationMember member)
        {
            IContainerList list;
            if (!containerLists.TryGetValue(member.Name, out list))
            {
                Type listType = typeof(ContainerList<>).MakeGenericType(member.ValueType);
                list = (IContainerList)Activator.CreateInstance(listType, this, member.Name);
                containerLists.Add(member.Name, list);
            }

            return list;
        }

        internal IParameterList GetParameterList(ConfigurationMember member, bool create = true)
        {
            IParameterList list;
            if (!parameterLists.TryGetValue(member.Name, out list) && create)
            {
                Type listType = typeof(ParameterList<>).MakeGenericType(member.ValueType);
                list = (IParameterList)Activator.CreateInstance(listType);
                parameterLists.Add(member.Name, list);
            }

            return list;
        }

        /// <summary>
        /// The sub-containers that exist, in the order of the interface's members and, within a list,
        /// in the order they were added.
        /// </summary>
        internal IEnumerable<KeyValuePair<ConfigurationMember, ModuleContainer>> GetChildren()
        {
            foreach (ConfigurationMember member in Members.All)
            {
                if (member.Kind == MemberKind.SingleContainer)
                {
                    ModuleContainer container = GetSingleContainer(member, false);
                    if (container != null)
                    {
                        yield return new KeyValuePair<ConfigurationMember, ModuleContainer>(member, container);
                    }
                }
                else if (member.Kind == MemberKind.ContainerList)
                {
                    IContainerList list;
                    if (containerLists.TryGetValue(member.Name, out list))
                    {
                        foreach (ModuleContainer container in list.Items)
                        {
                            yield return new KeyValuePair<ConfigurationMember, ModuleContainer>(member, container);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first existing sub-container of the given short name; null when there is none.
        /// </summary>
        internal ModuleContainer FindChild(string shortName)
        {
            foreach (KeyValuePair<ConfigurationMember, ModuleContainer> child in GetChildren())
            {
                if (string.Equals(child.Value.GetName(), shortName, StringComparison.Ordinal))
                {
                    return child.Value;
                }
            }

            return null;
        }

        private ConfigurationMember FindMember(string propertyName, MethodInfo targetMethod)
        {
            ConfigurationMember member = Members.Find(propertyName);
            if (member == null)
            {
                throw new NotSupportedException(string.Format(
                    "The property '{0}' of '{1}' has a type the module wrapper does not support.", propertyName, targetMethod.DeclaringType));
            }

            return member;
        }
    }
}
