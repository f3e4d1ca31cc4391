/*
 * Describes a load placed on a member element, as serializable element details: the element id,
 * start and end points, the coordinate system type for those points and which member end is taken
 * as origin.
 */
using Ralnelix.Structural.Analysis.ModelData.Enums;
using System;

namespace Ralnelix.Structural.Analysis.ModelData
{
    [Serializable]
    public class LoadDetails : ElementDetails
    {
        public int MemberElementId { get; set; }
        private double _startPoint;
        public double StartPoint { get { return _startPoint; } set { _startPoint = value; } }
        private double _endPoint;
        public double EndPoint { get { return _endPoint; } set { _endPoint = value; } }
        /// <summary>
        /// _memberName has no public property, so XmlSerializer, which writes only public members,
        /// does not save it.
        /// </summary>
        private string _memberName;
        private CoordinateSystemType _coordDefinition;
        public CoordinateSystemType CSDefinition { get { return _coordDefinition; } set { _coordDefinition = value; } }
        private MemberEnd _origin;
        public MemberEnd Origin { get { return _origin; } set { _origin = value; } }
    }
}
