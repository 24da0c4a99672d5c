/*
 * WCF service contract for verify-code notifications: lists product names, reads details filtered
 * by an event string, saves detail arrays, and deletes by id.
 */
namespace PelroRio.Services.VerifyCode
{
    using PelroRio.DataContract.VerifyCode;
    using System.ServiceModel;

    [ServiceContract]
    public interface IVerifyCodeNotification
    {
        [OperationContract]
        ProductName[]Read_Product_Name();

        [OperationContract]
        VerifyCodeNotificationDetails[] Read_VerifyCodeNotification_Details(string Event);

        /// <summary>
        /// The whole array is saved in one call, and only a single bool comes back for it.
        /// </summary>
        [OperationContract]
        bool Save_VerifyCodeNotification_Details(VerifyCodeNotificationDetails[] objDetails);

        [OperationContract]
        bool Delete_VerifyCodeNotificationDtls(string Verifyid);
    }
}
