/*
 * Declares the two tendon bar types and a tendon geometry contract that carries sizes and counts,
 * material references, the bar type, and linked prestress and stage-removing data.
 */
namespace XEP_AlrilixModelData.EmdData.Interface
{
	public enum XEP_eTendonBarType
	{
		Posttensioned,
		Pretensioned
	}

	public interface IXEP_EmdTendonGeomData : IXEP_EmdElemConvertor
	{
		double D { get; set; }		
		int NumElemnsInTendon { get; set; }		
		int NumTendonsInGroup { get; set; }		
		string RefMaterial { get; set; }		
		int DuctMaterial { get; set; }		
		XEP_eTendonBarType TendonType { get; set; }		
		IXEP_EmdPrestressLcData PrestressLcData { get; set; }	
		IXEP_EmdStageRemovingData StageRemovingData { get; set; }
	}
}
