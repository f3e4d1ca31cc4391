using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// A string name and value turned into a single attribute rather than an element, so it has no
    /// structure check.
    /// </summary>
    public interface IXEP_EmdNameValueData
    {
        /// <summary>
        /// Název
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Hodnota
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Pomocí sebe navrátí i dat vytvoøí adekvátní attribut
        /// </summary>
        /// <returns></returns>
        IXEP_EmdAttribute CreateAttribute();        
    }
}
