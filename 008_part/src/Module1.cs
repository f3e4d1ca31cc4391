/*
 * Wraps raw doubles as UnitsNet quantities in newtons per square metre and metres, and finds the
 * first point connection in a list that GeometryHelp.ComparePointConnection matches to a given
 * point.
 */
using System.Collections.Generic;
using DataModelConversion.ConversionUtils.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using UnitsNet.Units;

internal partial class Module1
{
    internal static Pressure CreatePressure(double value)
    {
        return new Pressure(value, PressureUnit.NewtonPerSquareMeter);
    }

    internal static Length CreateThickness(double thickness)
    {
        return new Length(thickness, LengthUnit.Meter);
    }

    internal static int GetCoincidentPointId(List<SenStructuralPointConnection> directReferences, SenStructuralPointConnection actPoint)
    {
        SenStructuralPointConnection lcs = null;
        foreach (var comparePoint in directReferences)
        {
            if (GeometryHelp.ComparePointConnection(comparePoint, actPoint))
            {
                lcs = comparePoint;
                break;
            }
        }

        // Zero is returned when nothing matches, and the list is left unchanged.
        if (lcs == null)
        {
            return 0;
        }

        // The match is removed, so later calls with the same list cannot return it again.
        directReferences.Remove(lcs);
        return lcs.SenId;
    }
}
