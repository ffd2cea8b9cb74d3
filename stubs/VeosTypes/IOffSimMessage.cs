// Stand-in for the outside library VeosTypes (torneTec.Veos.Common.Libraries.VeosTypes): a message submitted to the tool's message sink.

using System.Collections.Generic;

namespace torneTec.Veos.Common.Libraries.VeosTypes
{
    /// <summary>
    /// A tool message: who reports it (module name and numbers), its code, severity, parameters
    /// and, once submitted, its text.
    /// </summary>
    public interface IOffSimMessage
    {
        Severity Severity { get; }

        DialogFormat DialogFormat { get; }

        int MainModuleNumber { get; }

        int SubModuleNumber { get; }

        string ModuleName { get; }

        int MessageCode { get; }

        /// <summary>
        /// The parameters in the order they were added.
        /// </summary>
        IEnumerable<IOffSimParameterListItem> Parameters { get; }

        /// <summary>
        /// The text the message sink gave the message; null before it was submitted.
        /// </summary>
        string MessageText { get; }
    }
}
