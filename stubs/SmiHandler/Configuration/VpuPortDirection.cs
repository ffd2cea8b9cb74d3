// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): the directions of a VPU port.

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     The direction of a VPU port (<c>Port/@Direction</c> of a <c>.smi</c> file).
    /// </summary>
    public enum VpuPortDirection
    {
        /// <summary>The model reads the port.</summary>
        Input,

        /// <summary>The model writes the port.</summary>
        Output,

        /// <summary>The model reads and writes the port.</summary>
        InputOutput
    }
}
