/*
 * Maps line supports that sit on the edges of 2D members to and from an exchange table. The
 * overrides supply the container name and GUID, the project's LineSupports collection, and a table
 * of parameters. Each parameter pairs a numeric id with a getter that reads one LineSupport field
 * and a setter that writes a parsed value back. Only supports attached to a Member2d are offered
 * for writing, and the table's IsValidObject check rejects any support whose Member is null.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
	internal class LineSupportSurfaceDefinitions : DefinitionsBase<LineSupport>
	{
		/// <summary>
		/// The container name is also reused as the table's TableName and ContainerName when the
		/// parameter map is built.
		/// </summary>
		protected override string ContainerName { get; } = "DataAddSupport.EP_LineSupportSurface.1";

		protected override string ContainerGuid { get; } = "{24449635-FE8C-46B5-8C97-9E0CA33F0E70}";

		public LineSupportSurfaceDefinitions(IXmlConstants xmlConstants)
			: base(xmlConstants)
		{ }

		protected override ProjectCollectionBase<LineSupport> GetProjectCollection(Project project)
		{
			// The same collection is filtered by GetProjectCollectionForWrite before anything is
			// written.
			return project.LineSupports;
		}

		protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
		{
			// No func for deleteted items, return null.
			return null;
		}

		protected override Table.Table<LineSupport> GetParamMap()
		{
			return GetLineSupportParamMap();
		}

		protected override IEnumerable<KeyValuePair<string, LineSupport>> GetProjectCollectionForWrite(Project project)
		{
			// A null Value makes the ?. chain yield null, which fails the type test, so such
			// entries are skipped instead of throwing; supports on non-2D members are skipped the
			// same way.
			return project.LineSupports.Where(x => x.Value?.Member is Member2d);
		}

		#region Private methods
		private Table.Table<LineSupport> GetLineSupportParamMap()
		{
			// Name, Edge and the stiffness setters all go through val.ToString(), so a boxed
			// number and numeric text are both accepted, while non-numeric text makes int.Parse or
			// double.Parse throw FormatException. The X, Y, Z and Rx columns are parsed by
			// GeneralDefinitions.ParseSupportCoordinationType. Ids jump from 6 to 10, so the id is
			// a key, not the list position: "Stiffness X" has id 10 but is the eighth entry.
			var paramMap = new Table.Table<LineSupport>
			           {
				           TableGuid = "C739EA3E-27A8-47F0-A247-BD3E315C67D7",
						   Name = "Line supports on 2d member edge",
				           TableName = ContainerName,
						   ContainerName = ContainerName,
						   ContainerGuid = ContainerGuid,
						   IsValidObject = (spt) => spt.Member != null,
			               Params = new List<ParamDefinition<LineSupport>>
			                        {
										new ParamDefinition<LineSupport>(
											0,
											"Reference Table",
											ParamType.SubTable,
											(pObj) =>
											{
												// The owning 2D member is written as a reference
												// sub-table built from its id and name, and reading
												// that column back is delegated to
												// GeneralDefinitions.SetMember2d.
												return GeneralDefinitions.Get2DMemberReferenceTable<LineSupport>(pObj?.Member.Id, pObj?.Member.Name);
											},
											GeneralDefinitions.SetMember2d),

										new ParamDefinition<LineSupport>(
											1, "Name", ParamType.String,
											(pObj) => pObj?.Name,
											(project, pObj, val) => pObj.Name = val.ToString()),

										new ParamDefinition<LineSupport>
						                (2, "Edge", ParamType.Integer,
						                 (pObj) => pObj?.Edge,
						                 (project, pObj, val) => pObj.Edge = int.Parse(val.ToString())),

										new ParamDefinition<LineSupport>
						                (3, "X", ParamType.Enum,
						                 (pObj) => pObj?.X,
						                 (project, pObj, val) => pObj.X = GeneralDefinitions.ParseSupportCoordinationType(val)),

										new ParamDefinition<LineSupport>
						                (4, "Y", ParamType.Enum,
						                 (pObj) => pObj?.Y,
						                 (project, pObj, val) => pObj.Y = GeneralDefinitions.ParseSupportCoordinationType(val)),

										new ParamDefinition<LineSupport>
						                (5, "Z", ParamType.Enum,
						                 (pObj) => pObj?.Z,
						                 (project, pObj, val) => pObj.Z = GeneralDefinitions.ParseSupportCoordinationType(val)),

										new ParamDefinition<LineSupport>
						                (6, "Rx", ParamType.Enum,
						                 (pObj) => pObj?.RX,
						                 (project, pObj, val) => pObj.RX = GeneralDefinitions.ParseSupportCoordinationType(val)),
					                    
						                new ParamDefinition<LineSupport>
						                (10, "Stiffness X", ParamType.Real, 
						                 (pObj) => pObj?.StiffnessX,
						                 (project, pObj, val) => pObj.StiffnessX = double.Parse(val.ToString())),

						                new ParamDefinition<LineSupport>
						                (11, "Stiffness Y", ParamType.Real,
						                 (pObj) => pObj?.StiffnessY,
						                 (project, pObj, val) => pObj.StiffnessY = double.Parse(val.ToString())),

						                new ParamDefinition<LineSupport>
						                (12, "Stiffness Z", ParamType.Real,
						                 (pObj) => pObj?.StiffnessZ,
						                 (project, pObj, val) => pObj.StiffnessZ = double.Parse(val.ToString())),

						                new ParamDefinition<LineSupport>
						                (13, "Stiffness Rx", ParamType.Real,
						                 (pObj) => pObj?.StiffnessRX,
						                 (project, pObj, val) => pObj.StiffnessRX = double.Parse(val.ToString()))
			                        }
			           };

			return paramMap;
		}
		#endregion
	}
}
