/*
 * Declares a WCF service contract with read, insert, update, delete and existence-check
 * operations. Several come in pairs, with one form keyed by login id and a GroupBased or UserGroup
 * form keyed by a group id. Reads return arrays of response data contracts, while the changes and
 * the existence check return bool.
 */
using PelroRio.DataContracts.Static.LoginChannelMap;
using System.ServiceModel;

namespace PelroRio.Services.Static.LoginChannelMap
{
    [ServiceContract]
   public interface ILoginChannelProductMap
    {
        [OperationContract]
        ReadAllUserGroupsResponse[] DB_Read_All_UserGroups(string I_EntityID);

        /// <summary>
        /// DB_Read_All_Users takes the entity id as a long, while DB_Read_All_UserGroups above
        /// takes it as a string.
        /// </summary>
        [OperationContract]
        UsersDetails[] DB_Read_All_Users(long I_EntityId);

        [OperationContract]
        UsersDetails[] DB_Read_Group_Mapped_logins(string L_Id, long I_EntityId);

        [OperationContract]
        ReadGroupMappedChannelProductResponse[] DB_Read_Group_Mapped_ChannelProduct(string L_Id);

        [OperationContract]
        ReadGroupMappedChannelProductResponse[] DB_User_Group_Mapped_ChannelProduct(string U_Id);

        [OperationContract]
        GetChannelAcronymResponse[] DB_GetChannelAcrynm();

        [OperationContract]
        GetProductResponse[] DB_Get_Channel_Product(string strChannel);

        /// <summary>
        /// Products and channels are each passed as one string rather than as an array.
        /// </summary>
        [OperationContract]
        GetProductSubProductResponse[] DB_Get_Product_SubProuct(string strProducts, string strChannels, string LoginID);

        [OperationContract]
        GetProductSubProductResponse[] DB_Get_GroupBased_Product_SubProuct(string strProducts, string strChannels, string UID);

        [OperationContract]
        GetProductSubProuctDetailsResponse[] DB_Get_Product_SubProuctDetails(string strUsers, string strChannelList,
            string StrProductList);

        [OperationContract]
        GetProductSubProuctDetailsResponse[] DB_Get_GroupBased_Product_SubProuctDetails(string strUserGroup, string strChannelList,
            string StrProductList);

        [OperationContract]
        GetProductResponse[] DB_Get_All_Product();

        [OperationContract]
        GetChannelProductMapResponse[] DB_Get_Channel_Product_Map(string strLoginId, string strChannel);

        [OperationContract]
        GetChannelProductMapResponse[] DB_GetGroup_Channel_Product_Map(string strLoginId, string strChannel);

        /// <summary>
        /// DB_Getproduct reuses the GetChannelAcronymResponse element type of DB_GetChannelAcrynm
        /// instead of GetProductResponse.
        /// </summary>
        [OperationContract]
        GetChannelAcronymResponse[] DB_Getproduct();

        /// <summary>
        /// strCPRCode is typed long despite its prefix. Of these changes, only this insert takes
        /// strUId and GS_Type, and the update below takes just the five mapping strings.
        /// </summary>
        [OperationContract]
        bool DB_InsertLoginChannelProduct(string struser, string strchannel, string strproduct,
            string strSubproduct, string strPriority, long strCPRCode, string strUId, string GS_Type);

        [OperationContract]
        bool DB_UpdateLoginChannelProduct(string struser, string strchannel, string strproduct,
              string strSubproduct, string strPriority);

        [OperationContract]
        bool DB_UpdateUserGroupChannelProduct(string U_ID, string strchannel, string strproduct,
          string strSubproduct, string strPriority);

        /// <summary>
        /// The delete takes loginId plus channel, product and subproduct, while
        /// DB_Get_IsExist_Channel_Product_Map checks only login, channel and product.
        /// </summary>
        [OperationContract]
        bool DB_DeleteLoginChannelProduct(string loginId, string strChannel, string strProduct, string strSubproduct);

        [OperationContract]
        bool DB_DeleteUserGroupChannelProduct(string U_Id, string strChannel, string strProduct, string strSubproduct);

        [OperationContract]
        bool DB_Get_IsExist_Channel_Product_Map(string loginId, string strChannel, string strProduct);
    }
}
