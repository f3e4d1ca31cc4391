/*
 * Base for section mapper view models that show one representative row per group of cross sections
 * and push the representative's result to the rest of its group. A subclass builds its groups with
 * AddToCollections, which records the first model as the visible row and maps it to the full list.
 * At save time CopyMappings walks those dictionaries, copies the representative's flags or chosen
 * mapping onto every member, and gathers the names of groups still unmapped into a single warning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralnelix.Tek.Interfaces;
using ActionType = Ralnelix.Structural.DataExchange.Enums.ActionType;
using Ralnelix.Tek.Mapper.Model;

namespace Ralnelix.Tek.Mapper.ViewModel
{
    public abstract class SectionMapperViewModelBase<T> : MapperViewModelBase<T>
    {
        protected SectionMapperViewModelBase(IComponentProvider componentProvider) : base(componentProvider)
        {

        }
        /// <summary>
        /// Skips an empty list. Otherwise the first model becomes the visible row and the key for
        /// the whole list, itself included. A null first element is not added. Dictionary.Add
        /// throws if the same model is already a key.
        /// </summary>
        protected void AddToCollections(List<CrossSectionModel> sectionModels, List<CrossSectionModel> collection, IDictionary<CrossSectionModel, List<CrossSectionModel>> dict)
        {
            if (sectionModels.Any())
            {
                var model = sectionModels.FirstOrDefault();
                if (model != null)
                {
                    collection.Add(model);
                    dict.Add(model, sectionModels);
                }
            }
        }

        /// <summary>
        /// Both loops test in a fixed order: general, then numerical, then (steel only) a selected
        /// mapping. A group reaches the unmapped check only if none of those apply. Parameterized
        /// groups get no mapping copy here because OnMapParameters writes the Tekla name into every
        /// member directly.
        /// </summary>
        protected void CopyMappings(IDictionary<CrossSectionModel, List<CrossSectionModel>> parameterizedSections, IDictionary<CrossSectionModel, List<CrossSectionModel>> steelSections)
        {
            var sb = new StringBuilder();
            foreach (var paramSection in parameterizedSections)
            {
                if (paramSection.Key.IsGeneralSection)
                    paramSection.Value.ForEach(x => x.IsGeneralSection = true);
                else if (paramSection.Key.IsNumericalSection)
                    paramSection.Value.ForEach(x => x.IsNumericalSection = true);
                else if (paramSection.Value.Any(x => !x.IsMapped))
                {
                    // The label uses the BIM name when importing from Tekla and the FEM name
                    // otherwise, followed by the material, one line per unmapped group.
                    var sectionName = paramSection.Key.ActionType == ActionType.ImportFromTekla
                        ? paramSection.Key.CrossSection.BIMSectionName : paramSection.Key.CrossSection.FEMSectionName;
                    sb.AppendLine(sectionName + " - " + paramSection.Key.MaterialType);
                }
            }

            foreach (var steelSection in steelSections)
            {
                if (steelSection.Key.IsGeneralSection)
                    steelSection.Value.ForEach(x => x.IsGeneralSection = true);
                else if (steelSection.Key.IsNumericalSection)
                    steelSection.Value.ForEach(x => x.IsNumericalSection = true);
                else if (steelSection.Key.SelectedMapping != null)
                    steelSection.Value.ForEach(x => x.SelectedMapping = steelSection.Key.SelectedMapping);

                else if (steelSection.Value.Any(x => !x.IsMapped))
                {
                    var sectionName = steelSection.Key.ActionType == ActionType.ImportFromTekla
                        ? steelSection.Key.CrossSection.BIMSectionName : steelSection.Key.CrossSection.FEMSectionName;
                    sb.AppendLine(sectionName + " - " + steelSection.Key.MaterialType);
                }
            }

            // An empty builder means every group is settled, so no dialog appears. If
            // DialogService is null, no warning is shown.
            var unmappedSections = sb.ToString();
            if (!string.IsNullOrEmpty(unmappedSections))
                DialogService?.ShowWarning(string.Format(Resources.Resources.UnMapped_Sections_Warning, unmappedSections));
        }

    }
}
