/*
 * Defines four data contracts. The first is a price-provider request made of six boolean switches
 * and an exotic long name. The others are a full provider record, a field-layout entry, and a
 * reduced provider record holding only id, code and name. Every member carries an explicit Order
 * matching its declaration position, so members serialize in the order written.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    /// <summary>
    /// Each switch defaults to false, so a switch omitted from an incoming message arrives as false
    /// rather than as an error.
    /// </summary>
    [DataContract]
    public class DCReq_PPDetails
    {
        [DataMember(Order = 1)]
        public bool DisplayPriceProvidersMappedToSubProducts { get; set; }

        [DataMember(Order = 2)]
        public bool EnableEntityProductPriceProviderMap { get; set; }

        [DataMember(Order = 3)]
        public string ExoticLongName { get; set; }

        [DataMember(Order = 4)]
        public bool AllowUserGroupLPProductMapping { get; set; }

        [DataMember(Order = 5)]
        public bool LoadAllLPForManualPricing { get; set; }

        [DataMember(Order = 6)]
        public bool UseLPProductMappingForManualPricing { get; set; }

        [DataMember(Order = 7)]
        public bool OPTDEN_UseInternalPriceProvider { get; set; }

    }

    /// <summary>
    /// All eight members are strings, including PP_Id and PP_Round_Strike_Diff, so any numeric use
    /// of them requires parsing by the reader.
    /// </summary>
    [DataContract]
    public class PriceProviderDetails
    {
        [DataMember(Order = 1)]
        public string PP_Id { get; set; }
        [DataMember(Order = 2)]
        public string PP_Code { get; set; }
        [DataMember(Order = 3)]
        public string PP_Name { get; set; }
        [DataMember(Order = 4)]
        public string PP_CustomerId { get; set; }
        [DataMember(Order = 5)]
        public string PP_Type { get; set; }
        [DataMember(Order = 6)]
        public string PP_Round_Strike_Diff { get; set; }
        [DataMember(Order = 7)]
        public string PP_ExternalCode { get; set; }
        [DataMember(Order = 8)]
        public string PP_TwoStepOrderExecutionYN { get; set; }
    }

    /// <summary>
    /// Pairs a FieldIdentifier with visibility and enabled flags and a default value. Both flags
    /// default to false, so an entry that sets only FieldIdentifier is hidden and disabled.
    /// </summary>
    [DataContract]
    public class PricerLayoutDetails
    {
        [DataMember(Order = 1)]
        public string FieldIdentifier { get; set; }
        [DataMember(Order = 2)]
        public bool IsVisible { get; set; }
        [DataMember(Order = 3)]
        public bool IsEnabled { get; set; }
        [DataMember(Order = 4)]
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// Repeats the first three members of PriceProviderDetails with the same names, types and Order
    /// values, so those values copy across one to one.
    /// </summary>
    [DataContract]
    public class DC_PriceProviderDetails
    {
        [DataMember(Order = 1)]
        public string PP_Id { get; set; }
        [DataMember(Order = 2)]
        public string PP_Code { get; set; }
        [DataMember(Order = 3)]
        public string PP_Name { get; set; }
    }
}
