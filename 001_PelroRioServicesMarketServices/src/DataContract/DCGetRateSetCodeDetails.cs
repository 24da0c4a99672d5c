using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
  /// <summary>
  /// These property names are the wire names. Renaming either one breaks existing callers, even
  /// though the columns keep their names.
  /// </summary>
  [DataContract()]
    public class DCGetRateSetCodeDetails
    {
        
		/// <returns>this is fxrateset_id column in the ER_G_FXRATESET_CODE</returns>
        [DataMember()]
        public long Fxrateset_id { get; set; }
		/// <returns>this is fxrateset_name column in the ER_G_FXRATESET_CODE</returns>
        [DataMember()]
        public string fxrateset_DisplayName { get; set; }
    }
}
