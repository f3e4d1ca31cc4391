using System;
using System.Linq;
using CSInfrastructure.CodeContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Json {

  /// <seealso cref="JsonConverter" />
  public sealed class SenObjectFlatJsonConverter : JsonConverter
  {
    /// <summary>
    /// Used both to answer CanConvert and to look up the identifier stamped on each written object,
    /// so a type missing from this map is never handled here.
    /// </summary>
    readonly SenGuids _guids;

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectFlatJsonConverter"/> class.
    /// </summary>
    /// <param name="guids">The guids.</param>
    public SenObjectFlatJsonConverter(SenGuids guids)
    {
      _guids = Guard.IsNotNull(guids, nameof(guids));
    }
    /// <summary>
    /// Writes the json.
    /// </summary>
    /// <param name="writer">The writer.</param>
    /// <param name="value">The value to serialize.</param>
    /// <param name="serializer">The json serializer.</param>
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {

      // The local serializer copies every setting but leaves out this converter; serializing the
      // same value with the incoming serializer would pick this converter again and recurse
      // without end.
      var localSerializer = CreateLocalSerializer(serializer, this);
      // Other converters stay registered on the local serializer, so nested objects of types they
      // handle are still converted by them.
      var jToken = JToken.FromObject(value, localSerializer);
      // A value that serializes to something other than an object, such as null or a primitive, is
      // written unchanged and gets no identifier.
      if (jToken.Type != JTokenType.Object)
      {

        jToken.WriteTo(writer);
        return;
      }

      // The indexer throws when the runtime type is absent from the map; CanConvert has already
      // checked the declared type, so a derived runtime type that is not registered fails here.
      var objectGuid = _guids.TypeForGuid[value.GetType()];
      // An empty identifier writes nothing at all for this value, not even an empty object.
      if (objectGuid == Guid.Empty)
      {

        return;
      }

      var jObject = (JObject)jToken;
      // AddFirst puts the identifier ahead of every serialized property in the output.
      jObject.AddFirst(new JProperty("Guid", objectGuid));

      // Runs after the identifier is added, so only properties holding model elements are replaced
      // and the identifier stays.
      FlattenInnerSenObjects(jObject, value);

      jObject.WriteTo(writer);
    }

    /// <summary>
    /// Replaces every public property whose type derives from SenBaseElement with the element's
    /// Name, for example a Material property becomes "Material": "&lt;material name&gt;". Null
    /// properties keep whatever the serializer wrote for them.
    /// </summary>
    void FlattenInnerSenObjects(JObject jsonObj, object obj){

      var type = obj.GetType();
      // IsSubclassOf excludes SenBaseElement itself, so a property declared exactly as that type
      // is not flattened.
      var senObjectProperties = type.GetProperties().Where(prop => prop.PropertyType.IsSubclassOf(typeof(SenBaseElement))).ToList();
      foreach (var prop in senObjectProperties) {

        var innerObject = (SenBaseElement)prop.GetValue(obj);
        if (innerObject != null){
          
          // Remove and then Add moves the flattened property to the end of the object instead of
          // leaving it in its original position.
          jsonObj.Remove(prop.Name);
          jsonObj.Add(new JProperty(prop.Name, innerObject.Name));

        }
      }
    }

    /// <summary>
    /// Reads the json.
    /// </summary>
    /// <param name="reader">The reader.</param>
    /// <param name="objectType">Type of the object.</param>
    /// <param name="existingValue">The existing value of the object being read.</param>
    /// <param name="serializer">The json serializer.</param>
    /// <returns>
    /// The object value.
    /// </returns>
    /// <exception cref="NotImplementedException">Unnecessary because CanRead is false. The type will skip the converter.</exception>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
      JsonSerializer serializer)
    {

      throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="JsonConverter"/> can read JSON.
    /// </summary>
    /// <value>
    /// <c>true</c> if this <see cref="JsonConverter"/> can read JSON; otherwise, <c>false</c>.
    /// </value>
    public override bool CanRead { get; } = false;

    /// <summary>
    /// Determines whether this instance can convert the specified object type.
    /// </summary>
    /// <param name="objectType">Type of the object.</param>
    /// <returns>
    ///   <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
    /// </returns>
    public override bool CanConvert(Type objectType)
    {
      // The type must be registered in the identifier map as well as being a concrete ISenObject
      // class; abstract types and interfaces are rejected even when they are registered.
      if (objectType == null || !_guids.TypeForGuid.ContainsKey(objectType)) return false;

      return typeof(ISenObject).IsAssignableFrom(objectType) && objectType.IsClass && !objectType.IsAbstract;
    }

    static JsonSerializer CreateLocalSerializer(JsonSerializer serializer, JsonConverter currentConverter)
    {

      var localSerializer = new JsonSerializer
      {

        Culture = serializer.Culture,
        CheckAdditionalContent = serializer.CheckAdditionalContent,
        Context = serializer.Context,
        ContractResolver = serializer.ContractResolver,
        TypeNameHandling = serializer.TypeNameHandling,
        TypeNameAssemblyFormatHandling = serializer.TypeNameAssemblyFormatHandling,
        Formatting = serializer.Formatting,
        ConstructorHandling = serializer.ConstructorHandling,
        DateFormatHandling = serializer.DateFormatHandling,
        DateFormatString = serializer.DateFormatString,
        DateParseHandling = serializer.DateParseHandling,
        DateTimeZoneHandling = serializer.DateTimeZoneHandling,
        DefaultValueHandling = serializer.DefaultValueHandling,
        EqualityComparer = serializer.EqualityComparer,
        FloatFormatHandling = serializer.FloatFormatHandling,
        FloatParseHandling = serializer.FloatParseHandling,
        MaxDepth = serializer.MaxDepth,
        MetadataPropertyHandling = serializer.MetadataPropertyHandling,
        MissingMemberHandling = serializer.MissingMemberHandling,
        NullValueHandling = serializer.NullValueHandling,

        ObjectCreationHandling = serializer.ObjectCreationHandling,
        PreserveReferencesHandling = serializer.PreserveReferencesHandling,
        ReferenceLoopHandling = serializer.ReferenceLoopHandling,
        ReferenceResolver = serializer.ReferenceResolver,
        SerializationBinder = serializer.SerializationBinder,
        StringEscapeHandling = serializer.StringEscapeHandling,
        TraceWriter = serializer.TraceWriter,
      };

      // Reference comparison drops only this instance, so a second instance of the same converter
      // registered on the serializer would still be copied.
      foreach (var converter in (from x in serializer.Converters where x != currentConverter select x))
      {

        localSerializer.Converters.Add(converter);
      }

      return localSerializer;

    }

  }
}
