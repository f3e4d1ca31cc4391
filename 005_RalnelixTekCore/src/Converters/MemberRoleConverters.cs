/*
 * Derives a model-data member role from a Tekla beam, a part-name string, or a beam or polybeam
 * type. Beams and columns map to Girder and Column, footings to Undefined and panels to Unknown.
 * Every unrecognised input defaults to Girder instead of failing.
 */
using Ralnelix.Structural.ModelData.Enums;
using Tekla.Structures.Model;

namespace Ralnelix.Tek.Core.Converters
{
    public static class MemberRoleConverters
    {
        /// <summary>
        /// The role depends only on the beam's Type, resolved through the overloads below.
        /// </summary>
        public static MemberRole GetMemberRole(this Beam beam)
        {
            return beam.Type.GetMemberRole();
        }

        public static MemberRole GetMemberRole(this string partName)
        {
            // The comparison is case-insensitive, so "column" and "Column" both give Column; a
            // null name throws NullReferenceException.
            switch (partName.ToUpperInvariant())
            {
                case "BEAM":
                    return MemberRole.Girder;

                case "COLUMN":
                    return MemberRole.Column;

                // Any other name, including an empty string, is treated as a girder.
                default:
                    return MemberRole.Girder;
            }
        }

        public static MemberRole GetMemberRole(this Beam.BeamTypeEnum beamType)
        {
            switch (beamType)
            {
                case Beam.BeamTypeEnum.BEAM:
                    return MemberRole.Girder;
                case Beam.BeamTypeEnum.COLUMN:
                    return MemberRole.Column;
                // Both footing kinds give Undefined, which is a different role from the Unknown
                // given to panels.
                case Beam.BeamTypeEnum.STRIP_FOOTING:
                case Beam.BeamTypeEnum.PAD_FOOTING:
                    return MemberRole.Undefined;
                case Beam.BeamTypeEnum.PANEL:
                    return MemberRole.Unknown;
                default:
                    return MemberRole.Girder;
            }
        }

        public static MemberRole GetMemberRole(this PolyBeam.PolyBeamTypeEnum beamType)
        {
            // Matches the beam-type mapping for the cases listed, and other values default to
            // Girder.
            switch (beamType)
            {
                case PolyBeam.PolyBeamTypeEnum.BEAM:
                    return MemberRole.Girder;

                case PolyBeam.PolyBeamTypeEnum.COLUMN:
                    return MemberRole.Column;

                case PolyBeam.PolyBeamTypeEnum.STRIP_FOOTING:
                    return MemberRole.Undefined;

                case PolyBeam.PolyBeamTypeEnum.PANEL:
                    return MemberRole.Unknown;

                default:
                    return MemberRole.Girder;
            }
        }
    }
}
