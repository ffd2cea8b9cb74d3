using System.ComponentModel;
using torneTec.Veos.Common.Libraries.BuilderCore.Messages;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Components.BuildDataImporter.Messages
{
    /// <summary>
    ///     A message indicating that the import has started successfully.
    /// </summary>
    public class ImportStartedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ImportStartedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public ImportStartedMessage() :
            base(Severity.Information)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            // Codes run from 1 up to 22 in this file; reusing a code would merge two messages for
            // receivers that match on codes.
            MessageCode = 1;
        }
    }

    /// <summary>
    ///     A message indicating that the validation failed with a given reason.
    /// </summary>
    public class ValidationErrorMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ValidationErrorMessage" /> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        [Localizable(false)]
        public ValidationErrorMessage(string reason) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 2;
            // Parameters are added in order; the reason is the first and only one.
            AddParameter(reason);
        }
    }

    /// <summary>
    ///     A message indicating that the data import failed with a given reason.
    /// </summary>
    public class DataImportErrorMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DataImportErrorMessage" /> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        [Localizable(false)]
        public DataImportErrorMessage(string reason) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 3;
            AddParameter(reason);
        }
    }

    /// <summary>
    ///     A message indicating that the module configuration update failed.
    /// </summary>
    public class ModuleConfigurationUpdateFailedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleConfigurationUpdateFailedMessage" /> class.
        /// </summary>
        /// <param name="reason">The reason.</param>
        [Localizable(false)]
        public ModuleConfigurationUpdateFailedMessage(string reason) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 4;
            AddParameter(reason);
        }
    }

    /// <summary>
    ///     A message indicating that the post import verification failed.
    /// </summary>
    public class PostImportVerificationFailedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PostImportVerificationFailedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public PostImportVerificationFailedMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 5;
        }
    }

    /// <summary>
    ///     A message indicating that the import has finished successfully.
    /// </summary>
    public class ImportFinishedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ImportFinishedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public ImportFinishedMessage() :
            base(Severity.Information)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 6;
        }
    }

    /// <summary>
    ///     A message indicating that an error occurred while importing.
    /// </summary>
    public class ImportErrorMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ImportErrorMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public ImportErrorMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 7;
        }
    }

    /// <summary>
    ///     A message indicating that the smi import has started successfully.
    /// </summary>
    public class SmiImportStartedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SmiImportStartedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public SmiImportStartedMessage() :
            base(Severity.Information)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 8;
        }
    }

    /// <summary>
    ///     A message indicating that the container import has started successfully.
    /// </summary>
    public class ContainerImportMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ContainerImportMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public ContainerImportMessage() :
            base(Severity.Information)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 9;
        }
    }

    /// <summary>
    ///     A message indicating that the container origin determination has failed.
    /// </summary>
    public class ContainerOriginDeterminationFailedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ContainerOriginDeterminationFailedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public ContainerOriginDeterminationFailedMessage() :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 10;
        }
    }

    /// <summary>
    ///     A message indicating that a standard code basic software file was ignored during the import.
    /// </summary>
    public class StandardCodeBswFileIgnoredMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="StandardCodeBswFileIgnoredMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public StandardCodeBswFileIgnoredMessage(string fileName, string category) :
            base(Severity.Information)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 11;
            // File name comes first and category second; receivers rely on this order.
            AddParameter(fileName);
            AddParameter(category);
        }
    }

    
    /// <summary>
    ///     A message indicating that a module configuration for the operating system is not found.
    /// </summary>
    public class OperatingSystemModuleConfigurationNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="OperatingSystemModuleConfigurationNotFoundMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public OperatingSystemModuleConfigurationNotFoundMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 12;
        }
    }

    #region Environment Model Related Messages

    /// <summary>
    ///     A message indicating that an EcuC module configuration is missing for importing.
    /// </summary>
    public class EcuCModuleConfigurationNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EcuCModuleConfigurationNotFoundMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public EcuCModuleConfigurationNotFoundMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 13;
        }
    }

    /// <summary>
    ///     A message indicating that a SAB module configuration is missing for importing.
    /// </summary>
    public class SabModuleConfigurationNotFoundMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SabModuleConfigurationNotFoundMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public SabModuleConfigurationNotFoundMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 14;
        }
    }

    /// <summary>
    ///     A message indicating that no ProcesorBuilder simulation frame configuration
    ///     could be derived.
    /// </summary>
    public class SimulationFrameNotDerivedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SimulationFrameNotDerivedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public SimulationFrameNotDerivedMessage() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 15;
        }
    }

    /// <summary>
    ///     A message indicating that no XCP configuration could be derived.
    /// </summary>
    public class XcpConfigurationNotDerivedMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="XcpConfigurationNotDerivedMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public XcpConfigurationNotDerivedMessage() :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 16;
        }
    }

    /// <summary>
    ///     A message indicating that no smart feature manager configuration was found.
    /// </summary>
    public class SmartFeatureManagerConfiguration : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SmartFeatureManagerConfiguration" /> class.
        /// </summary>
        [Localizable(false)]
        public SmartFeatureManagerConfiguration() :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 17;
        }
    }

    #endregion

    #region SMI Import Messages

    /// <summary>
    ///     A message indicating that the working directory is invalid.
    /// </summary>
    public class InvalidWorkingDirectoryMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="InvalidWorkingDirectoryMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public InvalidWorkingDirectoryMessage(string workingDirectory) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 18;
            // The directory is passed in an encoded file information form, not as plain text.
            AddParameter(MessageParameter.EncodeFileInformation(workingDirectory));
        }
    }

    /// <summary>
    ///     A message indicating that an error occured during smi import.
    /// </summary>
    public class SmiImportErrorMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SmiImportErrorMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public SmiImportErrorMessage(string errorMessage) :
            base(Severity.Error)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 19;
            AddParameter(errorMessage);
        }
    }

    /// <summary>
    ///     A message indicating that a warning occured during smi import.
    /// </summary>
    public class SmiImportWarningMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SmiImportWarningMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public SmiImportWarningMessage(string errorMessage) :
            base(Severity.Warning)
        {
            // Unlike the other messages, this warning uses DialogFormat.Output instead of
            // Archiving.
            DialogFormat = DialogFormat.Output;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 20;
            AddParameter(errorMessage);
        }
    }

    /// <summary>
    ///     A warning indicating that a given mime type is not supported.
    /// </summary>
    public class UnsupportedModuleConfigurationMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="UnsupportedModuleConfigurationMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public UnsupportedModuleConfigurationMessage(string mimeType) :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 21;
            AddParameter(mimeType);
        }
    }

    /// <summary>
    ///     A warning indicating that the number of event channels that could be
    ///     determined is too high.
    /// </summary>
    public class MaximumNumberOfEventChannelsExceededMessage : RawBuilderMessage
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MaximumNumberOfEventChannelsExceededMessage" /> class.
        /// </summary>
        [Localizable(false)]
        public MaximumNumberOfEventChannelsExceededMessage() :
            base(Severity.Warning)
        {
            DialogFormat = DialogFormat.Archiving;
            MainModuleNumber = BuildDataImporterComponent.MainModuleNumber;
            SubModuleNumber = BuildDataImporterComponent.SubModuleNumber;
            ModuleName = BuildDataImporterComponent.ModuleName;
            MessageCode = 22;
        }
    }

    #endregion
}
