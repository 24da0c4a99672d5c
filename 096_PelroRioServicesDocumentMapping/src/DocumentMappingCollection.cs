/*
 * Defines WCF data contracts for scheme and segment codes in the PelroRio.Services.DocumentMapping
 * namespace. Both members of each contract are required and serialized in a fixed order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocumentMapping
{
    #region Data Contracts

    [DataContract(Name = "SchemeCodes", Namespace = "PelroRio.Services.DocumentMapping")]
    public class SchemeCodes
    {

        /// <summary>
        /// IsRequired makes deserialization fail when the element is missing. Order fixes Scheme_ID
        /// as the first element.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Scheme_ID { get; set; }


        [DataMember(Order = 2, IsRequired = true)]
        public string Scheme_Name { get; set; }

        /// <summary>
        /// Constrtuctor
        /// </summary>
        public SchemeCodes()
        {

        }

    }

    /// <summary>
    /// Serialized under the contract name SegmentCode, not the class name.
    /// </summary>
    [DataContract(Name = "SegmentCode", Namespace = "PelroRio.Services.DocumentMapping")]
    public class DC_SegmentCode
    {

        /// <summary>
        /// Name renames the members on the wire to SegmentId and SegmentName.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "SegmentId")]
        public int Segment_Id { get; set; }


        [DataMember(Order = 2, IsRequired = true, Name = "SegmentName")]
        public string Segment_Name { get; set; }

        /// <summary>
        /// Constrtuctor
        /// </summary>
        public DC_SegmentCode()
        {

        }

    }
    #endregion


}
