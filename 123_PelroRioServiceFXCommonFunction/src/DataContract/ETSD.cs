/*
 * Serializes an ETSD record with ids and codes, Default_Dr and Default_Cr, and eight values T0 to
 * T7. It also has eight ETSD_MMinus0 to ETSD_MMinus7 allowed flags, an active flag, a remark, an
 * option cut and default premium days. All twenty-six members are strings, written in their Order
 * sequence.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
  /// <summary>
  /// With [DataContract] on the class, only members marked [DataMember] are serialized, so a public
  /// property added later without the attribute will not be sent.
  /// </summary>
  [DataContract]
  public class ETSD
  {
    [DataMember(Order = 1)]
    public string ETSD_ID { get; set; }
    [DataMember(Order = 2)]
    public string ETSD_Entity_ID { get; set; }
    [DataMember(Order = 3)]
    public string Product_Code { get; set; }
    [DataMember(Order = 4)]
    public string Code { get; set; }
    [DataMember(Order = 5)]
    public string Default_Dr { get; set; }
    [DataMember(Order = 6)]
    public string Default_Cr { get; set; }
    /// <summary>
    /// T0 to T7 form a run of eight members, matched in count by the eight MMinus allowed flags
    /// that follow at orders 15 to 22.
    /// </summary>
    [DataMember(Order = 7)]
    public string T0 { get; set; }
    [DataMember(Order = 8)]
    public string T1 { get; set; }
    [DataMember(Order = 9)]
    public string T2 { get; set; }
    [DataMember(Order = 10)]
    public string T3 { get; set; }
    [DataMember(Order = 11)]
    public string T4 { get; set; }
    [DataMember(Order = 12)]
    public string T5 { get; set; }
    [DataMember(Order = 13)]
    public string T6 { get; set; }
    [DataMember(Order = 14)]
    public string T7 { get; set; }
    [DataMember(Order = 15)]
    public string ETSD_MMinus0_Allowed_YN { get; set; }
    [DataMember(Order = 16)]
    public string ETSD_MMinus1_Allowed_YN { get; set; }
    [DataMember(Order = 17)]
    public string ETSD_MMinus2_Allowed_YN { get; set; }
    [DataMember(Order = 18)]
    public string ETSD_MMinus3_Allowed_YN { get; set; }
    [DataMember(Order = 19)]
    public string ETSD_MMinus4_Allowed_YN { get; set; }
    [DataMember(Order = 20)]
    public string ETSD_MMinus5_Allowed_YN { get; set; }
    [DataMember(Order = 21)]
    public string ETSD_MMinus6_Allowed_YN { get; set; }
    [DataMember(Order = 22)]
    public string ETSD_MMinus7_Allowed_YN { get; set; }
    /// <summary>
    /// Flags ending in _YN are strings, so nothing in this class limits them to two values.
    /// </summary>
    [DataMember(Order = 23)]
    public string ETSD_Active_YN { get; set; }
    /// <summary>
    /// Order 24 is unused; DataContractSerializer accepts gaps in Order, so ETSD_Remark1 still
    /// follows ETSD_Active_YN on the wire.
    /// </summary>
    [DataMember(Order = 25)]
    public string ETSD_Remark1 { get; set; }
    [DataMember(Order = 26)]
    public string ETSD_Option_cut { get; set; }
    [DataMember(Order = 27)]
    public string ETSD_Default_prem_Days { get; set; }
  }
}
