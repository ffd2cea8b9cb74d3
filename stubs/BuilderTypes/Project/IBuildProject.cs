// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.Project): a build project (no members are used).

namespace torneTec.Veos.Common.Libraries.BuilderTypes.Project
{
    /// <summary>
    /// A build project of the builder.
    /// </summary>
    public interface IBuildProject
    {
    }
}
