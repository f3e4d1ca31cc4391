/*
 * Reads the double held by the property marked SenModelColorDoubleDependency on an object and
 * turns it into an integer key used to group objects for coloring.
 */
using System.Reflection;

using CSInfrastructure.CodeContracts;
using CSInfrastructure.Extensions;

using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    public class SenElementColorDataService
    {
        public SenElementColorData FindColorData(ISenObject senObject, double valueCounter = 1000)
        {
            SenElementColorData colorData = new SenElementColorData() { Element = senObject };
            // Each early return gives a result with IsValid false and Key 0, which
            // SenModelColorData.AddColorData then drops.
            if (senObject == null || valueCounter < 1)
            {
                return colorData;
            }

            PropertyInfo info = senObject?.GetType().GetPropertyForCustomAttributes<SenModelColorDoubleDependency>();
            if (info == null)
            {
                return colorData;
            }

            object value = info.GetValue(senObject);
            if (!(value is double depencency))
            {
                return colorData;
            }

            // The key is the absolute scaled value truncated toward zero; with the default factor
            // 1000, 0.25 gives 250, -0.25 also gives 250, and 0.0004 gives 0.
            colorData.Key = (int)System.Math.Abs(depencency * valueCounter);
            colorData.Value = depencency;
            colorData.IsValid = true;

            return colorData;
        }
    }
}
