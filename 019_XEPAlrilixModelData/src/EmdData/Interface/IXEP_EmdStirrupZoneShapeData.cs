/*
 * Declares stirrup zone shape data that holds stirrup branches, is filled from point-list shapes
 * with two flag lists, and yields the shapes and four flag lists.
 */
using System.Collections.Generic;
using System.Windows;


namespace XEP_AlrilixModelData.EmdData.Interface
{
	public interface IXEP_EmdStirrupZoneShapeData : IXEP_EmdElemConvertor
	{
		List<IXEP_EmdStirrupBranchData> Branches {get; }

		void CreateFrom(List<List<Point>> shape, List<bool> detailingInfo, List<bool> isActiveInfo);
		List<List<Point>> Create();
		List<bool> CreateDetailingInfo();
		List<bool> CreateIsActiveInfo();
		List<bool> CreateTorsionInfo();
	}
}
