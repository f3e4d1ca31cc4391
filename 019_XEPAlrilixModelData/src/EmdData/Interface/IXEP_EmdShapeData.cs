/*
 * Polygon shape stored as point data: CreateFrom takes a list of WPF points, Create rebuilds such
 * a list, and Points exposes the stored items for EMD reading and writing.
 */
using System.Collections.Generic;
using System.Windows;
using XEP_CommonLibrary.Exceptions;
using XEP_AlrilixModelData.EmdData.Inputs.Abstract;
using XEP_AlrilixModelData.EmdElemCheckers.Interface;
using XEP_AlrilixModelData.General.Interface;
using XEP_AlrilixModelData.Infrastructure;
using XEP_AlrilixModelData.ResTrans;

namespace XEP_AlrilixModelData.EmdData.Interface
{
    public interface IXEP_EmdShapeData : IXEP_EmdElemConvertor
    {
        List<Point> Create();

        void CreateFrom(List<Point> shape);

        List<IXEP_EmdPointData> Points { get; }
    }
}
