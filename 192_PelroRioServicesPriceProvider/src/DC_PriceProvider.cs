/*
 * A WCF data contract whose members are all [DataMember] properties, so DataContractSerializer
 * carries each one across the service boundary. The class holds values only and does no checks or
 * conversion.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.PriceProvider
{
  /// <summary>
  /// One product's price provider setting for an entity (Entity_Product_Price_Provider_System_Details): the fields the saves write and the grid reads, with the product's ID and name from Product_Class.
  /// </summary>
  [DataContract]
  public class DC_PriceProvider
  {
    /// <summary>
    /// A long, so a row built without setting it sends 0, not null.
    /// </summary>
    [DataMember]
    public long EPP_ID { get; set; }

    [DataMember]
    public long EPP_Entity_ID { get; set; }

    [DataMember]
    public string EPP_Product_ID { get; set; }

    [DataMember]
    public string EPP_Book_ID { get; set; }

    /// <summary>
    /// These three times are plain strings; nothing here parses or checks their format.
    /// </summary>
    [DataMember]
    public string EPP_Quote_Response_Time { get; set; }

    [DataMember]
    public string EPP_Trade_Quote_Time { get; set; }

    [DataMember]
    public string EPP_Order_Response_Time { get; set; }

    /// <summary>
    /// The flags are strings too, and their allowed values are not set here.
    /// </summary>
    [DataMember]
    public string EPP_PICOP_Flag { get; set; }

    [DataMember]
    public string EPP_Deal_Rate_Edit_Flag { get; set; }

    [DataMember]
    public string EPP_BO_Bulk_Auth_Flag { get; set; }

    [DataMember]
    public string EPP_Remark1 { get; set; }

    [DataMember]
    public string EPP_Remark2 { get; set; }

    [DataMember]
    public string EPP_Misc1 { get; set; }

    [DataMember]
    public string EPP_Misc2 { get; set; }

    [DataMember]
    public string EPP_Misc3 { get; set; }

    [DataMember]
    public string EPP_Misc4 { get; set; }

    [DataMember]
    public string EPP_Misc5 { get; set; }

    [DataMember]
    public string EPP_Misc6 { get; set; }

    [DataMember]
    public string EPP_Misc7 { get; set; }

    [DataMember]
    public string EPP_Misc8 { get; set; }

    [DataMember]
    public string EPP_Misc9 { get; set; }

    [DataMember]
    public string EPP_Misc10 { get; set; }

    [DataMember]
    public string EPP_Created_By { get; set; }

    /// <summary>
    /// Nullable, so a setting that was never created or updated can send null instead of
    /// DateTime.MinValue.
    /// </summary>
    [DataMember]
    public DateTime? EPP_Created_At { get; set; }

    [DataMember]
    public string EPP_Updated_By { get; set; }

    [DataMember]
    public DateTime? EPP_Updated_At { get; set; }

    /// <summary>
    /// Held apart from EPP_Product_ID: this pair comes from Product_Class, while EPP_Product_ID is
    /// the setting's own column.
    /// </summary>
    [DataMember]
    public string Product_ID { get; set; }

    [DataMember]
    public string Product_Name { get; set; }
  }
}
