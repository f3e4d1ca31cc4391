/*
 * Writes an object to an XML file with XmlSerializer and reads it back, as extension methods on
 * the object and on the file path. Neither method throws. Any exception goes to the status
 * reporter, or is dropped if the reporter is null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Ralnelix.Tek.Interfaces;

namespace Ralnelix.Tek.Utilities
{
  public static class Serializer
  {
    public static void Serialize<T>( this T obj, string filePath, IStatusReporterService statusReporter )
    {
      try
      {
        if ( File.Exists( filePath ) )
        {
          // Clearing attributes such as read-only lets Delete succeed. Deleting first matters
          // because OpenOrCreate does not truncate, so a shorter document would leave old bytes
          // after it.
          File.SetAttributes( filePath, FileAttributes.Normal );
          File.Delete( filePath );
        }
        var xmlSerializer = new XmlSerializer( typeof( T ) );
        using ( var streamWriter = new StreamWriter( new FileStream( filePath, FileMode.OpenOrCreate,
                                                              FileAccess.ReadWrite ) ) )
        {
          xmlSerializer.Serialize( streamWriter, obj );
        }

      }
      catch( Exception er)
      {
        statusReporter?.ReportError( er.Message );
        statusReporter?.LogError( er.ToString() );
      }
    }

    public static T DeSerialize<T>(this string filePath, IStatusReporterService statusReporter) where T : class
    {
      try
      {
        if (File.Exists(filePath))
        {
          var xmlSerializer = new XmlSerializer(typeof(T));
          using (var streamReader = new StreamReader(new FileStream(filePath, FileMode.Open,
                                                                     FileAccess.Read)))
          using (var xmlReader = XmlReader.Create(streamReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
          {
            return xmlSerializer.Deserialize(xmlReader) as T;
          }
        }
      }
      catch ( Exception er )
      {
        statusReporter?.ReportError( er.Message );
        statusReporter?.LogError( er.ToString() );
      }
      // Also reached when the file does not exist, so callers get null.
      return default(T);
    }

  }
}
