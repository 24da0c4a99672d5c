/*
 * Converts objects to and from XML text with XmlSerializer. Deserialize builds the serializer for
 * the requested type T. Serialize uses the object's runtime type, so a derived object is written
 * with its own members. Passing null to Serialize throws NullReferenceException.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PelroRio.Services.ClientReportingResAPI
{
    class Serializer
    {

        internal T Deserialize<T>(string input) where T : class
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(input))
            {
                return (T)ser.Deserialize(sr);
            }
        }
        internal string Serialize<T>(T ObjectToSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(ObjectToSerialize.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, ObjectToSerialize);
                return textWriter.ToString();
            }
        }
    }
}
