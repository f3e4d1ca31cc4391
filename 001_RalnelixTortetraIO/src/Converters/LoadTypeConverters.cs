/*
 * Turns an integer load-group code into a short display label for euro templates. The int is cast
 * to the LoadGroupCoeffForEuroTemplate enum and matched case by case, and any value outside the
 * listed members falls through to its plain number.
 */
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Tortetra.IO.Converters
{
  public static class LoadTypeConverters
  {
    public static string GetLoadTypeDescriptionForEuroTemplates(this int euroTemplate)
    {
      // Casting an int to an enum never throws in C#, so unknown or out-of-range codes reach the
      // default branch instead of failing.
      switch ((LoadGroupCoeffForEuroTemplate) euroTemplate)
      {
        case LoadGroupCoeffForEuroTemplate.CategoryADomestic:
          return "Cat A : Domestic";
        case LoadGroupCoeffForEuroTemplate.CategoryBOffices:
          return "Cat B : Offices";
        case LoadGroupCoeffForEuroTemplate.CategoryCCongregation:
          return "Cat C : Congregation";
        case LoadGroupCoeffForEuroTemplate.CategoryDShopping:
          return "Cat D : Shopping";
        case LoadGroupCoeffForEuroTemplate.CategoryEStorage:
          return "Cat E : Storage";
        case LoadGroupCoeffForEuroTemplate.CategoryFVehicle_30KN:
          // The less-than and greater-than signs are stored as XML entity text, so callers see the
          // entity itself unless their output decodes it.
          return "Cat F : Vehicle &lt; 30kN";
        case LoadGroupCoeffForEuroTemplate.CategoryGVehicle30KN:
          return "Cat G : Vehicle &gt; 30kN";
        case LoadGroupCoeffForEuroTemplate.CategoryHRoofs:
          return "Cat H : Roofs";
        case LoadGroupCoeffForEuroTemplate.Snow:
          return "Snow";
        case LoadGroupCoeffForEuroTemplate.Wind:
          return "Wind";
        case LoadGroupCoeffForEuroTemplate.Temperature:
          return "Temperature";
        default:
          // A code that matches no case, say 99, comes back as the text "99".
          return euroTemplate.ToString();
      }
    }
  }
}
