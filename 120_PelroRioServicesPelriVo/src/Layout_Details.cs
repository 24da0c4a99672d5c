/*
 * Wraps one layout sequence value, serialized under the lowercase name layoutSequence.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class Layout_Details
    {
        //LayoutSequence
        [DataMember(Order = 1)]
        public string layoutSequence { get; set; }
    }
}
