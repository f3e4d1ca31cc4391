/*
 * Holds the solver values of a member setup as plain settable properties. Each of the three
 * element methods throws NotSupportedException, so an instance is filled and read only through its
 * property setters and getters.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Solver values of the member setup; the setup file reader fills them from several elements.
    /// </summary>
    class XEP_MemberDataFromSetupData : IXEP_MemberDataFromSetupData
    {
        public double Theta { get; set; }
        public double AngleOfCompressionStrut { get; set; }
        public int Method { get; set; }
        public int TypeStrengthForCrackingForces { get; set; }
        public int MaxTotalDeflection1D { get; set; }
        public int MaxAdditionalDeflection1D { get; set; }

        /// <summary>
        /// Checking, reading and writing an element all throw, so this record must not be passed to
        /// code that does any of them.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException();
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException();
        }
    }
}
