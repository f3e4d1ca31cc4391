/*
 * Holds one name and value pair of strings and turns it into an emd attribute.
 */
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdNameValueData : IXEP_EmdNameValueData
    {
        public XEP_EmdNameValueData()
        {
            Name = string.Empty;
            Value = string.Empty;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Builds a new attribute through XEP_EmdFactory and copies both strings onto it. The
        /// constructor sets both strings to empty, so they are not null unless a caller sets them
        /// that way.
        /// </summary>
        public IXEP_EmdAttribute CreateAttribute()
        {
            IXEP_EmdAttribute att = XEP_EmdFactory.CreateEmdAttribute();
            att.Name = Name;
            att.Value = Value;

            return att;            
        }
    }
}
