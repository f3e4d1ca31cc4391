/*
 * Converts between the analysis API's support and member-connectivity codes and the model's
 * SupportCoordinateType, and builds the six-slot arrays and connectivity objects the API uses. Two
 * lookup tables drive both directions. Forward lookups index a table by key, while reverse lookups
 * scan it for the first entry with a matching value. The array builders apply a reverse lookup to
 * each of a hinge's or support's six components, in the same order that the spring-value builders
 * read stiffnesses. The part-end helpers replace a part end's connectivity and report the change
 * through a ref flag.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Tekla.Structures.Analysis;

namespace Ralnelix.Tek.Core.Converters
{
    public static class SupportTypeConverter
    {
        /// <summary>
        /// Maps each listed support code to a model coordinate type. Each value appears once, so
        /// GetSupportEnum can turn these three values back into a single code each.
        /// </summary>
        private static readonly Dictionary<AnalysisSupport.SupportEnum, SupportCoordinateType> SupportTypeTable = new Dictionary<AnalysisSupport.SupportEnum, SupportCoordinateType>
        {
            { AnalysisSupport.SupportEnum.SUPPORT_FIXED,        SupportCoordinateType.SlidingCoordinate },
            { AnalysisSupport.SupportEnum.SUPPORT_FREE,         SupportCoordinateType.Free },
            { AnalysisSupport.SupportEnum.SUPPORT_RIGID,        SupportCoordinateType.RigidCoordinate }

        };

        /// <summary>
        /// MEMBER_RIGID and MEMBER_BY_SPRING both map to RigidCoordinate. Converting
        /// RigidCoordinate back through GetConnectivityEnum therefore yields only one of them:
        /// whichever entry the dictionary enumerates first.
        /// </summary>
        private static readonly Dictionary<AnalysisConnectivity.ConnectivityEnum, SupportCoordinateType> ConnectivityTypeTable = new Dictionary<AnalysisConnectivity.ConnectivityEnum, SupportCoordinateType>
        {
            { AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,       SupportCoordinateType.SlidingCoordinate },
            { AnalysisConnectivity.ConnectivityEnum.MEMBER_FREE,        SupportCoordinateType.Free },
            { AnalysisConnectivity.ConnectivityEnum.MEMBER_RIGID,       SupportCoordinateType.RigidCoordinate },
            { AnalysisConnectivity.ConnectivityEnum.MEMBER_BY_SPRING,   SupportCoordinateType.RigidCoordinate }

        };

        /// <summary>
        /// Returns the mapped type for the three listed codes, and the sentinel below for any other
        /// code instead of throwing KeyNotFoundException.
        /// </summary>
        public static SupportCoordinateType GetSupportCoordinateType(this AnalysisSupport.SupportEnum support)
        {
            if(!SupportTypeTable.ContainsKey(support))
            {
                // This is -1 cast to the enum, so callers must test for it.
                return (SupportCoordinateType)(-1);
            }

            return SupportTypeTable[support];
        }

        public static AnalysisSupport.SupportEnum GetSupportEnum(this SupportCoordinateType support)
        {
            // Does a linear scan for the first entry whose value matches. With no match,
            // FirstOrDefault returns a default pair, so a coordinate type outside the table's
            // three values comes back as the enum's zero value rather than as an error.
            return SupportTypeTable.FirstOrDefault(x => x.Value.Equals(support)).Key;
        }

        /// <summary>
        /// This is the same guarded lookup as GetSupportCoordinateType, but over the connectivity
        /// table.
        /// </summary>
        public static SupportCoordinateType GetConnectivityStatus(this AnalysisConnectivity.ConnectivityEnum connectivity)
        {
            if (!ConnectivityTypeTable.ContainsKey(connectivity))
            {
                return (SupportCoordinateType)(-1);
            }

            return ConnectivityTypeTable[connectivity];
        }

        public static AnalysisConnectivity.ConnectivityEnum GetConnectivityEnum(this SupportCoordinateType connectivity)
        {
            // Two keys match RigidCoordinate, and values absent from the table fall back to the
            // enum's zero value, as in GetSupportEnum.
            return ConnectivityTypeTable.FirstOrDefault(x => x.Value.Equals(connectivity)).Key;
        }

        /// <summary>
        /// Builds a fresh connectivity with the first three components fixed and the last three
        /// free. The spring array is six zeros, one per component.
        /// </summary>
        public static AnalysisConnectivity GetFreeConditions()
        {
            return new AnalysisConnectivity
            {
                Connectivity = new[]
                    {
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FREE,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FREE,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FREE
                    },
                Spring = new double[6]
            };
        }

        /// <summary>
        /// Sets all six components fixed with zero springs. Each call returns a new object, so
        /// callers can change it without affecting others.
        /// </summary>
        public static AnalysisConnectivity GetRigidConditions()
        {
            return new AnalysisConnectivity
            {
                Connectivity = new[]
                    {
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED
                    },
                Spring = new double[6]
            };
        }

        /// <summary>
        /// Replaces the connectivity only when at least one component is not MEMBER_FIXED, so
        /// updated becomes true only then. The flag is never reset to false, which lets one flag
        /// collect changes across several part ends. Both Connectivity and its array must be
        /// non-null, or this check throws.
        /// </summary>
        public static void SetRegidConditionForPartEnd(this AnalysisPartEnd partEnd, ref bool updated)
        {
            if (partEnd.Connectivity.Connectivity.Any(x => x != AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED))
            {
                partEnd.SetDefaultRigidConditionForPartEnd(ref updated);
            }
        }

        /// <summary>
        /// Assigns a new all-fixed connectivity with zero springs and sets updated on every call,
        /// whatever the part end held before.
        /// </summary>
        public static void SetDefaultRigidConditionForPartEnd(this AnalysisPartEnd partEnd, ref bool updated)
        {
            partEnd.Connectivity = new AnalysisConnectivity
            {
                Connectivity = new[]
                    {
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED,
                        AnalysisConnectivity.ConnectivityEnum.MEMBER_FIXED
                    },
                Spring = new double[6]
            };

            updated = true;
        }

        /// <summary>
        /// Converts each of the hinge's six coordinate types to a connectivity code by reverse
        /// lookup, in the order Ux, Uy, Uz, FiX, FiY, FiZ. GetHingeSpringValues uses the same
        /// order, so index i of both arrays describes the same component.
        /// </summary>
        public static AnalysisConnectivity.ConnectivityEnum[] GetConnectivityArray(this Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge memberHinge)
        {
            return new[]
                {
                    memberHinge.Ux.GetConnectivityEnum(),
                    memberHinge.Uy.GetConnectivityEnum(),
                    memberHinge.Uz.GetConnectivityEnum(),
                    memberHinge.FiX.GetConnectivityEnum(),
                    memberHinge.FiY.GetConnectivityEnum(),
                    memberHinge.FiZ.GetConnectivityEnum()
                };
        }

        /// <summary>
        /// This is the same six-component conversion, for a MemberHinge.
        /// </summary>
        public static AnalysisConnectivity.ConnectivityEnum[] GetConnectivityArray(this MemberHinge memberHinge)
        {
            return new[]
                {
                    memberHinge.Ux.GetConnectivityEnum(),
                    memberHinge.Uy.GetConnectivityEnum(),
                    memberHinge.Uz.GetConnectivityEnum(),
                    memberHinge.FiX.GetConnectivityEnum(),
                    memberHinge.FiY.GetConnectivityEnum(),
                    memberHinge.FiZ.GetConnectivityEnum()
                };
        }

        /// <summary>
        /// Returns the stiffnesses in the same component order as GetConnectivityArray.
        /// </summary>
        public static double[] GetHingeSpringValues(this Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase.Member2dLineHinge lineHinge)
        {
            return new[]
                {
                    lineHinge.StiffnessUx,
                    lineHinge.StiffnessUy,
                    lineHinge.StiffnessUz,
                    lineHinge.StiffnessFiX,
                    lineHinge.StiffnessFiY,
                    lineHinge.StiffnessFiZ
                };
        }

        public static double[] GetHingeSpringValues(this MemberHinge lineHinge)
        {
            return new[]
                {
                    lineHinge.StiffnessUx,
                    lineHinge.StiffnessUy,
                    lineHinge.StiffnessUz,
                    lineHinge.StiffnessFiX,
                    lineHinge.StiffnessFiY,
                    lineHinge.StiffnessFiZ
                };
        }

        /// <summary>
        /// Returns the support stiffnesses in the order X, Y, Z, RX, RY, RZ. This matches
        /// GetSupportsArray and the Support overload of GetConnectivityArray.
        /// </summary>
        public static double[] GetSupportSpringValues(this Support nodalSupport)
        {
            return new[]
                {
                    nodalSupport.StiffnessX,
                    nodalSupport.StiffnessY,
                    nodalSupport.StiffnessZ,
                    nodalSupport.StiffnessRX,
                    nodalSupport.StiffnessRY,
                    nodalSupport.StiffnessRZ
                };
        }

        /// <summary>
        /// Uses the support table's reverse lookup, so each component becomes SUPPORT_FIXED,
        /// SUPPORT_FREE or SUPPORT_RIGID. An unmapped type becomes the enum's zero value.
        /// </summary>
        public static AnalysisSupport.SupportEnum[] GetSupportsArray(this Support nodalSupport)
        {
            return new[]
                {
                    nodalSupport.X.GetSupportEnum(),
                    nodalSupport.Y.GetSupportEnum(),
                    nodalSupport.Z.GetSupportEnum(),
                    nodalSupport.RX.GetSupportEnum(),
                    nodalSupport.RY.GetSupportEnum(),
                    nodalSupport.RZ.GetSupportEnum()
                };
        }

        /// <summary>
        /// Maps the same support components through the connectivity table instead, so a
        /// RigidCoordinate component becomes only one of MEMBER_RIGID or MEMBER_BY_SPRING.
        /// </summary>
        public static AnalysisConnectivity.ConnectivityEnum[] GetConnectivityArray(this Support nodalSupport)
        {
            return new[]
                {
                    nodalSupport.X.GetConnectivityEnum(),
                    nodalSupport.Y.GetConnectivityEnum(),
                    nodalSupport.Z.GetConnectivityEnum(),
                    nodalSupport.RX.GetConnectivityEnum(),
                    nodalSupport.RY.GetConnectivityEnum(),
                    nodalSupport.RZ.GetConnectivityEnum()
                };
        }
    }
}
