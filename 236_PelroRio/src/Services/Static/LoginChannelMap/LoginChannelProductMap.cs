/*
 * Exposes read, insert, update, delete and existence-check operations over login, user-group,
 * channel, product and sub-product mappings. Each call is forwarded to one Login_Channel_Map
 * instance created in the constructor. Read methods take the DataTable the provider returns and
 * turn it into an array of a response type through the ToList extension. They return null instead
 * of an array when the table is null or has no rows. Write and check methods return the provider's
 * Boolean unchanged, and every method catches any exception and rethrows it, so failures reach the
 * caller.
 */
using System;
using System.Data;
using PelroRio.DataContracts.Static.LoginChannelMap;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.LoginChannelMap.DB_Provider;

namespace PelroRio.Services.Static.LoginChannelMap
{
    public class LoginChannelProductMap : ILoginChannelProductMap
    {
        #region Private Variable
        /// <summary>
        /// The single data-access provider that every method uses. It is assigned only in the
        /// constructor, so an instance of this class works through the same provider for its whole
        /// life.
        /// </summary>
        Login_Channel_Map objDB;
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the provider eagerly, so every public method can use objDB without a null check.
        /// </summary>
        public LoginChannelProductMap()
        {
            objDB = new Login_Channel_Map();
        }
        /// <summary>
        /// Reads the user groups for an entity id passed as a string. For example, a table with 3
        /// rows yields a 3-element array, and a table with 0 rows yields null rather than an empty
        /// array, so callers must test for null before iterating.
        /// </summary>
        public ReadAllUserGroupsResponse[] DB_Read_All_UserGroups(string I_EntityID)
        {
            DataTable DTallusergroup = null;
            try
            {
                DTallusergroup = objDB.DB_Read_All_UserGroups(I_EntityID);
                // Both the null-table case and the empty-table case end in null through the two
                // returns below, so a caller cannot tell "no table" from "no rows".
                if (DTallusergroup != null)
                {
                    if (DTallusergroup.Rows.Count > 0)
                    {
                        return DTallusergroup.ToList<ReadAllUserGroupsResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Rethrows whatever the provider call or the row conversion raised. Nothing is
                // logged or wrapped here.
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as the user-group read, but is keyed by a long entity id and
        /// maps rows to UsersDetails.
        /// </summary>
        public UsersDetails[] DB_Read_All_Users(long I_EntityId)
        {
            DataTable DTusers = null;
            try
            {
                DTusers = objDB.DB_Read_All_Users(I_EntityId);
                if (DTusers != null)
                {
                    if (DTusers.Rows.Count > 0)
                    {
                        return DTusers.ToList<UsersDetails>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes a string L_Id together with the entity id and returns the matching logins as
        /// UsersDetails, or null when no rows come back.
        /// </summary>
        public UsersDetails[] DB_Read_Group_Mapped_logins(string L_Id,long I_EntityId)
        {
            DataTable DTusergroupMapped = null;
            try
            {
                DTusergroupMapped = objDB.DB_Read_Group_Mapped_logins(L_Id, I_EntityId);
                if (DTusergroupMapped != null)
                {
                    if (DTusergroupMapped.Rows.Count > 0)
                    {
                        return DTusergroupMapped.ToList<UsersDetails>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the channel-product rows for the given L_Id, mapped to
        /// ReadGroupMappedChannelProductResponse. Null covers both a missing table and zero rows.
        /// </summary>
        public ReadGroupMappedChannelProductResponse[] DB_Read_Group_Mapped_ChannelProduct(string L_Id)
        {
            DataTable DTLoginGroupChannelProduct = null;
            try
            {
                DTLoginGroupChannelProduct = objDB.DB_Read_Group_Mapped_ChannelProduct(L_Id);
                if (DTLoginGroupChannelProduct != null)
                {
                    if (DTLoginGroupChannelProduct.Rows.Count > 0)
                    {
                        return DTLoginGroupChannelProduct.ToList<ReadGroupMappedChannelProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keyed by U_Id rather than L_Id, but yields the same response type as the L_Id read
        /// above, so callers can handle both results with one code path.
        /// </summary>
        public ReadGroupMappedChannelProductResponse[] DB_User_Group_Mapped_ChannelProduct(string U_Id)
        {
            DataTable DTUserGroupChannelProduct = null;
            try
            {
                DTUserGroupChannelProduct = objDB.DB_User_Group_Mapped_ChannelProduct(U_Id);
                if (DTUserGroupChannelProduct != null)
                {
                    if (DTUserGroupChannelProduct.Rows.Count > 0)
                    {
                        return DTUserGroupChannelProduct.ToList<ReadGroupMappedChannelProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes no arguments, so which rows come back is decided entirely by the provider.
        /// </summary>
        public GetChannelAcronymResponse[] DB_GetChannelAcrynm()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetChannelAcrynm();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetChannelAcronymResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Passes the channel string through unchanged; any filtering or splitting of it happens in
        /// the provider.
        /// </summary>
        public GetProductResponse[] DB_Get_Channel_Product(string strChannel)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_Channel_Product(strChannel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The three strings are forwarded to the provider in this order. Because all three are
        /// strings, swapping products and channels at a call site would compile and silently change
        /// the query inputs.
        /// </summary>
        public GetProductSubProductResponse[] DB_Get_Product_SubProuct(string strProducts, string strChannels, string LoginID)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_Product_SubProuct(strProducts, strChannels, LoginID);
                if (dt != null)
                {
                    if (dt.Rows.Count>0)
                    {
                        return dt.ToList<GetProductSubProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;              
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// The group-based counterpart of the sub-product read above. It uses the same argument
        /// order and response type, with UID in the third position instead of LoginID.
        /// </summary>
        public GetProductSubProductResponse[] DB_Get_GroupBased_Product_SubProuct(string strProducts, string strChannels, string UID)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_GroupBased_Product_SubProuct(strProducts, strChannels, UID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetProductSubProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The argument order here is users, channels, products, which differs from the sub-product
        /// reads above where products come first; keep this order when calling.
        /// </summary>
        public GetProductSubProuctDetailsResponse[] DB_Get_Product_SubProuctDetails(string strUsers, string strChannelList, string StrProductList)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_Product_SubProuctDetails(strUsers, strChannelList, StrProductList);
                if (dt != null)
                {
                    if (dt.Rows.Count>0)
                    {
                        return dt.ToList<GetProductSubProuctDetailsResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same order as the user-based details read, with a user-group string in the
        /// first position.
        /// </summary>
        public GetProductSubProuctDetailsResponse[] DB_Get_GroupBased_Product_SubProuctDetails(string strUserGroup, string strChannelList, string StrProductList)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_GroupBased_Product_SubProuctDetails(strUserGroup, strChannelList, StrProductList);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetProductSubProuctDetailsResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An unfiltered product read, mapped to the same GetProductResponse type that
        /// DB_Get_Channel_Product returns.
        /// </summary>
        public GetProductResponse[] DB_Get_All_Product()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_All_Product();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetProductResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the login id first and the channel second, and returns the mapping rows or null.
        /// </summary>
        public GetChannelProductMapResponse[] DB_Get_Channel_Product_Map(string strLoginId, string strChannel)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Get_Channel_Product_Map(strLoginId, strChannel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetChannelProductMapResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The group counterpart of the login-based map read, taking the same two strings in the
        /// same order.
        /// </summary>
        public GetChannelProductMapResponse[] DB_GetGroup_Channel_Product_Map(string strLoginId, string strChannel)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetGroup_Channel_Product_Map(strLoginId, strChannel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetChannelProductMapResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps its rows into GetChannelAcronymResponse, the type DB_GetChannelAcrynm also uses, so
        /// callers receive these rows in that shape.
        /// </summary>
        public GetChannelAcronymResponse[] DB_Getproduct()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Getproduct();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetChannelAcronymResponse>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards all eight values in the order received, and the Boolean comes straight from the
        /// provider, so its meaning is defined there. This method does not check for an existing
        /// mapping itself; DB_Get_IsExist_Channel_Product_Map is the separate call for that.
        /// </summary>
        public Boolean DB_InsertLoginChannelProduct(string struser, string strchannel, string strproduct, string strSubproduct, string strPriority,long strCPRCode, string strUId,string GS_Type)
        {
            try
            {
                return objDB.DB_InsertLoginChannelProduct(struser, strchannel, strproduct, strSubproduct, strPriority, strCPRCode, strUId, GS_Type);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Updates a login mapping. Unlike the insert, it takes no CPR code, uid or GS_Type.
        /// </summary>
        public Boolean DB_UpdateLoginChannelProduct(string struser, string strchannel, string strproduct, string strSubproduct, string strPriority)
        {
            try
            {
                return objDB.DB_UpdateLoginChannelProduct(struser, strchannel, strproduct, strSubproduct, strPriority);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Updates a user-group mapping keyed by U_ID, with the same four remaining arguments as
        /// the login update.
        /// </summary>
        public Boolean DB_UpdateUserGroupChannelProduct(string U_ID, string strchannel, string strproduct, string strSubproduct, string strPriority)
        {
            try
            {
                return objDB.DB_UpdateUserGroupChannelProduct(U_ID, strchannel, strproduct, strSubproduct, strPriority);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Removes a mapping identified by login, channel, product and sub-product, and returns the
        /// provider's result.
        /// </summary>
        public Boolean DB_DeleteLoginChannelProduct(string loginId, string strChannel, string strProduct, string strSubproduct)
        {
            try
            {
                return objDB.DB_DeleteLoginChannelProduct(loginId, strChannel, strProduct, strSubproduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// A group-keyed delete with the same argument shape as the login delete.
        /// </summary>
        public Boolean DB_DeleteUserGroupChannelProduct(string U_Id, string strChannel, string strProduct, string strSubproduct)
        {
            try
            {
                return objDB.DB_DeleteUserGroupChannelProduct(U_Id, strChannel, strProduct, strSubproduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Checks by login, channel and product only, with no sub-product argument, so it answers
        /// at the product level.
        /// </summary>
        public Boolean DB_Get_IsExist_Channel_Product_Map(string loginId, string strChannel, string strProduct)
        {
            try
            {
                return objDB.DB_Get_IsExist_Channel_Product_Map(loginId, strChannel, strProduct);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
