// Stand-in for the outside library SmiReader (torneTec.Veos.Common.Libraries.SmiReader): a port read from a .smi file.

using torneTec.Veos.Common.Libraries.SmiHandler.Configuration;

namespace torneTec.Veos.Common.Libraries.SmiReader
{
    /// <summary>
    ///     A port of the model (<c>Port</c> element of a <c>.smi</c> file).
    /// </summary>
    public class SmiPortInfo
    {
        /// <summary>
        ///     Initializes a new, empty instance.
        /// </summary>
        public SmiPortInfo()
        {
            InitValues = new double[0];
        }

        /// <summary>Gets the port name.</summary>
        public string Name { get; internal set; }

        /// <summary>Gets the port description.</summary>
        public string Description { get; internal set; }

        /// <summary>Gets or sets the port direction.</summary>
        internal VpuPortDirection Direction { get; set; }

        /// <summary>Gets or sets the initial values as given; empty when none were given.</summary>
        internal double[] InitValues { get; set; }
    }
}
