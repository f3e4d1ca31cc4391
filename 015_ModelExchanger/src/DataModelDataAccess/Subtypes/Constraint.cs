namespace DataModelDataAccess.Subtypes {
/// <summary>
/// Pairs an integer constraint type with a stiffness value of any struct type.
/// </summary>
public class Constraint<TStiffness> where TStiffness : struct
{
    #region Properties

    /// <summary>
    /// gets or sets the type
    /// </summary>
    public int Type { get; set; }

    /// <summary>
    /// gets or sets the stiffness
    /// </summary>
    public TStiffness Stiffness { get; set; }

    #endregion Properties
}
}
