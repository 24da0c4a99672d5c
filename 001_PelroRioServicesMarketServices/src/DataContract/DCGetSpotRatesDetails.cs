using System;
using System.Runtime.Serialization;
 

namespace PelroRio.Services.MarketServices.DataContract
{
  /// <summary>
  /// Data Entity class for Get Spot Rates Details
  /// </summary>
  [DataContract()]
  public class DCGetSpotRatesDetails
  {

    /// <returns>this is ID column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public long ID { get; set; }

    /// <returns>this is Result_Bid_Ask column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string RESULT_BID_ASK { get; set; }
    /// <returns>this is LCY_Spot_Rate column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string LCY_RATE { get; set; }
    /// <returns>this is RCY_Spot_Rate column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string RCY_RATE { get; set; }
    /// <returns>this is Bid_Flip column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string Bid_Flip { get; set; }
    /// <returns>this is Ask_Flip column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string Ask_Filp { get; set; }
    /// <returns>this is ou_Code column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string Code { get; set; }
    /// <returns>this is Assetorder column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string Assetorder { get; set; }
    /// <returns>this is Quote_Type column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string QuoteType { get; set; }
    /// <returns>this is Display_Priority column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string DisplayPriority { get; set; }
    /// <returns>this is Misc3 column in the ER_G_RATE_BOARD_RATE</returns>
    [DataMember()]
    public string Misc3 { get; set; }
    /// <returns>this is -- column in the ERVW_G_RATE_BOARD_RATESET</returns>
    [DataMember()]
    public DateTime Updated_At { get; set; }
    /// <returns>this is rbr_updated_by column in the ERVW_G_RATE_BOARD_RATESET</returns>
    [DataMember()]
    public string Updated_By { get; set; }
    /// <returns>this is Name column in the ERVW_G_RATE_BOARD_RATESET</returns>
    [DataMember()]
    public string RBR_RateSetName { get; set; }
    /// <returns>this is Mid_Unverified column in the ERVW_G_RATE_BOARD_RATESET</returns>
    [DataMember()]
    public string RBR_Mid_Unverified { get; set; }
    /// <returns>this is Pair_Bid_Rate column in the Excel Calulation</returns>
    [DataMember()]
    public string PAIR_BID_RATE { get; set; }
    /// <returns>this is Pair_Ask_Rate column in the Excel Calulation</returns>
    [DataMember()]
    public string PAIR_ASK_RATE { get; set; }
    /// <returns>this is LEFT_BID_RATE column in the Excel Calulation</returns>
    [DataMember()]
    public string LEFT_BID_RATE { get; set; }
    /// <returns>this is RIGHT_BID_RATE column in the Excel Calulation</returns>
    [DataMember()]
    public string RIGHT_BID_RATE { get; set; }
    /// <returns>this is LEFT_ASK_RATE column in the Excel Calulation</returns>
    [DataMember()]
    public string LEFT_ASK_RATE { get; set; }
    /// <returns>this is RIGHT_ASK_RATE column in the Excel Calulation</returns>
    [DataMember()]
    public string RIGHT_ASK_RATE { get; set; }
    /// <returns>this is Left_USD_Pair column in the Excel Calulation</returns>
    [DataMember()]
    public string Left_USD_Pair { get; set; }
    /// <returns>this is Bid_Calculation_Divide_Multiply column in the Excel Calulation</returns>
    [DataMember()]
    public string Bid_Calculation_Divide_Multiply { get; set; }
    /// <returns>this is ASK_Calculation_Divide_Multiply column in the Excel Calulation</returns>
    [DataMember()]
    public string ASK_Calculation_Divide_Multiply { get; set; }
    /// <returns>this is Right_USD_Pair column in the Excel Calulation</returns>
    [DataMember()]
    public string Right_USD_Pair { get; set; }

  }

}
