// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore): the builder's services, here its message forwarder.

using System.Collections.Generic;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.BuilderCore
{
    /// <summary>
    /// The builder's services; <see cref="Default" /> is the one instance of the process.
    /// </summary>
    public class BuilderCore
    {
        private static readonly BuilderCore DefaultInstance = new BuilderCore();

        public BuilderCore()
        {
            this.MessageForwarder = new ContextStack();
        }

        public static BuilderCore Default
        {
            get { return DefaultInstance; }
        }

        public IBuilderMessageForwarder MessageForwarder { get; }

        private sealed class ContextStack : IBuilderMessageForwarder
        {
            private readonly object stackLock = new object();
            private readonly Stack<IOffSimMessage> contexts = new Stack<IOffSimMessage>();

            public void OpenContext(IOffSimMessage contextMessage, bool collapsed)
            {
                // The stand-in shows no contexts, so whether one is folded does not matter.
                lock (this.stackLock)
                {
                    this.contexts.Push(contextMessage);
                }
            }

            public void RemoveContext()
            {
                lock (this.stackLock)
                {
                    if (this.contexts.Count > 0)
                    {
                        this.contexts.Pop();
                    }
                }
            }
        }
    }
}
