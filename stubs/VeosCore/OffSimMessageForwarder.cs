// Stand-in for the outside library VeosCore (torneTec.Veos.Common.Libraries.VeosCore): the process-wide message sink that gives messages their text.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.VeosCore
{
    /// <summary>
    /// The one message sink of the process. A submitted message gets its text, e.g.
    /// "Error BuildDataImporter (99/1400) #42: param1, param2" (severity, module name, main/sub
    /// module numbers, code, then the parameter values; no parameters, no colon part), and is
    /// handed with that text to every subscriber of <see cref="Submitted" />.
    /// </summary>
    public static class OffSimMessageForwarder
    {
        /// <summary>
        /// Code of the internal error message <see cref="SubmitException" /> submits.
        /// </summary>
        public const int UnhandledExceptionMessageCode = 999;

        /// <summary>
        /// Raised for every submitted message with the message and its text.
        /// </summary>
        public static event Action<IOffSimMessage, string> Submitted;

        /// <summary>
        /// Gives the message its text and hands both to the subscribers.
        /// </summary>
        /// <returns>The message text.</returns>
        public static string Submit(IOffSimMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            string text = FormatText(message);
            Submitted?.Invoke(message, text);
            return text;
        }

        /// <summary>
        /// Reports an unhandled exception of a module as an internal error (code
        /// <see cref="UnhandledExceptionMessageCode" />) whose parameters are the exception's full
        /// type name and message.
        /// </summary>
        public static void SubmitException(Exception exception, string moduleName, int mainModuleNumber, int subModuleNumber)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            var message = new ExceptionMessage(moduleName, mainModuleNumber, subModuleNumber);
            message.Add(exception.GetType().FullName);
            message.Add(exception.Message);
            message.Text = FormatText(message);
            Submit(message);
        }

        /// <summary>
        /// The text of a message, as <see cref="Submit" /> gives it.
        /// </summary>
        internal static string FormatText(IOffSimMessage message)
        {
            string text = string.Format(
                CultureInfo.InvariantCulture,
                "{0} {1} ({2}/{3}) #{4}",
                SeverityName(message.Severity),
                message.ModuleName ?? string.Empty,
                message.MainModuleNumber,
                message.SubModuleNumber,
                message.MessageCode);

            List<string> values = (message.Parameters ?? Enumerable.Empty<IOffSimParameterListItem>())
                .Select(parameter => parameter == null ? string.Empty : parameter.Value ?? string.Empty)
                .ToList();

            if (values.Count > 0)
            {
                text += ": " + string.Join(", ", values);
            }

            return text;
        }

        private static string SeverityName(Severity severity)
        {
            // Info and Information share a value, so the name is chosen here and not by ToString.
            return severity == Severity.Info ? "Info" : severity.ToString();
        }

        private sealed class ExceptionMessage : IOffSimMessage
        {
            private readonly List<IOffSimParameterListItem> parameters = new List<IOffSimParameterListItem>();

            public ExceptionMessage(string moduleName, int mainModuleNumber, int subModuleNumber)
            {
                this.ModuleName = moduleName;
                this.MainModuleNumber = mainModuleNumber;
                this.SubModuleNumber = subModuleNumber;
            }

            public Severity Severity
            {
                get { return Severity.InternalError; }
            }

            public DialogFormat DialogFormat
            {
                get { return DialogFormat.Default; }
            }

            public int MainModuleNumber { get; }

            public int SubModuleNumber { get; }

            public string ModuleName { get; }

            public int MessageCode
            {
                get { return UnhandledExceptionMessageCode; }
            }

            public IEnumerable<IOffSimParameterListItem> Parameters
            {
                get { return this.parameters; }
            }

            public string MessageText
            {
                get { return this.Text; }
            }

            public string Text { get; set; }

            public void Add(string value)
            {
                this.parameters.Add(MessageParameter.EncodeValueInformation(value));
            }
        }
    }
}
