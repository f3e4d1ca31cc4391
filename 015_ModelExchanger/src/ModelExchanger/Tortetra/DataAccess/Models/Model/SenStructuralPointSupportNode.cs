/*
 * Models a point support attached to a structural node. Each of the six degrees of freedom
 * (translation along and rotation about X, Y and Z) is described by a constraint type plus a
 * stiffness value. Every axis follows the same pair pattern, and each property carries its own Sen
 * property identifier.
 */
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Also declared to resemble the analysis model's StructuralPointSupport, alongside its
    /// dependency list.
    /// </summary>
    [SenClass("1CBCA4DE-355B-40F7-A91D-8EFD26A6404D")]
    [DependsOn(typeof(SenStructuralPointConnection), typeof(SenStructuralCurveMember), typeof(SenStructuralSurfaceMember), typeof(SenStructuralSurfaceMemberOpening), typeof(SenStructuralSurfaceMemberRegion), typeof(SenStructuralPointConnectionAsInternalNode))]
    [Resembles(typeof(AnalysisDataModel.StructuralElements.StructuralPointSupport))]
    public class SenStructuralPointSupportNode : SenBaseElement, IHasSenRotation, IHasSenTranslation, IHasGeomReferenceOnStructuralPointConnection
    {
        /// <summary>
        /// The node this support sits on; it is nullable, so code reading it must handle a missing
        /// node.
        /// </summary>
        [SenGeomReference]
        public SenStructuralPointConnection? StructuralReference { get; set; }


        #region ITranslation

        [SenProperty("49F8018F-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationXType { get; set; }

        /// <summary>
        /// A plain double with no unit conversion, unlike the meter-based coordinates of the node.
        /// Nothing here checks it against TranslationXType, so both values are stored as given.
        /// </summary>
        [SenProperty("49F80190-A4E5-11d4-A43A-000000000000")]
        public double TranslationXStiffness { get; set; }


        #region Y translation

        [SenProperty("49F80192-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationYType { get; set; }

        [SenProperty("49F80193-A4E5-11d4-A43A-000000000000")]
        public double TranslationYStiffness { get; set; }

        #endregion

        #region Z translation

        [SenProperty("49F80195-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationZType { get; set; }

        [SenProperty("49F80196-A4E5-11d4-A43A-000000000000")]
        public double TranslationZStiffness { get; set; }
        #endregion

        #endregion

        #region IRotation

        #region X Rotation

        /// <summary>
        /// Rotations repeat the translation layout: a ConstraintType and an independent stiffness
        /// for each axis.
        /// </summary>
        [SenProperty("49F80198-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationXType { get; set; }

        [SenProperty("49F80199-A4E5-11d4-A43A-000000000000")]
        public double RotationXStiffness { get; set; }
        #endregion

        #region Y Rotation

        [SenProperty("49F8019B-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationYType { get; set; }

        [SenProperty("49F8019C-A4E5-11d4-A43A-000000000000")]
        public double RotationYStiffness { get; set; }
        #endregion

        #region Z Rotation

        [SenProperty("49F8019E-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationZType { get; set; }

        [SenProperty("49F8019F-A4E5-11d4-A43A-000000000000")]
        public double RotationZStiffness { get; set; }
        #endregion

        #endregion

    }
}
