/*
 * Describes the CAN Interface module configuration as a tree of typed views. ICanIf is the root
 * and is bound by attributes to definition paths. Each of its properties leads either to one
 * sub-container or, through IContainers<T>, to a collection of them. Controller and dispatch
 * settings are the only multi-instance branches; driver, init, private, public and transceiver
 * settings are single containers. Scalar parameters are get/set properties whose Description
 * attributes carry their help text. Container properties are get-only, so callers reach child
 * containers through the returned objects and cannot reassign them here.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The first attribute binds the interface to one definition path, and the second adds a path
    /// under /AUTOSAR, so the same interface is associated with two definition paths.
    /// </summary>
    [DefinitionRef("/torneTec_Sim/CanIf"), RefinedDefinitionRef("/AUTOSAR/CanIf")]
    public interface ICanIf : IModule
    {
        /// <summary>
        /// This is a collection, so any number of controllers can be configured, including none,
        /// and each entry is one ICanIfControllerConfig.
        /// </summary>
        [Description("This container contains the configuration (parameters) of all addressed CAN controllers by each underlying CAN driver.")]
        IContainers<ICanIfControllerConfig> CanIfControllerConfig { get; }
        [Description("Callout functions with respect to the upper layers. This callout functions defined in this container are common to all configured underlying CAN Drivers / CAN Transceiver Drivers.\r\nNOTE: These callouts are not supported by all platforms.")]
        IContainers<ICanIfDispatchConfig> CanIfDispatchConfig { get; }
        [Description("Configuration parameters for all the underlying CAN drivers are aggregated under this container.")]
        ICanIfDriverConfig CanIfDriverConfig { get; }
        [Description("This container contains the init parameters of the CAN Interface.")]
        ICanIfInitConfiguration CanIfInitConfiguration { get; }
        [Description("This container contains the private configuration (parameters) of the CAN Interface.")]
        ICanIfPrivateConfiguration CanIfPrivateConfiguration { get; }
        [Description("This container contains the public configuration (parameters) of the CAN Interface.")]
        ICanIfPublicConfiguration CanIfPublicConfiguration { get; }
        [Description("This container contains the configuration (parameters) of all addressed CAN transceivers by each underlying CAN Transceiver Driver.")]
        ICanIfTransceiverDrvConfig CanIfTransceiverDrvConfig { get; }
    }

    /// <summary>
    /// The nullable members, the id and the polling sample time, can be left without a value. The
    /// baud rate and wakeup flag are plain value types and cannot express a missing value through
    /// this interface.
    /// </summary>
    public interface ICanIfControllerConfig : IModuleContainer
    {
        [Description("This parameter defines the unique controller id.")]
        long? CanIfCtrlId { get; set; }
        [Description("This parameter defines a sample time which is required only in polling mode. This defines the sample time of the task which shall collect the received data from the controller.")]
        double? CanIfCtrlPollingSampleTime { get; set; }
        [Description("This parameter defines the name of the channel the controller is connected to.")]
        string CanIfCtrlConnectedChannelName { get; set; }
        [Description("Refers to the CAN Driver Name to which the controller belongs to. This parameter refers to CanIfDriverConfig container.\r\nThis reference parameter is not supported due to a missing implementation of the CAN basic software module.")]
        string CanIfDriverNameRef { get; set; }
        /// <summary>
        /// The rate is a whole number of bits per second, so a 500 kbit/s bus is stored as 500000;
        /// long leaves room above the int range.
        /// </summary>
        [Description("This parameter defines the transmission baud rate in bits per second of the CAN controller.")]
        long CanIfCtrlTransferBaudRate { get; set; }
        [Description("This parameter defines if a respective controller of the referenced CAN Driver modules is queriable for wake up events.\r\n                                True: Enabled\r\n                                False: Disabled")]
        bool CanIfCtrlWakeupSupport { get; set; }
    }

    /// <summary>
    /// The members carry no explicit values, so C# numbers them from 0 in declared order: DYNAMIC
    /// is 0 and STATIC is 1, and reordering them changes those numbers.
    /// </summary>
    [Description("Defines the type of each transmit CAN L-PDU.")]
    public enum EnumCanIfCanTxPduType
    {
        DYNAMIC,
        STATIC
    }

    [Description("This parameter defines the upper layer (UL) module to which the notifications of all ControllerBusOff events from the CAN Driver modules have to be routed via <User_ControllerBusOff>. There is no possibility to configure no upper layer (UL) module as the provider of <User_ControllerBusOff>.")]
    public enum EnumCanIfDispatchUserCtrlBusOffUL
    {
        CAN_SM,
        CDD
    }

    [Description("This parameter defines the upper layer (UL) module to which the notifications about positive former requested wake up sources have to be routed via <User_ValidateWakeupEvent>. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, this parameter cannot be configured.")]
    public enum EnumCanIfDispatchUserValidateWakeupEventUL
    {
        CDD,
        ECUM
    }

    /// <summary>
    /// One dispatch entry pairs each callout name with the upper-layer module it is routed to.
    /// Whether a name is fixed or free depends on the matching UL value and is not enforced by this
    /// interface.
    /// </summary>
    public interface ICanIfDispatchConfig : IModuleContainer
    {
        [Description("This parameter defines the name of <User_ControllerBusOff>. This parameter depends on the parameter CANIF_USERCTRLBUSOFF_UL. If CANIF_USERCTRLBUSOFF_UL equals CAN_SM the name of <User_ControllerBusOff> is fixed. If CANIF_USERCTRLBUSOFF_UL equals CDD, the name of <User_ControllerBusOff> is selectable.")]
        string CanIfDispatchUserCtrlBusOffName { get; set; }
        [Description("This parameter defines the upper layer (UL) module to which the notifications of all ControllerBusOff events from the CAN Driver modules have to be routed via <User_ControllerBusOff>. There is no possibility to configure no upper layer (UL) module as the provider of <User_ControllerBusOff>.")]
        EnumCanIfDispatchUserCtrlBusOffUL CanIfDispatchUserCtrlBusOffUL { get; set; }
        [Description("This parameter defines the name of <User_ValidateWakeupEvent>.  This parameter depends on the parameter CANIF_USERVALIDATEWAKEUPEVENT_UL. CANIF_USERVALIDATEWAKEUPEVENT_UL equals ECUM the name of \r\n                                <User_ValidateWakeupEvent> is fixed. CANIF_USERVALIDATEWAKEUPEVENT_UL  equals CDD, the name of <User_ValidateWakeupEvent> is selectable. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, no \r\n                                <User_ValidateWakeupEvent> API can be configured.")]
        string CanIfDispatchUserValidateWakeupEventName { get; set; }
        [Description("This parameter defines the upper layer (UL) module to which the notifications about positive former requested wake up sources have to be routed via <User_ValidateWakeupEvent>. If parameter CANIF_WAKEUP_CHECK_VALIDATION_API is disabled, this parameter cannot be configured.")]
        EnumCanIfDispatchUserValidateWakeupEventUL CanIfDispatchUserValidateWakeupEventUL { get; set; }
    }

    /// <summary>
    /// This is the single driver container. Its boolean switches select which notifications and
    /// which cancellation the driver supports. The two references hold their targets as plain
    /// strings, so nothing here checks that they point to an existing driver or HOH configuration.
    /// </summary>
    public interface ICanIfDriverConfig : IModuleContainer
    {
        [Description("Selects whether BusOff indication notification is supported.\r\n\r\n                                True: Enabled\r\n                                False: Disabled")]
        bool CanIfBusoffNotification { get; set; }
        [Description("Selects whether receive indication notification is supported.\r\n\r\n                                True: Enabled\r\n                                False: Disabled")]
        bool CanIfReceiveIndication { get; set; }
        [Description("Selects whether transmit cancellation is supported.\r\n\r\n                                True: Enabled\r\n                                False: Disabled")]
        bool CanIfTransmitCancellation { get; set; }
        [Description("Selects whether transmit confirmation notification is supported.")]
        bool CanIfTxConfirmation { get; set; }
        [Description("Selects whether wakeup indication notification is supported.\r\n\r\n                                True: Enabled\r\n                                False: Disabled")]
        bool CanIfWakeupNotification { get; set; }
        [Description("CAN Interface Driver Reference.\r\n\r\n                                This reference can be used to get any information (Ex. Driver Name, Vendor ID) from the CAN driver.\r\n\r\n                                The CAN Driver name can be derived from the ShortName of the CAN driver module.")]
        string CanIfDriverNameRef { get; set; }
        [Description("Reference to the Init Hoh Configuration")]
        string CanIfInitHohConfigRef { get; set; }
    }

    /// <summary>
    /// Declared order makes UINT16 equal 0 and UINT8 equal 1, so a member's numeric value is its
    /// position, not a bit width.
    /// </summary>
    [Description("This parameter is used to configure the Can_HwHandleType. The Can_HwHandleType represents the hardware object handles of a CAN hardware unit. For CAN hardware units with more than 255 HW objects the extended range shall be used (UINT16).")]
    public enum EnumCanIfPublicHandleTypeEnum
    {
        UINT16,
        UINT8
    }

    /// <summary>
    /// This enum has the same member names in the same order as EnumCanIfHthType, so a numeric cast
    /// between the two keeps BASIC_CAN as 0 and FULL_CAN as 1. The two remain distinct types.
    /// </summary>
    [Description("Defines the HRH type i.e, whether its a BasicCan or FullCan. If BasicCan is configured, software filtering is enabled.")]
    public enum EnumCanIfHrhType
    {
        BASIC_CAN,
        FULL_CAN
    }

    [Description("Transmission method of the corresponding HTH.")]
    public enum EnumCanIfHthType
    {
        BASIC_CAN,
        FULL_CAN
    }

    [Description("CAN Identtifier of receive CAN L-PDUs used by the CAN Driver for CAN L-PDU reception.")]
    public enum EnumCanIfRxPduIdCanIdType
    {
        EXTENDED_CAN,
        STANDARD_CAN
    }

    /// <summary>
    /// Unlike EnumCanIfRxPduIdCanIdType, these members lack the _CAN suffix, so converting between
    /// the two by name needs an explicit mapping. The numeric values still match, with EXTENDED and
    /// EXTENDED_CAN both equal to 0.
    /// </summary>
    [Description("Specifies whether a configured Range of CAN Ids shall only consider standard CAN Ids or extended CAN Ids.")]
    public enum EnumCanIfRxPduRangeCanIdType
    {
        EXTENDED,
        STANDARD
    }

    [Description("This parameter defines the type of the receive indication call-outs called to the corresponding upper layer the used TargetRxPduId belongs to.")]
    public enum EnumCanIfRxUserType
    {
        CAN_NM,
        CAN_TP,
        CDD,
        PDUR
    }

    /// <summary>
    /// The members are ordered alphabetically and numbered from 0, so BINARY is 0 and TABLE is 3.
    /// </summary>
    [Description("Selects the desired software filter mechanism for reception only.\r\n                                Each implemented software filtering method is identified by this enumeration number.\r\n\r\n                                Range: Types implemented software filtering methods")]
    public enum EnumCanIfSoftwareFilterType
    {
        BINARY,
        INDEX,
        LINEAR,
        TABLE
    }

    [Description("CAN Identifier of transmit CAN L-PDUs used by the CAN Driver for CAN L-PDU transmission.")]
    public enum EnumCanIfTxPduIdCanIdType
    {
        EXTENDED_CAN,
        STANDARD_CAN
    }

    /// <summary>
    /// It has the same four members in the same order as EnumCanIfRxUserType, so CAN_NM through
    /// PDUR are 0 through 3 in both enums.
    /// </summary>
    [Description("This parameter defines the type of the transmit confirmation call-out called to the corresponding upper layer the used TargetTxPduId belongs to.")]
    public enum EnumCanIfTxUserType
    {
        CAN_NM,
        CAN_TP,
        CDD,
        PDUR
    }

    /// <summary>
    /// This interface and the next three container interfaces declare no members of their own, so
    /// only what IModuleContainer offers is reachable through them.
    /// </summary>
    public interface ICanIfInitConfiguration : IModuleContainer
    {
    }

    public interface ICanIfPrivateConfiguration : IModuleContainer
    {
    }

    public interface ICanIfPublicConfiguration : IModuleContainer
    {
    }

    public interface ICanIfTransceiverDrvConfig : IModuleContainer
    {
    }
}
