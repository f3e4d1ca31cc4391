/*
 * Writes the items of a longitudinal input as one "Longitudinal" element. CreateFrom only keeps a
 * reference to the input's item list, so CreateEmdElement reflects the list as it is when called.
 * For each item, it builds a child element named after the item. That child holds three
 * sub-elements, Diameter, TypeOfCover and Cover, and each sub-element carries its value in a
 * single attribute named "NoNameAttribut".
 */
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{

    class XEP_EmdLongitudinalData : IXEP_EmdLongitudinalData
    {
        private List<IXEP_LongitudinalItemIO> m_longItems;

        //******************************************************************************
        //* CreateFrom
        //******************************************************************************
        public void CreateFrom(IXEP_LongitudinalIO longitudinalIO)
        {
            // The list reference is kept, not copied. CreateFrom must run before CreateEmdElement,
            // because m_longItems starts null.
            m_longItems = longitudinalIO.LongItems;
        }

        //******************************************************************************
        //*  CreateEmdElement                                                                 *
        //******************************************************************************
        public General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            General.Interface.IXEP_EmdElement emdElement = XEP_EmdFactory.CreateEmdElement();
            emdElement.Name = "Longitudinal";

            foreach (IXEP_LongitudinalItemIO longitudinalItemIO in m_longItems)
            {
                General.Interface.IXEP_EmdElement longitudinalItemIOEmdElement = XEP_EmdFactory.CreateEmdElement();
                // Item names become element names, so two items with the same name give two
                // sibling elements with that name.
                longitudinalItemIOEmdElement.Name = longitudinalItemIO.Name;

                General.Interface.IXEP_EmdElement diameterEmdElement = XEP_EmdFactory.CreateEmdElement();
                diameterEmdElement.Name = "Diameter";
                // Each value is stored as the text from its ToString call.
                diameterEmdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longitudinalItemIO.Diameter.ToString()));

                General.Interface.IXEP_EmdElement typeOfCoverEmdElement = XEP_EmdFactory.CreateEmdElement();
                typeOfCoverEmdElement.Name = "TypeOfCover";
                typeOfCoverEmdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longitudinalItemIO.TypeOfCover.ToString()));

                General.Interface.IXEP_EmdElement coverEmdElement = XEP_EmdFactory.CreateEmdElement();
                coverEmdElement.Name = "Cover";
                coverEmdElement.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longitudinalItemIO.Cover.ToString()));

                // Sub-elements are always added in the fixed order Diameter, TypeOfCover, Cover.
                longitudinalItemIOEmdElement.Elements.Add(diameterEmdElement);
                longitudinalItemIOEmdElement.Elements.Add(typeOfCoverEmdElement);
                longitudinalItemIOEmdElement.Elements.Add(coverEmdElement);

                emdElement.Elements.Add(longitudinalItemIOEmdElement);
            }

            return emdElement;
        }
    }
}
