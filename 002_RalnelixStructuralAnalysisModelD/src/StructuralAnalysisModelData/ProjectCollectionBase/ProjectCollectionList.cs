/*
 * Typed project collections, each a ProjectCollectionBase subclass whose Add takes one element
 * type and passes it to the inherited Add, so callers are steered to that type at compile time.
 * Member2dLineHinges also offers a factory Add that builds a hinge from an id, a member and six
 * support constraints. It stores the hinge through the typed Add and returns it.
 */
using Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectCollectionBase
{
    public class Layers : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        /// <summary>
        /// Adds a layer to the collection.
        /// </summary>
        /// <param name="layer">The Layer.</param>
        public void Add(Layer layer)
        {
            base.Add(layer);
        }
    }

    public class LongReinfTemplates : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(LongReinfTemplate template)
        {
            base.Add(template);
        }
    }

    public class Member2dLineHinges : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(Member2dLineHinge fb)
        {
            base.Add(fb);
        }

        /// <summary>
        /// The six constraints are copied onto Ux, Uy, Uz, FiX, FiY and FiZ in argument order. Each
        /// is a SupportCoordinateType such as Free (0), Rigid (1) or Flexible (2).
        /// </summary>
        public Member2dLineHinge Add(int id, Member2d member, Enums.HingePosition position,
            Enums.SupportCoordinateType ux, Enums.SupportCoordinateType uy, Enums.SupportCoordinateType uz,
            Enums.SupportCoordinateType fix, Enums.SupportCoordinateType fiy, Enums.SupportCoordinateType fiz)
        {
            // The id goes straight to the hinge's constructor; this method makes no check for an
            // id that is already in the collection.
            Member2dLineHinge newBearing = new Member2dLineHinge(id);
            newBearing.Member = member;

            newBearing.Ux = ux;
            newBearing.Uy = uy;
            newBearing.Uz = uz;
            newBearing.FiX = fix;
            newBearing.FiY = fiy;
            newBearing.FiZ = fiz;

            // The call resolves to the Add(Member2dLineHinge) overload, which forwards to the base
            // collection. The same object is then returned, so the caller can keep changing it
            // after it is stored.
            this.Add(newBearing);
            return newBearing;
        }
    }

    public class ProfiledSheetings : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(ProfiledSheeting ps)
        {
            base.Add(ps);
        }
    }

    /// <summary>
    /// Class that defines a collection of all the 2d reinforcements in the project
    /// </summary>
    public class Reinforcements2D : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(Reinforcement2D ref2D)
        {
            base.Add(ref2D);
        }
    }

    public class ReinforcementTemplates : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(ReinforcementTemplate template)
        {
            base.Add(template);
        }
    }

    public class RigidArms : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(RigidArm fb)
        {
            base.Add(fb);
        }
    }

    public class SteelReinforcementMeshes : Ralnelix.Structural.Analysis.ModelData.ProjectCollectionBase
    {
        public void Add(SteelReinforcementMesh mesh)
        {
            base.Add(mesh);
        }
    }

}
