namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Namespace is part of the wire contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/CustomerInformationDTO")]
    public class CustomerInformationDTO
    {

        /// <summary>
        /// Gets or sets the customer CIF 
        /// </summary> 
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string CustomerCIF { get; set; }

        /// <summary>
        /// Gets or sets the customer name 
        /// </summary>   
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string CustomerName { get; set; }

        /// <summary>
        /// Gets or sets the customer segment 
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string CustomerSegment { get; set; }

        /// <summary>
        /// Gets or sets the customer portfolio 
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string CustomerPortfolio { get; set; }

        /// <summary>
        /// Gets or sets the customer csa account 
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string CSAAccount { get; set; }

        /// <summary>
        /// Gets or sets the customer relationship manager name 
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string RMName { get; set; }
    }
}
