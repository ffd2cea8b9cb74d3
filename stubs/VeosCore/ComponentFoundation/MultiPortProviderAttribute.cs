// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation): names a port type a component hands out.

using System;

namespace torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation
{
    /// <summary>
    /// Marks a component class as providing the port <see cref="PortType" />; the host gets it
    /// with <see cref="ComponentBase.GetPort{T}" />.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class MultiPortProviderAttribute : Attribute
    {
        public MultiPortProviderAttribute(Type portType)
        {
            this.PortType = portType;
        }

        public Type PortType { get; }
    }
}
