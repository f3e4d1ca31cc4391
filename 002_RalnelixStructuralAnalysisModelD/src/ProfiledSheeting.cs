using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    /// <summary>
    /// Marked serializable, so fields added here become part of the serialized form.
    /// </summary>
    [System.Serializable]
    public class ProfiledSheeting : ProjectObjectBase
    {
        private string _profileSheetingCatalog;
        private ProfileSheetingShape _profileSheetingShape;
        /// <summary>
        /// Profiled sheeting catalog.
        /// </summary>
        public string ProfileSheetingCatalog
        {
            get { return _profileSheetingCatalog; }
            set { _profileSheetingCatalog = value; }
        }

        /// <summary>
        /// Profiled sheeting shape i.e. Trapezoidal profile
        /// </summary>
        public ProfileSheetingShape ProfileSheetingShape
        {
            get { return _profileSheetingShape; }
            set { _profileSheetingShape = value; }
        }

        /// <summary>
        /// The name of the family in Revit.
        /// </summary>
        public string RevitFamilyName { get; set; }


        /// <summary>
        /// The profile type in Revit
        /// </summary>
        public string RevitProfileType { get; set; }


        /// <summary>
        /// Width of the small flat surface at the top of the profiled sheeting
        /// </summary>
        public double Bs { get; set; }

        /// <summary>
        /// Width of the large flat surface at the top of the profiled sheeting
        /// </summary>
        public double Br { get; set; }

        /// <summary>
        /// Width of the small flat surface at the bottom of the profiled sheeting
        /// </summary>
        public double Bb { get; set; }

        /// <summary>
        /// Width of the large flat surface at the bottom of the profiled sheeting
        /// </summary>
        public double B0 { get; set; }

        /// <summary>
        /// Height of the profiled sheeting from bottom to top
        /// </summary>
        public double Hp { get; set; }

        /// <summary>
        /// Depth of the Profiled sheeting 
        /// </summary>
        public double Hd { get; set; }


        /// <summary>
        /// Thickness of the Profiled sheeting
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// Nominal thickness of the profiled sheeting
        /// </summary>
        public double NominalThickness { get; set; }

        /// <summary>
        /// Weight of profiled sheeting (kg/m), this value is from the imported database
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// Material
        /// </summary>
        public Material Material { get; set; }

        /// <summary>
        /// Carries no comment of its own; nothing in this class reads it.
        /// </summary>
        public bool AutomaticCalculation { get; set; }
    }
}
