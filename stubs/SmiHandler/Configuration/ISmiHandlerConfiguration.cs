// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): the configuration the handler derives from a parsed .smi file.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     The configuration <see cref="SmiHandler.GetConfiguration" /> derives from a parsed model.
    /// </summary>
    public interface ISmiHandlerConfiguration
    {
        /// <summary>Gets the full path of the generated application frame file.</summary>
        string PathToApplicationFrameFile { get; }

        /// <summary>Gets the data acquisition service of the model.</summary>
        DaqType DaqType { get; }

        /// <summary>Gets the VPU ports of the model, in the order of the <c>.smi</c> file.</summary>
        IEnumerable<ISmiHandlerVpuPort> VpuPorts { get; }

        /// <summary>Gets the tasks of the model, in the order of the <c>.smi</c> file.</summary>
        IEnumerable<ISmiHandlerTask> Tasks { get; }
    }
}
