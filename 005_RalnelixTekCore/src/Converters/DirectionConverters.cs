/*
 * Translates load directions between the model-data enum and the Tekla load-group and point-load
 * enums. Both group-direction conversions read the same six-pair table, one by key and one by
 * value, so they stay consistent with each other. The point-load mapping keeps only the axis and
 * drops the local or global distinction.
 */
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.ModelData.Enums;
using static Tekla.Structures.Model.LoadGroup;

namespace Ralnelix.Tek.Core.Converters
{
	public static class DirectionConverters
	{
		/// <summary>
		/// A new dictionary is built on every access, so each conversion call pays for a fresh
		/// six-entry table.
		/// </summary>
		private static Dictionary<LoadDirection, LoadGroupDirection> LoadToLoadGroupDirectionMap
		{
			get
			{
				return new Dictionary<LoadDirection, LoadGroupDirection>
				{
					{LoadDirection.X, LoadGroupDirection.LoadGroupDirectionX},
					{LoadDirection.Y, LoadGroupDirection.LoadGroupDirectionY},
					{LoadDirection.Z, LoadGroupDirection.LoadGroupDirectionZ},
					{LoadDirection.XG, LoadGroupDirection.LoadGroupDirectionXGlobal},
					{LoadDirection.YG, LoadGroupDirection.LoadGroupDirectionYGlobal},
					{LoadDirection.ZG, LoadGroupDirection.LoadGroupDirectionZGlobal}
				};
			}
		}

		public static LoadDirection GetLoadDirection(this LoadGroupDirection direction)
		{
			// Reverse lookup by linear search over values; First throws InvalidOperationException
			// for a group direction not among the six pairs.
			return LoadToLoadGroupDirectionMap.First(x => x.Value == direction).Key;
		}

		public static LoadGroupDirection GetLoadGroupDirection(this LoadDirection direction)
		{
			// The indexer throws KeyNotFoundException for any LoadDirection outside the six mapped
			// keys.
			return LoadToLoadGroupDirectionMap[direction];
		}

		public static PointLoadDirection GetPointLoadDirection(this LoadDirection direction)
		{
			switch (direction)
			{
				// Local and global directions collapse to the same axis, e.g. XG and X both give
				// X.
				case LoadDirection.XG:
				case LoadDirection.X:
					return PointLoadDirection.X;
                case LoadDirection.YG:
				case LoadDirection.Y:
					return PointLoadDirection.Y;
                case LoadDirection.ZG:
				case LoadDirection.Z:
					return PointLoadDirection.Z;
                // Any other direction falls back to X rather than failing.
                default:
					return PointLoadDirection.X;
			}
		}
	}
}
