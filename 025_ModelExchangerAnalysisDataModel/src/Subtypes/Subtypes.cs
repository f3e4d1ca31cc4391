using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>Thickness of a 2D member; <typeparamref name="T"/> is the model's node type.</summary>
    public class MemberThickness<T>
    {
        public MemberThickness(Length thicknessFirst)
        {
            ThicknessFirst = thicknessFirst;
        }

        public Length ThicknessFirst { get; set; }
    }

    /// <summary>One entry of a load combination over load cases of type <typeparamref name="T"/>.</summary>
    public class StructuralLoadCombinationDataBase<T>
    {
    }
}

namespace ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape
{
    /// <summary>A point of a cross-section outline.</summary>
    public class Point2D
    {
    }
}
