/*
 * Fills in a load group's combination settings from a load case category, with one method per
 * template family. Each method writes Relation, LoadGroupType and, for variable loads, LoadType on
 * this instance, then returns that same instance, so a call both changes the group and hands it
 * back. All five methods check the categories in the same order. Dead and Accidental return early,
 * and so does Seismic in GetEuroLoadGroup and GetEcEnvLoadGroup. Every other category is first set
 * to Standard and Variable, and then a matching category picks a template coefficient. Calling a
 * second method on the same group overwrites what the first wrote, but fields a branch does not
 * touch keep their earlier values.
 */
using System;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.ModelData
{
    [Serializable]
    public class LoadGroup : ProjectObjectBase
    {
        /// <summary>
        /// Uses Id -1 and an empty name; Relation and LoadGroupType keep their enums' default
        /// values until one of the Get methods sets them.
        /// </summary>
        public LoadGroup()
        {
            Id = -1;
            Name = "";
        }
    
        public LoadGroup(int id , string name)
        {
            Id = id;
            Name = name;
        }

        public LoadGroupRelation Relation { get; set; }
        public LoadGroupType LoadGroupType { get; set; }
        /// <summary>
        /// Stays -1 until a variable category is mapped. The Dead, Accidental and exclusive Seismic
        /// branches never write it, so it keeps -1 or whatever an earlier call stored.
        /// </summary>
        public int LoadType { get; set; } = -1;

        /// <summary>
        /// Dead, Accidental and Seismic leave early, and every other category becomes Standard and
        /// Variable. Live, Wind, Snow, Temperature and RoofLive also store the integer value of a
        /// LoadGroupCoeffForEuroTemplate member in LoadType, with Live taking CatA and RoofLive
        /// taking CatH.
        /// </summary>
        public LoadGroup GetEuroLoadGroup(RvtLoadCaseCategory name)
        {
            // grp is only another name for this: the writes below go to this object, and the
            // caller gets that same object back, not a copy.
            LoadGroup grp = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                // Only the type changes here. Relation keeps what it had: the enum default on a
                // fresh group, or a value left by an earlier call.
                LoadGroupType = LoadGroupType.Permanent;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Accidental)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Accidental;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Seismic)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Seismic;
                return grp;
            }
            // Reached by every category not handled above, including any that none of the checks
            // below match; such a category returns as Standard and Variable with LoadType
            // unchanged.
            Relation = LoadGroupRelation.Standard;
            LoadGroupType = LoadGroupType.Variable;

            if (name == RvtLoadCaseCategory.Live)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.CatA);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Wind)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Wind);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Snow)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Snow);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Temperature)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.Temperature);
                return grp;
            }
            if (name == RvtLoadCaseCategory.RoofLive)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEuroTemplate.CatH);
                return grp;
            }
            return grp;
        }

        /// <summary>
        /// Same branch order and results as GetEuroLoadGroup, but LoadType values come from
        /// LoadGroupCoeffForEcEnvTemplate, so the stored integer can differ for the same category.
        /// </summary>
        public LoadGroup GetEcEnvLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup grp = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                LoadGroupType = LoadGroupType.Permanent;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Accidental)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Accidental;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Seismic)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Seismic;
                return grp;
            }
            Relation = LoadGroupRelation.Standard;
            LoadGroupType = LoadGroupType.Variable;

            if (name == RvtLoadCaseCategory.Live)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.CatA);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Wind)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Wind);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Snow)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Snow);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Temperature)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.Temperature);
                return grp;
            }
            if (name == RvtLoadCaseCategory.RoofLive)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForEcEnvTemplate.CatH);
                return grp;
            }
            return grp;
        }

        /// <summary>
        /// Unlike the first two methods, Seismic is not exclusive here. It falls through to
        /// Standard and Variable and takes the EarthQuake coefficient, while Live and RoofLive map
        /// to the members of the same names.
        /// </summary>
        public LoadGroup GetIBCLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup grp = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                LoadGroupType = LoadGroupType.Permanent;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Accidental)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Accidental;
                return grp;
            }
            Relation = LoadGroupRelation.Standard;

            LoadGroupType = LoadGroupType.Variable;

            if (name == RvtLoadCaseCategory.Live)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Live);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Wind)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Wind);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Snow)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Snow);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Temperature)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.Temperature);
                return grp;
            }
            if (name == RvtLoadCaseCategory.RoofLive)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.RoofLive);

                return grp;
            }
            // This last check has no return of its own, but it still ends at the shared return
            // below, so the outcome matches the other branches.
            if (name == RvtLoadCaseCategory.Seismic)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForIBCTemplate.EarthQuake);
            }
            return grp;
        }

        /// <summary>
        /// Same shape as GetIBCLoadGroup but uses LoadGroupCoeffForImperialTemplate, and Seismic
        /// again becomes Standard and Variable with EarthQuake. The checks after the common
        /// assignments run in a different order, which changes nothing because each category
        /// matches at most one of them.
        /// </summary>
        public LoadGroup GetImperialLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup grp = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                LoadGroupType = LoadGroupType.Permanent;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Accidental)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Accidental;
                return grp;
            }
            Relation = LoadGroupRelation.Standard;
            LoadGroupType = LoadGroupType.Variable;
            if (name == RvtLoadCaseCategory.Live)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Live);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Wind)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Wind);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Snow)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Snow);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Seismic)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.EarthQuake);
                return grp;
            }
            if (name == RvtLoadCaseCategory.RoofLive)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.RoofLive);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Temperature)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForImperialTemplate.Temperature);
                return grp;
            }
            return grp;
        }

        /// <summary>
        /// Live, Snow and RoofLive all store the same Imposed coefficient, so LoadType alone cannot
        /// tell them apart afterwards. Seismic matches no branch and returns as Standard and
        /// Variable with LoadType unchanged.
        /// </summary>
        public LoadGroup GetBritishLoadGroup(RvtLoadCaseCategory name)
        {
            LoadGroup grp = this;

            if (name == RvtLoadCaseCategory.Dead)
            {
                LoadGroupType = LoadGroupType.Permanent;
                return grp;
            }

            if (name == RvtLoadCaseCategory.Accidental)
            {
                Relation = LoadGroupRelation.Exclusive;
                LoadGroupType = LoadGroupType.Accidental;
                return grp;
            }
            Relation = LoadGroupRelation.Standard;

            LoadGroupType = LoadGroupType.Variable;

            if (name == RvtLoadCaseCategory.Live)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Wind)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Wind);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Snow)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                return grp;
            }
            if (name == RvtLoadCaseCategory.RoofLive)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Imposed);
                return grp;
            }
            if (name == RvtLoadCaseCategory.Temperature)
            {
                LoadType = Convert.ToInt32(LoadGroupCoeffForBritishTemplate.Temperature);
                return grp;
            }
            return grp;
        }
    }
}
