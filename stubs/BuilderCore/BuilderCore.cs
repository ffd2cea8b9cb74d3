// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore): the builder's services, here its message forwarder.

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
            this.MessageForwarder = new PlainMessageForwarder();
        }

        public static BuilderCore Default
        {
            get { return DefaultInstance; }
        }

        public IBuilderMessageForwarder MessageForwarder { get; }

        private sealed class PlainMessageForwarder : IBuilderMessageForwarder
        {
            // The stand-in shows no contexts, so opening and closing one keeps nothing.
            public void OpenContext(IOffSimMessage contextMessage, bool collapsed)
            {
            }

            public void RemoveContext()
            {
            }
        }
    }
}
