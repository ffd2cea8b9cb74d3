// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): a VPU port of the model.

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     A VPU port of the model.
    /// </summary>
    public interface ISmiHandlerVpuPort
    {
        /// <summary>Gets the name of the port.</summary>
        string Name { get; }

        /// <summary>Gets the direction of the port.</summary>
        VpuPortDirection Direction { get; }

        /// <summary>Gets the initial values; at least one value.</summary>
        double[] InitValues { get; }
    }
}
