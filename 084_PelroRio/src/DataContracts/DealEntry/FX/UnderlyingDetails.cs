/*
 * Data contract for one template entry: a name, a code and an Int64 Template_Id, which reads 0
 * when absent.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class UnderlyingDetails
    {
        [System.Runtime.Serialization.DataMember]
        public String Template_Name { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Template_Code { set; get; }
        [System.Runtime.Serialization.DataMember]
        public Int64 Template_Id { set; get; }
    }
}
