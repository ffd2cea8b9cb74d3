/*
 * Converts a message from either of two external message interfaces into a RawBuilderMessage by
 * copying its fields. Both constructors perform the same mapping. Severity, dialog format and each
 * parameter go through MessageTools converters. Message code, module numbers and module name are
 * copied directly.
 */
using torneTec.CmnEcuConfigBaseServices.Messages;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using torneTec.Veos.Common.Libraries.BuilderCore.Messages;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Messages
{
    /// <summary>
    ///     Adapts a <see cref="IRawMessage" /> to <see cref="RawBuilderMessage" />.
    /// </summary>
    internal class AdapterMessage : RawBuilderMessage
    {
        /// <summary>
        /// The base constructor receives the enum's default severity, which the converted severity
        /// assigned in the body replaces.
        /// </summary>
        public AdapterMessage(IRawMessage rawMessage) :
            base(default(Libraries.VeosTypes.Severity))
        {
            Severity = MessageTools.ToOffSimMessageSeverity(rawMessage.Severity);
            MessageCode = rawMessage.MessageCode;
            MainModuleNumber = rawMessage.MainModuleNumber;

            DialogFormat = MessageTools.ToOffSimDialogFormat(rawMessage.DialogFormat);
            SubModuleNumber = rawMessage.SubModuleNumber;

            ModuleName = rawMessage.ModuleName;
            // Parameters are added in the source's order, each converted on its own.
            foreach (var parameter in rawMessage.Parameters)
            {
                AddParameter(MessageTools.ToOffSimMessageParameter(parameter));
            }
        }

        /// <summary>
        /// Same mapping for the second interface; a change to one constructor has to be repeated in
        /// the other to keep both adapters consistent.
        /// </summary>
        public AdapterMessage(IMessage rawMessage) :
            base(default(Libraries.VeosTypes.Severity))
        {
            Severity = MessageTools.ToOffSimMessageSeverity(rawMessage.Severity);
            MessageCode = rawMessage.MessageCode;
            MainModuleNumber = rawMessage.MainModuleNumber;

            DialogFormat = MessageTools.ToOffSimDialogFormat(rawMessage.DialogFormat);
            SubModuleNumber = rawMessage.SubModuleNumber;

            ModuleName = rawMessage.ModuleName;
            foreach (var parameter in rawMessage.Parameters)
            {
                AddParameter(MessageTools.ToOffSimMessageParameter(parameter));
            }
        }
    }
}
