using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
  // schema name: E325214E-FC67-4ADE-8ECF-BCF91015B293
  /// <summary>
  /// Class SenStructuralLineConnectionBase.
  /// </summary>
  public abstract class SenStructuralLineConnectionBase : SenBaseElement
  {
    // schema name: 6BC51099-078A-4444-A85E-15404F5B4508
    /// <summary>
    /// Gets or sets the coordinate system.
    /// </summary>
    /// <value>The coordinate system.</value>
    [SenProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
    public CoordinateSystem CoordinateSystem { get; set; }
    /// <summary>
    /// Gets or sets the coordinate definition.
    /// </summary>
    /// <value>The coordinate definition.</value>
    // schema name: EA65D438-CF18-4EE5-A22A-807808252425
    [SenProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
    public CoordinateDefinition CoordinateDefinition { get; set; }

    /// <summary>
    /// Gets or sets the origin.
    /// </summary>
    /// <value>The origin.</value>
    // schema name: 1C506163-09E2-4449-A81F-6F59AFD145ED
    [SenProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
    public Origin Origin { get; set; }
    /// <summary>
    /// Gets or sets the start point.
    /// </summary>
    /// <value>The start point.</value>
    [SenProperty("EDA4B5AE-8A80-11d4-A414-000000000000", SenPropertyPriority.Low)]
    public double StartPoint { get; set; }
    /// <summary>
    /// Gets or sets the end point.
    /// </summary>
    /// <value>The end point.</value>
    [SenProperty("F68C16F0-8E6D-11d4-A419-000000000000", SenPropertyPriority.Low)]
    public double EndPoint { get; set; }


    /// <summary>
    /// Gets or sets the type of the translation x.
    /// </summary>
    /// <value>The type of the translation x.</value>
    // schema name: 2C5FB891-EF71-4941-8724-5B678A0F21AD
    [SenProperty("49F8018F-A4E5-11d4-A43A-000000000000")]
    public ConstraintType TranslationXType { get; set; }
    /// <summary>
    /// Gets or sets the translation x stiffness.
    /// </summary>
    /// <value>The translation x stiffness.</value>
    // schema name: BF6C692F-8679-4DD8-BC27-122C50BB26AF
    [SenProperty("49F80190-A4E5-11d4-A43A-000000000000")]
    public double TranslationXStiffness { get; set; }
    /// <summary>
    /// Gets or sets the type of the translation y.
    /// </summary>
    /// <value>The type of the translation y.</value>
    // schema name: 809747BF-FFC1-42EB-88C4-51B2CB319CAB
    [SenProperty("49F80192-A4E5-11d4-A43A-000000000000")]
    public ConstraintType TranslationYType { get; set; }

    /// <summary>
    /// Gets or sets the translation y stiffness.
    /// </summary>
    /// <value>The translation y stiffness.</value>
    // schema name: CF093B45-BB16-46F5-96D0-0B380940CFB9
    [SenProperty("49F80193-A4E5-11d4-A43A-000000000000")]
    public double TranslationYStiffness { get; set; }
    /// <summary>
    /// Gets or sets the type of the translation z.
    /// </summary>
    /// <value>The type of the translation z.</value>
    // schema name: A46F3276-F101-4791-9492-4EBD6380ED14
    [SenProperty("49F80195-A4E5-11d4-A43A-000000000000")]
    public ConstraintType TranslationZType { get; set; }

    /// <summary>
    /// Gets or sets the translation z stiffness.
    /// </summary>
    /// <value>The translation z stiffness.</value>
    // schema name: 21036124-13DE-4899-BEDB-08C0E7654C06
    [SenProperty("49F80196-A4E5-11d4-A43A-000000000000")]
    public double TranslationZStiffness { get; set; }
    /// <summary>
    /// Gets or sets the type of the rotation x.
    /// </summary>
    /// <value>The type of the rotation x.</value>
    // schema name: C5BCCAFF-5F56-490E-B8B0-46408792A2C9
    [SenProperty("49F80198-A4E5-11d4-A43A-000000000000")]
    public ConstraintType RotationXType { get; set; }
    /// <summary>
    /// Gets or sets the rotation x stiffness.
    /// </summary>
    /// <value>The rotation x stiffness.</value>
    // schema name: B5C4032D-B0EA-4A70-99BC-C7FD4FD26940
    [SenProperty("49F80199-A4E5-11d4-A43A-000000000000")]
    public double RotationXStiffness { get; set; }
    /// <summary>
    /// Gets or sets the type of the rotation y.
    /// </summary>
    /// <value>The type of the rotation y.</value>
    // schema name: E43F388E-E83B-45D4-A9DB-DA235298E7FD
    [SenProperty("49F8019B-A4E5-11d4-A43A-000000000000")]
    public ConstraintType RotationYType { get; set; }

    /// <summary>
    /// Gets or sets the rotation y stiffness.
    /// </summary>
    /// <value>The rotation y stiffness.</value>
    // schema name: 20F627F9-1F8F-45FA-8A5E-95648C6DE2E0
    [SenProperty("49F8019C-A4E5-11d4-A43A-000000000000")]
    public double RotationYStiffness { get; set; }
    /// <summary>
    /// Gets or sets the type of the rotation z.
    /// </summary>
    /// <value>The type of the rotation z.</value>
    // schema name: 8FDAE7C9-50C8-4FFC-A6A4-C269EC2F3CB3
    [SenProperty("49F8019E-A4E5-11d4-A43A-000000000000")]
    public ConstraintType RotationZType { get; set; }
    /// <summary>
    /// Gets or sets the rotation z stiffness.
    /// </summary>
    /// <value>The rotation z stiffness.</value>
    // schema name: 44D16637-CAE9-481B-B3C7-87098EA69281
    [SenProperty("49F8019F-A4E5-11d4-A43A-000000000000")]
    public double RotationZStiffness { get; set; }


  }
}
