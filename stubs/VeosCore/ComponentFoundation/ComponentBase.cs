// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation): the base of a component, with the host's Start and GetPort.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation
{
    /// <summary>
    /// A component made of parts. The host calls <see cref="Start" /> (which creates the parts,
    /// then connects the required ports) and then takes ports with <see cref="GetPort{T}" />.
    /// </summary>
    public abstract class ComponentBase
    {
        private readonly List<object> parts = new List<object>();

        protected ComponentBase()
        {
        }

        /// <summary>
        /// Creates the parts, then connects the required ports.
        /// </summary>
        public void Start()
        {
            this.CreateParts();
            this.ConnectRequiredInternal();
        }

        /// <summary>
        /// The created part that implements <typeparamref name="T" />, provided a
        /// <see cref="MultiPortProviderAttribute" /> on the component's class names
        /// <typeparamref name="T" />.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The component provides no such port, or has no part implementing it.
        /// </exception>
        public T GetPort<T>() where T : class
        {
            bool provided = this.GetType()
                .GetCustomAttributes<MultiPortProviderAttribute>(true)
                .Any(attribute => attribute.PortType == typeof(T));
            if (!provided)
            {
                throw new InvalidOperationException("The component " + this.GetType().Name + " provides no port " + typeof(T).FullName + ".");
            }

            T port = this.parts.OfType<T>().FirstOrDefault();
            if (port == null)
            {
                throw new InvalidOperationException("The component " + this.GetType().Name + " has no part implementing " + typeof(T).FullName + ".");
            }

            return port;
        }

        protected abstract void CreateParts();

        protected abstract void ConnectRequiredInternal();

        /// <summary>
        /// Creates a part of this component and remembers it.
        /// </summary>
        protected T CreateIncludedComponentPart<T>() where T : class, new()
        {
            var part = new T();
            this.parts.Add(part);
            return part;
        }
    }
}
