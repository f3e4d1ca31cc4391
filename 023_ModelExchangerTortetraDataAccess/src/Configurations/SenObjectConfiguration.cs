using System;
using System.Linq;
using System.Linq.Expressions;
using CSInfrastructure.FluentConfiguration;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations {

  /// <summary>
  /// Base generic class for creating a configuration of SENO object - defines object specific properties and relationships to other objects.
  /// </summary>
  /// <typeparam name="TObject">The type of the sen object.</typeparam>
  public abstract class SenObjectConfiguration<TObject> : ObjectConfiguration<ISenObjectPropertyConfiguration>, ISenObjectConfiguration where TObject : class, ISenObject {

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectConfiguration{TObject}"/> class.
    /// </summary>
    /// <param name="classId">The class identifier.</param>
    protected SenObjectConfiguration(Guid classId) : base(typeof(TObject))
    {
      // The class identifier is fixed per configuration type and cannot be changed after
      // construction.
      SenClassId = classId;

    }

    /// <summary>
    /// Gets the Sen class id of the object. For example the value of "InternalNodeClass" for <see cref="SenClassId"/> property for the <see cref="SenRlsInternalNode"/> object is  "7C8A8E26-C817-11D4-A46B-00C06C542707".
    /// </summary>
    public Guid SenClassId { get; private set; }
    /// <summary>
    /// Sometimes e.g. the <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenLoadGroup"/> object has different <see cref="SenClassId"/> from the actual object type <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenLoadGroup"></see>. This situation is usually recognized by calling the <see cref="ISenObject.GetType"/> method and getting the specific type of the object. The value of alternate class id resolving the difference for e.g. <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenLoadGroup"/> object type would be <see cref="ModelExchanger.Tortetra.DataAccess.Models.SenConstantNames.SenLoadGroupTypeSeismic"/>.
    /// </summary>
    public Guid? AlternateSenClassId { get; private set; }
    /// <summary>
    /// Gets a value that depicts the difference between runtime type of the object implementing the interface <see cref="ModelExchanger.Tortetra.DataAccess.Models.Interfaces.ISenObject"/> loaded in memory and what type shall be written to the SENO XML. For example in case of the type <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenNodeForce"/> being loaded in memory which is a specialized type for loads written in the forces and moments coordinate system only it resembles the type <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenNodeLoad"/> which is a common type used for writing to the SENO XML.
    /// </summary>
    public Type Resembles { get; private set; }
    /// <summary>
    /// Gets a value indicating whether color dependency of the SENO object is the color of the model.
    /// </summary>
    public bool HasSenModelColor { get; private set; }

    /// <summary>
    /// Called when the object has an alternate guid in the SENO xml <see cref="SenClassId"></see><see cref="Guid"/> of the Tortetra xml object different from the <see cref="SenClassId"></see>.
    /// </summary>
    /// <param name="value">The Sen class identifier.</param>
    protected void HasAlternateSenClassId(Guid value)
    {
      AlternateSenClassId = value;
    }

    /// <summary>
    /// Called when the object has a different specific type loaded in memory, than the object wishes to write to the XML. For example in case of the type <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenNodeForce"/> stating <c>this.ResemblesOf(typeof(SenNodeLoad));</c> results in writing the object as type <see cref="ModelExchanger.Tortetra.DataAccess.Models.Model.SenNodeLoad"/>.
    /// </summary>
    /// <param name="type">The type.</param>
    protected void ResemblesOf(Type type)
    {
      Resembles = type;
    }

    /// <summary>
    /// Sets a value indicating whether this instance [has sen model color dependency of the SENO object is the color of the model].
    /// </summary>
    /// <param name="value">if set to <c>true</c> the color dependency of the SENO object is the color of the model.</param>
    protected void SetHasSenModelColor(bool value)
    {
      HasSenModelColor = value;
    }

    /// <summary>
    /// Properties the specified property to configure. For example <code>Property(x =&gt; x.Name).HasSenPropertyId(new Guid(SenConstantGuid.PropertyName))  .SetIsSenReference();</code>. <seealso cref="ISenObjectPropertyConfiguration" />
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="propertyToConfigure">The property to configure.</param>
    protected SenObjectPropertyConfiguration<TObject, TValue, SenObjectConfiguration<TObject>> Property<TValue>(
      Expression<Func<TObject, TValue>> propertyToConfigure)
    {

      var config = new SenObjectPropertyConfiguration<TObject, TValue, SenObjectConfiguration<TObject>>(
        propertyToConfigure, this);

      // SingleOrDefault throws when more than one configured property equals the new one, so each
      // property may be configured at most once.
      var currentProperty =
        (SenObjectPropertyConfiguration<TObject, TValue, SenObjectConfiguration<TObject>>)ConfiguredProperties
          .SingleOrDefault(x => x.Equals(config));

      // Calling Property again for an already configured property returns the existing
      // configuration, so the chained settings add to it instead of replacing it.
      if (currentProperty != null)
      {

        // The cast fails when an equal entry was registered with a different TValue.
        return currentProperty;
      }

      // A new entry is stored only when no equal one exists, so the registration order follows the
      // first call for each property.
      ConfiguredProperties.Add(config);

      return config;

    }
  }

  /// <summary>
  /// Class for consuming the SENO configurations. Do not use this class directly. Instead use the <see cref="SenObjectConfiguration{TObject}"/> class holding the instance of this class for each object implementing the <see cref="ISenObject" /> interface.
  /// </summary>
  public sealed class SenObjectConfigurator : ObjectConfigurator<ISenObjectConfiguration>, ISenObjectConfigurator {

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectConfigurator" /> class.
    /// </summary>
    /// <param name="configurations">The sen configurations list.</param>
    public SenObjectConfigurator(System.Collections.Generic.IReadOnlyList<ISenObjectConfiguration> configurations)
      : base(configurations)
    {

    }

  }
}
