/*
 * A marker attribute carrying no data, allowed on classes only and inherited by their subclasses.
 */
using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color
{
  [AttributeUsage(AttributeTargets.Class, Inherited = true)]
  public class SenModelColorAttribute : Attribute
  {
    public SenModelColorAttribute()
    {
    }

  }
}
