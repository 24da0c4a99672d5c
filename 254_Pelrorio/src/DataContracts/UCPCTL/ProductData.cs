/*
 * Holds a scheme's code and name, its template id and a layout sequence, all as strings written in
 * Order 1 to 4.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ProductData
    {
        [DataMember(Order = 1)]
        public string Scheme_Code { get; set; }

        [DataMember(Order = 2)]
        public string Scheme_Name { get; set; }

        [DataMember(Order = 3)]
        public string ST_Template_ID { get; set; }

        [DataMember(Order = 4)]
        public string LayoutSequence { get; set; }

        

    }
}
