/*
 * Declares the idealized bus interface module, bound to its definition path, along with enums for
 * PDU direction and simulated protocol; the module interface adds no members of its own to
 * IModule.
 */
namespace torneTec.Veos.Common.Components.BuildDataImporter.Internal.ModuleConfigurationInterfaces
{
    using torneTec.CmnEcuConfigBaseServices;
    using System.ComponentModel;

    [Description("The direction of the transferred PDU")]
    public enum EnumDsIdBusIfPduDirection
    {
        TX,
        RX
    }

    [Description("The protocol which is simulated by this controller.\r\n\r\nLIN:       Simulate a LIN bus using the idealized bus protocol.\r\nFlexRay:   Simulate a FlexRay bus using the idealized bus protocol.")]
    public enum EnumDsIdBusIfSimulatedProtocol
    {
        LIN,
        FlexRay
    }

    [DefinitionRef("/torneTec_VEOS/DsIdBusIf")]
    public interface IDsIdBusIf : IModule
    {
    }
}
