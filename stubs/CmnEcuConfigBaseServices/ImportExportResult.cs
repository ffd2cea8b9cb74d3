// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): the outcome of a module import or export.
using System.Collections.Generic;
using torneTec.CmnEcuConfigBaseServices.Messages;

namespace torneTec.CmnEcuConfigBaseServices
{
    public enum EnumImportExportResult
    {
        OK,
        WARNING,
        ERROR
    }

    /// <summary>
    /// The messages of the last import or export of a module and the number of errors among them.
    /// </summary>
    public class ImportExportResult
    {
        private readonly List<IMessage> messages = new List<IMessage>();

        public int Errors { get; private set; }

        internal int Warnings { get; private set; }

        public IList<IMessage> Messages
        {
            get { return messages; }
        }

        /// <summary>
        /// The overall result: ERROR when an error was reported, WARNING when a warning was, else OK.
        /// </summary>
        internal EnumImportExportResult Result
        {
            get
            {
                if (Errors > 0)
                {
                    return EnumImportExportResult.ERROR;
                }

                return Warnings > 0 ? EnumImportExportResult.WARNING : EnumImportExportResult.OK;
            }
        }

        internal void Add(IMessage message)
        {
            messages.Add(message);
            if (message.Severity == Severity.Warning)
            {
                Warnings++;
            }
            else if (message.Severity >= Severity.Error)
            {
                Errors++;
            }
        }
    }
}
