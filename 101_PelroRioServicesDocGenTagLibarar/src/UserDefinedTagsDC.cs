/*
 * Defines WCF data contracts for template, scheme, product, custodian and type lookups. The first
 * five use bare DataMember attributes, so every member there is optional and ordered
 * alphabetically on the wire. A missing element just leaves the property null. The last two set
 * explicit Order and IsRequired values, like the tag contracts.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    [DataContract]
    public class TemplateDetails
    {
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
    }

    [DataContract]
    public class SchemeDetails
    {
        [DataMember]
        public string Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }

    }

    [DataContract]
    public class ProductDetails
    {
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Holds twelve optional strings. Since none has an Order, their declaration order has no
    /// effect on the serialized sequence.
    /// </summary>
    [DataContract]
    public class SchemeonProduct
    {
        [DataMember]
        public string Scheme_Alias { get; set; }
        [DataMember]
        public string Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string PC_Misc1 { get; set; }
        [DataMember]
        public string Strategy_Prefix { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string WM_YN { get; set; }
        [DataMember]
        public string WM_ActiveYN { get; set; }
    }

    /// <summary>
    /// Combines, in one contract, the id and name pairs that ProductDetails, SchemeDetails and
    /// TemplateDetails each carry separately, using the same member names.
    /// </summary>
    [DataContract]
    public class Allcbodetails
    {
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Template_Name { get; set; }

    }

    /// <summary>
    /// The explicit Name repeats the class name, so the contract name is what it would be by
    /// default.
    /// </summary>
    [DataContract(Name = "DC_Custodian")]
    public class DC_Custodian
    {
        /// <summary>
        /// CM_ID is an int, so it can't arrive as null, and an instance where it was never set
        /// sends 0.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int CM_ID { get; set;}

        [DataMember(Order = 2, IsRequired = true)]
        public string CM_Custodian_Name { get; set; }

    }

    [DataContract(Name = "DC_SwiftType")]
    public class DC_SwiftType
    {
        /// <summary>
        /// CD_ID is a string here, unlike the int id of DC_Custodian, so a null id is sent as a nil
        /// element.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public string CD_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string DataValue { get; set; }

    }

}
