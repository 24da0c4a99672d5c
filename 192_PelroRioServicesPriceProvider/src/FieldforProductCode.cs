using System.Runtime.Serialization;

namespace PelroRio.Services.PriceProvider
{
  /// <summary>
  /// One product of the common database's Product_Class table, as GetProductCode selects it.
  /// </summary>
  [DataContract]
  public class FieldforProductCode
  {
    [DataMember]
    public string Product_Id { get; set; }

    [DataMember]
    public string Internal_Product_Class { get; set; }

    [DataMember]
    public string Product_Name { get; set; }
  }
}
