/*
 * Maps profiled sheeting objects to and from a table of numbered parameters. GetParamMap builds a
 * Table in which each entry pairs an index, a header and a value type with a getter used for
 * writing and a setter used for reading. Each setter receives the project, the sheeting and the
 * raw value, and converts that value with ToString or a cast. Materials are matched by name
 * against the collection passed to the constructor, and each match is also added to the project's
 * materials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralnelix.Structural.DataExchange.DataStructures;
using Ralnelix.Structural.DataExchange.FileDefinition.BaseClasses;
using Ralnelix.Structural.DataExchange.FileDefinition.Table;
using Ralnelix.Structural.DataExchange.FileDefinition.Utils;
using Ralnelix.Structural.DataExchange.Utilities;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;

namespace Ralnelix.Structural.DataExchange.FileDefinition.ParamDefinitions
{
  internal class ProfileSheetDefinitions : DefinitionsBase<ProfiledSheeting>
  {
    /// <summary>
    /// Identifies the container; GetProfileSheetParamMap also uses this name as the table name.
    /// </summary>
    protected override string ContainerName { get; } = "DataLibTortetra.EP_Diaphragm.1";
    protected override string ContainerGuid { get; } = "{FB7F364F-E862-49E7-BF25-B98072A80602}";

    public ProfileSheetDefinitions(IXmlConstants xmlConstants, ProjectCollectionBase<Material> materials) :
      base(xmlConstants)
    {
      MaterialCollection = materials;
    }

    protected override ProjectCollectionBase<ProfiledSheeting> GetProjectCollection(Project project)
    {
      return project.ProfiledSheetings;
    }

    protected override MemberIdNamePairCollection GetDeletedItemsCollection(Project project)
    {
      return null;
    }

    protected override Table<ProfiledSheeting> GetParamMap()
    {
      return GetProfileSheetParamMap();
    }

    /// <summary>
    /// This is the lookup source for material references; project.Materials only receives the
    /// materials that are actually matched.
    /// </summary>
    private ProjectCollectionBase<Material> MaterialCollection { get; set; }

    /// <summary>
    /// Builds a new table on every call. UniqueID has no setter, and its getter makes a new braced
    /// GUID on each call, so every export writes a different value and an imported one is never
    /// read back. Automatic calculation is written as 1 or 0 and read as true only for exactly 1,
    /// so a stored 2 becomes false.
    /// </summary>
    private Table<ProfiledSheeting> GetProfileSheetParamMap()
    {
      // The Real, Enum and Integer setters unbox the value directly, so each needs a boxed double,
      // a boxed enum-compatible value or a boxed int; any other boxed type makes the cast throw
      // InvalidCastException.
      var profileSheetParamMap = new Table<ProfiledSheeting>
      {
        TableGuid = "CB18EE5F-19AC-4D4F-96F7-1D1E7279095E",
        Name = "Profiled sheeting",
        TableName = ContainerName,
        ContainerName = ContainerName,
        ContainerGuid = ContainerGuid,
        Params = new List<ParamDefinition<ProfiledSheeting>>
        {
          new ParamDefinition<ProfiledSheeting>(0, "Name", ParamType.String, 
            pObj => pObj.Name, 
            (project,pObj,val)=> pObj.Name = val.ToString()),
          new ParamDefinition<ProfiledSheeting>(1, "UniqueID", ParamType.String, 
            pObj => $"{{{Guid.NewGuid()}}}", 
            null),
          new ParamDefinition<ProfiledSheeting>(2, "Catalogue", ParamType.String, 
            pObj => pObj.ProfileSheetingCatalog, 
            (project,pObj,val)=> pObj.ProfileSheetingCatalog = val.ToString()),
          new ParamDefinition<ProfiledSheeting>(3, "Profile shape", ParamType.Enum, 
            pObj => pObj.ProfileSheetingShape, 
            (project,pObj,val)=> pObj.ProfileSheetingShape = (ProfileSheetingShape)val),
          new ParamDefinition<ProfiledSheeting>(9, "bs", ParamType.Real, 
            pObj => pObj.Bs, 
            (project,pObj,val)=> pObj.Bs = (double) val),
          new ParamDefinition<ProfiledSheeting>(10, "br", ParamType.Real, 
            pObj => pObj.Br, 
            (project,pObj,val)=> pObj.Br = (double) val),
          new ParamDefinition<ProfiledSheeting>(11, "bb", ParamType.Real, 
            pObj => pObj.Bb, 
            (project,pObj,val)=> pObj.Bb = (double) val),
          new ParamDefinition<ProfiledSheeting>(12, "b0", ParamType.Real, 
            pObj => pObj.B0, 
            (project,pObj,val)=> pObj.B0 = (double) val),
          new ParamDefinition<ProfiledSheeting>(13, "hp", ParamType.Real, 
            pObj => pObj.Hp, 
            (project,pObj,val)=> pObj.Hp = (double) val),
          new ParamDefinition<ProfiledSheeting>(14, "Top dovetail height hd", ParamType.Real,
            pObj => pObj.Hd, 
            (project,pObj,val)=> pObj.Hd = (double) val),
          new ParamDefinition<ProfiledSheeting>(15, "Thickness", ParamType.Real, 
            pObj => pObj.Thickness, 
            (project,pObj,val)=> pObj.Thickness = (double) val),
          new ParamDefinition<ProfiledSheeting>(16, "Nominal thickness", ParamType.Real, 
            pObj => pObj.NominalThickness, 
            (project,pObj,val)=> pObj.NominalThickness = (double) val),
          new ParamDefinition<ProfiledSheeting>(17, "Weight", ParamType.Real, 
            pObj => pObj.Weight, 
            (project,pObj,val)=> pObj.Weight = (double) val),
          new ParamDefinition<ProfiledSheeting>(18, "Material", ParamType.Reference, 
            pObj => pObj.Material, 
            SetMaterial),
          new ParamDefinition<ProfiledSheeting>(19, "Automatic calculation", ParamType.Integer, 
            pObj => pObj.AutomaticCalculation ? 1:0, 
            (project,pObj,val)=> pObj.AutomaticCalculation = (int)val == 1)
        }
      };
      return profileSheetParamMap;
    }

    /// <summary>
    /// Setter for the Material reference. It trims the text, so " S235 " becomes "S235", then takes
    /// the first entry whose key equals the result. When nothing matches, the default pair gives a
    /// null Value, so any earlier material on the sheeting is replaced with null.
    /// </summary>
    private void SetMaterial(Project project, ProfiledSheeting arg2, object arg3)
    {
      var materialName = arg3.ToString().Trim();
      arg2.Material = MaterialCollection.FirstOrDefault(x => x.Key.Equals(materialName)).Value;
      if (arg2.Material != null)
      {
        // Keeps the project's materials in step with the materials its sheetings reference.
        project.Materials.Add(arg2.Material);
      }
    }
  }
}
