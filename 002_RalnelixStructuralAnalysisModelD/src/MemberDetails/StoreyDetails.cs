/*
 * Serializable details that link an element to a Storey, with a level name and a
 * TortetraStoreyName string. Values are set through the properties after the parameterless
 * constructor.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData;

namespace Ralnelix.Structural.Analysis.ModelData.MemberDetails
{
    [Serializable]
    public class StoreyDetails : ElementDetails
    {
        public Storey Storey { get; set; }

        public string LevelName { get; set; }
        public string TortetraStoreyName { get; set; }


        /// <summary>
        /// Constructor Method
        /// </summary>
        public StoreyDetails() { }
    }

}
