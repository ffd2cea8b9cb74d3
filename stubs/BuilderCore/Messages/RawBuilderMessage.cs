// Stand-in for the outside library BuilderCore (torneTec.Veos.Common.Libraries.BuilderCore.Messages): the base of the builder's messages, submitted to the process's message sink.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using torneTec.Veos.Common.Libraries.VeosCore;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.BuilderCore.Messages
{
    /// <summary>
    /// A builder message. Subclasses set severity, format, module, numbers and code and add the
    /// parameters; <see cref="Submit" /> hands it to <see cref="OffSimMessageForwarder" />, which
    /// gives it its <see cref="MessageText" />.
    /// </summary>
    public class RawBuilderMessage : IOffSimMessage
    {
        private readonly List<IOffSimParameterListItem> parameters = new List<IOffSimParameterListItem>();

        protected RawBuilderMessage(Severity severity)
        {
            this.Severity = severity;
            this.DialogFormat = DialogFormat.Default;
            this.ModuleName = string.Empty;
        }

        public Severity Severity { get; protected set; }

        public DialogFormat DialogFormat { get; protected set; }

        public int MainModuleNumber { get; protected set; }

        public int SubModuleNumber { get; protected set; }

        public string ModuleName { get; protected set; }

        public int MessageCode { get; protected set; }

        public IEnumerable<IOffSimParameterListItem> Parameters
        {
            get { return new ReadOnlyCollection<IOffSimParameterListItem>(this.parameters); }
        }

        /// <summary>
        /// The text the message sink gave the message; null until it is submitted.
        /// </summary>
        public string MessageText { get; private set; }

        /// <summary>
        /// Gives the message its text and hands it to the message sink.
        /// </summary>
        /// <returns>This message.</returns>
        public RawBuilderMessage Submit()
        {
            // The text is set first, so subscribers already see it on the message.
            this.MessageText = OffSimMessageForwarder.FormatText(this);
            this.MessageText = OffSimMessageForwarder.Submit(this);
            return this;
        }

        /// <summary>
        /// Submits the message and opens a message context headed by it, which
        /// <see cref="IBuilderMessageForwarder.RemoveContext" /> closes.
        /// </summary>
        /// <returns>This message.</returns>
        public RawBuilderMessage SubmitWithContext(bool collapsed)
        {
            this.Submit();
            BuilderCore.Default.MessageForwarder.OpenContext(this, collapsed);
            return this;
        }

        protected void AddParameter(string value)
        {
            this.parameters.Add(MessageParameter.EncodeValueInformation(value));
        }

        protected void AddParameter(int value)
        {
            this.parameters.Add(MessageParameter.EncodeValueInformation(value.ToString(CultureInfo.InvariantCulture)));
        }

        protected void AddParameter(IOffSimParameterListItem parameter)
        {
            this.parameters.Add(parameter ?? MessageParameter.EncodeValueInformation(string.Empty));
        }

        public override string ToString()
        {
            return this.MessageText ?? OffSimMessageForwarder.FormatText(this);
        }
    }
}
