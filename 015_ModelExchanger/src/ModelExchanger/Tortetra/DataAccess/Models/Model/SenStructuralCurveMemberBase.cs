using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// Common part of the 1D members (beams and ribs): cross-section, path and member settings.
    /// Only Layer has a property identifier that stands in the model (shared with the other
    /// layered elements); the others of this lost file are not known and stay unmapped.
    /// </summary>
    public abstract class SenStructuralCurveMemberBase : SenBaseElement, IHasColor, IHasLayer, ISenIHasInternalNodes
    {
        /// <summary>
        /// gets or sets the cross-section of the member
        /// </summary>
        public SenStructuralCrossSection CrossSection { get; set; }

        /// <summary>
        /// gets or sets the curves the member runs along, from its start to its end
        /// </summary>
        public IEnumerable<Curve> Curves { get; set; }

        public Member1DType Type { get; set; }

        public CurveBehaviour Behaviour { get; set; }

        [SenProperty("35E4A750-E358-11D4-AE4C-000000000000")]
        public string Layer { get; set; }

        /// <summary>
        /// gets or sets the length of the member in meters
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Colour (RGB) for internal use; not written to the file.
        /// </summary>
        public uint? Color { get; set; }

        public string BucklingLength { get; set; }

        public IReadOnlyCollection<SenResult1DBase> Results { get; set; } = new List<SenResult1DBase>();

        public IReadOnlyList<SenStructuralPointConnection> InternalNodes { get; set; } = Array.Empty<SenStructuralPointConnection>();

        /// <summary>
        /// Null means the member has no parent.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
