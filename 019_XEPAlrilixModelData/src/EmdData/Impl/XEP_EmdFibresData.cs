/*
 * Keeps an ordered list of fibre objects built from points and writes them out as one "Fibres"
 * element. CreateFrom replaces the whole list, creating one fibre through the factory for each
 * point. CreateEmdElement then emits one child element per fibre, in the same order as the input
 * points.
 */
using System.Collections.Generic;
using System.Windows;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{

    class XEP_EmdFibresData : IXEP_EmdFibresData
    {
        //******************************************************************************
        //* c-tor                                                                      *
        //******************************************************************************
        public XEP_EmdFibresData()
        {
            this.Fibres = new List<IXEP_EmdFibreData>();
        }
        /// <summary>
        /// The list is private, so it can only change through CreateFrom.
        /// </summary>
        private List<IXEP_EmdFibreData> Fibres { get; set; }


        //******************************************************************************
        //* CreateFrom                                                                 *
        //******************************************************************************
        public void CreateFrom(List<Point> fibres)
        {
            // Clearing first means repeated calls replace the fibres instead of adding to them; an
            // empty point list gives a "Fibres" element with no children.
            this.Fibres.Clear();
            //
            foreach (Point p in fibres)
            {
                IXEP_EmdFibreData fibre = XEP_EmdFactory.CreateEmdFibreData();
                fibre.CreateFrom(p);
                this.Fibres.Add(fibre);
            }
        }


        public General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            General.Interface.IXEP_EmdElement emdElement = XEP_EmdFactory.CreateEmdElement();
            emdElement.Name = "Fibres";

            //
            foreach (IXEP_EmdFibreData f in this.Fibres)
            {
                // Each fibre builds its own "Fibre" element, so the child order here matches the
                // order of points passed to CreateFrom.
                emdElement.Elements.Add(f.CreateEmdElement());
            }
            //

            return emdElement;
        }
    }
}
