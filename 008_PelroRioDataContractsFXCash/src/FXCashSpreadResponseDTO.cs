/*
 * Returns a spread with its minimum and maximum as decimals; the explicit contract Name fixes the
 * serialized type name, and nothing here checks that Spread lies between the bounds.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region"Data Contracts"

    #region Response

    [DataContract(Name = "FXCashSpreadResponseDTO", Namespace = "http://PelroRio/DataContracts/16/MAY/2018/FXCashSpreadResponseDTO")]
    public class FXCashSpreadResponseDTO
    {
        [DataMember(Order = 1)]
        public decimal Spread { set; get; }


        [DataMember(Order = 2)]
        public decimal MinSpread { set; get; }

        [DataMember(Order = 3)]
        public decimal MaxSpread { set; get; }



    }



    #endregion
    #endregion
}
