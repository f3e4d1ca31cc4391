/*
 * Maps load panels to and from an exchange table, with the project's LoadPanels collection as the
 * source. Each panel is described by scalar columns plus a nested geometry sub-table. The scalar
 * setters cast or unbox the incoming object directly, so "Swap orientation" must arrive as a boxed
 * int and the real columns as boxed doubles, or the cast throws InvalidCastException. The geometry
 * getter builds one sub-table row per entry of TableOfGeometry. The geometry setter makes sure the
 * panel owns a Member2dGeometries collection, then passes the raw value to
 * GeneralDefinitions.SetGeometry to fill it.
 */
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using System.Collections.Generic;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
	internal class LoadPanelDefinitions : DefinitionsBase<LoadPanel>
	{
		protected override string ContainerName { get; } = "EP_DSG_Elements.8.00.EP_LoadPanel.1";

		protected override string ContainerGuid { get; } = "{7B422CC0-6394-403B-8386-1584D5E5E4FD}";

		public LoadPanelDefinitions(IXmlConstants xmlConstants)
			: base(xmlConstants)
		{ }

		protected override ProjectCollectionBase<LoadPanel> GetProjectCollection(Project project)
		{
			return project.LoadPanels;
		}

		protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
		{
			// No func for deleteted items, return null.
			return null;
		}

		protected override Table.Table<LoadPanel> GetParamMap()
		{
			return GetLoadPanelsParamMap();
		}

		#region Private methods
		private Table.Table<LoadPanel> GetLoadPanelsParamMap()
		{
			// Ids 1, 2, 11 and 12 are absent, so ids are keys rather than positions. "Swap
			// orientation" is stored as 1 or 0, and on read only exactly 1 gives true, so 2 or -1
			// both become false.
			var paramMap = new Table.Table<LoadPanel>
			{
				TableGuid = "A5C4A8A3-ECFE-4F78-9704-D3165C0F7E1C",
				Name = "Load panel",
				TableName = ContainerName,
				ContainerName = ContainerName,
				ContainerGuid = ContainerGuid,
				Params = new List<ParamDefinition<LoadPanel>>
						   {
							   new ParamDefinition<LoadPanel>
							   (0, "Name", ParamType.String,
								(pObj) => pObj.Name,
								(project, pObj, val) => pObj.Name = val.ToString()),

							   new ParamDefinition<LoadPanel>
							   (3, "LCS type", ParamType.Enum,
								(pObj) => pObj.PanelLcsType,
								(project, pObj, val) => pObj.PanelLcsType = (PanelLCSType) val),

							   new ParamDefinition<LoadPanel>
							   (4, "Swap orientation", ParamType.Integer,
								(pObj) => pObj.SwapOrientation ? 1 : 0,
								(project, pObj, val) => pObj.SwapOrientation = (int) val == 1),

							   new ParamDefinition<LoadPanel>
							   (5, "LCS angle", ParamType.Real,
								(pObj) => pObj.LCSAngle,
								(project, pObj, val) => pObj.LCSAngle = (double) val),

							   new ParamDefinition<LoadPanel>
							   (6, "Panel type", ParamType.Enum,
								(pObj) => pObj.PanelType,
								(project, pObj, val) => pObj.PanelType = (PanelType) val),

							   new ParamDefinition<LoadPanel>
							   (7, "Load transfer direction", ParamType.Enum,
								(pObj) => pObj.LoadTransferDir,
								(project, pObj, val) => pObj.LoadTransferDir = (LoadTransferDirection) val),

							   new ParamDefinition<LoadPanel>
							   (8, "Supporting members validity range (with respect to panel Z-axis)", ParamType.Enum,
								(pObj) => pObj.SuppMemValidityRange,
								(project, pObj, val) => pObj.SuppMemValidityRange =
									(SupportMemberValidityRange) val),

							   new ParamDefinition<LoadPanel>
							   (9, "Load transfer method", ParamType.Enum,
								(pObj) => pObj.LoadTranferMethod,
								(project, pObj, val) => pObj.LoadTranferMethod = (LoadTransferMethod) val),

						       new ParamDefinition<LoadPanel>
						       (10, "Selection of entities", ParamType.Enum,
						        (pObj) => pObj.SelectionOfEntities,
						        (project, pObj, val) => pObj.SelectionOfEntities = (SelectionOfEntities) val),

						       new ParamDefinition<LoadPanel>
						       (13, "Max.angle for transfer", ParamType.Real,
						        (pObj) => pObj.MaxAngleForTranfer,
						        (project, pObj, val) => pObj.MaxAngleForTranfer = (double) val),

							   new ParamDefinition<LoadPanel>
							   (14, "Max. eccentricity of members", ParamType.Real,
								(pObj) => pObj.MaxEccentricity,
								(project, pObj, val) => pObj.MaxEccentricity = (double) val),

							   new ParamDefinition<LoadPanel>
							   (15, "Table of geometry", ParamType.SubTable,
								GetTableOfGeometry,
								SetTableOfGeometry)
						   }
			};

			return paramMap;
		}

		/// <summary>
		/// Three geometry entries, for example, produce rows with Ids 0, 1 and 2. Row 0 carries
		/// three params (Closed Curve, Node, Type), while rows 1 and 2 carry only Node and Type. An
		/// empty collection yields a sub-table with no rows.
		/// </summary>
		private SubTable<LoadPanel> GetTableOfGeometry(LoadPanel loadPanel)
		{
			var rows = new List<Row<LoadPanel>>();
			// The index advances once per loop pass, so row Ids always match the entry positions
			// 0..Count-1.
			var index = 0;
			var geometries = loadPanel.TableOfGeometry;
			for (int i = 0; i < geometries.Count; i++)
			{
				var geometry = geometries.Get(i);
				var row = new Row<LoadPanel>
				{
					Id = index++,
					Params = new List<ParamDefinition<LoadPanel>>()
				};

				// Add only to the first curve
				if (i == 0)
				{
					// The closed-curve flag belongs to the whole outline, so it is emitted only
					// once, on the first row, as 1 or 0 under ParamType.Real.
					row.Params.Add(new ParamDefinition<LoadPanel>
					(0, "Closed Curve", ParamType.Real,
					(pObj) => geometry.ClosedCurve ? 1 : 0, null));
				}

				// These getters ignore pObj and read the geometry captured from the loop. Because
				// geometry is declared inside the loop body, each row's lambdas see their own
				// entry rather than the last one. The setters are null, so these row params are
				// output-only, and reading the geometry back goes through SetTableOfGeometry
				// instead.
				row.Params.Add(new ParamDefinition<LoadPanel>
					(1, "Node", ParamType.Reference,
					(pObj) => geometry.Node, null));

				row.Params.Add(new ParamDefinition<LoadPanel>
					(2, "Type", ParamType.Enum,
					(pObj) => geometry.Edge, null));

				rows.Add(row);
			}

			var subTable = new SubTable<LoadPanel>
			               {
				               Rows = rows
			               };
			return subTable;
		}

		private void SetTableOfGeometry(Project project, LoadPanel loadPanel, object val)
		{
			// A panel loaded without geometry has no collection yet, so one is created before
			// SetGeometry needs a target to fill.
			if (loadPanel.TableOfGeometry == null)
				loadPanel.TableOfGeometry = new Member2dGeometries();
			GeneralDefinitions.SetGeometry(project, val, loadPanel.TableOfGeometry);
		}
		#endregion
	}
}
