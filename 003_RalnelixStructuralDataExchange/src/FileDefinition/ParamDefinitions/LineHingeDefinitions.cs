/*
 * Maps the 2D member line hinges of a project to and from a named, GUID-tagged exchange table. The
 * base class receives the project's hinge collection, no deleted-items collection, and a table
 * definition built by the private builder. In that table, each parameter pairs a getter that reads
 * a hinge value with a setter that writes a converted value back. Columns 2 to 13 alternate
 * between an enum release type and a real stiffness for ux, uy, uz, fix, fiy and fiz. The last
 * column stores the edge index both as written and shifted up by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
	/// <summary>
	/// Wrapper mezy hranovymi klouby.
	/// </summary>
	internal class LineHingeDefinitions : DefinitionsBase<Member2dLineHinge>
	{
		/// <summary>
		/// Reused as both the table name and the container name in the table definition below.
		/// </summary>
		protected override string ContainerName { get; } = "DataAddTortetra.EP_LineHingeSurface.1";
		protected override string ContainerGuid { get; } = "{73A30999-84BB-4326-AB5B-59E401F1EEBA}";

		public LineHingeDefinitions(IXmlConstants xmlConstants) : base(xmlConstants) { }

		protected override ProjectCollectionBase<Member2dLineHinge> GetProjectCollection(Project project)
		{
			return project.Member2dLineHinges;
		}

		protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
		{
			// Line hinges supply no collection of deleted items, so null is handed to the base
			// class.
			return null;
		}

		protected override Table.Table<Member2dLineHinge> GetParamMap()
		{
			return Get2DLineHingesParamMap();
		}

		/// <summary>
		/// Sestav mapovaní parametrú 2D lin. kloubov.
		/// </summary>
		/// <returns>Mapovaní parametrú.</returns>
		private Table.Table<Member2dLineHinge> Get2DLineHingesParamMap()
		{
			// Parameters are numbered 0 to 14 in column order. The IsValidObject check excludes
			// hinges without a member, and the reference-table getter needs this because it reads
			// Member.Id and Member.Name directly. A null hinge still yields null there through the
			// null-conditional chain.
			return new Table.Table<Member2dLineHinge>
			{
				TableName = ContainerName,
				TableGuid = "E6071F44-323A-440E-9A63-CAF88762A5CC",
				Name = "Hinges on 2D member edge",
				ContainerName = ContainerName,
				ContainerGuid = ContainerGuid,
				IsValidObject = (hinge) => hinge.Member != null,
				Params = new List<ParamDefinition<Member2dLineHinge>>
				{
					new ParamDefinition<Member2dLineHinge>(0, "Reference Table", ParamType.SubTable,
						(pObj) => GeneralDefinitions.Get2DMemberReferenceTable<Member2dLineHinge>(pObj?.Member.Id, pObj?.Member.Name),
						GeneralDefinitions.SetMember),

					new ParamDefinition<Member2dLineHinge>(1, "Name", ParamType.String,
						(pObj) => pObj?.Name,
						(project, pObj, val) => pObj.Name = val.ToString()),

					new ParamDefinition<Member2dLineHinge>(2, "ux", ParamType.Enum,
						(pObj) => pObj?.Ux, (project, pObj, val) =>
						{
							// The enum setters for ux through fiz all convert the incoming value
							// with the shared support-coordination parser, so every direction
							// accepts the same value set.
							pObj.Ux = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(3, "Stiff - ux", ParamType.Real,
						(pObj) => pObj.StiffnessUx, (project, pObj, val) =>
						{
							// Each stiffness setter parses the value's string form with
							// double.Parse, so a non-numeric value throws a FormatException
							// instead of being skipped. The stiffness getters dereference pObj
							// without a null check, unlike the enum getters.
							pObj.StiffnessUx = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(4, "uy", ParamType.Enum,
						(pObj) => pObj?.Uy, (project, pObj, val) =>
						{
							pObj.Uy = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(5, "Stiff - uy", ParamType.Real,
						(pObj) => pObj.StiffnessUy, (project, pObj, val) =>
						{
							pObj.StiffnessUy = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(6, "uz", ParamType.Enum,
						(pObj) => pObj?.Uz, (project, pObj, val) =>
						{
							pObj.Uz = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(7, "Stiff - uz", ParamType.Real,
						(pObj) => pObj.StiffnessUz, (project, pObj, val) =>
						{
							pObj.StiffnessUz = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(8, "fix", ParamType.Enum,
						(pObj) => pObj?.FiX, (project, pObj, val) =>
						{
							pObj.FiX = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(9, "Stiff - fix", ParamType.Real,
						(pObj) => pObj.StiffnessFiX, (project, pObj, val) =>
						{
							pObj.StiffnessFiX = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(10, "fiy", ParamType.Enum,
						(pObj) => pObj?.FiY, (project, pObj, val) =>
						{
							pObj.FiY = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(11, "Stiff - fiy", ParamType.Real,
						(pObj) => pObj.StiffnessFiY, (project, pObj, val) =>
						{
							pObj.StiffnessFiY = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(12, "fiz", ParamType.Enum,
						(pObj) => pObj?.FiZ, (project, pObj, val) =>
						{
							pObj.FiZ = GeneralDefinitions.ParseSupportCoordinationType(val);
						}),

					new ParamDefinition<Member2dLineHinge>(13, "Stiff - fiz", ParamType.Real,
						(pObj) => pObj.StiffnessFiZ, (project, pObj, val) =>
						{
							pObj.StiffnessFiZ = double.Parse(val.ToString());
						}),

					new ParamDefinition<Member2dLineHinge>(14, "Edge", ParamType.Custom,
						(pObj) =>
						{
							// A null hinge produces no custom attributes at all, rather than an
							// empty list.
							if (pObj == null)
							{
								return null;
							}

							// The edge is written twice: as stored, and plus one as the enum type.
							// For example, Edge 0 gives value "0" and enum type "1".
							return new List<CustomAttribute>
							{
								new CustomAttribute(XmlConstants.ValueElement, $"{pObj.Edge}"),
								new CustomAttribute(XmlConstants.EnumTypeElement, $"{pObj.Edge + 1}")
							};
						},
						(project, pObj, val) =>
						{
							var v = val as List<CustomAttribute>;
							// Only the enum-type attribute is read back, matched by name
							// regardless of case. The plain value attribute is ignored on import.
							var edgeValue = v?.FirstOrDefault(x => x.AttributeName.Equals(XmlConstants.EnumTypeElement, StringComparison.OrdinalIgnoreCase))?.Value;
							// The one-based enum type is shifted back down, so "3" gives Edge 2. A
							// missing attribute, or a value that is not a list of attributes,
							// gives 0. A non-numeric string throws.
							pObj.Edge = edgeValue != null ? int.Parse(edgeValue) - 1 : 0;
						})
				}
			};
		}
	}
}
