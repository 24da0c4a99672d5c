/*
 * Declares a WCF service contract: four import operations each take an SDFTyphoonRequest and
 * return a bool.
 */
using System.ServiceModel;
using PelroRio.DataContracts.SDFTyphoon;

namespace PelroRio.Services.SDFTyphoon {
    [ServiceContract]
    public interface ISDFTyphoon {
        [OperationContract]
        bool ImportFXSpotData(SDFTyphoonRequest FXSpotRequest);

        [OperationContract]
        bool ImportEquitySpotData(SDFTyphoonRequest EquitySpotRequest);

        /// <summary>
        /// The only operation taking no argument; it returns an INIParameters data contract to the
        /// caller.
        /// </summary>
        [OperationContract]
        INIParameters GetINIParams();

        [OperationContract]
        bool ImportLiquidityData(SDFTyphoonRequest LiquidityRequest);

        [OperationContract]
        bool ImportVolatilityData(SDFTyphoonRequest VolatilityRequest);
    }
}
