/*
 * Describes one hinge on a beam as a set of identifier-tagged attributes: the member it belongs
 * to, where on the member it sits, and, for each of six degrees of freedom, a constraint type
 * paired with a stiffness.
 */
using System;
using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// A hinge at the start, middle or end of a beam. The identifiers are those of its fluent
    /// configuration (SenRelConnectsStructuralMemberConfiguration).
    /// </summary>
    [SenClass("56DE8D92-C9D3-11D4-A46B-00C06C542707")]
    [DependsOn(typeof(SenStructuralCurveMember))]
    public class SenRelConnectsStructuralMember : SenBaseElement
    {
        /// <summary>
        /// Tagged as a geometry reference rather than a property, unlike every other mapped member
        /// here; the class-level DependsOn on the beam type goes with this link.
        /// </summary>
        [SenGeomReference]
        public SenStructuralCurveMember Member { get; set; }

        [SenProperty("9F02C1E2-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public Position Position { get; set; }

        /// <summary>
        /// From here on each degree of freedom is a pair, a ConstraintType and then a double
        /// stiffness, in the order translation X, Y, Z and rotation X, Y, Z; keep each type next to
        /// its stiffness when editing.
        /// </summary>
        [SenProperty("9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType TranslationXType { get; set; }

        [SenProperty("9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationXStiffness { get; set; }

        [SenProperty("9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType TranslationYType { get; set; }

        [SenProperty("9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationYStiffness { get; set; }

        [SenProperty("9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType TranslationZType { get; set; }

        [SenProperty("9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationZStiffness { get; set; }

        [SenProperty("9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType RotationXType { get; set; }

        [SenProperty("9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationXStiffness { get; set; }

        [SenProperty("9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType RotationYType { get; set; }

        [SenProperty("9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationYStiffness { get; set; }

        [SenProperty("9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public ConstraintType RotationZType { get; set; }

        [SenProperty("9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationZStiffness { get; set; }

        /// <summary>
        /// Not written to the file; kept in the unsupported-attributes side file.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
