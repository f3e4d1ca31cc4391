/*
 * A reinforcement template record with a unique id string, a description, a stirrup count, a bar
 * diameter and a number of cuts, kept in the ReinforcementTemplates collection.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System.Xml;
using Ralnelix.Structural.Analysis.ModelData.Helper;

namespace Ralnelix.Structural.Analysis.ModelData.StructuralAnalysisModelData.ProjectObjectBase
{
    public class ReinforcementTemplate : Ralnelix.Structural.Analysis.ModelData.ProjectObjectBase
    {
         public string UniqueId { get; set; }

         public string Description { get; set; }

        public int NoOfStirrups { get; set; }

        public double Diameter { get; set; }

        public int NoOfCuts { get; set; }
    }
}
