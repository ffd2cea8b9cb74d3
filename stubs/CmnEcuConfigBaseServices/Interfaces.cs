// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the base interfaces of generated module configuration wrappers.
using System.Collections.Generic;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// A module configuration; generated module interfaces derive from it.
    /// </summary>
    public interface IModule
    {
        string DefinitionReference { get; }

        string GetName();
    }

    /// <summary>
    /// A container of a module configuration; generated container interfaces derive from it.
    /// </summary>
    public interface IModuleContainer
    {
        string Description { get; set; }

        string GetName();
    }

    /// <summary>
    /// The containers (0..n) of one container definition, in the order they were added.
    /// </summary>
    public interface IContainers<T> : IEnumerable<T>
    {
        int Count { get; }

        /// <summary>
        /// Creates a new container with the given short name and appends it.
        /// </summary>
        T AddNew(string shortName);
    }

    /// <summary>
    /// The values of a multi-valued parameter or reference, in the order they were added.
    /// </summary>
    public interface IParameters<T> : IEnumerable<T>
    {
        void Add(T value);
    }
}
