// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the lists behind IContainers<T> and IParameters<T> properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Untyped access to a container list for import, export and reference look-up.
    /// </summary>
    internal interface IContainerList
    {
        IReadOnlyList<ModuleContainer> Items { get; }

        ModuleContainer AddNewContainer(string shortName);
    }

    /// <summary>
    /// Untyped access to a parameter list for import and export.
    /// </summary>
    internal interface IParameterList
    {
        Type ElementType { get; }

        IEnumerable<object> Values { get; }

        void AddValue(object value);
    }

    /// <summary>
    /// The containers of one <see cref="IContainers{T}"/> property; every item is a container proxy of T.
    /// </summary>
    internal sealed class ContainerList<T> : IContainers<T>, IContainerList
    {
        private readonly ElementContent owner;
        private readonly string propertyName;
        private readonly List<ModuleContainer> items = new List<ModuleContainer>();

        public ContainerList(ElementContent owner, string propertyName)
        {
            this.owner = owner;
            this.propertyName = propertyName;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IReadOnlyList<ModuleContainer> Items
        {
            get { return items; }
        }

        public T AddNew(string shortName)
        {
            return (T)(object)AddNewContainer(shortName);
        }

        public ModuleContainer AddNewContainer(string shortName)
        {
            if (shortName == null)
            {
                throw new ArgumentNullException("shortName");
            }

            ModuleContainer container = ModuleContainer.Create(owner, typeof(T), shortName, propertyName);
            items.Add(container);
            return container;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.Cast<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The values of one <see cref="IParameters{T}"/> property.
    /// </summary>
    internal sealed class ParameterList<T> : IParameters<T>, IParameterList
    {
        private readonly List<T> values = new List<T>();

        public Type ElementType
        {
            get { return typeof(T); }
        }

        public IEnumerable<object> Values
        {
            get { return values.Select(value => (object)value); }
        }

        public void Add(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            values.Add(value);
        }

        public void AddValue(object value)
        {
            Add((T)value);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
