using System.Runtime.Serialization;

namespace PelroRio.Services.PriceProvider
{
  /// <summary>
  /// Carries the key (EPP_ID) of a price provider setting to delete.
  /// </summary>
  [DataContract]
  public class DCDelete
  {
    [DataMember]
    public long EPP_ID { get; set; }
  }
}
