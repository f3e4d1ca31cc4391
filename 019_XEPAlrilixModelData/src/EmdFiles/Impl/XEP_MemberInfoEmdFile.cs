/*
 * Two readers over a document with the base name Member: one returns the member's name as text,
 * the other returns the length as a double and the prismatic flag as a bool.
 */
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;


namespace XEP_AlrilixModelData.EmdFiles.Impl 
{
    public class XEP_MemberInfoEmdFile : XEP_BaseEmdFile, IXEP_MemberInfoEmdFile
    {
        public XEP_MemberInfoEmdFile() : base("Member") { }

        public string GetMemberName()
        {
            IXEP_EmdElement nameElem = GetElement(DocumentRoot, new[]{"Name"});
            // The value is the attribute named NoNameAttribut on the Name element, returned as raw
            // text with no conversion.
            return nameElem.GetAttribute("NoNameAttribut").Value;
        }

    }

    class XEP_1DMemberInfoEmdFile : XEP_BaseEmdFile, IXEP_1DMemberInfoEmdFile   
    {
        public XEP_1DMemberInfoEmdFile() : base("Member") {}

        /// <summary>
        /// Length and IsPrismatic are read the same way, each from its own element's
        /// NoNameAttribut, and converted by GetDoubleValue or GetBoolValue.
        /// </summary>
        public double GetMemberLength()
        {
            IXEP_EmdElement msmtTypeElem = GetElement(DocumentRoot, new[] { "Length"});
            return msmtTypeElem.GetAttribute("NoNameAttribut").GetDoubleValue();
        }

        public bool IsPrismatic()
        {
            IXEP_EmdElement msmtTypeElem = GetElement(DocumentRoot, new[] { "IsPrismatic" });
            return msmtTypeElem.GetAttribute("NoNameAttribut").GetBoolValue();
        }
    }
}
