// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): a message the container library reports.

using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// A message of the container library, identified by module name, module numbers and code; the
    /// text is made by whoever shows it, from these fields and the parameters.
    /// </summary>
    public interface IRawMessage
    {
        Severity Severity { get; }

        DialogFormat DialogFormat { get; }

        int MessageCode { get; }

        int MainModuleNumber { get; }

        int SubModuleNumber { get; }

        string ModuleName { get; }

        IEnumerable<IParameterListItem> Parameters { get; }
    }
}
