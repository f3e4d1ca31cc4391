using System;
using System.Linq.Expressions;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations {
  /// <summary>
  /// Class that provides a basic SENO object configuration for SENO objects with Name property. Example of a configuration for an object implementing the <see cref="ISenObject" /> interface.
  /// </summary>
  /// <typeparam name="TObject">The type of the sen object.</typeparam>
  public abstract class SenObjectCommonConfiguration<TObject> : SenObjectConfiguration<TObject> where TObject : class, ISenObject {

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectCommonConfiguration{TObject}" /> class.
    /// </summary>
    /// <param name="classId">The class guid.</param>
    public SenObjectCommonConfiguration(Guid classId)
      : base(classId)
    {

      // The getter is taken from ISenObject (the identifiable object; once named IIdentObject),
      // which every TObject implements by its constraint.
      var senObject = Expression.Parameter(typeof(TObject), "senObject");
      // Every configuration derived from this class maps Name to this property identifier before
      // the subclass adds its own properties.
      Property(Expression.Lambda<Func<TObject, string>>(Expression.Property(senObject, typeof(ISenObject).GetMethod("get_Name")), senObject))
      .HasSenPropertyId(new Guid("4364BC01-AAB7-11D4-B3D9-00104BC3B531"));
    }
  }
}
