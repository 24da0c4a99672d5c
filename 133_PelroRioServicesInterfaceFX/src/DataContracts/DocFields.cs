/*
 * Pairs a document field name with its value as one serializable entry.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
   [DataContract(Namespace = "http://PelroRio.com/DataContracts/DocFields")]
    public class DocFields
    {
        //Document fields example
        // <DocFields>
        //    <Field>REGULATION</Field>
        //    <FieldValue>MiFID_II_RTS_25_2017_26_04_18</FieldValue>
        // </DocFields>
        [DataMember]
        public string Field { get; set; }
        /// <summary>
        /// The value is a plain string whatever the field's kind, and either member left unset
        /// stays null.
        /// </summary>
        [DataMember]
        public string FieldValue { get; set; }
    }
}
