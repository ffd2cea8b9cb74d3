// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the parameters and sub-containers a wrapper interface declares.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace torneTec.CmnEcuConfigBaseServices
{
    internal enum MemberKind
    {
        /// <summary>A single-valued parameter or reference (get/set property).</summary>
        Parameter,

        /// <summary>A multi-valued parameter or reference (<see cref="IParameters{T}"/>).</summary>
        ParameterList,

        /// <summary>A single sub-container (get-only property of a container interface type).</summary>
        SingleContainer,

        /// <summary>0..n sub-containers (<see cref="IContainers{T}"/>).</summary>
        ContainerList
    }

    /// <summary>
    /// One property of a wrapper interface.
    /// </summary>
    internal sealed class ConfigurationMember
    {
        private const string ReferenceSuffix = "Ref";

        internal ConfigurationMember(string name, MemberKind kind, Type valueType)
        {
            Name = name;
            Kind = kind;
            ValueType = valueType;
            IsReference = name.EndsWith(ReferenceSuffix, StringComparison.Ordinal) && valueType == typeof(string)
                          && (kind == MemberKind.Parameter || kind == MemberKind.ParameterList);
        }

        internal string Name { get; }

        internal MemberKind Kind { get; }

        /// <summary>
        /// The parameter type (single or per item of a list), or the container interface type.
        /// </summary>
        internal Type ValueType { get; }

        /// <summary>
        /// Whether the value is a reference (a string property named "...Ref"), written as REFERENCE-VALUE.
        /// </summary>
        internal bool IsReference { get; }
    }

    /// <summary>
    /// The members of a wrapper interface including the ones it inherits, in declaration order.
    /// </summary>
    internal sealed class ConfigurationMembers
    {
        private static readonly ConcurrentDictionary<Type, ConfigurationMembers> Cache = new ConcurrentDictionary<Type, ConfigurationMembers>();

        internal static readonly ConfigurationMembers Empty = new ConfigurationMembers(null);

        private readonly List<ConfigurationMember> members = new List<ConfigurationMember>();
        private readonly Dictionary<string, ConfigurationMember> byName = new Dictionary<string, ConfigurationMember>(StringComparer.Ordinal);

        private ConfigurationMembers(Type interfaceType)
        {
            if (interfaceType == null)
            {
                return;
            }

            IEnumerable<Type> interfaces = new[] { interfaceType }.Concat(interfaceType.GetInterfaces())
                .Where(type => type != typeof(IModule) && type != typeof(IModuleContainer));
            foreach (Type type in interfaces)
            {
                foreach (PropertyInfo property in type.GetProperties())
                {
                    if (property.GetIndexParameters().Length > 0 || byName.ContainsKey(property.Name))
                    {
                        continue;
                    }

                    ConfigurationMember member = CreateMember(property);
                    if (member != null)
                    {
                        members.Add(member);
                        byName.Add(member.Name, member);
                    }
                }
            }
        }

        internal IReadOnlyList<ConfigurationMember> All
        {
            get { return members; }
        }

        internal static ConfigurationMembers For(Type interfaceType)
        {
            return interfaceType == null ? Empty : Cache.GetOrAdd(interfaceType, type => new ConfigurationMembers(type));
        }

        internal ConfigurationMember Find(string name)
        {
            ConfigurationMember member;
            return name != null && byName.TryGetValue(name, out member) ? member : null;
        }

        private static ConfigurationMember CreateMember(PropertyInfo property)
        {
            Type type = property.PropertyType;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IContainers<>))
            {
                return new ConfigurationMember(property.Name, MemberKind.ContainerList, type.GetGenericArguments()[0]);
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IParameters<>))
            {
                return new ConfigurationMember(property.Name, MemberKind.ParameterList, type.GetGenericArguments()[0]);
            }

            if (type.IsInterface && typeof(IModuleContainer).IsAssignableFrom(type))
            {
                return new ConfigurationMember(property.Name, MemberKind.SingleContainer, type);
            }

            return ValueConversion.IsSupported(type) ? new ConfigurationMember(property.Name, MemberKind.Parameter, type) : null;
        }
    }
}
