/*
 * Defines the WCF contract through which clients reach the rule engine detail operations. Every
 * method is a service operation, and each complex parameter or return type comes from the
 * DataContract namespace.
 */
namespace Pelrorio.Services.RuleEngineDetails.Services
{
    using System;
    using System.ServiceModel;
    using Pelrorio.Services.RuleEngineDetails.DataContract;

    #region Service Interface(s)

    /// <summary>
    /// With no arguments, ServiceContract leaves the contract name and namespace at WCF defaults,
    /// so clients see the interface name.
    /// </summary>
    [ServiceContract()]
    public interface IRuleDetails
    {
        [OperationContract]
        DC_Get_Rule[] Get_Rule(String I_APP_MODE_6, int I_RM_ID_11);

        [OperationContract]
        DC_Get_Rule_Details[] Get_Rule_Details(int Rule);

        [OperationContract]
        bool IsValueExist(DC_IsValueExist_Parm I_IsValueExist);

        [OperationContract]
        bool save_Rule_Engine_Details_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details);

        [OperationContract]
        DC_CCy_Share[] Get_CCy_Share(String I_strMode);

        [OperationContract]
        String Get_RuleLevel(String RM_Id);

        /// <summary>
        /// Takes the same header object and detail-row array as save_Rule_Engine_Details_data, and
        /// also returns a bool.
        /// </summary>
        [OperationContract]
        bool DB_Import_Save_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_Rule_Engine_Details);
    }
    #endregion
}
