/*
 * A marker attribute carrying no data, allowed on properties only and at most once per property.
 */
using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color
{
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
  public class SenModelColorDoubleDependency : Attribute
  {
    public SenModelColorDoubleDependency()
    {
    }

  }
}
