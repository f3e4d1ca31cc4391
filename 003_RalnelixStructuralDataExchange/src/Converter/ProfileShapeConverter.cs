/*
 * Converts between ProfileShape values and the names and ids used in exchange files and section
 * catalogues. Static tables drive it: a steel parameter-name table and a concrete name list are
 * searched in both directions, while separate steel and concrete description tables only supply
 * display text. Name lookups trim both sides and ignore case, and when no entry matches they fall
 * back to parsing the text as a ProfileShape member. Catalogue ids take one of two routes chosen
 * by catalogue name: ids from the two steel catalogues are read as SteelRolledShape values and
 * matched to ProfileShape by member name, and other ids are cast straight to ProfileShape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class ProfileShapeConverter
    {
        /// <summary>
        /// Keys are unique but values are not: T_Section_Flange and U_Section_Flange share "Channel
        /// Section", T_Section and T_Section_Flange_Width share "T Section", and RHS and CHS share
        /// "Circular hollow section". A reverse lookup by one of these names therefore yields
        /// whichever of the pair the dictionary enumerates first.
        /// </summary>
        private static readonly Dictionary<ProfileShape, string> ProfileShapeParameterTable = new Dictionary<ProfileShape, string>
        {
            { ProfileShape.I_Section, "I Section" },           //I
            { ProfileShape.L_Section, "L Section" },           //L
            { ProfileShape.T_Section_Flange, "Channel Section" },     //U
            { ProfileShape.U_Section_Flange, "Channel Section" },         //C
            { ProfileShape.T_Section, "T Section" },           //T
            { ProfileShape.T_Section_Flange_Width, "T Section" },     //?? RALNELIX 6 shape
            { ProfileShape.RolledZ, "Rolled Z section" },        //Z
            { ProfileShape.SolidCirc, "Full circular section" },       //O
            { ProfileShape.RHS, "Circular hollow section" },            //Circular Hollow Section
            { ProfileShape.CHS, "Circular hollow section" },         //O
            { ProfileShape.ColdFormedRect, "Rectangular hollow section" },     // Rectangular Hollow Section
            { ProfileShape.Asymmetric_I_Section, "Asymmetric I section" }//I asymmetric
        };

        //Catalog: EP_Lib_Concrete_Sections_All.1
        private static readonly IList<KeyValuePair<ProfileShape, string>> ProfileShapeParameterTableForConcrete = new List<KeyValuePair<ProfileShape, string>>
        {
            new KeyValuePair<ProfileShape, string>(ProfileShape.Oval, "Oval"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.Rectangle, "Rectangle"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.L_Section, "L g"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.L_shaped_Section, "L- g"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.T_Section, "T g"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.SolidCirc, "Circle"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.I_Section, "I ng"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.I_Section, "I gh"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.U_Section_Flange, "U g"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.T_Section_Flange, "C"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.RolledZ, "Z"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.X_Section, "X"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.Tube, "Tube"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.ColdFormedC, "O asymmetric"),
            new KeyValuePair<ProfileShape, string>(ProfileShape.ColdFormedO, "O"), //pipe hollow
            new KeyValuePair<ProfileShape, string>(ProfileShape.Polygon, "Polygon")
        };

        //Originaly its planned to use only [ProfileShapeDescriptionTableForConcrete] table, but there is not existing shape "T Section".
        private static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForSteel = new Dictionary<ProfileShape, string>
        {
            { ProfileShape.I_Section, "I Section" },
            { ProfileShape.L_Section, "L Section" },
            { ProfileShape.U_Section_Flange, "U Section" },
            { ProfileShape.T_Section_Flange, "Channel Section" },
            { ProfileShape.T_Section, "T Section" },
            { ProfileShape.T_Section_Flange_Width, "T Section" },
            { ProfileShape.RolledZ, "Z section" },
            { ProfileShape.SolidCirc, "Full circular section" },
            { ProfileShape.CHS, "Circular hollow section" },
            { ProfileShape.RHS, "Circular hollow section" },
            { ProfileShape.ColdFormedRect, "Rectangular hollow section" },
            { ProfileShape.Asymmetric_I_Section, "Asymmetric I section" }
        };

        /// <summary>
        /// Besides parametric shapes, this holds Unknown, SurfaceSolidZP, ParaSurfaceSolid,
        /// plane_tube1 and plane_tube2, which have descriptions but are filtered out of the
        /// supported concrete shapes below.
        /// </summary>
        private static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForConcrete = new Dictionary<ProfileShape, string>
        {
            { ProfileShape.Oval, "Oval" },
            { ProfileShape.Rectangle, "Rectangle" },
            { ProfileShape.L_Section, "L shape" },
            { ProfileShape.L_shaped_Section, "Inverted L shape" },
            { ProfileShape.T_Section, "T shape" },
            { ProfileShape.SolidCirc, "Circle" },
            { ProfileShape.I_Section, "I shape" },
            { ProfileShape.U_Section_Flange, "U shape" },
            { ProfileShape.T_Section_Flange, "C shape" }, // should be the same as ProfileShapeParameterTableForConcrete
            { ProfileShape.RolledZ, "Z shape" },
            { ProfileShape.ColdFormedO, "O shape" },
            { ProfileShape.X_Section, "X shape" },
            { ProfileShape.Unknown, "Unknown" },
            { ProfileShape.SurfaceSolidZP, "User defined" },
            { ProfileShape.ParaSurfaceSolid, "User parametric" },
            { ProfileShape.plane_tube2, "Box 1" },//:CT_PlaneTube_V2
            { ProfileShape.plane_tube1, "Box Shape" },//: CT_PlaneTube_V1
            { ProfileShape.Polygon, "Polygon" },
        };

        public static ProfileShape[] GetSupportedConcreteProfileShapes(this CrossSection crossSection)
        {
            // Copying the keys into a new list lets the removals leave the shared table untouched.
            // Of its 18 keys, 5 are removed, so 13 shapes are returned in the dictionary's key
            // order.
            var shapes = ProfileShapeDescriptionTableForConcrete.Keys.ToList();
            shapes.Remove(ProfileShape.Unknown);
            shapes.Remove(ProfileShape.SurfaceSolidZP);
            shapes.Remove(ProfileShape.ParaSurfaceSolid);
            shapes.Remove(ProfileShape.plane_tube1);
            shapes.Remove(ProfileShape.plane_tube2);
            return shapes.ToArray();
        }

        /// <summary>
        /// In Steel TDX file, "Section" is not a mathingparam name and therabouts it requie some other validation.Navigate this shape by "I section" paramname.
        /// </summary>
        public static string GetProfileShapeParamName(this ProfileShape profileShape)
        {
            // Shapes with no entry, such as Oval or Rectangle, get the generic name "Section".
            if (!ProfileShapeParameterTable.ContainsKey(profileShape))
            {
                return "Section";
            }

            return ProfileShapeParameterTable[profileShape];
        }

        /// <summary>
        /// Changeprofileshape description for log flows
        /// </summary>
        public static string GetProfileShapeDescription(this ProfileShape profileShape, string materialType)
        {
            // Any non-empty material type, not only steel, selects the steel text first. For
            // example, ("Concrete", L_Section) gives "L Section", while (null, L_Section) gives "L
            // shape". Shapes found only in the concrete table, such as Oval, still reach the
            // concrete lookup below.
            if (!String.IsNullOrEmpty(materialType) && ProfileShapeDescriptionTableForSteel.ContainsKey(profileShape))
            {
                return ProfileShapeDescriptionTableForSteel[profileShape];
            }
            if (ProfileShapeDescriptionTableForConcrete.ContainsKey(profileShape))
            {
                return ProfileShapeDescriptionTableForConcrete[profileShape];
            }
            // Shapes in neither table get text derived from the enum's own name through the
            // OwnName and ToSentenceCase helpers.
            return profileShape.OwnName().ToSentenceCase();
        }

        /// <summary>
        /// Gets the from param name. It uses Dictionary [ProfileShapeParameterTable]
        /// In case the dictionary does not contain pair with searched ParamName, than call <see cref="Enum.TryParse"/> instead == ProfileShape.GetByName()).
        /// </summary>
        /// <param name="paramName">Name of the param.</param>
        public static ProfileShape GetProfileShapeFromParamNameForSteel(this string paramName)
        {
            // The table is scanned twice, once by Any and once by FirstOrDefault, with the same
            // trimmed, case-insensitive test. A null paramName throws at Trim.
            ProfileShape profileShape = ProfileShapeParameterTable.Any(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase))
                                            ? ProfileShapeParameterTable.FirstOrDefault(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase)).Key
                                            : ProfileShape.Unknown;
            // Enum.TryParse is case-sensitive here and also accepts numeric text, so "5" becomes
            // (ProfileShape)5 whether or not that value is defined. On failure TryParse sets the
            // enum's zero value, which is why the result is reset to Unknown explicitly.
            if ((profileShape == ProfileShape.Unknown) && !Enum.TryParse(paramName, out profileShape))
            {
                profileShape = ProfileShape.Unknown;
            }
            return profileShape;
        }

        /// <summary>
        /// Gets the name of the param.
        /// </summary>
        /// <param name="paramName">Name of the param.</param>
        public static ProfileShape GetProfileShapeFromFemSectionNameForConcrete(this string paramName)
        {
            var match = ProfileShapeParameterTableForConcrete.FirstOrDefault(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase));
            var profileShape = match.Value != null ? match.Key : ProfileShape.Unknown;
            if (profileShape == ProfileShape.Unknown)
            {
                // The TryParse result is not checked, so a failed parse leaves profileShape at
                // ProfileShape's zero value instead of Unknown.
                Enum.TryParse(paramName, out profileShape);
            }
            return profileShape;
        }

        public static ProfileShape GetProfileShapeForCatalog(this long catalogId, string catalog)
        {
            // The id is turned into text and passed to the string overload, so both overloads
            // route by catalogue name in the same way.
            return GetProfileShapeForCatalog(catalogId.ToString(), catalog);
        }

        public static ProfileShape GetProfileShapeForCatalog(this string catalogId, string catalog)
        {
            //Steel Catalogs 
            //EP_ProfLib_Rolled.1
            //EP_ProfLib_BuildInBeams.1
            if ((catalog == "EP_CssLib.EP_ProfLib_Rolled.1") ||
                (catalog == "EP_CssLib.EP_ProfLib_BuildInBeams.1"))
            {
                // Only these two catalogue names, compared exactly and case-sensitively, read the
                // id as a SteelRolledShape value.
                return catalogId.GetProfileShapeFromSteelCatalogId();
            }

            // Every other catalogue, including a null name, treats the id as a raw ProfileShape
            // value.
            return catalogId.GetProfileShapeFromCatalogId();
        }

        public static ProfileShape GetProfileShapeFromSteelCatalogId(this string catalogId)
        {
            // Text that does not parse as a long leaves id at 0, which is then cast like any other
            // value.
            long.TryParse(catalogId, out var id);
            return id.GetProfileShapeFromSteelCatalogId();
        }

        public static ProfileShape GetProfileShapeFromSteelCatalogId(this long catalogId)
        {
            // The cast does no range check. An id with no named SteelRolledShape member turns into
            // its digits, and Enum.TryParse accepts those digits as a numeric ProfileShape, so 999
            // becomes (ProfileShape)999.
            var shapeEnum = (SteelRolledShape)catalogId;
            // A named steel shape maps to the ProfileShape member with the same name, ignoring
            // case; a name that exists only in SteelRolledShape gives Unknown.
            return Enum.TryParse(shapeEnum.ToString(), true, out ProfileShape shape) ? shape : ProfileShape.Unknown;
        }

        public static ProfileShape GetProfileShapeFromCatalogId(this string catalogId)
        {
            // Text outside the Int32 range or non-numeric text gives Unknown. Parsed numbers are
            // cast without checking that they name a member.
            return !Int32.TryParse(catalogId, out var id) ? ProfileShape.Unknown : (ProfileShape)id;
        }

        public static long GetSteelCatalogId(this ProfileShape profileShape)
        {
            //Solid Tee/Flange Thick is similar to T_Section_Flange 
            if (profileShape == ProfileShape.T_Section)
            {
                // T_Section is looked up as T_Section_Flange, so both shapes yield the same steel
                // catalogue id.
                profileShape = ProfileShape.T_Section_Flange;
            }

            // The catalogue id is the SteelRolledShape member whose name equals the shape's
            // OwnName text, ignoring case; -1 signals that no such member exists.
            return Enum.TryParse(profileShape.OwnName(), true, out SteelRolledShape shape) ? (long)shape : -1;
        }
    }
}
