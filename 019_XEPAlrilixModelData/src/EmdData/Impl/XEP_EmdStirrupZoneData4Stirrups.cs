 /*
  * Keeps the individual stirrups of one stirrup zone. CreateFrom lays stirrups at a regular
  * spacing, starting from the zone end nearer the section. CreateEmdElement and
  * CreateFromEmdElement write and read them as "Stirrup" child elements. Update hands the list to
  * the spacing tool, finds the stirrup nearest the section and copies its spacing, diameter,
  * uniformity and multiplier back into the zone input.
  */
 using System;
using System.Collections.Generic;
using XEP_AlrilixModelData.EmdData.Inputs;
using XEP_AlrilixModelData.EmdData.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Helpers;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Impl
{
    internal class XEP_EmdStirrupZoneData4Stirrups : XEP_EmdStirrupZoneData, IXEP_EmdStirrupZoneData
    {
        public XEP_EmdStirrupZoneData4Stirrups(XEP_StirrupsSpacingTool spacingTool)
        {
            base.Clear();            
            Stirrups = new List<IXEP_EmdStirrupData>();
            m_spacingTool = spacingTool;
        }

        public List<IXEP_EmdStirrupData> Stirrups { get; set; }

        public override void Update(double sectionPos, IXEP_StirrupZoneIO zoneInput)
        {
            base.Update(sectionPos, zoneInput);
            // Handed over on every call because CreateFrom and Clear replace Stirrups with a new
            // list, and the tool must hold the current list before FindNearestStirrup searches it.
            m_spacingTool.Stirrups = Stirrups;

            var stirrupData = m_spacingTool.FindNearestStirrup(sectionPos);
            // No stirrup was found, for example in an empty zone. Spacing and diameter become 0,
            // while IsUniformSpacing and Multiply keep whatever values they had.
            if (stirrupData == null)
            {
                zoneInput.Spacing = 0;
                zoneInput.StirrupDiameter = 0;
            }
            else
            {
                zoneInput.Spacing = stirrupData.Dss;
                zoneInput.StirrupDiameter = stirrupData.D;
                zoneInput.IsUniformSpacing = m_spacingTool.IsUniformSpacing(stirrupData);
                zoneInput.Multiply = stirrupData.Multiply;
            }

            zoneInput.RefMaterial = Material;
            zoneInput.Mandrel = Coeff;
        }

        public override void CreateFrom(IXEP_StirrupZoneIO zoneInput, double sectionPos, double zoneBeg, double zoneEnd, int zoneID)
        {
            base.CreateFrom(zoneInput, sectionPos, zoneBeg, zoneEnd, zoneID);
            // Runs after base.CreateFrom because it reads ZoneBeg and ZoneEnd.
            CreateStirrups(zoneInput, sectionPos);
        }

        public override IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement emdElement = base.CreateEmdElement();
            // Stirrups are appended in list order, the same order CreateFromEmdElement reads them
            // back.
            foreach (IXEP_EmdStirrupData stirrupData in Stirrups)
                emdElement.Elements.Add(stirrupData.CreateEmdElement());

            return emdElement;
        }

        public override void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Resets base state and the list, so reading into a used object does not append to old
            // stirrups.
            Clear();
            base.CreateFromEmdElement(elem);
            // Every child must be named Stirrup; any other name throws, and the stirrups read
            // before it stay in the list.
            foreach (IXEP_EmdElement stirrupElement in elem.Elements)
                if (stirrupElement.Name == "Stirrup")
                {
                    IXEP_EmdStirrupData stirrupData = XEP_EmdFactory.CreateEmdStirrupData();
                    stirrupData.CheckElemStructure(stirrupElement, "Reinforcement.emd");
                    stirrupData.CreateFromEmdElement(stirrupElement);
                    Stirrups.Add(stirrupData);
                }
                else
                    XEP_CommonLibrary.Exceptions.XEP_Exceptions.Throw<InvalidOperationException>(Resources.INVALID_ELEM + stirrupElement.Name);
        }

        protected override void Clear()
        {
            base.Clear();
            Stirrups = new List<IXEP_EmdStirrupData>();
        }

        private void CreateStirrups(IXEP_StirrupZoneIO zoneInput, double sectionPos)
        {
            Stirrups = new List<IXEP_EmdStirrupData>();
            // A zero or negative spacing would stop the placement loops from advancing, so the
            // zone gets no stirrups.
            if (zoneInput.Spacing <= 0)
                return;
            double length = Math.Abs(ZoneBeg - ZoneEnd);
            // Anchors the stirrup grid at the end nearer the section. With ZoneBeg 0, ZoneEnd 1.0
            // and sectionPos 0.3, the midpoint is 0.5, so placement starts at the begin.
            if (sectionPos < ZoneBeg + length / 2)
                CreateStirrupsFromBegin(zoneInput);
            else
                CreateStirrupsFromEnd(zoneInput);
        }

        private void CreateStirrupsFromBegin(IXEP_StirrupZoneIO zoneInput)
        {
            var halfSpacing = zoneInput.Spacing / 2;
           
            // With ZoneBeg 0, ZoneEnd 0.7 and Spacing 0.4, stirrups fall at 0.2 and 0.6, and 1.0
            // ends the loop. If half a spacing already reaches ZoneEnd, no stirrup is made.
            double actStirrupDx = ZoneBeg + halfSpacing;
            while (actStirrupDx < ZoneEnd)
            {
                DoOneStep(actStirrupDx, halfSpacing, zoneInput.StirrupDiameter);
                actStirrupDx += zoneInput.Spacing;
            }
        }

        private void CreateStirrupsFromEnd(IXEP_StirrupZoneIO zoneInput)
        {
            var halfSpacing = zoneInput.Spacing / 2;            

            // Mirror image: the first stirrup sits half a spacing inside ZoneEnd, and the loop
            // steps toward ZoneBeg.
            double actStirrupDx = ZoneEnd - halfSpacing;
            while (actStirrupDx > ZoneBeg)
            {
                DoOneStep(actStirrupDx, halfSpacing, zoneInput.StirrupDiameter);
                actStirrupDx -= zoneInput.Spacing;
            }
        }

        private void DoOneStep(double actStirrupDx, double halfSpacing, double diam)
        {
            IXEP_EmdStirrupData stirrupData = XEP_EmdFactory.CreateEmdStirrupData();
            // Each stirrup covers half a spacing on either side, clipped to the zone.
            stirrupData.DsL = actStirrupDx - halfSpacing;
            if (stirrupData.DsL < ZoneBeg)
                stirrupData.DsL = ZoneBeg;

            stirrupData.DsR = actStirrupDx + halfSpacing;
            if (stirrupData.DsR > ZoneEnd)
                stirrupData.DsR = ZoneEnd;

            // In the 0 to 0.7 example, the stirrup at 0.6 gets DsR 0.8, which is clipped to 0.7.
            // With DsL 0.4 this gives Dss 0.3 rather than 0.4.
            stirrupData.Dss = stirrupData.DsR - stirrupData.DsL;
            stirrupData.DX = actStirrupDx;
            stirrupData.D = diam;
            // Generated stirrups get a multiplier of 1.
            stirrupData.Multiply = 1;

            Stirrups.Add(stirrupData);
        }

        private XEP_StirrupsSpacingTool m_spacingTool;
    }
}
