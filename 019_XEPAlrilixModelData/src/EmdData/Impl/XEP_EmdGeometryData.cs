/*
 * Stores geometry as name/value pairs and writes them as attributes of one "Geometry" element.
 * CreateFrom turns each key/value pair into a fresh name-value object and replaces any earlier
 * content. CreateEmdElement then asks each object for its attribute, in list order.
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    class XEP_EmdGeometryData : IXEP_EmdGeometryData
    {
        //******************************************************************************
        //* c-tor                                                                      *
        //******************************************************************************
        public XEP_EmdGeometryData()
        {
            Items = new List<IXEP_EmdNameValueData>();
        }
        private List<IXEP_EmdNameValueData> Items { get; set; }


        //******************************************************************************
        //* CreateFrom                                                                 *
        //******************************************************************************
        public void CreateFrom(List<KeyValuePair<string, string>> items)
        {
            // Clear makes every call a full replacement. Pairs are copied into new objects, so
            // later changes to the input list do not affect this object.
            Items.Clear();
            //
            foreach (KeyValuePair<string, string> kvp in items)
            {
                IXEP_EmdNameValueData geomItem = XEP_EmdFactory.CreateEmdNameValueData();
                geomItem.Name = kvp.Key;
                geomItem.Value = kvp.Value;
                Items.Add(geomItem);
            }
        }


        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement emdElement = XEP_EmdFactory.CreateEmdElement();
            emdElement.Name = "Geometry";

            //
            foreach (IXEP_EmdNameValueData item in Items)
            {
                // This class makes no duplicate check, so a key that appears twice in the input is
                // passed to AddAttribute twice.
                emdElement.AddAttribute(item.CreateAttribute());
            }
            //

            return emdElement;
        }

    }
}
