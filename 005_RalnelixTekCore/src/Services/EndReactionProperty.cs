/*
 * Lists end-reaction quantities (shear, moment, axial, torsion, axial compression), each with
 * variants ending 1 and 2.
 */
namespace Ralnelix.Tek.Core.Services
{
    public enum EndReactionProperty
    {
        Shear1,
        Shear2,
        ShearZ1,
        ShearZ2,
        Moment1,
        Moment2,
        MomentY1,
        MomentY2,
        Axial1,
        Axial2,
        Torsion1,
        Torsion2,
        AxialComp1,
        AxialComp2
    }
}
