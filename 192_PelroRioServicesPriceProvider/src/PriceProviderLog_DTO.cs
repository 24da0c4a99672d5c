/*
 * A WCF data contract for one audit-log row: the setting's columns as they stood, followed by the
 * audit columns that record the change. Compared with DC_PriceProvider it has no book ID, no
 * remarks and only the first three misc fields, so only those can be shown in the log.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.PriceProvider
{
  /// <summary>
  /// One row of the price provider settings' audit log, with the columns that PriceProviderLog_Rpt's query selects.
  /// </summary>
  [DataContract]
  public class PriceProviderLog_DTO
  {
    [DataMember]
    public string Product_Name { get; set; }

    [DataMember]
    public long EPP_ID { get; set; }

    [DataMember]
    public long EPP_Entity_ID { get; set; }

    [DataMember]
    public string EPP_Product_ID { get; set; }

    [DataMember]
    public string EPP_Quote_Response_Time { get; set; }

    [DataMember]
    public string EPP_Trade_Quote_Time { get; set; }

    [DataMember]
    public string EPP_Order_Response_Time { get; set; }

    [DataMember]
    public string EPP_PICOP_Flag { get; set; }

    [DataMember]
    public string EPP_Deal_Rate_Edit_Flag { get; set; }

    [DataMember]
    public string EPP_BO_Bulk_Auth_Flag { get; set; }

    [DataMember]
    public string EPP_Misc1 { get; set; }

    [DataMember]
    public string EPP_Misc2 { get; set; }

    [DataMember]
    public string EPP_Misc3 { get; set; }

    [DataMember]
    public string EPP_Created_By { get; set; }

    /// <summary>
    /// All four timestamps here are nullable, so an empty column arrives as null.
    /// </summary>
    [DataMember]
    public DateTime? EPP_Created_At { get; set; }

    [DataMember]
    public string EPP_Updated_By { get; set; }

    [DataMember]
    public DateTime? EPP_Updated_At { get; set; }

    /// <summary>
    /// From here on the properties describe the audit action, not the setting; they are strings or
    /// nullable dates, and their values are not checked here.
    /// </summary>
    [DataMember]
    public string Action { get; set; }

    [DataMember]
    public string AuditIP { get; set; }

    /// <summary>
    /// A plain string; the values it may hold are not set in this class.
    /// </summary>
    [DataMember]
    public string Old_New_Flag { get; set; }

    [DataMember]
    public DateTime? AuditActionAt { get; set; }

    [DataMember]
    public string AuditActionBy { get; set; }
  }
}
