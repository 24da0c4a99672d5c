/*
 * Internal data contract that bundles the identifiers one custom function call receives. It holds
 * deal, option and mapping IDs, product, template and event codes, token and button IDs, note and
 * request IDs, and ten spare Misc slots. Every member is a string and none is required, so an
 * absent element leaves its property null. The class has no logic and is visible only inside this
 * assembly.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// Without Order, DataContractSerializer writes members alphabetically by ordinal name.
    /// ButtonID therefore comes first, and declaration order carries no meaning on the wire.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
   internal class CustomFunctionInputParameterDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string STPDealNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceMappingID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceTemplateCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceEventCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPTemplateCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceDealTypeMode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceDownstreamUpStreamSystemName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TokenID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ButtonID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NoteMasterId { get; set; }      

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuoteRequestId { get; set; }  

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderRequestId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RH_Id { get; set; }

        /// <summary>
        /// Ordinal sorting puts Misc10 between Misc1 and Misc2, so the slots appear as Misc1,
        /// Misc10, Misc2 and then on through Misc9 in serialised output. A reader must match these
        /// members by name, not by position.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc5 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc6 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc7 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc8 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc9 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc10 { get; set; }
       

    }
}
