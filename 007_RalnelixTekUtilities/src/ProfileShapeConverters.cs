/*
 * Translates between ProfileShape values and the names, descriptions and catalogue ids used
 * elsewhere. Static tables pair shapes with parameter names and display texts, and extension
 * methods look shapes up in both directions. When a table has no entry, they fall back to the
 * shape's own name or to Enum.TryParse. Catalogue ids are read according to their catalogue, and
 * ProfileShapeDescriptionConverter offers the description lookup to WPF bindings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Structural.ModelData.Enums;
using Ralnelix.Structural.ModelData.Helpers;
using Ralnelix.Structural.DataExchange.Utilities;

namespace Ralnelix.Tek.Utilities
{
  public static class ProfileShapeConverters
  {
    /// <summary>
    /// Several shapes share a name, such as Casteel and Ujsteel for "Channel Section", so
    /// GetProfileShapeFromParamNameForSteel returns whichever entry the dictionary enumerates
    /// first.
    /// </summary>
    public static readonly Dictionary<ProfileShape, string> ProfileShapeParameterTable = new Dictionary<ProfileShape, string>
    {
        { ProfileShape.Ibeam, "I Section" },
        { ProfileShape.Lsteel, "L Section" },
        { ProfileShape.Casteel, "Channel Section" },
        { ProfileShape.Ujsteel, "Channel Section" },
        { ProfileShape.Tbeam, "T Section" },
        { ProfileShape.Tsteel, "T Section" },
        { ProfileShape.Zsteel, "Rolled Z section" },
          { ProfileShape.Circle, "Full circular section" },
        { ProfileShape.Pipe, "Circular hollow section" },
        { ProfileShape.Shscr, "Circular hollow section" },
        { ProfileShape.Shsrr, "Rectangular hollow section" },
        { ProfileShape.Ibeamunsim, "Asymmetric I section" }
    };

    public static readonly IList<KeyValuePair<ProfileShape, string>> ProfileShapeParameterTableForConcrete = new List<KeyValuePair<ProfileShape, string>>
    {
        new KeyValuePair<ProfileShape, string>(ProfileShape.Concclc360, "Oval"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Rectangle, "Rectangle"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.L, "L g"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.LInverted, "L- g"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Tbeam, "T g"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Circle, "Circle"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.I, "I ng"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.I, "I gh"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Ushape, "U g"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.C, "C"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Z, "Z"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.X, "X"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Tube, "Tube"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.OAsymm, "O asymmetric"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.O, "O"),
        new KeyValuePair<ProfileShape, string>(ProfileShape.Userpolygondef, "Polygon")
    };

    /// <summary>
    /// GetProfileShapeDescription reads this table only when a material type is given.
    /// </summary>
    public static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForSteel = new Dictionary<ProfileShape, string>
    {
        { ProfileShape.Ibeam, "I Section" },
        { ProfileShape.Lsteel, "L Section" },
        { ProfileShape.Ujsteel, "U Section" },
        { ProfileShape.Casteel, "Channel Section" },
        { ProfileShape.Tbeam, "T Section" },
        { ProfileShape.Tsteel, "T Section" },
        { ProfileShape.Zsteel, "Z section" },
        { ProfileShape.Circle, "Full circular section" },
        { ProfileShape.Shscr, "Circular hollow section" },
        { ProfileShape.Pipe, "Circular hollow section" },
        { ProfileShape.Shsrr, "Rectangular hollow section" },
        { ProfileShape.Ibeamunsim, "Asymmetric I section" }
    };

    /// <summary>
    /// Supplies the concrete texts and the fallback when the steel table is skipped or lacks the
    /// shape.
    /// </summary>
    public static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForConcrete = new Dictionary<ProfileShape, string>
    {
        { ProfileShape.Concclc360, "Oval" },
        { ProfileShape.Rectangle, "Rectangle" },
        { ProfileShape.L, "L shape" },
        { ProfileShape.LInverted, "Inverted L shape" },
        { ProfileShape.Tbeam, "T shape" },
        { ProfileShape.Circle, "Circle" },
        { ProfileShape.I, "I shape" },
        { ProfileShape.Ushape, "U shape" },
        { ProfileShape.C, "C shape" },
        { ProfileShape.Z, "Z shape" },
        { ProfileShape.O, "O shape" },
        { ProfileShape.X, "X shape" },
        { ProfileShape.UnspecifiedProfileShape, "Unknown" },
        { ProfileShape.Userdef, "User defined" },
        { ProfileShape.Userdefparam, "User parametric" },
        { ProfileShape.BoxSteel, "Box 1" },
        { ProfileShape.Boxsec, "Box Shape" },
        { ProfileShape.Userpolygondef, "Polygon" }
    };

    /// <summary>
    /// Returns 13 of the table's 18 keys: every key except Unspecified, the two user-defined shapes
    /// and the two box shapes, in the dictionary's enumeration order.
    /// </summary>
    public static ProfileShape[] GetSupportedConcreteProfileShapes(this CrossSection crossSection)
    {
      var l = ProfileShapeDescriptionTableForConcrete.Keys.ToList();
      l.Remove(ProfileShape.UnspecifiedProfileShape);
      l.Remove(ProfileShape.Userdef);
      l.Remove(ProfileShape.Userdefparam);
      l.Remove(ProfileShape.Boxsec);
      l.Remove(ProfileShape.BoxSteel);
      return l.ToArray();
    }

    public static string GetProfileShapeDescription(this ProfileShape profileShape, string materialType)
    {
      // Any non-empty material type selects the steel table, whatever its text. For example, Tbeam
      // gives "T Section" with "Steel" but "T shape" with null. Ibeam with no material type is
      // missing from the concrete table, so it falls back to its sentence-cased own name.
      return !string.IsNullOrEmpty(materialType) && ProfileShapeDescriptionTableForSteel.ContainsKey(profileShape)
              ? ProfileShapeDescriptionTableForSteel[profileShape]
              : ProfileShapeDescriptionTableForConcrete.ContainsKey(profileShape)
                  ? ProfileShapeDescriptionTableForConcrete[profileShape]
                  : profileShape.OwnName().ToSentenceCase();
    }

    public static string GetProfileShapeParamName(this ProfileShape profileShape)
    {
      // Shapes outside the steel parameter table get the generic name "Section".
      return !ProfileShapeParameterTable.ContainsKey(profileShape) ? "Section" : ProfileShapeParameterTable[profileShape];
    }

    public static ProfileShape GetProfileShapeFromParamNameForSteel(this string paramName)
    {
      // Compares the trimmed text without regard to case, so " i section " gives Ibeam; paramName
      // must not be null, because Trim is called on it.
      var profileShape = ProfileShapeParameterTable.Any(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase))
        ? ProfileShapeParameterTable.FirstOrDefault(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase)).Key
        : ProfileShape.UnspecifiedProfileShape;
      if (profileShape == ProfileShape.UnspecifiedProfileShape)
      {
        // The text may instead be a member name such as "Pipe". This parse is case-sensitive and
        // untrimmed, and a failed parse resets the result to UnspecifiedProfileShape.
        if (!Enum.TryParse(paramName, out profileShape))
        {
          profileShape = ProfileShape.UnspecifiedProfileShape;
        }
      }
      return profileShape;
    }

    public static ProfileShape GetProfileShapeFromFemSectionNameForConcrete(this string paramName)
    {
      var match = ProfileShapeParameterTableForConcrete.FirstOrDefault(x => x.Value.Trim().Equals(paramName.Trim(), StringComparison.OrdinalIgnoreCase));
      var profileShape = match.Value != null ? match.Key : ProfileShape.UnspecifiedProfileShape;
      if (profileShape == ProfileShape.UnspecifiedProfileShape)
      {
        if (!Enum.TryParse(paramName, out profileShape))
        {
          profileShape = ProfileShape.UnspecifiedProfileShape;
        }
      }
      return profileShape;
    }

    public static ProfileShape GetProfileShapeForCatalog(this long catalogId, string catalog)
    {
      // The two steel catalogues map ids through SteelRolledShape, the concrete catalogue uses
      // CrossSectionConverter's table, and any other catalogue, including null, casts the id
      // directly.
      switch (catalog)
      {
        case @"EP_CssLib.EP_ProfLib_Rolled.1":
        case @"EP_CssLib.EP_ProfLib_BuildInBeams.1":
          return catalogId.GetProfileShapeFromSteelCatalogId();
        case @"EP_CssLib.EP_ProfLib_Concrete.1":
          return catalogId.GetProfileShapeFromConcreteCatalogId();
        default:
          return catalogId.GetProfileShapeFromCatalogId();
      }
    }

    public static ProfileShape GetProfileShapeFromConcreteCatalogId(this long catalogId)
    {
      // If no entry has this id, the default pair's zero-valued key is returned only when
      // IsDefined accepts it.
      var st = CrossSectionConverter.ConcreteProfileCatalogTable.FirstOrDefault(x => x.Value == catalogId).Key;
      return !st.IsDefined() ? ProfileShape.UnspecifiedProfileShape : st;
    }

    public static ProfileShape GetProfileShapeFromSteelCatalogId(this string catalogId)
    {
      // A null or non-numeric id leaves cat at 0, so it is looked up as id 0.
      long.TryParse(catalogId, out long cat);
      return cat.GetProfileShapeFromSteelCatalogId();
    }

    public static ProfileShape GetProfileShapeFromSteelCatalogId(this long catalogId)
    {
      // Narrows the id to int, then matches that SteelRolledShape member's name to the
      // ProfileShape member of the same name, ignoring case.
      var shape = (SteelRolledShape)(int)catalogId;
      return !Enum.TryParse(shape.ToString(), true, out ProfileShape profileShape) ? ProfileShape.UnspecifiedProfileShape : profileShape;
    }

    public static bool IsDefined(this ProfileShape profileShape)
    {
      return EnumExtensions.IsDefined<ProfileShape>((int)profileShape);
    }

    public static ProfileShape GetProfileShapeFromCatalogId(this long catalogId)
    {
      // Takes the id as the numeric enum value without checking that such a member exists;
      // IsDefined can test the result.
      return (ProfileShape)catalogId;
    }

    public static long GetSteelCatalogId(this ProfileShape profileShape)
    {
      // Ujsteel gets Casteel's id, so converting that id back with
      // GetProfileShapeFromSteelCatalogId gives Casteel.
      if (profileShape == ProfileShape.Ujsteel)
      {
        profileShape = ProfileShape.Casteel;
      }

      // Matches by member name, ignoring case; a shape with no SteelRolledShape member of that
      // name gives -1.
      if (!Enum.TryParse(profileShape.OwnName(), true, out SteelRolledShape shape))
      {
        return -1;
      }

      return (long)shape;
    }
  }

  /// <summary>
  /// Shows a ProfileShape as text in a WPF binding, with the converter parameter acting as the
  /// material type.
  /// </summary>
  public class ProfileShapeDescriptionConverter : System.Windows.Data.IValueConverter
  {
    /// <summary>
    /// This table and the concrete one below are private copies, so edits to the tables in
    /// ProfileShapeConverters do not reach this converter.
    /// </summary>
    private static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForSteel = new Dictionary<ProfileShape, string>
    {
        { ProfileShape.Ibeam, "I Section" },
        { ProfileShape.Lsteel, "L Section" },
        { ProfileShape.Ujsteel, "U Section" },
        { ProfileShape.Casteel, "Channel Section" },
        { ProfileShape.Tbeam, "T Section" },
        { ProfileShape.Tsteel, "T Section" },
        { ProfileShape.Zsteel, "Z section" },
        { ProfileShape.Circle, "Full circular section" },
        { ProfileShape.Shscr, "Circular hollow section" },
        { ProfileShape.Pipe, "Circular hollow section" },
        { ProfileShape.Shsrr, "Rectangular hollow section" },
        { ProfileShape.Ibeamunsim, "Asymmetric I section" }
    };

    private static readonly Dictionary<ProfileShape, string> ProfileShapeDescriptionTableForConcrete = new Dictionary<ProfileShape, string>
    {
        { ProfileShape.Concclc360, "Oval" },
        { ProfileShape.Rectangle, "Rectangle" },
        { ProfileShape.L, "L shape" },
        { ProfileShape.LInverted, "Inverted L shape" },
        { ProfileShape.Tbeam, "T shape" },
        { ProfileShape.Circle, "Circle" },
        { ProfileShape.I, "I shape" },
        { ProfileShape.Ushape, "U shape" },
        { ProfileShape.C, "C shape" },
        { ProfileShape.Z, "Z shape" },
        { ProfileShape.O, "O shape" },
        { ProfileShape.X, "X shape" },
        { ProfileShape.UnspecifiedProfileShape, "Unknown" },
        { ProfileShape.Userdef, "User defined" },
        { ProfileShape.Userdefparam, "User parametric" },
        { ProfileShape.BoxSteel, "Box 1" },
        { ProfileShape.Boxsec, "Box Shape" },
        { ProfileShape.Userpolygondef, "Polygon" }
    };

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Parses the bound value from its text, so an enum value and a member-name string both work;
      // a null value or an unknown name throws.
      ProfileShape profileShape = (ProfileShape)Enum.Parse(typeof(ProfileShape), value.ToString());
      // With no converter parameter the material type is empty, so the concrete texts apply.
      string materilaType = parameter?.ToString() ?? "";

      return GetProfileShapeDescription(profileShape, materilaType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Supports one-way bindings only.
      throw new NotSupportedException();
    }

    public static string GetProfileShapeDescription(ProfileShape profileShape, string materialType)
    {
      // Follows the same rules as the extension method of this name, but reads this class's own
      // tables.
      return !string.IsNullOrEmpty(materialType) && ProfileShapeDescriptionTableForSteel.ContainsKey(profileShape)
              ? ProfileShapeDescriptionTableForSteel[profileShape]
              : ProfileShapeDescriptionTableForConcrete.ContainsKey(profileShape)
                  ? ProfileShapeDescriptionTableForConcrete[profileShape]
                  : profileShape.OwnName().ToSentenceCase();
    }
  }
}
