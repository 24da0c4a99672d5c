using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>The count of the product list that a filter gives: the count procedure's TotalCount column, as RMW_JSON reads it from the generic list's count procedure.</summary>
    [DataContract]
    public class ProductDetailsCount
    {
        [DataMember]
        public string TotalCount { get; set; }
    }
}
