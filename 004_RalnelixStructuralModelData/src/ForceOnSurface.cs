/*
 * Force acting on a surface that ties a 2D member and a load case to a direction, load type,
 * magnitude and coordinate system; the properties hold data only.
 */
using System;
using System.Xml.Serialization;

namespace Ralnelix.Structural.ModelData
{
    public class ForceOnSurface : ProjectObjectBase
    {
        /// <summary>
        /// Ссылка на сечение 
        /// </summary>
        public Member2d Member2D { get; set; }

        /// <summary>
        /// Ссылка на загружение
        /// </summary>
        public LoadCase Loadcase { get; set; }

        public Enums.PointLoadDirection Direction { get; set; }

        public Enums.LineLoadType Type { get; set; }
        public double Value { get; set; }
        public Enums.PointLoadSystem System { get; set; }

    }
}
