/*
 * Request contract holding string fields for one fixing and its smile values, followed by
 * VDO_-prefixed record fields and I_/O_ fields. Every attribute is a bare DataMember, so wire
 * names equal the property names with their mixed casing and no member is required. The serializer
 * orders the elements alphabetically rather than as declared. Five VDO_ members are long and read
 * as 0 when absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    [DataContract]
    
    public class VolsWithSmileRequest
    {

        /// <summary>
        /// The str-prefixed members, including day counts and dates, are strings, so
        /// deserialization performs no parsing or range checks on them.
        /// </summary>
        [DataMember] public string strfixingcode { get; set; }

        [DataMember] public string strfixingdays { get; set; }

        [DataMember] public string strfixingdate { get; set; }

        [DataMember] public string str10dputs { get; set; }

        [DataMember] public string str25dputs { get; set; }

        [DataMember] public string strATM { get; set; }	

        [DataMember] public string str25dcalls { get; set; }

        [DataMember] public string str10dcalls { get; set; }

        [DataMember] public string str10dstrangle { get; set; }

        [DataMember] public string str25dstrangle { get; set; }

        [DataMember] public string str10driskrev { get; set; }

        [DataMember] public string str25driskrev { get; set; }

        [DataMember] public string strbidaskspread { get; set; }

        [DataMember] public string strpremiumspreadbid { get; set; }

        [DataMember] public string strpremiumspreadoffer { get; set; }

        [DataMember] public string strexoticpremspdmut { get; set; }

        [DataMember] public string strstealthcharge { get; set; }

        [DataMember] public string strpremiumaddonspread { get; set; }

        [DataMember] public string strlastupdatedat { get; set; }

        [DataMember] public string strfixedpremspdcall { get; set; }

        [DataMember] public string strfixedpremspdput { get; set; }

        /// <summary>
        /// A missing long member leaves 0, which cannot be told apart from an explicit 0 in the
        /// incoming data.
        /// </summary>
        [DataMember] public long VDO_ID { get; set; }

        [DataMember] public long VDO_Entity_ID { get; set; }

        [DataMember] public string VDO_Request_Type { get; set; }

        [DataMember] public string VDO_Pair_Type { get; set; }

        [DataMember] public string VDO_Pair_Code { get; set; }

        [DataMember] public string VDO_Transaction_Date { get; set; }

        [DataMember] public string VDO_Transaction_Day { get; set; }

        [DataMember] public string VDO_Tenor_Code { get; set; }

        /// <summary>
        /// VDO_Tenor_Days is long, whereas the str-prefixed day field above it is a string.
        /// </summary>
        [DataMember] public long VDO_Tenor_Days { get; set; }

        [DataMember] public long VDO_Selection_Priority { get; set; }

        /// <summary>
        /// The _YN members are strings rather than bools, so any text is accepted.
        /// </summary>
        [DataMember] public string VDO_Active_YN { get; set; }

        [DataMember] public string VDO_Negate_YN { get; set; }

        [DataMember] public string VDO_Reverse_YN { get; set; }

        [DataMember] public string VDO_Reverse_Pair { get; set; }

        [DataMember] public string VDO_Spot_Date { get; set; }

        [DataMember] public string VDO_Deposit_Date { get; set; }

        [DataMember] public string VDO_Fixing_Date { get; set; }

        [DataMember] public string VDO_Maturity_Date { get; set; }

        [DataMember] public string VDO_Action { get; set; }

        [DataMember] public string VDO_Updated_By { get; set; }

        [DataMember] public string VDO_Updated_At { get; set; }

        [DataMember] public string VDO_Remark { get; set; }

        /// <summary>
        /// The five misc members are free-form strings with no required content.
        /// </summary>
        [DataMember] public string VDO_Misc1 { get; set; }

        [DataMember] public string VDO_Misc2 { get; set; }

        [DataMember] public string VDO_Misc3 { get; set; }

        [DataMember] public string VDO_Misc4 { get; set; }

        [DataMember] public string VDO_Misc5 { get; set; }

        [DataMember] public string I_Action_Screen { get; set; }

        [DataMember] public string I_Pair { get; set; }

        [DataMember] public string I_PairType { get; set; }

        [DataMember] public string I_UpdateMode { get; set; }

        [DataMember] public string I_RecordType { get; set; }

        /// <summary>
        /// O_RecordLinkId is a string like the I_ members and, like them, is optional on input.
        /// </summary>
        [DataMember] public string O_RecordLinkId { get; set; }

        /// <summary>
        /// strccy is declared last but is written in alphabetical position, which places it among
        /// the other str members.
        /// </summary>
        [DataMember] public string strccy { get; set; }


    }
}
