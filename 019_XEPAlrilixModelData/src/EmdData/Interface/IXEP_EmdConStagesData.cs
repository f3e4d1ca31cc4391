/*
 * Describes one construction stage for EMD conversion: id, name, description, a modification group
 * string, a Time value and the flags IsLast and IsPrestressing.
 */
using XEP_AlrilixModelData.General.Interface;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    /// <summary>
    /// Konstrukèní fáze
    /// </summary>
    public interface IXEP_EmdConStagesData : IXEP_EmdElemConvertor
    {
        string Id { get; set; }

        string Name { get; set; }

        string Description { get; set; }
        
        string MatModifGroup { get; set; }

        double Time { get; set; }

        bool IsLast { get; set; }

        bool IsPrestressing { get; set; }
    }
}
