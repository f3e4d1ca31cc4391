/*
 * Turns the ConStages document into a list of construction stage objects. An empty list comes back
 * when no document is loaded.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdFiles.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdFiles.Impl
{
    internal class XEP_ConStagesEmdFile : XEP_BaseEmdFile, IXEP_ConStagesEmdFile
    {
        public XEP_ConStagesEmdFile() : base("ConStages") { }

        public List<IXEP_EmdConStagesData> GetConStages()
        {
            List<IXEP_EmdConStagesData> conStages = new List<IXEP_EmdConStagesData>();
            if (DocumentRoot == null)
                return conStages;

            var conElems = GetElements(DocumentRoot, "ConStages");

            // Each ConStages element under the root becomes one factory-made object: its structure
            // is checked against the name ConStages.emd, then it is filled from the element.
            foreach (var act in conElems)
            {
                IXEP_EmdConStagesData conStage = XEP_EmdFactory.CreateEmdConStagesData();
                // The returned checker is not examined, so the fill below runs whatever the check
                // finds.
                conStage.CheckElemStructure(act, "ConStages.emd");
                conStage.CreateFromEmdElement(act);
                conStages.Add(conStage);
            }

            return conStages;
        }
    }
}
