/*
 * Represents a structural node whose position is stored as UnitsNet lengths. The position is
 * exposed both as meter doubles for the Sen property mapping and as Length values through
 * ICoordinate. A node can also carry attached zero-dimensional results.
 */
using System.Collections.Generic;
using UnitsNet;
using CSInfrastructure;
using CSInfrastructure.Attributes;
using CSInfrastructure.CodeContracts;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using ModelExchanger.Shared.Models.Interfaces;
using Newtonsoft.Json;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
	[SenClass("39A7F468-A0D4-4DFF-8E5C-5843E1807D13")]
    public class SenStructuralPointConnection : SenBaseElement, ISenPoint, ICoordinate
	{
		#region Private Members
		/// <summary>
		/// Starts as an empty list, so Results reads as empty until results are attached.
		/// </summary>
		private IReadOnlyCollection<SenResult0DBase> _results = new List<SenResult0DBase>();

        /// <summary>
        /// Backing fields shared by the double properties and the explicit ICoordinate members, so
        /// both views always agree.
        /// </summary>
        private Length coordinateX;
        private Length coordinateY;
        private Length coordinateZ;

        #endregion

        #region Properties

        [SenProperty("C1DD759A-4291-481B-B819-92E3AA9E04B7")]
	    public double X
	    {
	        get => coordinateX.Meters;
	        // The incoming double is taken as meters: setting X to 2.5 stores 2.5 m, and
	        // ICoordinate.X then returns that same Length.
	        set => coordinateX = Length.FromMeters(value);
        }

		[SenProperty("A84A15AC-FEC2-4C27-84B4-CFA676615934")]
	    public double Y
	    {
            get => coordinateY.Meters;
            set => coordinateY = Length.FromMeters(value);
        }

		[SenProperty("1017EA1E-F76B-4D4B-8A4C-7E58FDED1B02")]
	    public double Z
	    {
            get => coordinateZ.Meters;
            set => coordinateZ = Length.FromMeters(value);
		}

		/// <summary>
		/// The attached results, these will exist for nodes that have supports
		/// </summary>
		[SenProperty("")]
        [JsonIgnore]
	    public IReadOnlyCollection<SenResult0DBase> Results
		{
			get => _results;
			set => _results = Guard.IsNotNull(value, nameof(value));
		}

        Length ICoordinate.X => this.coordinateX;
        Length ICoordinate.Y => this.coordinateY;
        Length ICoordinate.Z => this.coordinateZ;

        #endregion
    }
}
