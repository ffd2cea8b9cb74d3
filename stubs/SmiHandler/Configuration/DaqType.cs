// Stand-in for the outside library SmiHandler (torneTec.Veos.Common.Libraries.SmiHandler.Configuration): the kinds of data acquisition a model can ask for.

namespace torneTec.Veos.Common.Libraries.SmiHandler.Configuration
{
    /// <summary>
    ///     The data acquisition service a model uses (<c>Options/@Daq</c> of a <c>.smi</c> file).
    /// </summary>
    public enum DaqType
    {
        /// <summary>No data acquisition.</summary>
        None,

        /// <summary>Measurement and calibration through XCP.</summary>
        Xcp,

        /// <summary>Automatic tracing.</summary>
        AutoTrace
    }
}
