using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using CSInfrastructure.Attributes;
namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  /// <summary>
  /// Cross-link between two curve members, a master and a slave; the six stiffness types default to
  /// rigid until set.
  /// </summary>
  [SenClass("0CE7AF12-7A9D-4DEC-B8D9-C81562C2DF9F")]
  [DependsOn(typeof(SenStructuralCurveMember))]
  public class SenRelConnectsRigidCross : SenBaseElement
  {
    /// <summary>
    /// Gets or sets the member1 d master.
    /// </summary>
    /// <value>
    /// The member1 d master.
    /// </value>

    public SenStructuralCurveMember Member1DMaster { get; set; }

    /// <summary>
    /// Gets or sets the member1 d slave.
    /// </summary>
    /// <value>
    /// The member1 d slave.
    /// </value>
    public SenStructuralCurveMember Member1DSlave { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>
    /// The type.
    /// </value>
    [SenProperty("0BFB273B-7466-47f9-9B3D-4E7864EF4814")]
    public CrossLinkType Type { get; set; }

    /// <summary>
    /// Gets or sets the type of the hinge.
    /// </summary>
    /// <value>
    /// The type of the hinge.
    /// </value>
    [SenProperty("84D2B6F8-1A88-44b5-B829-3A61DC49435C", false)]
    public CrossLinkLibType HingeType { get; set; }

    /// <summary>
    /// Gets or sets the translation x.
    /// </summary>
    /// <value>
    /// The translation x.
    /// </value>
    [SenProperty("A0C2EE3D-ECC5-4e17-85D5-3184F436FE78", SenPropertyPriority.Low)]
    public double TranslationX { get; set; }

    /// <summary>
    /// Gets or sets the translation y.
    /// </summary>
    /// <value>
    /// The translation y.
    /// </value>
    [SenProperty("96A35A65-C02A-4058-9E4F-87C16D638414", SenPropertyPriority.Low)]
    public double TranslationY { get; set; }

    /// <summary>
    /// Gets or sets the translation z.
    /// </summary>
    /// <value>
    /// The translation z.
    /// </value>
    [SenProperty("6E3ABC10-4321-4925-B48E-A49A59D78B03", SenPropertyPriority.Low)]
    public double TranslationZ { get; set; }

    /// <summary>
    /// Gets or sets the angle x.
    /// </summary>
    /// <value>
    /// The angle x.
    /// </value>
    [SenProperty("C0EB11B7-1695-46fd-A208-632FB2955FB0", SenPropertyPriority.Low)]
    public double RotationX { get; set; }

    /// <summary>
    /// Gets or sets the angle y.
    /// </summary>
    /// <value>
    /// The angle y.
    /// </value>
    [SenProperty("C30E3EDE-6238-4ef9-91FE-D3ADE65F5D44", SenPropertyPriority.Low)]
    public double RotationY { get; set; }

    /// <summary>
    /// Gets or sets the angle z.
    /// </summary>
    /// <value>
    /// The angle z.
    /// </value>
    [SenProperty("0EC592E5-F556-41eb-886D-8DCE3FA260D7", SenPropertyPriority.Low)]
    public double RotationZ { get; set; }


    /// <summary>
    /// Gets or sets the parent identifier.
    /// </summary>
    /// <value>
    /// The parent identifier.
    /// </value>
    public Guid? ParentId { get; set; }

    /// <summary>
    /// Gets or sets the type of the translation x.
    /// </summary>
    /// <value>
    /// The type of the translation x.
    /// </value>
    [SenProperty("641705AC-053D-47f7-ABEE-B64D81D76994", SenPropertyPriority.Low)]
    public CrossLinkStiffType TranslationTypeX { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Gets or sets the type of the translation y.
    /// </summary>
    /// <value>
    /// The type of the translation y.
    /// </value>
    [SenProperty("F4F9CA00-B203-45b0-9309-54383DCA4117", SenPropertyPriority.Low)]
    public CrossLinkStiffType TranslationTypeY { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Gets or sets the type of the translation z.
    /// </summary>
    /// <value>
    /// The type of the translation z.
    /// </value>
    [SenProperty("1D4FBD5C-8DF0-467c-AF4A-9F5536C20E9A", SenPropertyPriority.Low)]
    public CrossLinkStiffType TranslationTypeZ { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Gets or sets the type of the angle x.
    /// </summary>
    /// <value>
    /// The type of the angle x.
    /// </value>
    [SenProperty("A603E7B6-2897-4ce1-88A6-8AFA3C4ACD79", SenPropertyPriority.Low)]
    public CrossLinkStiffType RotationTypeX { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Gets or sets the type of the angle y.
    /// </summary>
    /// <value>
    /// The type of the angle y.
    /// </value>
    [SenProperty("690BC077-C6F5-4f0b-8B9C-6081EF8C5165", SenPropertyPriority.Low)]
    public CrossLinkStiffType RotationTypeY { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Gets or sets the type of the angle z.
    /// </summary>
    /// <value>
    /// The type of the angle z.
    /// </value>
    [SenProperty("55A5C062-DD5A-4144-BAE3-91920B8E36FB", SenPropertyPriority.Low)]
    public CrossLinkStiffType RotationTypeZ { get; set; } = CrossLinkStiffType.eCrossLinkRigid;

    /// <summary>
    /// Determines whether is valid for export to sen.
    /// </summary>
    /// <returns>True if crosslink is valid to sen export.</returns>
    public bool IsValidForExportToSen()
    {
      // Any nonlinear stiffness on one of the six components, or a library hinge, makes the
      // cross-link unfit for a faithful export; flexible, free and rigid components all pass.
      if (TranslationTypeX == CrossLinkStiffType.eCrossLinkNonLinear ||
        TranslationTypeY == CrossLinkStiffType.eCrossLinkNonLinear ||
        TranslationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear ||
        RotationTypeX == CrossLinkStiffType.eCrossLinkNonLinear ||
        RotationTypeY == CrossLinkStiffType.eCrossLinkNonLinear ||
        RotationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear ||
        HingeType == CrossLinkLibType.eCrossLinkFiLibrary
        )
      {
        // A false result does not block export: MessageForExportToSen still builds notes, and the
        // element goes out with the unsupported settings replaced.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Messages for export to sen for crosslink that are not supported in sen.
    /// </summary>
    /// <returns>Message for crosslink.</returns>
    public string MessageForExportToSen()
    {
      // Starts empty so a fully supported cross-link yields an empty string rather than null.
      var message = string.Empty;
      if (!IsValidForExportToSen())
      {
        // The header line is added only when at least one unsupported setting exists, so it always
        // comes before the per-setting notes.
        message += "SenRelConnectsRigidCross(Cross-link) " + Name + " is exported with following notes: " + Environment.NewLine;
      }

      // Each check below adds its own line, so several unsupported components produce several
      // notes in this fixed order.
      if (HingeType == CrossLinkLibType.eCrossLinkFiLibrary) { message += "Library couplers are not supported in SAF. Cross-link was exported as fixed" + Environment.NewLine; }
      // TranslationTypeX is reported as u of member 1, Y as u of member 2 and Z as u of the
      // cross-link; rotations follow the same pattern with fi.
      if (TranslationTypeX == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. u member 1 exported as Rigid." + Environment.NewLine; }
      if (TranslationTypeY == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. u member 2 exported as Rigid." + Environment.NewLine; }
      if (TranslationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. u member cross-link exported as Rigid." + Environment.NewLine; }
      if (RotationTypeX == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. fi member 1 exported as Rigid." + Environment.NewLine; }
      if (RotationTypeY == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. fi member 2 exported as Rigid." + Environment.NewLine; }
      if (RotationTypeZ == CrossLinkStiffType.eCrossLinkNonLinear) { message += "Nonlinear functions are not supported in SAF. fi member cross-link exported as Rigid." + Environment.NewLine; }

      // Each note ends with Environment.NewLine, so a non-empty message always ends with a line
      // break.
      return message;
    }
  }
}
