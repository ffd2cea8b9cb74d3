/*
 * Describes XCP service configuration as a root with one general config container plus collections
 * of event channels and service instances. The config container mixes feature flags and size
 * limits with nested blocks. It has one calibration page container and one resource container,
 * plus collections for checksum, slave identification and time stamp settings. Event channels and
 * time stamp settings both use EnumDsXCPTimeStampUnit.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System;
    using System.ComponentModel;

    [Description("All common checksum calculation algorithms which are specified in the XCP standard are implemented in the torneTec XCP Service. If the user-defined checksum calculation is specified, checksums are calculated by DSXCP_build_checksum().")]
    public enum EnumDsXCPChecksumType
    {
        Add11,
        Add12,
        Add14,
        Add22,
        Add24,
        Add44,
        Crc16,
        Crc16CCITT,
        Crc32,
        Userdefined
    }

    /// <summary>
    /// Intel and Motorola are the usual names for little-endian and big-endian byte order; Intel is
    /// member 0.
    /// </summary>
    [Description("Since the torneTec XCP Service can run on different kinds of ECUs, you must set the byte order of XCP packets according to the byte order of the ECU’s micro controller. Will be set automatically.")]
    public enum EnumDsXCPByteOrder
    {
        Intel,
        Motorola
    }

    /// <summary>
    /// This enum has the same four member names as EnumDsXCPTimeStampSize but is a separate type;
    /// in both, Byte is 0 and QadrupleWord is 3.
    /// </summary>
    [Description("The granularity of the ODT entry size of DAQ lists with DAQ direction. ODT entries are listed XCP structures which reference a data element by its address, address extension, size, and a bit offset (if the data element represents a bit).")]
    public enum EnumDsXCPDAQEntrySizeGranularity
    {
        Byte,
        Word,
        DoubleWord,
        QadrupleWord
    }

    [Description("The size of time stamps.")]
    public enum EnumDsXCPTimeStampSize
    {
        Byte,
        Word,
        DoubleWord,
        QadrupleWord
    }

    /// <summary>
    /// The ten members rise in steps of ten, from OneNanoSecond at 0 to OneSecond at 9, so value n
    /// matches 10^n nanoseconds. For example, TenMicroSeconds is 4, and 10^4 ns is 10 µs.
    /// </summary>
    [Description("The unit of time stamps.")]
    public enum EnumDsXCPTimeStampUnit
    {
        OneNanoSecond,
        TenNanoSeconds,
        HundretNanoSeconds,
        OneMicroSecond,
        TenMicroSeconds,
        HundretMicroSeconds,
        OneMilliSecond,
        TenMilliSeconds,
        HundretMilliSeconds,
        OneSecond
    }

    [DefinitionRef("/torneTec_VEOS/DsXCP")]
    public interface IDsXCP : IModule
    {
        IDsXCPConfig DsXCPConfig { get; }
        IContainers<IDsXcpEventChannel> DsXcpEventChannel { get; }
        IContainers<IDsXcpServiceInstance> DsXcpServiceInstance { get; }
    }

    public interface IDsXCPCalibrationPage : IModuleContainer
    {
        bool DsXCPCalibrationPageCommands { get; set; }
        bool DsXCPCalibrationPageCopying { get; set; }
        bool DsXCPCalibrationPageDaqStimulation { get; set; }
        bool DsXCPCalibrationPageFreezing { get; set; }
        long DsXCPCalibrationPageMaximumSegment { get; set; }
        bool DsXCPCalibrationPageSwitching { get; set; }
    }

    public interface IDsXCPChecksumConfig : IModuleContainer
    {
        long DsXCPChecksumBlockSize { get; set; }
        EnumDsXCPChecksumType DsXCPChecksumType { get; set; }
    }

    public interface IDsXCPConfig : IModuleContainer
    {
        bool DsXCPBitModification { get; set; }
        EnumDsXCPByteOrder DsXCPByteOrder { get; set; }
        IDsXCPCalibrationPage DsXCPCalibrationPage { get; }
        /// <summary>
        /// Checksum, slave identification and time stamp settings are collections, while the
        /// calibration page and resource are single containers.
        /// </summary>
        IContainers<IDsXCPChecksumConfig> DsXCPChecksumConfig { get; }
        long DsXCPCommandInfoMaximumBlockSize { get; set; }
        long DsXCPCommandInfoMinimumSequenceTime { get; set; }
        bool DsXCPCommandModeBackground { get; set; }
        long DsXCPDAQEntrySize { get; set; }
        EnumDsXCPDAQEntrySizeGranularity DsXCPDAQEntrySizeGranularity { get; set; }
        bool DsXCPDebug { get; set; }
        bool DsXCPDisableService { get; set; }
        bool DsXCPEnableMemoryProtection { get; set; }
        bool DsXCPErrorCheck { get; set; }
        bool DsXCPInfoCommandsDaq { get; set; }
        bool DsXCPMasterBlockMode { get; set; }
        bool DsXCPOverloadIndication { get; set; }
        bool DsXCPPackageIdentificationOffSupported { get; set; }
        bool DsXCPPrescalerSupported { get; set; }
        bool DsXCPProtocolLayerDaqDtoBufferEnabled { get; set; }
        IDsXCPResource DsXCPResource { get; }
        bool DsXCPResumeMode { get; set; }
        IContainers<IDsXCPSlaveIdentification> DsXCPSlaveIdentification { get; }
        bool DsXCPSlaveBlockMode { get; set; }
        bool DsXCPStandardInfoCommandsSupported { get; set; }
        IContainers<IDsXCPTimeStampConfiguration> DsXCPTimeStampConfiguration { get; }
        bool DsXCPTransportLayerCommands { get; set; }
    }

    /// <summary>
    /// An event channel names its OS task both as plain text and as a reference string. Its number,
    /// priority, cycle time and maximum DAQ count are plain longs that always hold a value.
    /// </summary>
    public interface IDsXcpEventChannel : IModuleContainer
    {
        long DsXCPEventChannelMaxDaq { get; set; }
        long DsXCPEventChannelNumber { get; set; }
        string DsXCPEventChannelOsTaskName { get; set; }
        string DsXCPEventChannelOsTaskRef { get; set; }
        long DsXCPEventChannelPriority { get; set; }
        long DsXCPEventChannelTimeCycle { get; set; }
        EnumDsXCPTimeStampUnit DsXCPTimeStampUnit { get; set; }
    }

    public interface IDsXCPResource : IModuleContainer
    {
        bool DsXCPResourceProtection { get; set; }
        bool DsXCPResourceSupportedCalPageSwitching { get; set; }
        bool DsXCPResourceSupportedDAQ { get; set; }
        bool DsXCPResourceSupportedMemoryProgramming { get; set; }
        bool DsXCPResourceSupportedStimulation { get; set; }
    }

    /// <summary>
    /// Each service instance sets its own buffer and packet size limits and its own transport
    /// address and port, so several instances can differ in these values.
    /// </summary>
    public interface IDsXcpServiceInstance : IModuleContainer
    {
        long DsXCPServiceInstanceDaqBufferSize { get; set; }
        bool DsXCPServiceInstanceDynamicDaqConfiguration { get; set; }
        long DsXCPServiceInstanceFifoSizeDaqDto { get; set; }
        long DsXCPServiceInstanceMaxCto { get; set; }
        long DsXCPServiceInstanceMaxDto { get; set; }
        string DsXCPTransportLayerAddress { get; set; }
        long DsXCPTransportLayerPort { get; set; }
    }

    public interface IDsXCPSlaveIdentification : IModuleContainer
    {
        bool DsXCPSlaveIdentificationA2lName { get; set; }
        bool DsXCPSlaveIdentificationA2lPath { get; set; }
        bool DsXCPSlaveIdentificationA2lUpload { get; set; }
        bool DsXCPSlaveIdentificationA2lUrl { get; set; }
        string DsXCPSlaveIdentificationTypeTextData { get; set; }
        bool DsXCPSlaveIdentificationTypeTextSupported { get; set; }
    }

    public interface IDsXCPTimeStampConfiguration : IModuleContainer
    {
        EnumDsXCPTimeStampSize DsXCPTimeStampSize { get; set; }
        /// <summary>
        /// For XCP time stamps, one tick lasts the tick count times the unit, so 10 ticks with
        /// OneMicroSecond gives 10 µs per tick.
        /// </summary>
        long DsXCPTimeStampTicks { get; set; }
        EnumDsXCPTimeStampUnit DsXCPTimeStampUnit { get; set; }
    }
}
