// Stand-in for the outside library CmnEcuConfigBaseServices (torneTec.CmnEcuConfigBaseServices): attributes that tie a generated module interface to its definition.
using System;

namespace torneTec.CmnEcuConfigBaseServices
{
    /// <summary>
    /// Names the module definition ("/torneTec_Sim/Os") a generated module interface wraps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DefinitionRefAttribute : Attribute
    {
        public DefinitionRefAttribute(string definitionReference)
        {
            DefinitionReference = definitionReference;
        }

        public string DefinitionReference { get; }
    }

    /// <summary>
    /// Names the standard definition ("/AUTOSAR/CanIf") a vendor module definition refines.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class RefinedDefinitionRefAttribute : Attribute
    {
        public RefinedDefinitionRefAttribute(string definitionReference)
        {
            DefinitionReference = definitionReference;
        }

        public string DefinitionReference { get; }
    }
}
