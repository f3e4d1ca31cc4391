/*
 * Colors the objects of a SenModel in two passes. PrepareColors visits each type in the dependency
 * model that carries SenModelColorAttribute. It turns each object of such a type into color data
 * and groups it by key. SetColorsToModel then maps each key to one color through Create2DColor and
 * writes it into each grouped element that implements IHasColor. CreateColors runs the two passes
 * in that order.
 */
using System.Drawing;
using System.Reflection;

using CSInfrastructure.CodeContracts;
using CSInfrastructure.Extensions;

using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    public class SenModelColorService : ISenModelColorService
    {
        private readonly SenElementColorDataService _colorDataService;
        private readonly SenRandomColorCreator _colorCreator;

        public SenModelColorService(SenElementColorDataService colorDataService, SenRandomColorCreator colorCreator)
        {
            _colorDataService = colorDataService.IsNotNull(nameof(colorDataService));
            _colorCreator = colorCreator.IsNotNull(nameof(colorCreator));
        }

        public SenModelColorData PrepareColors(DataModelDataAccess.SenModel senModel)
        {
            SenModelColorData data = new SenModelColorData();
            if (senModel == null)
            {
                return data;
            }

            foreach (var dp in senModel.DependencyModel.Model)
            {
                // Null keys are skipped because the attribute lookup below needs a type.
                if (dp.Key == null)
                {
                    continue;
                }

                SenModelColorAttribute attribute = dp.Key.GetCustomAttribute<SenModelColorAttribute>();
                if (attribute == null)
                {
                    continue;
                }

                foreach (var dataObject in dp.Value)
                {
                    // Uses the default scale factor of 1000, so a dependency value of 0.1 lands on
                    // key 100.
                    data.AddColorData(_colorDataService.FindColorData(dataObject));
                }
            }

            return data;
        }

        public void SetColorsToModel(DataModelDataAccess.SenModel senModel, SenModelColorData colorsData)
        {
            if (colorsData == null || senModel == null)
            {
                return;
            }

            foreach (var kvp in colorsData.Data)
            {
                // The color is computed once per key and shared by every element in that group;
                // key 50 (value 0.05) gives LightGoldenrodYellow, key 150 gives Yellow.
                Color color = _colorCreator.Create2DColor(kvp.Key);
                foreach (var colorData in kvp.Value)
                {
                    // Elements that do not implement IHasColor keep their current color.
                    if (colorData.Element is IHasColor colorHolder)
                    {
                        colorHolder.Color = color.ToUint();
                    }
                }
            }
        }

        public void CreateColors(DataModelDataAccess.SenModel senModel)
        {
            SenModelColorData data = PrepareColors(senModel);
            SetColorsToModel(senModel, data);
        }
    }
}
