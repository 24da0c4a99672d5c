using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace PelroRio.Services.Authentication
{
    /// <summary>
    /// Gives a JSON object read into a dictionary back as its JSON text, so a nested object in a
    /// key/value list can be read as a string value.
    /// </summary>
    internal class DynamicJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            return new JavaScriptSerializer().Serialize(dictionary);
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get { return new[] { typeof(object) }; }
        }
    }
}
