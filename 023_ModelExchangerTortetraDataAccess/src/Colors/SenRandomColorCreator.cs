/*
 * Supplies colors in two ways. Create2DColor picks one of two fixed named colors by comparing an
 * integer with a threshold. CreateRandomColor draws from a list of named colors that the
 * constructor builds from CreateColorsForConversion, and it avoids returning the same entry twice
 * in a row. Because the generator is seeded with 0, each new instance produces the same sequence
 * of random colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    public class SenRandomColorCreator
    {
        /// <summary>
        /// Filled once in the constructor, in the order CreateColorsForConversion returns the
        /// names; an index drawn by CreateRandomColor refers to this order.
        /// </summary>
        private readonly List<Color> possibleColors = new List<Color>();

        /// <summary>
        /// -1 means no color has been drawn yet, so the first call accepts any index.
        /// </summary>
        private int lastColorId = -1;
        /// <summary>
        /// A fixed seed makes every instance yield the same picks in the same order, so repeated
        /// conversions color objects identically.
        /// </summary>
        private readonly Random rnd = new Random(0);

        public SenRandomColorCreator()
        {
            foreach (string color in CreateColorsForConversion())
            {
                possibleColors.Add(Color.FromName(color));
            }
        }

        /// <summary>
        /// Values below 100 give LightGoldenrodYellow and all others Yellow: 99 or any negative
        /// number gives the first color, and 100 gives the second. Under the service's factor of
        /// 1000 the split falls at a dependency value of 0.1.
        /// </summary>
        public Color Create2DColor(int thickness)
        {
            if (thickness < 100)
            {
                return Color.FromName("LightGoldenrodYellow");
            }

            return Color.FromName("Yellow");
        }

        public Color CreateRandomColor()
        {
            // Random.Next excludes its upper bound, so with Count - 1 the index lies in
            // 0..Count-2; with the 140 names listed below that is 0..138.
            int colorId = rnd.Next(0, possibleColors.Count - 1);

            // The first call keeps whatever index was drawn and only records it.
            if (lastColorId == -1)
            {
                lastColorId = colorId;
            }
            else
            {
                // Later calls redraw until the index differs from the previous pick, so two
                // consecutive calls never return the same list entry.
                while (colorId == lastColorId)
                {
                    colorId = rnd.Next(0, possibleColors.Count - 1);
                }
            }

            // The accepted index becomes the previous pick for the next call.
            lastColorId = colorId;
            Color color = possibleColors.ElementAt(lastColorId);

            return color;
        }

        /// <summary>
        /// Builds a new list on each call; the constructor turns each name into a Color with
        /// Color.FromName, and the position of a name here fixes its index in possibleColors.
        /// </summary>
        public IList<string> CreateColorsForConversion()
        {
            IList<string> listAscii = new List<string>();

            // Reordering, adding or removing names shifts the indices, and so changes which colors
            // the seeded sequence in CreateRandomColor yields.
            listAscii.Add("AliceBlue");
            listAscii.Add("AppWorkspace");
            listAscii.Add("Aqua");
            listAscii.Add("Aquamarine");
            listAscii.Add("Azure");
            listAscii.Add("Beige");
            listAscii.Add("Bisque");
            listAscii.Add("Black");
            listAscii.Add("BlanchedAlmond");
            listAscii.Add("Blue");
            listAscii.Add("BlueViolet");
            listAscii.Add("Brown");
            listAscii.Add("BurlyWood");
            listAscii.Add("ButtonFace");
            listAscii.Add("ButtonHighlight");
            listAscii.Add("ButtonShadow");
            listAscii.Add("CadetBlue");
            listAscii.Add("Chartreuse");
            listAscii.Add("Chocolate");
            // Names such as Control, ControlDark and ControlText are system colors, so
            // Color.FromName resolves them from the current system palette and their values can
            // differ between machines.
            listAscii.Add("Control");
            listAscii.Add("ControlDark");
            listAscii.Add("ControlDarkDark");
            listAscii.Add("ControlLight");
            listAscii.Add("ControlLightLight");
            listAscii.Add("ControlText");
            listAscii.Add("Coral");
            listAscii.Add("CornflowerBlue");
            listAscii.Add("Cornsilk");
            listAscii.Add("Crimson");
            listAscii.Add("Cyan");
            listAscii.Add("DarkBlue");
            listAscii.Add("DarkCyan");
            listAscii.Add("DarkGoldenrod");
            listAscii.Add("DarkGray");
            listAscii.Add("DarkGreen");
            listAscii.Add("DarkKhaki");
            listAscii.Add("DarkMagenta");
            listAscii.Add("DarkOliveGreen");
            listAscii.Add("DarkOrange");
            listAscii.Add("DarkOrchid");
            listAscii.Add("DarkSalmon");
            listAscii.Add("DarkSeaGreen");
            listAscii.Add("DarkSlateBlue");
            listAscii.Add("DarkSlateGray");
            listAscii.Add("DarkTurquoise");
            listAscii.Add("DarkViolet");
            listAscii.Add("DeepPink");
            listAscii.Add("DeepSkyBlue");
            // Desktop, like the other system names in this list, takes its value from system
            // settings rather than from a fixed table.
            listAscii.Add("Desktop");
            listAscii.Add("DimGray");
            listAscii.Add("DodgerBlue");
            listAscii.Add("Firebrick");
            listAscii.Add("FloralWhite");
            listAscii.Add("ForestGreen");
            listAscii.Add("Fuchsia");
            listAscii.Add("Gainsboro");
            listAscii.Add("GhostWhite");
            listAscii.Add("Gold");
            listAscii.Add("Goldenrod");
            listAscii.Add("Gray");
            listAscii.Add("Green");
            listAscii.Add("GreenYellow");
            listAscii.Add("Highlight");
            listAscii.Add("HighlightText");
            listAscii.Add("Honeydew");
            listAscii.Add("HotPink");
            listAscii.Add("Info");
            listAscii.Add("InfoText");
            listAscii.Add("Ivory");
            listAscii.Add("Khaki");
            listAscii.Add("Lavender");
            listAscii.Add("LavenderBlush");
            listAscii.Add("LawnGreen");
            listAscii.Add("LemonChiffon");
            listAscii.Add("LightBlue");
            listAscii.Add("LightCoral");
            listAscii.Add("LightCyan");
            listAscii.Add("LightGoldenrodYellow");
            listAscii.Add("LightGray");
            listAscii.Add("LightGreen");
            listAscii.Add("LightPink");
            listAscii.Add("LightSalmon");
            listAscii.Add("LightSeaGreen");
            listAscii.Add("LightSkyBlue");
            listAscii.Add("LightSlateGray");
            listAscii.Add("LightSteelBlue");
            listAscii.Add("LightYellow");
            listAscii.Add("Lime");
            listAscii.Add("LimeGreen");
            listAscii.Add("Magenta");
            listAscii.Add("Maroon");
            listAscii.Add("MediumAquamarine");
            listAscii.Add("MediumBlue");
            listAscii.Add("MediumOrchid");
            listAscii.Add("MediumPurple");
            listAscii.Add("MediumSeaGreen");
            listAscii.Add("MediumSlateBlue");
            listAscii.Add("MediumSpringGreen");
            listAscii.Add("MediumTurquoise");
            listAscii.Add("MidnightBlue");
            listAscii.Add("MintCream");
            listAscii.Add("MistyRose");
            listAscii.Add("Moccasin");
            listAscii.Add("NavajoWhite");
            listAscii.Add("Navy");
            listAscii.Add("Orange");
            listAscii.Add("OrangeRed");
            listAscii.Add("Orchid");
            listAscii.Add("PapayaWhip");
            listAscii.Add("PeachPuff");
            listAscii.Add("Peru");
            listAscii.Add("Pink");
            listAscii.Add("Plum");
            listAscii.Add("PowderBlue");
            listAscii.Add("Purple");
            listAscii.Add("RosyBrown");
            listAscii.Add("RoyalBlue");
            listAscii.Add("SaddleBrowned");
            listAscii.Add("Salmon");
            listAscii.Add("SandyBrown");
            listAscii.Add("ScrollBar");
            listAscii.Add("SeaGreen");
            listAscii.Add("SeaShell");
            listAscii.Add("Sienna");
            listAscii.Add("Silver");
            listAscii.Add("SkyBlue");
            listAscii.Add("SlateBlue");
            listAscii.Add("SlateGray");
            listAscii.Add("Snow");
            listAscii.Add("SpringGreen");
            listAscii.Add("SteelBlue");
            listAscii.Add("Tan");
            listAscii.Add("Teal");
            listAscii.Add("Thistle");
            // Transparent has an alpha of zero, so an element given this color is fully
            // see-through.
            listAscii.Add("Transparent");
            listAscii.Add("Turquoise");
            listAscii.Add("Violet");
            listAscii.Add("Wheat");
            listAscii.Add("Yellow");
            listAscii.Add("YellowGreen");

            return listAscii;
        }
    }
}
