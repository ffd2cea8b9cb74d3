// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration): the platform code is generated for.

using torneTec.Veos.Common.Libraries.VeosCore;

namespace torneTec.Veos.Common.Libraries.BuilderTypes.CodeGeneration
{
    /// <summary>
    /// The platform code is generated for: its target simulation configuration and its kind.
    /// </summary>
    public interface ITargetPlatform
    {
        ITsmConfiguration DesiredTargetPlatform { get; }

        PlatformType PlatformSpecification { get; }
    }
}
