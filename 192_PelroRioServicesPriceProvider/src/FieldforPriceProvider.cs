using System.Runtime.Serialization;

namespace PelroRio.Services.PriceProvider
{
  /// <summary>
  /// One active price provider of the common database's Price_Provider table, as GetPriceProvider selects it.
  /// </summary>
  [DataContract]
  public class FieldforPriceProvider
  {
    [DataMember]
    public string PP_ID { get; set; }

    [DataMember]
    public string PP_Code { get; set; }
  }
}
