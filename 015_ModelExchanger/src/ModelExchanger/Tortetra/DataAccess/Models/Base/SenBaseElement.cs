using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using System;
using CSInfrastructure;

namespace ModelExchanger.Tortetra.DataAccess.Models.Base
{
  /// <summary>
  /// SenBaseElement Description
  /// </summary>
  public abstract class SenBaseElement : ISenObject
  {

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    ///SchemaName = NAME 4364BC01-AAB7-11D4-B3D9-00104BC3B531
    [SenProperty("4364BC01-AAB7-11D4-B3D9-00104BC3B531")]
    public string Name { get; set; }

    /// <summary>
    /// the ExporterIndex of this element if it is exported
    /// or zero (0) if it is not exported
    /// </summary>
    public int SenId { get; set; }


    /// <summary>
    /// Gets or sets the identifier.
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    public Guid Id { get; set; }

    /// <summary>
    /// stores the coversion message
    /// This private value also stores the conversion message
    /// </summary>
    private string conversionMsg = string.Empty;

    /// <summary>
    /// Gets the conversion MSG.
    /// </summary>
    /// <returns>System.String.</returns>
    public string GetConversionMsg()
    {
      // Never null unless a caller sets null, since the field starts as an empty string.
      return conversionMsg;
    }

    /// <summary>
    /// Sets the conversion MSG.
    /// </summary>
    /// <param name="msg">The MSG.</param>
    public void SetConversionMsg(string msg)
    {
      // Replaces rather than appends, so earlier conversion messages are lost.
      conversionMsg = msg;
    }

  }
}
