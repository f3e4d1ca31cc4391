using System;
using System.Linq;
using CSInfrastructure.CodeContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Json {

  /// <seealso cref="JsonConverter" />
  public class SenObjectJsonConverter : JsonConverter
  {
    /// <summary>
    /// Used both to answer CanConvert and to look up the identifier stamped on each written object.
    /// </summary>
    readonly SenGuids _guids;

    /// <summary>
    /// Initializes a new instance of the <see cref="SenObjectJsonConverter"/> class.
    /// </summary>
    /// <param name="guids">The guids.</param>
    public SenObjectJsonConverter(SenGuids guids)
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

      // The local serializer leaves out this converter, so serializing the value again cannot call
      // back into this method and recurse without end.
      var localSerializer = CreateLocalSerializer(serializer, this);
      var jToken = JToken.FromObject(value, localSerializer);
      // Non-object tokens such as null or primitives are passed through with no identifier.
      if (jToken.Type != JTokenType.Object)
      {

        jToken.WriteTo(writer);
        return;
      }

      // Throws when the runtime type is absent from the map, even after the declared type passed
      // CanConvert.
      var objectGuid = _guids.TypeForGuid[value.GetType()];
      // An empty identifier writes nothing for this value, not even an empty object.
      if (objectGuid == Guid.Empty)
      {

        return;
      }

      // Unlike the flat converter, nested model elements stay full objects here and are not
      // reduced to their names.
      var jObject = (JObject)jToken;
      jObject.AddFirst(new JProperty("Guid", objectGuid));

      jObject.WriteTo(writer);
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
      // Only registered, concrete ISenObject classes are handled; abstract types and interfaces
      // are refused.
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

      // Reference comparison drops only this instance; every other converter keeps working on
      // nested values.
      foreach (var converter in (from x in serializer.Converters where x != currentConverter select x))
      {

        localSerializer.Converters.Add(converter);
      }

      return localSerializer;

    }

  }
}
