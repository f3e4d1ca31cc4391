/*
 * Maps SenRelConnectsStructuralMember to its SENO class id; the base constructor already registers
 * Name with its property id, and this constructor adds the member link, the per-axis translation
 * and rotation settings, and ParentId to the same ConfiguredProperties list.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Implementation.Configurations;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements {

  /// <summary>
  /// Configuration for object <see cref="SenRelConnectsStructuralMember"></see>.
  /// </summary>
  /// <seealso cref="SenObjectCommonConfiguration{SenRelConnectsStructuralMember}" />
  public sealed class SenRelConnectsStructuralMemberConfiguration : SenObjectCommonConfiguration<SenRelConnectsStructuralMember> {

    /// <summary>
    /// Initializes a new instance of the <see cref="SenRelConnectsStructuralMemberConfiguration"/> class.
    /// </summary>
    public SenRelConnectsStructuralMemberConfiguration() : base (new Guid("56DE8D92-C9D3-11D4-A46B-00C06C542707"))
    {
      // Registers SenStructuralCurveMember through the inherited DependsOn, since Member points at
      // such an object.
      DependsOn(typeof(SenStructuralCurveMember));

      // Member gets no SenPropertyId, so it stays null; it is only flagged as a geometry
      // reference.
      Property(instance => instance.Member).SetIsSenGeometryReference();
      Property(instance => instance.Position).HasSenPropertyId(new Guid("9F02C1E2-5BA6-4f86-BA1D-7DE57A5BA67E"));
      // Each axis has a Type and Stiffness pair with its own property id. Property hands back the
      // existing entry when ConfiguredProperties already holds an equal one, so repeating a line
      // chains onto that entry rather than adding a duplicate.
      Property(instance => instance.TranslationXType).HasSenPropertyId(new Guid("9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.TranslationXStiffness).HasSenPropertyId(new Guid("9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.TranslationYType).HasSenPropertyId(new Guid("9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.TranslationYStiffness).HasSenPropertyId(new Guid("9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.TranslationZType).HasSenPropertyId(new Guid("9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.TranslationZStiffness).HasSenPropertyId(new Guid("9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationXType).HasSenPropertyId(new Guid("9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationXStiffness).HasSenPropertyId(new Guid("9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationYType).HasSenPropertyId(new Guid("9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationYStiffness).HasSenPropertyId(new Guid("9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationZType).HasSenPropertyId(new Guid("9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E"));
      Property(instance => instance.RotationZStiffness).HasSenPropertyId(new Guid("9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E"));

      // ParentId stays configured but with ExportToSen false and no property id; IsWriteToTortetra
      // keeps its default of true.
      Property(instance => instance.ParentId).ShouldExportToSen(false);

    }
  }
}
