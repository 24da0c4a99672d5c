/*
 * Grid row for PFESTD settings, with an Int64 ID and string fields. Its member names differ from
 * the PFESTD input contracts, so values cannot be matched between them by name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PFESTD
{
    [DataContract]
    public class PFESTDGridDetails
    {
        [DataMember]
        public Int64 ID { get; set; }

        [DataMember]
        public String ccyPair { get; set; }
        [DataMember]
        public String Direction { get; set; }
        [DataMember]
        public string Tenor_Days { get; set; }
        [DataMember]
        public String CCF { get; set; }

        [DataMember]
        public string CCF_Type { get; set; }


    }
}
