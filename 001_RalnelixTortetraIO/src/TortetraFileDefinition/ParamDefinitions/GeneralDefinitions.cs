/*
 * Builds table definitions that map a structural node's name and coordinates to indexed, typed
 * parameters. It also builds one-row reference sub-tables that point from any project object to a
 * node, beam or plane member by id and name. Each ParamDefinition pairs a getter that reads a
 * value from an object with a setter that stores a value into one, and the reference tables supply
 * getters only. The node reference repeats the node table's container GUID and name, which is what
 * links such a reference to that table.
 */
using System.Collections.Generic;
using Ralnelix.Structural.Analysis.ModelData;
using Ralnelix.Tek.Interfaces.DataStructures;

namespace Ralnelix.Tortetra.IO.TortetraFileDefinition.ParamDefinitions
{
  public static class GeneralDefinitions
  {
    public static Table<Node> GetNodeParamMap()
    {
      // Getters use ?. so a null node yields null rather than throwing. Setters unbox val
      // directly, so coordinates must arrive as boxed doubles, since a boxed int throws
      // InvalidCastException, and a null name value throws on ToString.
      return new Table<Node>
        {
          TableName = "EP_DSG_Elements.EP_StructNode.1",
          TableGuid = "770BB6FB-B921-4EDA-A63B-554DBBE9A860",
          Name = "Node",
          ContainerName = "EP_DSG_Elements.EP_StructNode.1",
          ContainerGuid = "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}",
          Params = new List<ParamDefinition<Node>>()
            {
              new ParamDefinition<Node>(0, "Name", ParamType.String,  p => p?.Name, (proj, pObj, val) => pObj.Name = val.ToString()),
              new ParamDefinition<Node>(1, "Coord X", ParamType.Double,  p => p?.X, (proj, pObj, val) => pObj.X =  (double)val),
              new ParamDefinition<Node>(2, "Coord Y", ParamType.Double,  p => p?.Y, (proj, pObj, val) => pObj.Y =  (double)val),
              new ParamDefinition<Node>(3, "Coord Z", ParamType.Double,  p => p?.Z, (proj, pObj, val) => pObj.Z =  (double)val),
            }
        };
    }

    /// <summary>
    /// The getters capture id and name once, so every object passed to them reads the same
    /// reference, and the setters are null.
    /// </summary>
    public static SubTable<T> GetStructNodeReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
    {
      return new SubTable<T>
      {
        Rows = new List<Row<T>>
      {
        new Row<T>
          {
            // Only one row, numbered 0, is built, so each sub-table names exactly one referenced
            // member.
            Id = 0,
            Params = new List<ParamDefinition<T>>()
              {
                new ParamDefinition<T>(0, "Member Type", ParamType.String, (T pObj) => "{39A7F468-A0D4-4DFF-8E5C-5843E1807D13}", null),
                new ParamDefinition<T>(1, "Member Type Name", ParamType.String, (T pObj) => "EP_DSG_Elements.EP_StructNode.1", null),
                new ParamDefinition<T>(2, "Member Id", ParamType.Int, (T pObj) => id, null),
                new ParamDefinition<T>(3, "Member Name", ParamType.Int, (T pObj) => name, null),
              }
          }, 
      }
      };
    }

    /// <summary>
    /// Has the same layout as the node reference and differs only in the member type GUID and type
    /// name constants.
    /// </summary>
    public static SubTable<T> GetBeamReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
    {
      return new SubTable<T>
      {
        Rows = new List<Row<T>>
      {
        new Row<T>
          {
            Id = 0,
            Params = new List<ParamDefinition<T>>()
              {
                new ParamDefinition<T>(0, "Member Type", ParamType.String, (T pObj) => "{ECB5D684-7357-11D4-9F6C-00104BC3B443}", null),
                new ParamDefinition<T>(1, "Member Type Name", ParamType.String, (T pObj) => "EP_DSG_Elements.EP_Beam.1", null),
                new ParamDefinition<T>(2, "Member Id", ParamType.Int, (T pObj) => id, null),
                new ParamDefinition<T>(3, "Member Name", ParamType.Int, (T pObj) => name, null),
              }
          } 
      }
      };
    }

    /// <summary>
    /// Is identical in shape to the beam reference, with only the plane member type GUID and name
    /// changed.
    /// </summary>
    public static SubTable<T> Get2DMemberReferenceTable<T>(int? id, string name) where T : ProjectObjectBase
    {
      return new SubTable<T>
      {
        Rows = new List<Row<T>>
      {
        new Row<T>
          {
            Id = 0,
            Params = new List<ParamDefinition<T>>()
              {
                new ParamDefinition<T>(0, "Member Type", ParamType.String, (T pObj) => "{8708ED31-8E66-11D4-AD94-F6F5DE2BE344}", null),
                new ParamDefinition<T>(1, "Member Type Name", ParamType.String, (T pObj) => "EP_DSG_Elements.EP_Plane.1", null),
                new ParamDefinition<T>(2, "Member Id", ParamType.Int, (T pObj) => id, null),
                new ParamDefinition<T>(3, "Member Name", ParamType.Int, (T pObj) => name, null),
              }
          } 
      }
      };
    }
  }
}
