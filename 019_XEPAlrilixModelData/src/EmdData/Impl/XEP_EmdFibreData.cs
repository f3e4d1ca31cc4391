/*
 * Represents one fibre as a flag plus two sub-objects, an Lcs and a Principal, both filled from
 * the same point. CreateFrom resets the flag and passes the point on to each sub-object.
 * CreateEmdElement then builds a "Fibre" element with the flag as an attribute and the two
 * sub-objects' own elements as children, Lcs first and Principal second.
 */
using System.Windows;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.Infrastructure;

namespace XEP_AlrilixModelData.EmdData.Impl
{

    class XEP_EmdFibreData : IXEP_EmdFibreData
    {
        public int Flag { get; set; }
        public IXEP_EmdLcsData Lcs { get; set; }
        public IXEP_EmdPrincipalData Principal { get; set; }

        //******************************************************************************
        //* c-tor                                                                      *
        //******************************************************************************
        public XEP_EmdFibreData()
        {
            //
            this.Flag = 0;
            //
            this.Lcs = XEP_EmdFactory.CreateEmdLcsData();
            // Both sub-objects are created in the constructor, so CreateFrom and CreateEmdElement
            // call into them without null checks.
            this.Principal = XEP_EmdFactory.CreateIEmdPrincipalData();
        }

        public General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            General.Interface.IXEP_EmdElement emdElement = XEP_EmdFactory.CreateEmdElement();
            emdElement.Name = "Fibre";

            //Flag
            General.Interface.IXEP_EmdAttribute eMDFlag = XEP_EmdFactory.CreateEmdAttribute();
            eMDFlag.Name = "Flag";
            // Flag is written as its integer text, so the value 0 set by CreateFrom appears as
            // "0".
            eMDFlag.Value = this.Flag.ToString();
            emdElement.AddAttribute(eMDFlag);
            //
            //Lcs
            emdElement.Elements.Add(this.Lcs.CreateEmdElement());
            //Principal
            emdElement.Elements.Add(this.Principal.CreateEmdElement());
            //
            return emdElement;
        }


        //******************************************************************************
        //* CreateFrom                                                                 *
        //******************************************************************************
        public void CreateFrom(Point actPoint)
        {
            // The point never affects Flag; it only reaches Lcs and Principal.
            this.Flag = 0;
            //
            this.Lcs.CreateFrom(actPoint);
            //
            this.Principal.CreateFrom(actPoint);
        }
    }
}
