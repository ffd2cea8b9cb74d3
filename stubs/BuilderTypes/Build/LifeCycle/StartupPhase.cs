// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle): the phases of a VPU's startup.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Build.LifeCycle
{
    /// <summary>
    /// A phase of the startup in which functions are called.
    /// </summary>
    public enum StartupPhase
    {
        ReinitializePlatformEssential,
        ReinitializeApplication,
        PostInit,
        Ready,
        Run
    }
}
