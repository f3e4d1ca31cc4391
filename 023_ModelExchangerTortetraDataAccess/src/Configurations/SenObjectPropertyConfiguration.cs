using System;
using System.Linq.Expressions;
using CSInfrastructure.FluentConfiguration;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using IContractsSenObjectPropertyConfiguration = ModelExchanger.Tortetra.DataAccess.Contracts.ISenObjectPropertyConfiguration;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations {

  /// <summary>
  /// Class for configuration of a property on SENO object. For example <code>Property(x =&gt; x.Name).HasSenPropertyId(new Guid("4364BC01-AAB7-11D4-B3D9-00104BC3B531")).SetIsSenReference()</code>creates a property configuration for property "Name" setting its proper Sen property guid and sets it as a reference property inside SENO object's configuration. Holds all the information needed to serialize SENO object to SENO xml compliant json.
  /// </summary>
  /// <typeparam name="TObject">The type of the sen object.</typeparam>
  /// <typeparam name="TValue">The type of the property of the configured sen object.</typeparam>
  /// <typeparam name="TConfiguration">The type of the parent configuration <see cref="SenObjectConfiguration{TObject}"/>.</typeparam>
  public sealed class SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> : ObjectPropertyConfiguration<TObject, TValue, TConfiguration>, IContractsSenObjectPropertyConfiguration
    where TObject : class, ISenObject
    where TConfiguration : SenObjectConfiguration<TObject> {
    /// <summary>
    /// Gets a value indicating whether the property can be written to the SENO XML.
    /// </summary>
    /// <inheritdoc cref="IContractsSenObjectPropertyConfiguration.IsWriteToTortetra"/>
    public bool IsWriteToTortetra { get; private set; } = true;
    /// <summary>
    /// Gets a value indicating whether the property can be serialized to SENO xml.
    /// </summary>
    /// <inheritdoc cref="IContractsSenObjectPropertyConfiguration.ExportToSen"/>
    public bool ExportToSen { get; private set; } = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectPropertyConfiguration{TObject, TValue, TConfiguration}" /> class.
    /// </summary>
    /// <param name="expression">The expression.</param>
    /// <param name="objectConfiguration">The object configuration.</param>
    public SenObjectPropertyConfiguration(Expression<Func<TObject, TValue>> expression, TConfiguration objectConfiguration)
      : base(expression, objectConfiguration)
    {
    }

   /// <summary>
   /// Gets a value indicating whether the values in the store of this property are used when serializing the SENO object to SENO xml.
   /// </summary>
    public SenPropertyPriority Priority { get; private set; }

    /// <summary>
    /// Sets the priority <see cref="Contracts.ISenObjectPropertyConfiguration.Priority"/> of the property <see cref="SenPropertyPriority" />.
    /// </summary>
    /// <inheritdoc cref="Contracts.ISenObjectPropertyConfiguration.Priority" />
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetPriority(SenPropertyPriority value)
    {
      // Every setter returns this instance so calls can be chained after Property(...).
      Priority = value;
      return this;
    }

    /// <summary>
    /// Indicates whether the property can be written to the SENO XML.
    /// </summary>
    /// <inheritdoc cref="Contracts.ISenObjectPropertyConfiguration.IsWriteToTortetra" />
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsWriteToTortetra(bool value)
    {
      IsWriteToTortetra = value;
      return this;
    }

    /// <summary>
    /// The Sen property guid for property of the SENO object e.g. name of the <see cref="ModelExchanger.Analysis.Model.Sen.SenModelNode"/> is "4364BC01-AAB7-11D4-B3D9-00104BC3B531"
    /// </summary>
    public Guid? SenPropertyId { get; private set; } = null;

    /// <summary>
    /// Hases the Sen property identifier of the Sen property in the SENO definition.
    /// </summary>
    /// <param name="value">The value.</param>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> HasSenPropertyId(Guid value)
    {
      // A later call overwrites the earlier identifier and does not add a second one.
      SenPropertyId = value;
      return this;

    }

    /// <summary>
    /// Gets a value indicating whether the sen model color is double dependency of the SENO object.
    /// </summary>
    public bool IsSenModelColorDoubleDependency { get; private set; }

    /// <summary>
    /// Sets a value indicating whether the sen model color is double dependency of the SENO object.
    /// </summary>
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsSenModelColorDoubleDependency()
    {
      // The reference and dependency flags can only be turned on; none of these setters turns them
      // back off.
      IsSenModelColorDoubleDependency = true;
      return this;
    }

    /// <summary>
    /// Gets a value indicating whether the value of the sen property is a reference to another SENO object.
    /// </summary>
    public bool IsSenReference { get; private set; } = false;

    /// <summary>
    /// Sets the sen property to be marked as a reference to another SENO object e.g. <see cref="ModelExchanger.Analysis.Model.Sen.SenPrismaticSection"/> contains a property <see cref="ModelExchanger.Analysis.Model.Sen.SenPrismaticSection.Material"/> that contains a reference to a SENO object of type <see cref="ModelExchanger.Analysis.Model.Sen.SenMaterialLinear"/>. <code language="cs">this.Property(x => x.Material).HasSenPropertyId(new Guid(SenConstantGuid.Material)).SetIsSenReference();</code>
    /// </summary>
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsSenReference()
    {
      IsSenReference = true;
      return this;
    }
    /// <summary>
    /// Gets a value indicating whether the value of this is sen geometry reference.
    /// </summary>
    public bool IsSenGeometryReference { get; private set; } = false;
    /// <summary>
    /// Sets is sen geometry reference.
    /// </summary>
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsSenGeometryReference()
    {
      IsSenGeometryReference = true;
      return this;
    }

    /// <summary>
    /// Gets a value indicating whether the value is a sen geometry optional reference.
    /// </summary>
    public bool IsSenGeometryOptionalReference { get; private set; } = false;

    /// <summary>
    /// Sets the the prop value to be considered as optional (can be null - not required to be defined).
    /// </summary>
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> SetIsSenGeometryOptionalReference()
    {
      // This sets only the optional flag; IsSenGeometryReference is not set at the same time.
      IsSenGeometryOptionalReference = true;
      return this;
    }

    /// <summary>
    /// Sets the prop value to be considered in export to SEN.
    /// </summary>
    /// <returns></returns>
    public SenObjectPropertyConfiguration<TObject, TValue, TConfiguration> ShouldExportToSen(bool value)
    {
      // Unlike the reference flags, this one accepts false and true, so it can be switched in
      // either direction.
      ExportToSen = value;
      return this;
    }

  }
}
