using System;

namespace Ralnelix.Structural.ModelData
{
    /// <summary>
    /// Nothing is set by the constructor, so the strings and Material start as null and the numbers
    /// at 0.
    /// </summary>
    [Serializable()]
    public class ProfiledSheeting : ProjectObjectBase
    {
        /// <summary>
        /// Catalog of the profile sheeting
        /// </summary>
        public string ProfileSheetingCatalog{ get; set; }

        /// <summary>
        /// The Profile Sheeting shape
        /// </summary>
        public Enums.ProfileSheetingShape ProfileSheetingShape
        {
            // The shape defaults to the enum's zero value until it is assigned.
            get;
            set;
        }

        /// <summary>
        /// The name of the family name in the Revit
        /// </summary>
        public string RevitFamilyName { get; set; }

        /// <summary>
        /// The name of the profile sheeting type in the Revit
        /// </summary>
        public string RevitProfileType { get; set; }

        /// <summary>
        /// Morphology Parameters, Bs
        /// </summary>
        public double Bs { get; set; }

        /// <summary>
        /// Morphology Parameters, Br
        /// </summary>
        public double Br { get; set; }

        /// <summary>
        /// Morphology Parameters, Bb
        /// </summary>
        public double Bb { get; set; }

        /// <summary>
        /// Morphology Parameters, B0
        /// </summary>
        public double B0 { get; set; }

        /// <summary>
        /// Trapez height
        /// </summary>
        public double Hp { get; set; }

        /// <summary>
        /// Sheeting Height
        /// </summary>
        public double Hd
        {
            // Hd is stored on its own and is not derived from Hp or Thickness.
            get;
            
            set;
        }

        /// <summary>
        /// The thickness of the sheeting
        /// </summary>
        public double Thickness { get; set; }

        /// <summary>
        /// Its material type
        /// </summary>
        public Material Material { get; set; }

        #region Public Properties

        /// <summary>
        /// Switch - metal thickness automatic or specified manually
        /// </summary>
        public bool AutomaticCalculation { get; set; }

        /// <summary>
        /// Thickness - in cm
        /// </summary>
        public double NominalThickness{get; set;}

        /// <summary>
        /// Weight in kg /m²
        /// </summary>
        public double Weight{get; set;}
        #endregion
        
        #region Ctor

        /// <summary>
        /// Constructor
        /// </summary>
        public ProfiledSheeting()
        {
        }
        #endregion
    }
}
