/*
 * Describes a load group and turns a load case category into group settings under several design
 * templates. Each Get...LoadGroup method writes relation, group type and loadType on this same
 * instance and returns it, so the caller's object is changed in place. A later call overwrites
 * only the fields its own branch sets. All the methods send Dead to Permanent and Accidental to
 * Exclusive Accidental, and most other categories to Standard Variable, with loadType read from
 * that template's enum as an integer. The templates differ mainly in how they treat Seismic.
 */
using System;
using System.Xml.Serialization;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [System.SerializableAttribute()]
    public class LoadGroup : ProjectObjectBase
    {
        private LoadGroupRelation relation;
        private LoadGroupType loadGroupType;
        /// <summary>
        /// Stays -1 until a mapping method reaches a variable category that it matches. The Dead,
        /// Accidental and (in some templates) Seismic branches never change it.
        /// </summary>
        private int loadType = -1;
       
        /// <summary>
        /// XmlSerializer, used through LoadGroupsSerializable, needs this public parameterless
        /// constructor. It starts the group with Id -1 and an empty name.
        /// </summary>
        public LoadGroup()
        {
            Id = -1;
            Name = "";
        }
        public LoadGroup(int id, string name)
        {
            Id = id;
            Name = name;
        }
        public LoadGroupRelation Relation
        {
            get { return relation; }
            set { relation = value; }
        }
        public LoadGroupType LoadGroupType
        {
            get { return loadGroupType; }
            set { loadGroupType = value; }
        }
       
        /// <summary>
        /// Get and set load type, STAAD3D, ROBOT
        /// </summary>
        public int LoadType
        {
            get { return loadType; }
            set { loadType = value; }
        }

        //Euro
        public LoadGroup GetEuroLoadGroup(RvtLoadCaseCategory name)
        {
           LoadGroup loadGroup = this;

            // This branch sets only the group type. Relation keeps whatever it held, which for a
            // fresh group is the enum's default value.
            if (name == RvtLoadCaseCategory.Dead)
            {
                loadGroupType = LoadGroupType.Permanent;
            }
            else if (name == RvtLoadCaseCategory.Accidental)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Accidental;
            }
            else if(name == RvtLoadCaseCategory.Seismic)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Seismic;
            }
            else
            {
                relation = LoadGroupRelation.Standard;
                loadGroupType = LoadGroupType.Variable;
                // Convert.ToInt32 on an enum value gives its underlying number, and that number is
                // what gets stored. Live maps to CatA and RoofLive maps to CatH.
                if (name == RvtLoadCaseCategory.Live)  loadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.CatA);
                else if (name == RvtLoadCaseCategory.Wind)  loadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Wind);
                else if (name == RvtLoadCaseCategory.Snow)  loadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Snow);
                else if (name == RvtLoadCaseCategory.Temperature)  loadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Temperature);
                else if (name == RvtLoadCaseCategory.RoofLive)     loadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.CatH);
            }

            return loadGroup;            
        }

        //INDIA_EC_ENVELOPES include seismic
        public LoadGroup GetEcEnvLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup loadGroup = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                loadGroupType = LoadGroupType.Permanent;
            }
            else if (name == RvtLoadCaseCategory.Accidental)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Accidental;
            }
            else if (name == RvtLoadCaseCategory.Seismic)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Seismic;
            }
            else
            {
                relation = LoadGroupRelation.Standard;
                loadGroupType = LoadGroupType.Variable;
                if (name == RvtLoadCaseCategory.Live)  loadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.CatA);
                else if (name == RvtLoadCaseCategory.Wind)  loadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Wind);
                else if (name == RvtLoadCaseCategory.Snow)  loadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Snow);
                else if (name == RvtLoadCaseCategory.Temperature)  loadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Temperature);
                else if (name == RvtLoadCaseCategory.RoofLive)     loadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.CatH);
            }

            return loadGroup;
        }

        //IBC
        public LoadGroup GetIBCLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup loadGroup = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                loadGroupType = LoadGroupType.Permanent;
            }
            else if (name == RvtLoadCaseCategory.Accidental)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Accidental;
            }
            else //to consider seismic as well
            {
                relation = LoadGroupRelation.Standard;
                loadGroupType = LoadGroupType.Variable;
                if (name == RvtLoadCaseCategory.Live)            loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Live);
                else if (name == RvtLoadCaseCategory.Wind)       loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Wind);
                else if (name == RvtLoadCaseCategory.Snow)       loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Snow);
                else if (name == RvtLoadCaseCategory.Temperature)loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Temperature);
                else if (name == RvtLoadCaseCategory.RoofLive)   loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.RoofLive);
                else if (name == RvtLoadCaseCategory.Seismic)    loadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.EarthQuake);
            }

            return loadGroup;
        }
        
        //IMPERIAL
        public LoadGroup GetImperialLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup loadGroup = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                loadGroupType = LoadGroupType.Permanent;
            }
            else if (name == RvtLoadCaseCategory.Accidental)
            {
                relation = LoadGroupRelation.Exclusive;
                loadGroupType = LoadGroupType.Accidental;
            }
            else
            {
                relation = LoadGroupRelation.Standard;
                loadGroupType = LoadGroupType.Variable;
                if (name == RvtLoadCaseCategory.Live)       loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Live);
                else if (name == RvtLoadCaseCategory.Wind)  loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Wind);
                else if (name == RvtLoadCaseCategory.Snow)  loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Snow);
                else if (name == RvtLoadCaseCategory.Seismic) loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.EarthQuake);
                else if (name == RvtLoadCaseCategory.RoofLive) loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.RoofLive);
                else if (name == RvtLoadCaseCategory.Temperature) loadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Temperature);
            }
            return loadGroup;
        }
        
        //BRITISH
        public LoadGroup GetBritishLoadGroup(RvtLoadCaseCategory name)
        {
             LoadGroup loadGroup = this;

             if (name == RvtLoadCaseCategory.Dead)
             {
                 loadGroupType = LoadGroupType.Permanent;
             }
             else if (name == RvtLoadCaseCategory.Accidental)
             {
                 relation = LoadGroupRelation.Exclusive;
                 loadGroupType = LoadGroupType.Accidental;
             }
             else
             {
                 relation = LoadGroupRelation.Standard;
                 loadGroupType = LoadGroupType.Variable;
                 if (name == RvtLoadCaseCategory.Live)        loadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                 else if (name == RvtLoadCaseCategory.Wind)   loadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Wind);
                 else if (name == RvtLoadCaseCategory.Snow)   loadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                 else if (name == RvtLoadCaseCategory.RoofLive)    loadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                 else if (name == RvtLoadCaseCategory.Temperature) loadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Temperature);

             }
            return loadGroup;
        }
      
    }
}
