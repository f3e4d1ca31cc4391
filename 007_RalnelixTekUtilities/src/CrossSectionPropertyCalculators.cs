/*
 * Computes centroid offsets for L- and T-shaped cross sections from the section's H, B, th and sh
 * parameters. Parameter names are matched case-insensitively, and a missing parameter counts as 0.
 * Both methods return their results through out parameters and keep no state.
 */
using System;
using System.Linq;
using Ralnelix.Structural.ModelData;

namespace Ralnelix.Tek.Utilities
{

    public static class CrossSectionPropertyCalculators
    {


        public static void GetCentroidsOfLShape(CrossSection crossSection, out double cx, out double cy)
        {

            var availableParameters = crossSection.Parameters.Values.Cast<ModelDataParameter>().ToList();

            //Var H for height, B for width, Th for thickness longitudinal, sh for thickness latitudinal
            var H = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("H", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var B = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("B", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var th = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("th", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var sh = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("sh", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);


            // Example: H=300, B=200, th=20, sh=20 give Hcom=180 and Bcom=280, so
            // cx=(20·660+32400)/960=47.5 and cy=(20·760+78400)/960=97.5.
            var Hcom = B - sh;
            var Bcom = H - th;

            // When every input is 0, both numerator and denominator are 0 and the result is NaN
            // rather than an exception.
            cx = (th * (2 * Hcom + H) + Math.Pow(Hcom, 2))
                / (2 * (Hcom + H));

            cy = (sh * (2 * Bcom + B) + Math.Pow(Bcom, 2))
                / (2 * (Bcom + B));
        }



        public static void GetCentroidsOfTShape(CrossSection crossSection, out double cx, out double cy)
        {

            var availableParameters = crossSection.Parameters.Values.Cast<ModelDataParameter>().ToList();

            //Var H for height, B for width, Th for thickness longitudinal, sh for thickness latitudinal
            var H = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("H", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var B = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("B", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var th = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("th", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);
            var sh = Convert.ToDouble(availableParameters.FirstOrDefault(x => x.Name.Equals("sh", StringComparison.OrdinalIgnoreCase))?.ParameterValue ?? 0);

            var Hcom = H - th;

            // The T shape is treated as symmetric about its vertical axis, so the horizontal
            // centroid is half the width.
            cx = B / 2;

            // Example: H=300, B=200, th=20, sh=10 give Hcom=280 and a ratio of
            // (90000·10+400·190)/(2·(4000+2800))=976000/13600≈71.76, so cy≈228.24 and cx=100.
            cy = H - ((Math.Pow(H, 2) * sh + Math.Pow(th, 2) * (B - sh)) / (2 * (B * th + Hcom * sh)));



        }



    }









}
