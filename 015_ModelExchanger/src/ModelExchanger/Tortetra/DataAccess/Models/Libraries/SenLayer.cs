/*
 * Declares a layer element that adds nothing to SenBaseElement beyond its own SenClass identifier.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using DataModelDataAccess.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
	 [SenClass("D3885EC4-BAE5-11D4-B3FA-00104BC3B531")]
	 public class SenLayer : SenBaseElement
	 {
	 }
}
