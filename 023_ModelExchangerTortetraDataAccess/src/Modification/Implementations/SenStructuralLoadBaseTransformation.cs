/*
 * Base for load transformations, providing mirroring of a load value by its direction. A load in
 * the local system is negated along X and Y and kept along Z. Values in any other coordinate
 * system are returned unchanged.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using System;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public abstract class SenStructuralLoadBaseTransformation<T> : SenObjectBaseTransformation<T>
        where T : class, ISenStructuralLoadElement, ISenObject
    {
        /// <summary>
        /// The numeric direction maps to the enum by position, so 0 is X, 1 is Y and 2 is Z.
        /// Reordering UnifiedLoadDirection would change which axes get inverted.
        /// </summary>
        protected UnifiedLoadDirection UnifyDirection(int direction)
        {
            return (UnifiedLoadDirection)direction;
        }

        protected double InvertValue(CoordinateSystem coordinateSystem, double value, int direction)
        {
            if (coordinateSystem != CoordinateSystem.Local)
                return value;

            // Example: a local value of 5 with direction 1 (Y) returns -5. Direction 2 (Z) returns
            // 5.
            var unifiedDirection = UnifyDirection(direction);

            switch (unifiedDirection)
            {
                case UnifiedLoadDirection.X:
                case UnifiedLoadDirection.Y:
                    return value * -1;

                case UnifiedLoadDirection.Z:
                    return value;

                // Any number outside 0 to 2 throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected enum UnifiedLoadDirection
        {
            X,
            Y,
            Z
        }
    }
}
