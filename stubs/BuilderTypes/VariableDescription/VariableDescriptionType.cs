// Stand-in for the outside library BuilderTypes (torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription): the kinds of variable description files.

namespace torneTec.Veos.Common.Libraries.BuilderTypes.VariableDescription
{
    /// <summary>
    /// Kind of a variable description file: <see cref="Xcp" /> for .a2l, <see cref="SmartFeatureManager" /> for .sfm.
    /// </summary>
    public enum VariableDescriptionType
    {
        Unknown,
        Xcp,
        SmartFeatureManager
    }
}
