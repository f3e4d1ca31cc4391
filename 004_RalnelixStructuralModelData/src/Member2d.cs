/*
 * Describes a surface member, a plate by default, with its material, thickness, alignment and
 * local axis settings, and an outline kept in a Member2dGeometries table.
 */
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    public class Member2d : ProjectObjectBase
    {
        /// <summary>
        /// Creates a Material with default values and an empty outline table. ConcreteDeckMaterial,
        /// ProfiledSheeting, Layer and DeckingProfileName are left null.
        /// </summary>
        private void initialize()
        { 
            Type = Member2dType.Plate;
            Material = new Material();
            AnalysisModel = PlateAnalysisModel.Standard;
            ThicknessType = Member2dThicknessType.Constant;
            MemberSystemAlignment = Member2dAlignment.Centre;
            EccentricityZ = 0.0F;
            Thickness = 0.0F;
            LCSType = Member2dLCSType.Standard;
            LCSZAxis = false;
            LCSAngle = 0.0F;
            TableOfGeometry=new Member2dGeometries();
        }

        /// <summary>
        /// Does not call initialize, so Material and TableOfGeometry stay null and the enum
        /// properties keep their default values; only the id-and-name overload fills them in.
        /// </summary>
        public Member2d()
        {
        }

        public Member2d(int id, string name)
        {
            initialize();

            Id = id;
            Name = name;
            DisplayName = name; 
        }

        public Member2dType Type { get; set; }
        public Material Material { get; set; }
        public Material ConcreteDeckMaterial { get; set; }
        public Member2dThicknessType ThicknessType { get; set; }
        public Member2dAlignment MemberSystemAlignment { get; set; }
        public double EccentricityZ { get; set; }
        public double Thickness { get; set; }
        public Member2dLCSType LCSType { get; set; }
        public bool LCSZAxis { get; set; }
        public double LCSAngle { get; set; }
        public Member2dGeometries TableOfGeometry { get; set; }
        public PlateAnalysisModel AnalysisModel { get; set; }
        public ProfiledSheeting ProfiledSheeting { get; set; }
        public StructuralAnalysisModelData.ProjectObjectBase.Layer Layer { get; set; }
        public string DeckingProfileName { get; set; }
    }
}
