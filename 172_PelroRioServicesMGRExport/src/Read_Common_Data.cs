/*
 * Holds one string record of a type tag, its value and three extra fields, for data contract
 * serialization.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MGRExport
    {
    [DataContract]
    public class Read_Common_Data
        {

        #region properties

        /// <summary>
        /// Each property is serialized under its own name, and one absent from the input stays
        /// null.
        /// </summary>
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }




        #endregion properties


        }
    }
