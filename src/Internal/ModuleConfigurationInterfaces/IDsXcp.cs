namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Names encode the algorithm: Add24 adds 16-bit words into a 32-bit sum, for example.
    /// </summary>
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
    /// This is set automatically from the ECU, so configured values may be overridden.
    /// </summary>
    [Description("Since the torneTec XCP Service can run on different kinds of ECUs, you must set the byte order of XCP packets according to the byte order of the ECU’s micro controller. Will be set automatically.")]
    public enum EnumDsXCPByteOrder
    {
        Intel,
        Motorola
    }

    /// <summary>
    /// The spelling QadrupleWord is matched literally against configuration values, so renaming it
    /// breaks parsing.
    /// </summary>
    [Description("The granularity of the ODT entry size of DAQ lists with DAQ direction. ODT entries are listed XCP structures which reference a data element by its address, address extension, size, and a bit offset (if the data element represents a bit).")]
    public enum EnumDsXCPDAQEntrySizeGranularity
    {
        Byte,
        Word,
        DoubleWord,
        QadrupleWord
    }

    /// <summary>
    /// Byte, Word, DoubleWord and QadrupleWord mean 1, 2, 4 and 8 bytes.
    /// </summary>
    [Description("The size of time stamps.")]
    public enum EnumDsXCPTimeStampSize
    {
        Byte,
        Word,
        DoubleWord,
        QadrupleWord
    }

    /// <summary>
    /// Units step by a factor of ten, from 1 ns to 1 s; the Hundret spelling must be kept.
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
}
