using System;
using System.Windows;
using XEP_CommonLibrary.Exceptions;
using XEP_CommonLibrary.Extensions;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    /// <summary>
    /// Třída pro práci se záznamem charakteristik pruského ocele do souboru emd.
    /// Datová položka kvůli přehlednosti generování není inicializována prostřednictvím konstruktoru,
    /// slouží ke generování záznamu uživatelské buňky.
    /// </summary>
    public class XEP_EmdLongitudinalItemData : IXEP_EmdLongitudinalItemData 
    {
        /// <summary>
        /// Create of one record (cell of bar) to emd file.
        /// Function is used to create element (record) for emd file. 
        /// </summary>
        /// <param name="longiItemIO">Data of longitudinal reinforcement</param>
        /// <returns>Emd element to further processing</returns>
        public IXEP_EmdElement CreateEmdElement(IXEP_LongitudinalItemIO longiItemIO)
        {
            // A null item is rejected before any element is built.
            XEP_Exceptions.CheckNull<ArgumentException>(longiItemIO);
                        
            IXEP_EmdElement longitudinalItemElem = XEP_EmdFactory.CreateEmdElement();
            // The outer element is named after the item itself, not after a fixed tag.
            longitudinalItemElem.Name = longiItemIO.Name;
               
            IXEP_EmdElement diameterElem = XEP_EmdFactory.CreateEmdElement();
            diameterElem.Name = "Diameter";
            // ToString() is called without a format provider, so numeric values are written in the
            // current culture.
            diameterElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.Diameter.ToString()));

            IXEP_EmdElement typeOfCoverElem = XEP_EmdFactory.CreateEmdElement();
            typeOfCoverElem.Name = "TypeOfCover";
            typeOfCoverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.TypeOfCover.ToString()));

            IXEP_EmdElement coverElem = XEP_EmdFactory.CreateEmdElement();
            coverElem.Name = "Cover";
            coverElem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("NoNameAttribut", longiItemIO.Cover.ToString()));

            // Children go into the file in this order: Diameter, TypeOfCover, Cover.
            longitudinalItemElem.Elements.Add(diameterElem);
            longitudinalItemElem.Elements.Add(typeOfCoverElem);
            longitudinalItemElem.Elements.Add(coverElem);

            return longitudinalItemElem;
        }        
    }
}
