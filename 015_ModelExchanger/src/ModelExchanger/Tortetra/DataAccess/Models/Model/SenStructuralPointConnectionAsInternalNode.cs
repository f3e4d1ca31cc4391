using CSInfrastructure.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

#nullable enable

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Uses the same base class id as SenStructuralPointConnection plus a second subtype id, so it
    /// maps as a variant of that node.
    /// </summary>
    [SenClass("39A7F468-A0D4-4DFF-8E5C-5843E1807D13", "67a7e597-9270-4453-9919-32fd73558192")]
    [DependsOn(typeof(SenStructuralCurveMember), typeof(SenStructuralCurveMemberRib), typeof(SenStructuralSurfaceMember), typeof(SenStructuralPointConnection))]
    public class SenStructuralPointConnectionAsInternalNode : SenBaseElement, ISenPoint
    {
        private Length coordinateX;
        private Length coordinateY;
        private Length coordinateZ;

        /// <summary>
        /// Unlike the plain point connection, these coordinates carry no format property
        /// identifier; each is stored in meters.
        /// </summary>
        public double X
        {
            get => coordinateX.Meters;
            set => coordinateX = Length.FromMeters(value);
        }

        public double Y
        {
            get => coordinateY.Meters;
            set => coordinateY = Length.FromMeters(value);
        }

        public double Z
        {
            get => coordinateZ.Meters;
            set => coordinateZ = Length.FromMeters(value);
        }
        
        /// <summary>
        /// This represents the instance of the object it is attached to and is required for the dlls to know
        /// for in particular this feature point object which is then attached to a point connection here.
        /// </summary>
        public ISenObject? Parent { get; set; }

        /// <summary>
        /// Read-only alias of Parent; it is null whenever Parent is null.
        /// </summary>
        public ISenObject? ReferenceParent => Parent;

        
    }
}
