using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Property
{
    /// <summary>
    /// One saved property: the object's id, the property's name and its value as text.
    /// </summary>
    public sealed class UnsupportedPropertyItemJson
    {
        public Guid Id { get; set; }

        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }
    }
}
