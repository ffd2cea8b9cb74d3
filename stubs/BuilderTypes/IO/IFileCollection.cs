// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.IO): a collection of files.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.IO
{
    /// <summary>
    /// Files in the order they were added.
    /// </summary>
    public interface IFileCollection<T> : IEnumerable<T>
    {
        void Add(T item);
    }
}
