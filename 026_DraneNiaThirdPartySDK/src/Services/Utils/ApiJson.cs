using System;
using DraneNia.ThirdParty.SDK.Commands;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    /// <summary>
    /// The one JSON form of the SDK's files. Types with a private default constructor are built
    /// through it; a message declared as <see cref="IApiMessage"/> carries its type name, and only
    /// message types are accepted back from a file.
    /// </summary>
    internal static class ApiJson
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new MessageTypesOnlyBinder(),
            Formatting = Formatting.Indented
        };

        public static string Serialize(object value, Type declaredType) => JsonConvert.SerializeObject(value, declaredType, Settings);

        public static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, Settings);

        private sealed class MessageTypesOnlyBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!typeof(IApiMessage).IsAssignableFrom(type))
                    throw new JsonSerializationException($"'{typeName}' is not a message type.");
                return type;
            }
        }
    }
}
