/*
 * Translates Tekla profile classifications into the model's ProfileShape values through three
 * fixed lookup tables: one keyed by analysis sub-section type, one by sub-section subtype, and one
 * by catalog profile item type. The cross-section overload reads only the first analysis
 * sub-section, tries its type in the type table first, and falls back to the subtype table. The
 * name-based method parses a string into a catalog item type and reuses the item table. Lookups
 * that miss return None, except on the name-based path, which returns NotPredefinedProfile for
 * names that do not parse or are not mapped.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Tekla.Structures.Analysis;
using Tekla.Structures.Catalogs;

namespace Ralnelix.Tek.Core.Converters
{
    public static class ProfileShapeConverter
    {
        /// <summary>
        /// Several analysis types collapse onto one shape, so detail is lost. All three L-section
        /// types give Angle, both U-section types give Channel, and T and inverted T both give Tee.
        /// Any type not listed makes the matching FindProfileShape overload return None.
        /// </summary>
        private static readonly Dictionary<AnalysisSubSection.AnalysisSubSectionTypeEnum, ProfileShape> ProfileTypeToShapeMapTable =
            new Dictionary<AnalysisSubSection.AnalysisSubSectionTypeEnum, ProfileShape>
            {
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.C_SECTION, ProfileShape.Cee},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.CIRCLE, ProfileShape.Circular},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.I_SECTION, ProfileShape.IBeam},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.UNSYMMETRIC_I_SECTION, ProfileShape.AsymmetricIBeam},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.L_SECTION, ProfileShape.Angle},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.RECTANGULAR_HOLLOW_SECTION, ProfileShape.RectangularHollow},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.CIRCULAR_HOLLOW_SECTION, ProfileShape.CircularHollow},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.RECTANGLE, ProfileShape.Rectangular},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.T_SECTION, ProfileShape.Tee},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.Z_SECTION, ProfileShape.Zee},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.EQUAL_L_SECTION, ProfileShape.Angle},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.UNEQUAL_L_SECTION, ProfileShape.Angle},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.U_SECTION, ProfileShape.Channel},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.TAPERED_U_SECTION, ProfileShape.Channel},
                {AnalysisSubSection.AnalysisSubSectionTypeEnum.INVERTED_T_SECTION, ProfileShape.Tee}
            };

        /// <summary>
        /// Only the two L subtypes are mapped, so the subtype fallback in the cross-section
        /// overload can produce Angle and nothing else besides None.
        /// </summary>
        private static readonly Dictionary<AnalysisSubSection.AnalysisSubSectionSubTypeEnum, ProfileShape> ProfileSubTypeToShapeMapTable =
            new Dictionary<AnalysisSubSection.AnalysisSubSectionSubTypeEnum, ProfileShape>
            {
                {AnalysisSubSection.AnalysisSubSectionSubTypeEnum.L_EQUAL_LEGS, ProfileShape.Angle},
                {AnalysisSubSection.AnalysisSubSectionSubTypeEnum.L_UNEQUAL_LEGS, ProfileShape.Angle}
            };

        /// <summary>
        /// PROFILE_UNKNOWN maps explicitly to None. The PROFILE_EB, EC, ED, EE, EF, EZ and EW
        /// types, polygon plates and user-parametric items map to NotPredefinedProfile, and only
        /// PROFILE_USER_DEFINED maps to UserDefined. Callers can therefore tell an unknown item
        /// apart from one that is not a predefined shape.
        /// </summary>
        private static readonly Dictionary<ProfileItem.ProfileItemTypeEnum, ProfileShape> TeklaProfileItemToProfileShape =
            new Dictionary<ProfileItem.ProfileItemTypeEnum, ProfileShape>
            {
                { ProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN, ProfileShape.None},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_I, ProfileShape.IBeam},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_L, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_Z, ProfileShape.Zee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_U, ProfileShape.Channel},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_PL, ProfileShape.Rectangular},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_D, ProfileShape.Circular},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_PD, ProfileShape.CircularHollow},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_P, ProfileShape.RectangularHollow},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_C, ProfileShape.Cee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_T, ProfileShape.Tee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_HK, ProfileShape.WeldedBox},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_HQ, ProfileShape.WeldedBoxAsymmetric},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_ZZ, ProfileShape.Zee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_CC, ProfileShape.Cee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_CW, ProfileShape.Cee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_CU, ProfileShape.Cee},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EB, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_BF, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_SPD, ProfileShape.Circular},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EC, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_ED, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EE, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EF, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EZ, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_EW, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_POLYGON_PLATE, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_ROD, ProfileShape.Circular},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_LE, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_LU, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_LB, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_LL, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_LX, ProfileShape.Angle},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_USER_PARAMETRIC, ProfileShape.NotPredefinedProfile},
                { ProfileItem.ProfileItemTypeEnum.PROFILE_USER_DEFINED, ProfileShape.UserDefined},
            };

        /// <summary>
        ///     Finds the shape based on the provided type.
        /// </summary>
        /// <param name="subSectionType">Type of the sub.</param>
        /// <returns></returns>
        public static ProfileShape FindProfileShape(this AnalysisSubSection.AnalysisSubSectionTypeEnum subSectionType)
        {
            // ContainsKey guards the indexer, so an unmapped type returns None instead of throwing
            // KeyNotFoundException; for example, U_SECTION gives Channel.
            return ProfileTypeToShapeMapTable.ContainsKey(subSectionType) ? ProfileTypeToShapeMapTable[subSectionType] : ProfileShape.None;
        }

        /// <summary>
        ///     Finds the shape based on the provided subtype.
        /// </summary>
        /// <param name="subSectionSubType">Type of the sub.</param>
        /// <returns></returns>
        public static ProfileShape FindProfileShape(this AnalysisSubSection.AnalysisSubSectionSubTypeEnum subSectionSubType)
        {
            // This is the same guarded lookup on the subtype table; any subtype other than
            // L_EQUAL_LEGS or L_UNEQUAL_LEGS returns None.
            return ProfileSubTypeToShapeMapTable.ContainsKey(subSectionSubType) ? ProfileSubTypeToShapeMapTable[subSectionSubType] : ProfileShape.None;
        }

        /// <summary>
        ///     Finds the shape based on Analysis cross-section properties.
        /// </summary>
        /// <param name="analysisCrossSection">The analysis cross-section.</param>
        /// <param name="profileString">The profile string.</param>
        /// <param name="material">The material.</param>
        /// <returns></returns>
        public static ProfileShape FindProfileShape(this AnalysisCrossSection analysisCrossSection, string profileString, Material material)
        {
            // Only the first sub-section is inspected; an empty collection gives null, and the
            // method falls through to None.
            var analysisSubSection = analysisCrossSection.AnalysisSubSections.FirstOrDefault();

            // If there is a cross section.
            if (analysisSubSection != null)
            {
                // If there is a type.
                var profileShape = analysisSubSection.Type.FindProfileShape();
                // None from the type table means the type is unmapped, so it is treated as a miss
                // and the subtype is tried next; a mapped type always wins over the subtype.
                if (profileShape != ProfileShape.None)
                {
                    return profileShape;
                }

                // This is reached only when the type is unmapped; for example, an unlisted type
                // with subtype L_EQUAL_LEGS still yields Angle.
                profileShape = analysisSubSection.SubType.FindProfileShape();
                if (profileShape != ProfileShape.None)
                {
                    return profileShape;
                }
            }

            // This is reached when there is no sub-section or when neither the type nor the
            // subtype is mapped.
            return ProfileShape.None;
        }

        /// <summary>
        ///     Gets the profile shape.
        /// </summary>
        /// <param name="profileItemType">Type of the profile item.</param>
        /// <returns></returns>
        public static ProfileShape GetProfileShape(this ProfileItem.ProfileItemTypeEnum profileItemType)
        {
            // This is a guarded lookup in the catalog item table. An unmapped value returns None,
            // the same result that PROFILE_UNKNOWN maps to, whereas the name-based method returns
            // NotPredefinedProfile on a miss.
            return TeklaProfileItemToProfileShape.ContainsKey(profileItemType) ? TeklaProfileItemToProfileShape[profileItemType] : ProfileShape.None;
        }

        /// <summary>
        ///     Gets the profile shape from the Tekla fem profile name.
        /// </summary>
        /// <param name="profileName">Name of the profile.</param>
        /// <returns></returns>
        public static ProfileShape GetProfileShapeFromTeklaProfileName(string profileName)
        {
            ProfileItem.ProfileItemTypeEnum profileItemType;
            // Parsing ignores case and matches enum member names, so "profile_i" becomes PROFILE_I
            // and then IBeam. Enum.TryParse also accepts numeric strings, which can yield a value
            // that has no table entry.
            if (System.Enum.TryParse(profileName, true, out profileItemType) == false)
            {
                return ProfileShape.NotPredefinedProfile; //Custom Defined Profile
            }

            // A parsed value missing from the table also gives NotPredefinedProfile, so this
            // method returns None only for PROFILE_UNKNOWN.
            return TeklaProfileItemToProfileShape.ContainsKey(profileItemType) ? TeklaProfileItemToProfileShape[profileItemType] : ProfileShape.NotPredefinedProfile;
        }
    }
}
