// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore): the builder's message contexts.

using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.BuilderCore
{
    /// <summary>
    /// Keeps the stack of open message contexts: a message submitted with context opens one,
    /// <see cref="RemoveContext" /> closes the innermost.
    /// </summary>
    public interface IBuilderMessageForwarder
    {
        /// <summary>
        /// Opens a context headed by the message; collapsed means the context is shown folded.
        /// </summary>
        void OpenContext(IOffSimMessage contextMessage, bool collapsed);

        /// <summary>
        /// Closes the innermost context; does nothing when none is open.
        /// </summary>
        void RemoveContext();
    }
}
