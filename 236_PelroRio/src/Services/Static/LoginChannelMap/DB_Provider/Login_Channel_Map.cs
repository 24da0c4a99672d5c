/*
 * Reads and writes the rows that map a login (LoginID column) or a user (U_ID column) to channel
 * and product entries in Login_ChannelProduct_Map, plus the channel, product and sub-product
 * lookup data those rows are built from. Each query method asks PELRORIO_DB_FACTORY for its own
 * IFINIQDBAccess on either the common or the definition database. It builds SQL text in a
 * StringBuilder, names every table as database..table with names from PELRORIO_DBN, binds caller
 * values as named IN parameters, and returns a DataTable or the bool from ExecuteSQL. Lists of
 * values arrive as one string joined by quote-comma-quote, and AppendInParameters turns them into
 * one parameter per item for IN clauses. Any failure is rethrown as a System.Exception whose
 * message starts with the method name and whose inner exception is the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.LoginChannelMap.DB_Provider
{
    /// <summary>
    /// The class holds no fields, and every method builds its own accessor and SQL text, so calls
    /// share no state and need no set order.
    /// </summary>
    class Login_Channel_Map
    {
        private static string AppendInParameters(IFINIQDBAccess objAccessor, string strPrefix, string strValues, List<IDbDataParameter> paramList)
        {
            // The separator is the three characters quote, comma, quote, so the caller passes the
            // items already joined that way without the outer quotes. Null becomes empty, and both
            // null and empty still yield one item, giving a single parameter holding an empty
            // string. Duplicate items each get their own parameter.
            string[] values = (strValues ?? string.Empty).Split(new[] { "','" }, StringSplitOptions.None);
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                // The item's index makes each name unique within one prefix, so the SQL
                // placeholder and the bound parameter always line up by position in the split
                // array.
                string name = strPrefix + i;
                if (i > 0)
                {
                    names.Append(",");
                }
                names.Append(name);
                // The parameter name is the same string that goes into the returned list, so the
                // IN clause and paramList stay in step.
                paramList.Add(objAccessor.GetINParameter(name, values[i], DbType.String));
            }
            // An input with n items returns n names separated by commas and no trailing comma.
            return names.ToString();
        }

        /// <summary>
        /// Returns the Users rows whose Role is APPLICATION for one entity, with U_ID returned
        /// under the column name LoginUsers and sorted by U_id.
        /// </summary>
        internal DataTable DB_Read_All_UserGroups(string I_EntityID)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null
	                                    };
            try
            {
                paramLst[0] = objAccessor.GetINParameter("@I_EntityID", I_EntityID, DbType.String);

                strBld.AppendLine(" SELECT  U.U_ID As[LoginUsers], U.U_Status, U.Name, U.[Group], U.Address, U.Mobile, U.Phone, U.Fax, U.Email, U.Role, U.Users_Entity_ID ");
                strBld.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + @"..Users U " + DB_Com_Methods.WNLC());
                // Upper(Role) makes the match against 'APPLICATION' ignore the case stored in the
                // column, and the entity is bound as a string parameter.
                strBld.AppendLine(@" WHERE  Upper(Role) ='APPLICATION' and  U.Users_Entity_ID= @I_EntityID ");
                strBld.AppendLine("ORDER  BY U_id ");

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {
                throw (new System.Exception("Error occurred at DB_Read_All_UserGroups() : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the L_Id of each row of Login joined to Users on U_Id, filtered by Active = 1
        /// and an APPLICATION role. Rows are sorted by L_Id, and when I_EntityId is nonzero they
        /// are also limited to one entity.
        /// </summary>
        internal DataTable DB_Read_All_Users(long I_EntityId)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null
	                                    };
            try
            {
                // The two tables are listed with a comma, and the join condition is the L.U_Id =
                // U.U_Id line appended below, so both lines must stay together.
                strBld.AppendLine("SELECT L_Id AS [Users] FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Users U " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" where Active = 1 AND Upper(Role) ='APPLICATION'");
                strBld.AppendLine(" AND L.U_Id = U.U_Id");
                // Zero means no entity filter: the AND clause is left out and the array's only
                // slot stays null.
                if (I_EntityId != 0)
                {
                    strBld.AppendLine(" AND Login_Entity_Id=@I_EntityID");
                    // The long entity id is converted to text and bound as a string, matching how
                    // DB_Read_All_UserGroups binds its entity id.
                    paramLst[0] = objAccessor.GetINParameter("@I_EntityID", I_EntityId.ToString(), DbType.String);
                }
                strBld.AppendLine(" ORDER BY L_Id");

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {
                throw (new System.Exception("Error occurred at DB_Read_All_Users() : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the L_Id values of the active APPLICATION logins that belong to one user,
        /// optionally limited to an entity when I_EntityId is nonzero.
        /// </summary>
        internal DataTable DB_Read_Group_Mapped_logins(string L_Id, long I_EntityId)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                strBld.AppendLine("SELECT L_Id AS [Users] FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Users U " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" WHERE Active = 1 AND Upper(Role) ='APPLICATION'");
                strBld.AppendLine(" AND L.U_Id = U.U_Id");
                // The L_Id argument is compared with L.U_Id, the user column of Login, so the
                // caller passes the user id here and gets back that user's logins.
                strBld.AppendLine(" AND L.U_Id = @L_Id ");
                paramLst[0] = objAccessor.GetINParameter("@L_Id", L_Id, DbType.String);
                // Zero leaves out the entity clause and leaves the second parameter slot null, in
                // the same way as DB_Read_All_Users.
                if (I_EntityId != 0)
                {
                    strBld.AppendLine(" AND Login_Entity_Id=@I_EntityID");
                    paramLst[1] = objAccessor.GetINParameter("@I_EntityID", I_EntityId.ToString(), DbType.String);
                }
                strBld.AppendLine(" ORDER BY L_Id");

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {
                throw (new System.Exception("Error occurred at DB_Read_Group_Mapped_logins() : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the distinct channel and product pairs mapped to a login in either of two ways:
        /// through the user that owns the login, or directly by LoginID.
        /// </summary>
        internal DataTable DB_Read_Group_Mapped_ChannelProduct(string L_Id)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null
	                                    };
            try
            {
                // DISTINCT(Channel_name) is not a function call; DISTINCT applies to the whole
                // selected pair of Channel_name and product_name.
                strBld.AppendLine(" Select Distinct(Channel_name), product_name  from " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC());
                // The subquery finds the U_ID that owns login @L_Id by joining Users and Login, so
                // group-level rows stored under U_Id count for this login.
                strBld.AppendLine(" where U_Id in ( SELECT U.U_ID From " + PELRORIO_DBN.Instance().CommonDBName + @"..Users U " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + @"..Login L " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" WHERE L.U_ID=U.U_Id AND L_ID =  @L_Id ) ");
                // UNION removes duplicates, so a pair mapped both through the user and directly to
                // the login appears once. Both halves must keep the same two columns.
                strBld.AppendLine(" UNION ");
                strBld.AppendLine("SELECT Distinct(Channel_name), product_name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" WHERE LoginID = @L_Id ");
                paramLst[0] = objAccessor.GetINParameter("@L_Id", L_Id, DbType.String);

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Read_Group_Mapped_ChannelProduct() : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }

        }
        /// <summary>
        /// Returns the distinct channel and product pairs stored in Login_ChannelProduct_Map under
        /// one U_Id, without looking at Login.
        /// </summary>
        internal DataTable DB_User_Group_Mapped_ChannelProduct(string U_Id)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null
	                                    };
            try
            {
                strBld.AppendLine("SELECT Distinct(Channel_name), product_name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC());
                strBld.AppendLine(" WHERE U_Id = @U_Id ");
                paramLst[0] = objAccessor.GetINParameter("@U_Id", U_Id, DbType.String);

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_User_Group_Mapped_ChannelProduct() : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }

        }
        /// <summary>
        /// Returns the data_value entries of common_data whose data_type is 'Channel Acronym'; the
        /// query has no parameters, so the overload without a parameter array is used.
        /// </summary>
        internal DataTable DB_GetChannelAcrynm()
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            try
            {
                strBld.AppendLine("select data_value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Channel Acronym'");

                return objAccessor.GetDataTable(strBld.ToString());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_GetChannelAcrynm : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the distinct Product values from CHANNEL_PRODUCT_REL for one channel acronym.
        /// </summary>
        internal DataTable DB_Get_Channel_Product(string strChannel)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null
	                                    };
            try
            {
                strBld.AppendLine("SELECT DISTINCT(Product) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CHANNEL_PRODUCT_REL " + DB_Com_Methods.WNLC() + " WHERE CHANNEL_ACRYNM=@strChannel ");

                paramLst[0] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);
                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_Channel_Product : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns CHANNEL_PRODUCT_REL rows for the given products and channels, minus any
        /// Product_Acrynm already mapped for that channel to the login. A mapping counts when it is
        /// stored under the login's owning user or directly under the login, so the result lists
        /// the sub-products still free to assign.
        /// </summary>
        internal DataTable DB_Get_Product_SubProuct(string strProducts, string strChannels, string LoginID)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                // One list collects the generated IN parameters for both products and channels;
                // the distinct prefixes keep their names apart.
                List<IDbDataParameter> inParamLst = new List<IDbDataParameter>();
                string strProductParams = AppendInParameters(objAccessor, "@strProductItem", strProducts, inParamLst);
                string strChannelParams = AppendInParameters(objAccessor, "@strChannelItem", strChannels, inParamLst);
                // The IN lists are made of generated parameter names only, never the caller's
                // values, so each product or channel item is bound separately.
                strBld.AppendLine("SELECT DISTINCT(Product_Acrynm),Product,Sub_Product,Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CHANNEL_PRODUCT_REL " + DB_Com_Methods.WNLC() + " WHERE Product in (" + strProductParams + ") AND Channel_Acrynm In (" + strChannelParams + ") ");
                // The exclusion subquery unions two sources: rows whose U_Id owns login @LoginID,
                // found through the Users and Login join, and rows whose LoginID is @LoginID. Both
                // are limited to Channel_name = @strChannels.
                strBld.AppendLine(" AND Product_Acrynm not in  (SELECT DISTINCT(Product_Acrynm) from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE Channel_name = @strChannels AND U_Id in ( SELECT U.U_ID From " + PELRORIO_DBN.Instance().CommonDBName + "..Users U WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH(NOLOCK) WHERE L.U_ID=U.U_Id AND L_ID = @LoginID ) UNION Select distinct(Product_Acrynm) from  " + PELRORIO_DBN.Instance().DefinitionDBName + " ..Login_ChannelProduct_Map  WITH(NOLOCK)  WHERE Channel_name = @strChannels AND LoginID = @LoginID ) ");

                // @strChannels receives the whole unsplit strChannels string. For a single channel
                // it equals that channel, and for several it is the joined text, separators
                // included.
                paramLst[0] = objAccessor.GetINParameter("@strChannels", strChannels, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@LoginID", LoginID, DbType.String);
                // The two fixed parameters come first and the generated IN parameters follow,
                // giving one array for the call.
                return objAccessor.GetDataTable(strBld.ToString(), paramLst.Concat(inParamLst).ToArray());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_Product_SubProuct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the same product and sub-product rows as DB_Get_Product_SubProuct, but excludes
        /// only the sub-products mapped for the channel to user UID with L_Id_GS_Type 'G'.
        /// </summary>
        internal DataTable DB_Get_GroupBased_Product_SubProuct(string strProducts, string strChannels, string UID)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                List<IDbDataParameter> inParamLst = new List<IDbDataParameter>();
                string strProductParams = AppendInParameters(objAccessor, "@strProductItem", strProducts, inParamLst);
                string strChannelParams = AppendInParameters(objAccessor, "@strChannelItem", strChannels, inParamLst);
                strBld.AppendLine("SELECT DISTINCT(Product_Acrynm),Product,Sub_Product,Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CHANNEL_PRODUCT_REL " + DB_Com_Methods.WNLC() + " WHERE Product in (" + strProductParams + ") AND Channel_Acrynm In (" + strChannelParams + ") ");       
                // Only rows with L_Id_GS_Type = 'G' and U_ID = @LoginID are excluded, so mappings
                // stored under individual logins do not hide a sub-product here.
                strBld.AppendLine(" AND Product_Acrynm not in (Select Product_Acrynm from " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE Channel_name = @strChannels AND U_ID =@LoginID AND L_Id_GS_Type='G' )");                

                paramLst[0] = objAccessor.GetINParameter("@strChannels", strChannels, DbType.String);
                // The placeholder is still named @LoginID, but it receives the UID argument.
                paramLst[1] = objAccessor.GetINParameter("@LoginID", UID, DbType.String);
                return objAccessor.GetDataTable(strBld.ToString(), paramLst.Concat(inParamLst).ToArray());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_GroupBased_Product_SubProuct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }

        /// <summary>
        /// Returns the mapping rows of one login for one channel, limited to the listed product
        /// names. Each row carries its Product_Acrynm, Priority, CPRCode and L_Id_GS_Type, with
        /// Product_Name returned as Product.
        /// </summary>
        internal DataTable DB_Get_Product_SubProuctDetails(string strUsers, string strChannelList, string StrProductList)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                List<IDbDataParameter> inParamLst = new List<IDbDataParameter>();
                // Only the product list is split into separate parameters; the channel list is
                // bound whole as @strChannelList and compared with =.
                string strProductParams = AppendInParameters(objAccessor, "@strProductItem", StrProductList, inParamLst);
                strBld.AppendLine("SELECT Product_Name as Product,Product_Acrynm,Priority,CPRCode,L_Id_GS_Type FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE  LoginID=@strUsers AND Channel_Name= @strChannelList" +
                    " AND Product_Name in  (" + strProductParams + ") ");
                // strUsers is matched against the LoginID column, not U_ID.
                paramLst[0] = objAccessor.GetINParameter("@strUsers", strUsers, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannelList", strChannelList, DbType.String);

                return objAccessor.GetDataTable(strBld.ToString(), paramLst.Concat(inParamLst).ToArray());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_Product_SubProuctDetails : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }

        }

        /// <summary>
        /// Same as DB_Get_Product_SubProuctDetails, but keyed by U_ID and limited to L_Id_GS_Type
        /// 'G' rows, so it returns a user's group-level mappings for one channel and the listed
        /// products.
        /// </summary>
        internal DataTable DB_Get_GroupBased_Product_SubProuctDetails(string strUserGroup, string strChannelList, string StrProductList)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                List<IDbDataParameter> inParamLst = new List<IDbDataParameter>();
                string strProductParams = AppendInParameters(objAccessor, "@strProductItem", StrProductList, inParamLst);
                strBld.AppendLine("SELECT Product_Name as Product,Product_Acrynm,Priority,CPRCode,L_Id_GS_Type FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + 
                    " WHERE  U_ID=@strUsers AND L_Id_GS_Type='G' AND Channel_Name= @strChannelList" +
                    " AND Product_Name in  (" + strProductParams + ") ");
                // GROUP BY lists every selected column, so identical rows collapse into one, as
                // DISTINCT would do.
                strBld.AppendLine(" Group by Product_Name ,Product_Acrynm,Priority,CPRCode,L_Id_GS_Type ");
                
                // The placeholder is named @strUsers but carries the strUserGroup argument,
                // compared with U_ID.
                paramLst[0] = objAccessor.GetINParameter("@strUsers", strUserGroup, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannelList", strChannelList, DbType.String);

                return objAccessor.GetDataTable(strBld.ToString(), paramLst.Concat(inParamLst).ToArray());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_GroupBased_Product_SubProuctDetails : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }

        }
        /// <summary>
        /// Returns every distinct Product in CHANNEL_PRODUCT_REL, with no filter and no parameters.
        /// </summary>
        internal DataTable DB_Get_All_Product()
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            try
            {
                strBld.AppendLine("SELECT DISTINCT(Product) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CHANNEL_PRODUCT_REL " + DB_Com_Methods.WNLC());

                return objAccessor.GetDataTable(strBld.ToString());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_All_Product : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }


        }
        /// <summary>
        /// Returns the distinct product names mapped to one login (LOGINID column) for one channel.
        /// </summary>
        internal DataTable DB_Get_Channel_Product_Map(string strLoginId, string strChannel)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                strBld.AppendLine("SELECT DISTINCT(Product_Name) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE LOGINID=@strLoginId AND CHANNEL_NAME=@strChannel ");
                paramLst[0] = objAccessor.GetINParameter("@strLoginId", strLoginId, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);

                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_Channel_Product_Map : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the distinct product names mapped under one user (U_ID column) for one channel,
        /// whatever L_Id_GS_Type the rows have.
        /// </summary>
        internal DataTable DB_GetGroup_Channel_Product_Map(string strUId, string strChannel)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null
	                                    };
            try
            {
                strBld.AppendLine("SELECT DISTINCT(Product_Name) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE U_ID=@strUId AND CHANNEL_NAME=@strChannel ");
                paramLst[0] = objAccessor.GetINParameter("@strUId", strUId, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);
                return objAccessor.GetDataTable(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_GetGroup_Channel_Product_Map : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Returns the data_value entries of common_data whose data_type is 'Product'.
        /// </summary>
        internal DataTable DB_Getproduct()
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strBld = new StringBuilder();
            try
            {
                strBld.AppendLine("select data_value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC() + " where data_type= 'Product'");

                return objAccessor.GetDataTable(strBld.ToString());
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Getproduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Writes one mapping row after first removing any matching row. A match is either a row
        /// with the same LoginID and U_ID, or a row held by any login owned by strUId, with
        /// channel, product, sub-product and CPRCode equal in both cases. For example, if user G1
        /// owns logins L1 and L2 and L2 already has the same channel, product, sub-product and
        /// code, that row is deleted, and the new row is then inserted under struser. The return
        /// value is the bool from the insert's ExecuteSQL.
        /// </summary>
        internal bool DB_InsertLoginChannelProduct(string struser, string strchannel, string strproduct, string strSubproduct, string strPriority, long strCPRCode, string strUId, string GS_Type)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null,null,null,null,null,null
	                                    };

            IDbDataParameter[] fetchParamlst = {null,null,null,null,null,null};

            IDbDataParameter[] deleteParamlst = { null, null, null, null, null, null};
            DataTable dtblchannelProduct = new DataTable();
            try
            {
                // A null priority is stored as an empty string, the same rule the two update
                // methods apply.
                if (strPriority == null)
                {
                    strPriority = "";
                }

                // The first half of the UNION finds a row keyed by both this LoginID and this
                // U_ID.
                strBld.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WNLC() + " WHERE LoginID= @struser AND Channel_name = @strchannel ");
                strBld.AppendLine(" AND Product_name = @strproduct AND Product_Acrynm = @strSubproduct AND CPRCode = @strCPRCode AND U_ID = @strUId ");
                strBld.AppendLine(" UNION ");
                // The second half ignores the row's own U_ID and matches any LoginID whose Login
                // record has U_Id = @strUId, so rows of sibling logins of the same user are found
                // too.
                strBld.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map  " + DB_Com_Methods.WNLC() 
                    + "  WHERE Channel_name = @strchannel ");
                strBld.AppendLine(" AND Product_name = @strproduct AND Product_Acrynm = @strSubproduct AND CPRCode = @strCPRCode AND LoginID in (Select L_ID From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login Where U_Id =@strUId ) ");
                
                fetchParamlst[0] = objAccessor.GetINParameter("@struser", struser, DbType.String);
                fetchParamlst[1] = objAccessor.GetINParameter("@strchannel", strchannel, DbType.String);
                fetchParamlst[2] = objAccessor.GetINParameter("@strproduct", strproduct, DbType.String);
                fetchParamlst[3] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);
                // CPRCode is a long, passed as text but typed Int64, so the comparison is numeric.
                fetchParamlst[4] = objAccessor.GetINParameter("@strCPRCode", strCPRCode.ToString(), DbType.Int64);
                fetchParamlst[5] = objAccessor.GetINParameter("@strUId", strUId, DbType.String);

                // The delete runs only when the lookup finds at least one row; otherwise the
                // method goes straight to the insert.
                if (objAccessor.GetDataTable(strBld.ToString(), fetchParamlst).Rows.Count > 0)
                {
                    // A new StringBuilder replaces the lookup text, because appending would run
                    // the lookup again in the same batch.
                    strBld = new StringBuilder();
                    // Two DELETE statements go in one batch, one for each half of the lookup
                    // UNION, so every row the lookup found is removed.
                    strBld.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WRLC() + " WHERE LoginID= @struser AND Channel_name = @strchannel ");
                    strBld.AppendLine(" AND Product_name = @strproduct AND Product_Acrynm = @strSubproduct AND CPRCode = @strCPRCode AND U_ID = @strUId ");
                    strBld.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map  " + DB_Com_Methods.WRLC()
                        + "  WHERE Channel_name = @strchannel ");
                    strBld.AppendLine(" AND Product_name = @strproduct AND Product_Acrynm = @strSubproduct AND CPRCode = @strCPRCode AND LoginID in (Select L_ID From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login Where U_Id =@strUId ) ");

                    // The delete gets parameter objects built anew rather than reusing
                    // fetchParamlst, so each command has its own parameters with the same six
                    // values.
                    deleteParamlst[0] = objAccessor.GetINParameter("@struser", struser, DbType.String);
                    deleteParamlst[1] = objAccessor.GetINParameter("@strchannel", strchannel, DbType.String);
                    deleteParamlst[2] = objAccessor.GetINParameter("@strproduct", strproduct, DbType.String);
                    deleteParamlst[3] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);
                    deleteParamlst[4] = objAccessor.GetINParameter("@strCPRCode", strCPRCode.ToString(), DbType.Int64);
                    deleteParamlst[5] = objAccessor.GetINParameter("@strUId", strUId, DbType.String);

                    objAccessor.ExecuteSQL(strBld.ToString(), deleteParamlst);
                }
                // The builder is reset again so that only the INSERT runs in the final call.
                strBld = new StringBuilder();
                strBld.AppendLine("Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WRLC());
                strBld.AppendLine("(LoginID,Channel_name,Product_name,Product_Acrynm,Priority,CPRCode,U_Id,L_Id_GS_Type) Values (@struser, @strchannel, @strproduct,@strSubproduct,@strPriority,@strCPRCode,@strUId,@L_Id_GS_Type)");

                /* Fetch the parameters */
                paramLst[0] = objAccessor.GetINParameter("@struser", struser, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strchannel", strchannel, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strproduct", strproduct, DbType.String);
                paramLst[3] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);
                paramLst[4] = objAccessor.GetINParameter("@strPriority", strPriority, DbType.String);
                paramLst[5] = objAccessor.GetINParameter("@strCPRCode", strCPRCode.ToString(), DbType.Int64);
                paramLst[6] = objAccessor.GetINParameter("@strUId", strUId, DbType.String);
                paramLst[7] = objAccessor.GetINParameter("@L_Id_GS_Type", GS_Type, DbType.String);



                // The insert is not checked against the delete's result; it runs whether or not a
                // delete happened, and its bool is returned.
                return objAccessor.ExecuteSQL(strBld.ToString(), paramLst);
            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_InsertLoginChannelProduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Changes the Priority of the rows of one login that match channel, product and
        /// sub-product, inside a transaction on the accessor.
        /// </summary>
        internal bool DB_UpdateLoginChannelProduct(string struser, string strchannel, string strproduct, string strSubproduct, string strPriority)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null,null,null
	                                    };
            try
            {
                // The transaction is started before any SQL so that the commit or rollback calls
                // below have one to end.
                objAccessor.BeginTransaction(OnErrorAction.RollBack);

                strBld.AppendLine(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map WITH (ROWLOCK) ");
                // The SET values for channel, product and sub-product are the same parameters used
                // in the WHERE clause, so on matching rows only Priority can change in effect.
                strBld.AppendLine(" Set CHANNEL_NAME=@strchannel , PRODUCT_NAME=@strproduct , Product_Acrynm=@strSubproduct , Priority = @strPriority");
                strBld.AppendLine("WHERE LOGINID=@struser AND CHANNEL_NAME=@strchannel AND PRODUCT_NAME=@strproduct  ");
                strBld.AppendLine(" AND Product_Acrynm=@strSubproduct ");

                /* Fetch the parameters */
                paramLst[0] = objAccessor.GetINParameter("@strchannel", strchannel, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strproduct", strproduct, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);
                // A null priority is bound as an empty string so that the parameter always has a
                // value.
                if (strPriority != null)
                {
                    paramLst[3] = objAccessor.GetINParameter("@strPriority", strPriority, DbType.String);
                }
                else
                {
                    paramLst[3] = objAccessor.GetINParameter("@strPriority", "", DbType.String);
                }

                // The array slots do not follow the order of the placeholders in the SQL; each
                // value is bound by name.
                paramLst[4] = objAccessor.GetINParameter("@struser", struser, DbType.String);

                // A true result commits and returns true; a false result rolls back and returns
                // false, so no transaction is left open on either path.
                if (objAccessor.ExecuteSQL(strBld.ToString(), paramLst))
                {
                    objAccessor.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    objAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception also rolls back before the wrapped exception is thrown.
                objAccessor.RollBackTransaction(true);
                throw (new System.Exception("Error occurred at DB_UpdateLoginChannelProduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Same as DB_UpdateLoginChannelProduct, but rows are selected by U_ID instead of LOGINID,
        /// so it changes the priority of a user's mappings.
        /// </summary>
        internal bool DB_UpdateUserGroupChannelProduct(string U_ID, string strchannel, string strproduct, string strSubproduct, string strPriority)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null,null,null
	                                    };
            try
            {
                objAccessor.BeginTransaction(OnErrorAction.RollBack);

                strBld.AppendLine(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + @"..Login_ChannelProduct_Map WITH (ROWLOCK) ");
                strBld.AppendLine(" Set CHANNEL_NAME=@strchannel , PRODUCT_NAME=@strproduct , Product_Acrynm=@strSubproduct , Priority = @strPriority");
                // Only the key column differs from the login version; channel, product and
                // sub-product are still both set and matched, so in effect only Priority changes.
                strBld.AppendLine("WHERE U_ID=@U_ID AND CHANNEL_NAME=@strchannel AND PRODUCT_NAME=@strproduct  ");
                strBld.AppendLine(" AND Product_Acrynm=@strSubproduct ");

                /* Fetch the parameters */
                paramLst[0] = objAccessor.GetINParameter("@strchannel", strchannel, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strproduct", strproduct, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);
                if (strPriority != null)
                {
                    paramLst[3] = objAccessor.GetINParameter("@strPriority", strPriority, DbType.String);
                }
                else
                {
                    paramLst[3] = objAccessor.GetINParameter("@strPriority", "", DbType.String);
                }

                paramLst[4] = objAccessor.GetINParameter("@U_ID", U_ID, DbType.String);

                if (objAccessor.ExecuteSQL(strBld.ToString(), paramLst))
                {
                    objAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                objAccessor.RollBackTransaction(true);
                throw (new System.Exception("Error occurred at DB_UpdateUserGroupChannelProduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Deletes one login's rows that match channel, product and sub-product, whatever their
        /// CPRCode, Priority or U_Id, and returns the bool from ExecuteSQL without a transaction.
        /// </summary>
        internal bool DB_DeleteLoginChannelProduct(string loginId, string strChannel, string strProduct, string strSubproduct)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null,null
	                                    };
            try
            {

                strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map " + DB_Com_Methods.WRLC());
                // CPRCode is not part of the filter, so rows differing only in code are all
                // removed together.
                strBld.AppendLine("WHERE LOGINID=@loginId AND CHANNEL_NAME=@strChannel AND PRODUCT_NAME=@strProduct  ");
                strBld.AppendLine(" AND Product_Acrynm=@strSubproduct ");

                /* Fetch the parameters */
                paramLst[0] = objAccessor.GetINParameter("@loginId", loginId, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strProduct", strProduct, DbType.String);
                paramLst[3] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);


                return objAccessor.ExecuteSQL(strBld.ToString(), paramLst);

            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_DeleteLoginChannelProduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Deletes the rows stored under one U_ID that match channel, product and sub-product,
        /// whatever their LoginID, CPRCode or L_Id_GS_Type.
        /// </summary>
        internal bool DB_DeleteUserGroupChannelProduct(string U_Id, string strChannel, string strProduct, string strSubproduct)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null,null
	                                    };
            try
            {

                strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map "+ DB_Com_Methods.WRLC());
                strBld.AppendLine("WHERE U_ID=@U_Id AND CHANNEL_NAME=@strChannel AND PRODUCT_NAME=@strProduct  ");
                strBld.AppendLine(" AND Product_Acrynm=@strSubproduct ");

                /* Fetch the parameters */
                paramLst[0] = objAccessor.GetINParameter("@U_Id", U_Id, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strProduct", strProduct, DbType.String);
                paramLst[3] = objAccessor.GetINParameter("@strSubproduct", strSubproduct, DbType.String);


                return objAccessor.ExecuteSQL(strBld.ToString(), paramLst);

            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_DeleteUserGroupChannelProduct : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }
        /// <summary>
        /// Reports whether a login has at least one row for the channel and product, whatever its
        /// sub-product.
        /// </summary>
        internal bool DB_Get_IsExist_Channel_Product_Map(string loginId, string strChannel, string strProduct)
        {
            IFINIQDBAccess objAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strBld = new StringBuilder();
            IDbDataParameter[] paramLst ={  null,null,null
	                                    };
            DataTable dtbl = new DataTable("dummy");
            try
            {
                strBld.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..LOGIN_CHANNELPRODUCT_MAP " + DB_Com_Methods.WNLC() + " WHERE LOGINID=@loginId AND CHANNEL_NAME=@strChannel AND PRODUCT_NAME=@strProduct ");
                paramLst[0] = objAccessor.GetINParameter("@loginId", loginId, DbType.String);
                paramLst[1] = objAccessor.GetINParameter("@strChannel", strChannel, DbType.String);
                paramLst[2] = objAccessor.GetINParameter("@strProduct", strProduct, DbType.String);
                // Any row count above zero gives true, so duplicate rows change nothing, and an
                // empty result gives false.
                if (objAccessor.GetDataTable(strBld.ToString(), paramLst).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {

                throw (new System.Exception("Error occurred at DB_Get_IsExist_Channel_Product_Map : "
                                                        + ex.Message, ex));
            }
            finally
            {
                objAccessor = null;
                strBld = null;
            }
        }

    }



}
