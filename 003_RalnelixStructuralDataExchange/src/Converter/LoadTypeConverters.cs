/*
 * Maps an integer load-group coefficient template to its description text by casting it to
 * LoadGroupCoeffForEuroTemplate and switching on the result.
 */
using System;

using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.Converter
{
    public static class LoadTypeConverters
    {
        public static string GetLoadTypeDescriptionForEuroTemplates(this int euroTemplate)
        {
            switch ((LoadGroupCoeffForEuroTemplate)euroTemplate)
            {
                case LoadGroupCoeffForEuroTemplate.EuroTemplateA:
                    return "Cat A : Domestic";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateB:
                    return "Cat B : Offices";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateC:
                    return "Cat C : Congregation";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateD:
                    return "Cat D : Shopping";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateE:
                    return "Cat E : Storage";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateF:
                    // The less-than and greater-than signs in these two labels are stored as XML
                    // entities, not as bare characters.
                    return "Cat F : Vehicle &lt; 30kN";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateG:
                    return "Cat G : Vehicle &gt; 30kN";
                case LoadGroupCoeffForEuroTemplate.EuroTemplateH:
                    return "Cat H : Roofs";
                case LoadGroupCoeffForEuroTemplate.Snow:
                    return "Snow";
                case LoadGroupCoeffForEuroTemplate.Wind:
                    return "Wind";
                case LoadGroupCoeffForEuroTemplate.Temperature:
                    return "Temperature";

                default:
                    // An integer with no matching case, including one not defined in the enum, is
                    // returned as its decimal text; the cast itself never throws.
                    return euroTemplate.ToString();
            }

        }


    }
}
