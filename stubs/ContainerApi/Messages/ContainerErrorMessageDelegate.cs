// Stand-in for the outside library ContainerApi (torneTec.SystemDesk.ContainerManager.ContainerApi.Messages): the handler that receives container messages.

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
    /// <summary>
    /// Receives every message the container reader or extractor reports.
    /// </summary>
    public delegate void ContainerErrorMessageDelegate(IRawMessage message);
}
