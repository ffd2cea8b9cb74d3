// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.IO): a list of files.

using System;
using System.Collections;
using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.BuilderTypes.IO;

namespace torneTec.Veos.Common.Libraries.BuilderCore.IO
{
    /// <summary>
    /// Files in the order they were added.
    /// </summary>
    public class FileCollection<T> : IFileCollection<T>
    {
        private readonly List<T> items = new List<T>();

        public FileCollection()
        {
        }

        /// <exception cref="ArgumentNullException">The item is null.</exception>
        public void Add(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            this.items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
