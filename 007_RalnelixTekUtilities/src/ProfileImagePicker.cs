/*
 * Finds a profile image for a cross-section as a BitmapImage, or returns null when there is none.
 * Tortetra images come from catalogue entries that are read from Info.xml into a static list and
 * matched on catalogue name and id. Tekla images come straight from the file path that a
 * parametric profile carries. The first Tortetra lookup loads the catalogue, and later calls reuse
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Ralnelix.Structural.ModelData;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Utilities
{
  public static class ProfileImagePicker
  {
    /// <summary>
    /// One catalogue entry from Info.xml, linking a catalogue name and id to an image file name
    /// relative to the Tortetra image folder.
    /// </summary>
    private class TortetraCSImage
    {
      public string CatalogName { get; set; }

      public string CatalogId { get; set; }

      public string CSImage { get; set; }
    }

    /// <summary>
    /// All Tortetra lookups share this cache, which stays empty until LoadTortetraImages finds
    /// Info.xml and replaces the whole list.
    /// </summary>
    private static List<TortetraCSImage> _tortetraImages = new List<TortetraCSImage>();

    public static BitmapImage GetTortetraProfileImage(this CrossSection crossSection)
    {
      // If Info.xml is missing or lists no entries, the cache stays empty and the file check runs
      // again on every call.
      if (!_tortetraImages.Any())
      {
        LoadTortetraImages();
      }

      // Takes the first entry whose name occurs anywhere in the cross-section's catalogue string
      // and whose id text equals the catalogue id exactly.
      var img = _tortetraImages.FirstOrDefault(x => x.CatalogName != null && CrossSectionConverter.GetCatalog(crossSection).Contains(x.CatalogName) && CrossSectionConverter.GetCatalogId(crossSection).ToString().Equals(x.CatalogId))?.CSImage;
      // Image names are relative to the Tortetra folder; no match, or an empty image name, gives
      // null instead of a URI.
      return string.IsNullOrEmpty(img) ? null : new BitmapImage(new Uri(Path.Combine(GetTortetraImageBasePath(), img), UriKind.Absolute));
    }

    public static BitmapImage GetTeklaProfileImage(this CrossSection crossSection, TeklaParametericProfile parametericProfile)
    {
      if (parametericProfile == null)
      {
        return null;
      }
      var profileImage = parametericProfile.ProfileImage;
      // Returns null unless the profile names a file that exists at the time of the check.
      if (string.IsNullOrEmpty(profileImage) || !File.Exists(profileImage))
      {
        return null;
      }

      return new BitmapImage(new Uri(profileImage, UriKind.Absolute));
    }

    private static void LoadTortetraImages()
    {
      var path = Path.Combine(GetTortetraImageBasePath(), "Info.xml");

      if (!File.Exists(path))
      {
        return;
      }

      // Each TortetraCSImage element becomes one entry. A missing child element leaves that property
      // null, and such an entry can never supply an image.
      _tortetraImages = (from node in XDocument.Load(path).Descendants("TortetraCSImage")
                     select new
                     {
                       x = node,
                       catName = node.Descendants("CatalogName").FirstOrDefault()?.Value
                     }
        into a
                     select new
                     {
                       x = a,
                       catId = a.x.Descendants("CatalogId").FirstOrDefault()?.Value
                     }
        into a
                     select new
                     {
                       x = a,
                       image = (from el in a.x.x.Descendants("CSImage") select el.Value).FirstOrDefault()
                     }
        into a
                     select new TortetraCSImage
                     {
                       CatalogId = a.x.catId,
                       CatalogName = a.x.x.catName,
                       CSImage = a.image
                     }).ToList();
    }

    private static string GetTortetraImageBasePath()
    {
      // Builds <cross-section image location>\Tortetra. Both Info.xml and the image file names resolve
      // against this folder.
      return new List<string>
      {
        Locations.GetCrossSectionImagesLocation(),
        "Tortetra"
      }.Aggregate(Path.Combine);
    }
  }
}
