/*
 * Wraps a single text value, YearBasisShortTerm, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class YearBasisShortTermValuesDC
    {
        [DataMember]
        public string YearBasisShortTerm
        {
            get;
            set;
        }
    
    }
}
