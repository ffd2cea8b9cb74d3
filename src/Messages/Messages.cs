using torneTec.Veos.Common.Libraries.BuilderCore.Messages;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Messages
{
    /// <summary>
    /// Task id exceeds rang message
    /// </summary>
    public class TaskIdExceedsRangeMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the TaskIdExceedsRange class
        /// </summary> 
        public TaskIdExceedsRangeMessage(string taskName)
            : base(Severity.Advice)
        {
            DialogFormat = DialogFormat.OffLine;
            // All messages in this file share the component's main module, submodule and module
            // name. Only MessageCode and severity tell them apart, so set these three the same way
            // in any new message class.
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 23;
            // The task name is the only parameter and fills the message's first placeholder.
            AddParameter(taskName);
        }
    }

    /// <summary>
    /// Unsupported import format message
    /// </summary>
    public class UnsupportedImportFormatMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the UnsupportedImportFormat class
        /// </summary>
        public UnsupportedImportFormatMessage()
            : base(Severity.Error)
        {
            // This message takes no parameters, so its text cannot name the format that was
            // rejected.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 24;
        }
    }

    /// <summary>
    /// Module configuration assemblation message
    /// </summary>
    public class ModuleConfigurationAssemblationMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ModuleConfigurationAssemblation class
        /// </summary> 
        public ModuleConfigurationAssemblationMessage()
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 25;
        }
    }

    /// <summary>
    /// No operating system configuration has been found message
    /// </summary>
    public class NoOperatingSystemConfigurationFoundMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the NoOperatingSystemConfigurationFound class
        /// </summary>
        public NoOperatingSystemConfigurationFoundMessage()
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 26;
        }
    }

    /// <summary>
    /// invalid data access point signal init value message
    /// </summary>
    public class InvalidDataAccessPointSignalInitValueMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the InvalidDataAccessPointSignalInitValue class
        /// </summary>
        public InvalidDataAccessPointSignalInitValueMessage(string value, string dapSignalName)
            : base(Severity.Warning)
        {
            // Message codes in this file are not in declaration order. This class uses 28 and the
            // next one uses 27, and codes 39 to 41 sit among 30 to 38. Choose a new code by
            // checking every class here, not the one above, so that no two classes share a code
            // under module 99 and submodule 1400.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 28;
            // Parameters are positional. The value comes first and the signal name second, so
            // swapping these calls or the constructor arguments changes which text fills which
            // placeholder.
            AddParameter(value);
            AddParameter(dapSignalName);
        }
    }

    /// <summary>
    /// Data access point missconfigures message
    /// </summary>
    public class DataAccessPointMisconfigurationMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the DataAccessPointMisconfiguration class
        /// </summary>
        public DataAccessPointMisconfigurationMessage()
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 27;
        }
    }

    /// <summary>
    /// DataAccessPoint InitialValue has Invalid Array Size message
    /// </summary>
    public class DataAccessPointInitialValueInvalidArraySizeMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the DataAccessPointInitialValueInvalidArraySize class
        /// </summary> 
        public DataAccessPointInitialValueInvalidArraySizeMessage(string dapSignalName, int numberOfInitialValuesFound, int numberOfInitialValuesExpected)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 29;
            // The signal name comes first, then the found count, then the expected count. For
            // example, 3 values found where 4 were expected are added as name, 3, 4. The counts
            // are added as ints and not as strings.
            AddParameter(dapSignalName);
            AddParameter(numberOfInitialValuesFound);
            AddParameter(numberOfInitialValuesExpected);
        }
    }

    /// <summary>
    /// Modules confiuration definition type is unknown message
    /// </summary>
    public class ModuleConfigurationDefinitionNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ModuleConfigurationDefinitionNotFound class
        /// </summary> 
        public ModuleConfigurationDefinitionNotFoundMessage(string definitionReference)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 30;
            AddParameter(definitionReference);
        }
    }

    /// <summary>
    /// Modules configuration import type failed message
    /// </summary>
    public class ModuleConfigurationImportFailedMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ModuleConfigurationImportFailed class
        /// </summary> 
        public ModuleConfigurationImportFailedMessage(string definitionReference)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 31;
            AddParameter(definitionReference);
        }
    }

    /// <summary>
    /// No synchronous task detected messgae
    /// </summary>
    public class NoSynchronousTaskDetectedMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the NoSynchronousTaskDetected class
        /// </summary>
        public NoSynchronousTaskDetectedMessage()
            : base(Severity.Advice)
        {
            // Raised at Advice, not Warning, so it ranks below most messages in this file.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 39;
        }
    }

    /// <summary>
    /// Definition mismatch detected message
    /// </summary>
    public class DefinitionMismatchDetectedMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the DefinitionMismatchDetected class
        /// </summary> 
        public DefinitionMismatchDetectedMessage(string definitionReference)
            : base(Severity.InstallationError)
        {
            // This is the only message here raised at InstallationError; the rest use Info,
            // Advice, Warning or Error.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 40;
            AddParameter(definitionReference);
        }
    }

    /// <summary>
    /// Autosar definition file not found message
    /// </summary>
    public class AutosarDefinitionFileNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the AutosarDefinitionFileNotFound class
        /// </summary> 
        public AutosarDefinitionFileNotFoundMessage(string filePath)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 32;
            // The path is passed through EncodeFileInformation and not as a plain string, unlike
            // the name parameters elsewhere, so it is carried as file information.
            AddParameter(MessageParameter.EncodeFileInformation(filePath));
        }
    }

    /// <summary>
    /// VpuPort already defined message
    /// </summary>
    public class VpuPortAlreadyDefinedErrorMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the VpuPortAlreadyDefinedError class
        /// </summary>
        public VpuPortAlreadyDefinedErrorMessage(string portName)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 41;
            // Although the class name ends in Error, this is raised at Warning severity.
            AddParameter(portName);
        }
    }

    /// <summary>
    /// Platform missing message
    /// </summary>
    public class PlatformMissingMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the PlatformMissing class
        /// </summary>
        public PlatformMissingMessage(string filePath)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 33;
            AddParameter(MessageParameter.EncodeFileInformation(filePath));
        }
    }

    /// <summary>
    /// Import file missing message
    /// </summary>
    public class ImportFileMissingMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ImportFileMissing class
        /// </summary>
        public ImportFileMissingMessage(string filePath)
            : base(Severity.Advice)
        {
            // A missing import file is reported at Advice, lower than FileNotFoundMessage, which
            // uses Warning for the same kind of path parameter.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 34;
            AddParameter(MessageParameter.EncodeFileInformation(filePath));
        }
    }

    /// <summary>
    /// Target selection mismatch message
    /// </summary>
    public class UnsupportedTsmMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the UnsupportedTsm class
        /// </summary>
        public UnsupportedTsmMessage(string tsm)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 35;
            // The target selection name is added as a plain string, not encoded.
            AddParameter(tsm);
        }
    }

    /// <summary>
    /// Invalid c expression message
    /// </summary>
    public class InvalidCIdentifierMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the InvalidCIdentifier class
        /// </summary>
        public InvalidCIdentifierMessage(string value)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 36;
            AddParameter(value);
        }
    }

    /// <summary>
    /// File not found message
    /// </summary>
    public class FileNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the FileNotFound class
        /// </summary>
        public FileNotFoundMessage(string filePath)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 37;
            AddParameter(MessageParameter.EncodeFileInformation(filePath));
        }
    }

    /// <summary>
    /// Import module type configuration get failed message
    /// </summary>
    public class ModuleConfigurationImportFailureMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ModuleConfigurationImportFailure class
        /// </summary> 
        public ModuleConfigurationImportFailureMessage(string definitionReference)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 38;
            // This reference is wrapped with EncodeValueInformation, while
            // ModuleConfigurationImportFailedMessage (code 31) and
            // ModuleConfigurationDefinitionNotFoundMessage (code 30) add a similar reference as a
            // plain string.
            AddParameter(MessageParameter.EncodeValueInformation(definitionReference));
        }
    }

    /// <summary>
    ///  Invalid Step Timing Message
    /// </summary>
    public class InvalidStepTimingMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the InvalidStepTiming class
        /// </summary>
        public InvalidStepTimingMessage()
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 42;
        }
    }

    /// <summary>
    /// Import path to long messag
    /// </summary>
    public class ImportPathToLongMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ImportPathToLongMessage class
        /// </summary>
        /// <param name="workingDir"></param>
        public ImportPathToLongMessage(string workingDir)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 43;
            // The working directory is encoded as folder information and not as file information,
            // unlike the path messages above.
            AddParameter(MessageParameter.EncodeFolderInformation(workingDir));
        }
    }

    /// <summary>
    /// settings for target platform missing message
    /// </summary>
    public class TargetPlatformNotSetMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the TargetPlatformNotSet class
        /// </summary>
        public TargetPlatformNotSetMessage()
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 44;
        }
    }
    /// <summary>
    /// Target platform invalid message
    /// </summary>
    public class TargetPlatformInvalidMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the TargetPlatformInvalid class
        /// </summary>
        public TargetPlatformInvalidMessage(string tsmName)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 45;
            // The name is added as a plain string, like UnsupportedTsmMessage (code 35).
            AddParameter(tsmName);
        }
    }

    /// <summary>
    /// Container category is not supported
    /// </summary>
    public class UnsupportedContainerItemCategoryMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the container category is not suported message
        /// </summary>
        public UnsupportedContainerItemCategoryMessage(string containerMemberFileName, string memberCategory)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 46;
            // Both values are wrapped as value information, in this order: the member file name
            // first, then the category.
            AddParameter(MessageParameter.EncodeValueInformation(containerMemberFileName));
            AddParameter(MessageParameter.EncodeValueInformation(memberCategory));
        }
    }

    /// <summary>
    /// ModelDesk Information file not found message
    /// </summary>
    public class ModelDeskInformationFileNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        /// Initializes a new instance of the ModelDesk Information file not found
        /// </summary>
        public ModelDeskInformationFileNotFoundMessage() : base(Severity.Advice)
        {
            // Raised at Advice and takes no parameters.
            DialogFormat = DialogFormat.OffLine;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 47;
        }
    }

    /// <summary>
    /// Message tools
    /// </summary>
    static class MessageTools
    {
        /// <summary>
        /// Transforms the serverity from any container message
        /// </summary> 
        public static Severity ToOffSimMessageSeverity(this torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity severity)
        {
            // Any library value that no case below matches, such as a member added to that enum
            // later or a cast integer, falls through and returns None, so an unknown severity is
            // reported as the lowest level and not as an error.
            var result = Severity.None;
            // Each case maps to the member of the same name. The mapping relies on the names
            // matching, not on the numeric values of the two enums.
            switch(severity)
            {
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.None:
                    {
                        result = Severity.None;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.Info:
                    {
                        result = Severity.Info;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.Advice:
                    {
                        result = Severity.Advice;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.Warning:
                    {
                        result = Severity.Warning;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.Error:
                    {
                        result = Severity.Error;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.InstallationError:
                    {
                        result = Severity.InstallationError;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.Severity.InternalError:
                    {
                        result = Severity.InternalError;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Transforms the serverity from any CBS message
        /// </summary>
        public static Severity ToOffSimMessageSeverity(this torneTec.CmnEcuConfigBaseServices.Messages.Severity severity)
        {
            // Like the container overload, any library value not matched below returns None. Keep
            // the two overloads in step when either enum gains a member, or the same problem would
            // be reported at different severities depending on which library raised it.
            var result = Severity.None;
            switch (severity)
            {
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.None:
                    {
                        result = Severity.None;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.Info:
                    {
                        result = Severity.Info;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.Advice:
                    {
                        result = Severity.Advice;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.Warning:
                    {
                        result = Severity.Warning;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.Error:
                    {
                        result = Severity.Error;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.InstallationError:
                    {
                        result = Severity.InstallationError;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.Severity.InternalError:
                    {
                        result = Severity.InternalError;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Transforms the dialog format from any container message format
        /// </summary> 
        public static DialogFormat ToOffSimDialogFormat(this torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat dialogFormat)
        {
            // Unmatched library formats fall back to OffLine, the same format every message class
            // in this file sets for itself. The OffLine case below only makes that mapping
            // explicit.
            var result = DialogFormat.OffLine;
            // Each case maps to the member of the same name in the tool's DialogFormat.
            switch(dialogFormat)
            {
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.CalibrationErrorCode:
                    {
                        result = DialogFormat.CalibrationErrorCode;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.CalibrationInformation:
                    {
                        result = DialogFormat.CalibrationInformation;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.CalibrationWarning:
                    {
                        result = DialogFormat.CalibrationWarning;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.Default:
                    {
                        result = DialogFormat.Default;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.EsdError:
                    {
                        result = DialogFormat.EsdError;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.OffLine:
                    {
                        result = DialogFormat.OffLine;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.PythonException:
                    {
                        result = DialogFormat.PythonException;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.ObservableError:
                    {
                        result = DialogFormat.ObservableError;
                        break;
                    }
                case torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.DialogFormat.PythonMessage:
                    {
                        result = DialogFormat.PythonMessage;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Transforms the dialog format from any CBS message format
        /// </summary> 
        public static DialogFormat ToOffSimDialogFormat(this torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat dialogFormat)
        {
            // Same fallback as the container overload: an unknown CBS format becomes OffLine. Keep
            // both switches listing the same members.
            var result = DialogFormat.OffLine;
            switch (dialogFormat)
            {
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.CalibrationErrorCode:
                    {
                        result = DialogFormat.CalibrationErrorCode;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.CalibrationInformation:
                    {
                        result = DialogFormat.CalibrationInformation;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.CalibrationWarning:
                    {
                        result = DialogFormat.CalibrationWarning;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.Default:
                    {
                        result = DialogFormat.Default;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.EsdError:
                    {
                        result = DialogFormat.EsdError;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.OffLine:
                    {
                        result = DialogFormat.OffLine;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.PythonException:
                    {
                        result = DialogFormat.PythonException;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.ObservableError:
                    {
                        result = DialogFormat.ObservableError;
                        break;
                    }
                case torneTec.CmnEcuConfigBaseServices.Messages.DialogFormat.PythonMessage:
                    {
                        result = DialogFormat.PythonMessage;
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Transforms the parameter from any container message format
        /// </summary>
        public static IOffSimParameterListItem ToOffSimMessageParameter(this torneTec.SystemDesk.ContainerManager.ContainerApi.Messages.IParameterListItem parameter)
        {
            // The parameter is dereferenced directly, so a null item throws NullReferenceException
            // here. LinkInfo is passed through with the value, so any link the library attached is
            // kept in the converted parameter.
            return MessageParameter.EncodeValueInformation(parameter.Value, parameter.LinkInfo);
        }

        /// <summary>
        /// Transforms the parameter from any CBS message format
        /// </summary>
        public static IOffSimParameterListItem ToOffSimMessageParameter(this torneTec.CmnEcuConfigBaseServices.Messages.IParameterListItem parameter)
        {
            // Like the container overload, this throws on a null item and keeps LinkInfo together
            // with Value.
            return MessageParameter.EncodeValueInformation(parameter.Value, parameter.LinkInfo);
        }
    }
}
