// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build): baud rates of the serial processor-in-the-loop link.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build
{
    /// <summary>
    /// Baud rate of the serial link to a target board.
    /// </summary>
    public enum PilCommunicationBaudRate
    {
        Rate9600,
        Rate19200,
        Rate38400,
        Rate57600,
        Rate115200
    }
}
