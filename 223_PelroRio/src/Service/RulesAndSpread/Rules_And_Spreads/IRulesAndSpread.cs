/*
 * Declares a WCF service contract. Each [OperationContract] method becomes a service call that
 * returns response arrays from the aliased Rules_And_Spreads namespace, or a Boolean for the
 * insert and delete calls.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelrorioResponse = PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads;
using PelroRio.DataContract;
using PelroRio.Services.RuleSpread.DataContract;

namespace PelroRio.Service.RulesAndSpread.Rules_And_Spreads
{
    [ServiceContract]
    public interface IRulesAndSpread
    {
        [OperationContract]
        PelrorioResponse.FillAssetsPairControlResponse[] FillAssetsPairControl();
        [OperationContract]
        PelrorioResponse.GetProductListResponse[] DB_GetProductList();
        [OperationContract]
        PelrorioResponse.FillAssetsCodeControlResponse[] FillAssetsCodeControl();
        [OperationContract]
        bool DB_INSERT_OLDVALUESINTO(int intSpreadId, string strBidType_Old, Double dblBidValue_Old, string strOfferType_Old, Double dblOfferValue_Old, string strSalesSpread_Old);
        /// <summary>
        /// The default of 0 applies only to C# callers compiled against this interface, because WCF
        /// metadata does not publish parameter defaults.
        /// </summary>
        [OperationContract]
        PelrorioResponse.misc[] DB_Get_StaffIndicatorFromCommonData(long I_EntityId = 0);
        [OperationContract]
        PelrorioResponse.CustomerRelationship[] DB_Get_RelPackageCode(long I_lngEntityId = 0);
        /// <summary>
        /// Receives the whole band array plus an index and a band-type string, and reports its
        /// outcome only through the Boolean result.
        /// </summary>
        [OperationContract]
        Boolean Delete_ALLBand_Data(PelrorioResponse.G_DeltaBand[] I_ALLDCDBand_Log, int index, string BandType);

    }
}
