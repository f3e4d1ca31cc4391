/*
 * Describes one load on a 2D member: the member, its load case, direction, line-load type, numeric
 * value and coordinate system, each held in a field behind a plain get/set property.
 */
using System;
using Ralnelix.Structural.Analysis.ModelData.Enums;

namespace Ralnelix.Structural.Analysis.ModelData
{
    public class ForceOnSurface : ProjectObjectBase
    {
        private Member2d member2D;
		private LoadCase loadcase;
		private PointLoadDirection direction;
		private LineLoadType type;
		private double value;
		private PointLoadSystem system;

		public Member2d Member2D 
		{
			get { return member2D; }
			set { member2D = value; }
		}

		public LoadCase Loadcase 
		{
			get { return loadcase; }
			set { loadcase = value; }
		}

		public Ralnelix.Structural.Analysis.ModelData.Enums.PointLoadDirection Direction 
		{
			get { return direction; }
			set { direction = value; }
		}

		public Ralnelix.Structural.Analysis.ModelData.Enums.LineLoadType Type 
		{
			get { return type; }
			set { type = value; }
		}

		public double Value 
		{
			get { return value; }
			// The field shares the name of the setter's implicit parameter, so "this." is
			// required; without it the parameter would be assigned to itself.
			set { this.value = value; }
		}

		public Ralnelix.Structural.Analysis.ModelData.Enums.PointLoadSystem System
		{
			get { return system; }
			set { system = value; }
		}
    }
}
