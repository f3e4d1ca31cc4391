/*
 * Reads 2D reinforcement regions from an XML table into the project by header name rather than
 * through a parameter map. LoadData first adjusts the parameter identifiers against the expected
 * headers and the definition file. It then turns each object row into a Reinforcement2D and adds
 * it to project.Reinforcements2D. Only rows defined by parameters get their type, material,
 * directions, bar values, geometry table and host member. Materials come from the constructor's
 * collection and are copied into the project when found, and host members are looked up among the
 * project's existing 2D members.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.StructuralAnalysisModelData.ProjectObjectBase;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
  internal class Reinforcement2DDefinitions : DefinitionsBase<Reinforcement2D>
  {
    #region Private fields
    
    /// <summary>
    /// Maps each header name to its parameter indices. Per-direction values list two indices, for
    /// example 10 and 15 for Diameter (dl), and LoadData splits these into the plain property and
    /// the 2-suffixed property.
    /// </summary>
    private readonly Dictionary<string, int[]> _expectedHeaders = new Dictionary<string, int[]>
    {
      {"Reference Table", new[] {0}},
      {"Name", new[] {1}},
      {"Geometry defined by", new[] {2}},
      {"Type", new[] {4}},
      {"Material", new[] {5}},
      {"Surface", new[] {6}},
      {"Number of directions", new[] {7}},
      {"Direction closest to surface", new[] {8}},
      {"Angle of first direction", new[] {9}},
      {"Diameter (dl)", new[] {10, 15}},
      {"Concrete cover (cl,cu)", new[] {11, 16}},
      {"Bar distance (sl)", new[] {12, 17}},
      {"Offset", new[] {13, 18}},
      {"Reinf. area", new[] {14, 19}},
      {"Table of geometry", new[]{21}}
    };

    protected override string ContainerName { get; } = "DataAddConcrete.EP_ArmoRegion2D.1";
    protected override string ContainerGuid { get; } = "{3E5FFA16-D1A4-4589-AD5A-4A0FC555E8B8}";

    #endregion

    #region Constructors

    public Reinforcement2DDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials) :
      base(xmlConstants)
    {
      MaterialCollection = materials;
    }

    #endregion
    
    #region DefinitionsBase<Reinforcement2D> methods

    protected override ProjectCollectionBase<Reinforcement2D> GetProjectCollection(Project project)
    {
      return project.Reinforcements2D;
    }

    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
      return null;
    }

    protected override Table<Reinforcement2D> GetParamMap()
    {
      // Empty because the LoadData override reads columns by header name instead.
      return new Table<Reinforcement2D>();
    }

    public override void LoadData(XElement tableElement, XNamespace nameSpace, XContainer defTableElement,
      XNamespace defFileNameSpace, Project project,
      DataConversionSettings converterSettings)
    {
      // Must run before GetObjects, because its result is the parameter layout that GetObjects
      // uses to read each row.
      var sortedParam = DefinitionFileAdjuster.Instance.AdjustParamIdentifiers(tableElement,
        ContainerName, nameSpace, defTableElement, defFileNameSpace, _expectedHeaders, converterSettings.XmlConstants);

      foreach (var xmlObject in GetObjects(tableElement, nameSpace, sortedParam))
      {
        var geometryDefinition = (GeometryDefinition) xmlObject.GetInteger("Geometry defined by");
        var reinforcement2D = new Reinforcement2D
        {
          Id = xmlObject.Id,
          Name = xmlObject.GetString("Name"),
          GeometryDefinition = geometryDefinition
        };
        // Rows defined any other way keep only Id, Name and GeometryDefinition, but they are still
        // added to the project below.
        if (geometryDefinition == GeometryDefinition.ByParameters)
        {
          reinforcement2D.Reinforcement2DType = (Reinforcement2DType)xmlObject.GetInteger("Type");
          reinforcement2D.Material = GetMaterial(project, xmlObject.GetReferenceName("Material"));
          reinforcement2D.ReinforcementSurface = (ReinforcementSurface)xmlObject.GetInteger("Surface");
          reinforcement2D.NumberOfDirections = (DirectionCloseToSurface)xmlObject.GetInteger("Number of directions");
          reinforcement2D.DirectionCloseToSurface = (DirectionCloseToSurface) xmlObject.GetInteger("Direction closest to surface");
          reinforcement2D.AngleOfFirstDirection = xmlObject.GetDouble("Angle of first direction");

          var diameterDl = xmlObject.GetFirstDoubles("Diameter (dl)");
          var concreteCoverCl = xmlObject.GetFirstDoubles("Concrete cover (cl,cu)");
          var barDistanceSl = xmlObject.GetFirstDoubles("Bar distance (sl)");
          var offset = xmlObject.GetFirstDoubles("Offset");
          var reinforcementArea = xmlObject.GetFirstDoubles("Reinf. area");

          // FirstOrDefault gives 0 when a header yields no values, so an empty list reads as zero
          // instead of throwing.
          reinforcement2D.Diameter = diameterDl.FirstOrDefault();
          reinforcement2D.ConcreteCover = concreteCoverCl.FirstOrDefault();
          reinforcement2D.BarDistance = barDistanceSl.FirstOrDefault();
          reinforcement2D.Offset = offset.FirstOrDefault();
          reinforcement2D.ReinforcementArea = reinforcementArea.FirstOrDefault();

          // A second value is taken only when the list has more than one entry. For [12, 16],
          // Diameter is 12 and Diameter2 is 16; for [12], Diameter2 is 0 rather than a second copy
          // of 12.
          reinforcement2D.Diameter2 = diameterDl.Count > 1 ? diameterDl.LastOrDefault() : 0;
          reinforcement2D.ConcreteCover2 = concreteCoverCl.Count > 1 ? concreteCoverCl.LastOrDefault() : 0;
          reinforcement2D.BarDistance2 = barDistanceSl.Count > 1 ? barDistanceSl.LastOrDefault() : 0;
          reinforcement2D.Offset2 = offset.Count > 1? offset.LastOrDefault() : 0;
          reinforcement2D.ReinforcementArea2 = reinforcementArea.Count > 1 ? reinforcementArea.LastOrDefault() : 0;

          reinforcement2D.TableOfGeometry = GetTableOfGeometry(xmlObject.GetElement("Table of geometry"), nameSpace, project);
          reinforcement2D.Member = GetMember2D(xmlObject.GetElement("Reference Table"), nameSpace, project);
        }

        project.Reinforcements2D.Add(reinforcement2D);
      }
    }

    #endregion

    #region Private members

    private ProjectCollectionBase<Material> MaterialCollection { get; set; }

    private Material GetMaterial(Project project, string materialName)
    {
      // When no material has this key the result is null, so the project is left unchanged and the
      // reinforcement gets a null material.
      var material = MaterialCollection.FirstOrDefaultWithKey(materialName);
      if (material != null)
      {
        project.Materials.Add(material);
      }

      return material;
    }

    /// <summary>
    /// Reads only the first row of the reference table and uses the value attribute of that row's
    /// last child element as the member name. A row with values "A" and "S1" therefore resolves to
    /// S1, and a table with no rows gives a null name. The member is found only if it is already in
    /// project.Members2d when this table is loaded.
    /// </summary>
    private Member2d GetMember2D(XElement element, XNamespace nameSpace, Project project)
    {
      var row = XmlHelpers.GetRows(element, nameSpace, XmlConstants).FirstOrDefault();
      var member2DName = row?.Elements
        .Select(x => x.Attributes(XmlConstants.ValueElement).FirstOrDefault()?.Value)
        .LastOrDefault();
      
      return project.Members2d.FirstOrDefaultWithKey(member2DName);
    }

    #endregion
  }
}
