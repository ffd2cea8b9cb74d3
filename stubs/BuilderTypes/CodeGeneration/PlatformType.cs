// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration): whether code is built for simulation or a real controller.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration
{
    /// <summary>
    /// What a target platform is.
    /// </summary>
    public enum PlatformType
    {
        Simulation,
        Real
    }
}
