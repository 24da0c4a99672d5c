/*
 * Carries one row of linked trade, template and queue identifiers with display details as a data
 * contract. Members set no explicit Order, so the serializer writes them alphabetically by
 * property name rather than in declaration order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Contains the Products and its information will be loaded in this contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProductButtons
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TI_Linked_Trade_ID { get; set; }                

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TI_DealNo { get; set; }                    

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WTM_Id { get; set; }                    

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QM_ID { get; set; }                                     

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TI_Id { get; set; }                     

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Actions { get; set; }

        /// <summary>
        /// Colours travel as long integers; the contract does no conversion, so any mapping to a
        /// colour happens outside it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QueueForeColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QueueBackColor { get; set; }

        /// <summary>
        /// Held as a string, so any ordering on it is textual; for example "10" compares before "2"
        /// under ordinal comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sequence { get; set; }
    }
}
