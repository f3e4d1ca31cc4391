using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// An internal edge of a surface, referenced by connections and edge loads. Its class
    /// identifier stands nowhere in the model, so this one is new and fixed.
    /// </summary>
    [SenClass("D1B6F2A4-3C5E-4F7A-9B8C-0E1F2A3B4C02")]
    public class SenStructuralCurveEdge : SenBaseElement
    {
    }
}
