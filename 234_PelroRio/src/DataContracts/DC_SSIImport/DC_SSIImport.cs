/*
 * Serializable shapes for one import file's header (date and window label), its per-customer
 * detail rows and its trailer record count. Every field, amounts and counts included, is a string,
 * so any parsing or validation happens in the code that fills or reads these objects.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DC_SSIImport
{
    [DataContract]
    public  class Import_Header_Records
    {
        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public string Window { get; set; }
    }

    [DataContract]
    public class Import_File_Details
    {
        [DataMember]
        public string CIF_No { get; set; }

        [DataMember]
        public string Channel_Code { get; set; }

        [DataMember]
        public string Add_Subtract { get; set; }

        [DataMember]
        public string Equivalent_amount { get; set; }

        [DataMember]
        public string Equivalent_currency { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Error_Description { get; set; }
    }

    [DataContract]
    public class Import_Trailer_Info
    {
        [DataMember]
        public string Number_of_record { get; set; }
    }
}
