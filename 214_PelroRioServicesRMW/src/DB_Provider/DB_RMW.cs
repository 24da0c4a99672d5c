using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RMW.DB_Provider
{
    partial class DB_RMW
    {
        private StringBuilder strSQL;
        private IFINIQDBAccess I_dbConn;
        Logger oLogger = null;

        public DB_RMW(Logger oLog)
        {
            this.oLogger = oLog;
        }

        /// <summary>
        /// Returns one Entity_ID for the given booking centre, as the accessor's string scalar,
        /// passing "" as its third argument; with DISTINCT, several entities still yield only the
        /// value the scalar call picks from the first row.
        /// </summary>
        public string DB_FillBranchEntity(string branchId)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess pDbacc = null;
            List<System.Data.IDbDataParameter> pPrams = null;
            try
            {
                strQuery = new StringBuilder();
                pDbacc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pPrams = new List<IDbDataParameter>();

                strQuery.AppendLine(" select distinct Entity_ID from ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..User_Group_Booking_Center_Mapping with (nolock) where Booking_center=@branchId");
                // branchId is trimmed, so a null branchId throws before the query runs.
                pPrams.Add(pDbacc.GetINParameter("@branchId", branchId.Trim(), DbType.String));

                return pDbacc.ExecuteStringScalar(strQuery.ToString(), pPrams.ToArray(), "");
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                pDbacc = null;
                strQuery = null;
                pPrams = null;
            }
        }

        internal System.Data.DataTable DB_FillBranch(string strLoginID, string check)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess pDbacc = null;
            List<System.Data.IDbDataParameter> pPrams = null;
            try
            {
                // Uses the same mapping and Common_Data tables as DB_FillBranchEntity, but
                // restricted to the entities of the user's own row in users; any other value of
                // check, including null, takes the customer-based query below.
                strQuery = new StringBuilder();
                pDbacc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pPrams = new List<IDbDataParameter>();

                // The comparison is exact and case-sensitive, so "no" or "n" fall through to the
                // customer-based branch list.
                if (check == "NO" || check == "N")
                {
                    strQuery.Append(" SELECT DISTINCT CD.Data_Value AS BookingBranch, BCM.Booking_Center AS CentreCode,BCM.Entity_id ");
                    strQuery.Append(" FROM ");
                    strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..User_Group_Booking_Center_Mapping BCM WITH(NOLOCK)");
                    strQuery.Append(" JOIN ");
                    strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data CD WITH(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                    strQuery.Append(" and BCM.Entity_ID = CD.entity_id");
                    // The subquery must return at most one row; if u_id matched several users
                    // rows, SQL Server would raise an error at run time.
                    strQuery.Append(" WHERE User_group=@strLoginID and CD.entity_id = (select Users_Entity_Id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users with(nolock) where u_id=@strLoginID) ORDER BY 1 ");
                }
                else
                {
                    strQuery.AppendLine(" SELECT distinct CD.Data_Value as BookingBranch , Misc1 CentreCode,Entity_id");
                    strQuery.AppendLine(" FROM ");
                    strQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customer_From_Login L WITH(NOLOCK) join ");
                    strQuery.Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..Customerdetails_misc CDM WITH(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                    strQuery.AppendLine(" INNER JOIN ");
                    strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD WITH(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'");
                    // Rows whose branch name is exactly 'Hong Kong Retail' are always left out of
                    // the customer-based list.
                    strQuery.AppendLine("WHERE LOGINID=@strLoginID AND CD.DATA_VALUE <> 'Hong Kong Retail'");
                }
                // Both query shapes use @strLoginID, so the single parameter serves either branch;
                // a null strLoginID throws before any query runs.
                pPrams.Add(pDbacc.GetINParameter("@strLoginID", strLoginID.Trim(), DbType.String));
                return pDbacc.GetDataTable(strQuery.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strQuery = null;
                pDbacc = null;
                pPrams = null;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of booking centre codes (Misc1) for one entity, e.g. rows
        /// "HK","SG","LN" give "HK,SG,LN"; no rows give "".
        /// </summary>
        internal string DB_GetBranches(string strEntity)
        {
            StringBuilder strQuery = null;
            StringBuilder str1 = null;

            IFINIQDBAccess pDbacc = null;
            List<System.Data.IDbDataParameter> pPrams = null;
            DataTable dt = null;
            try
            {
                str1 = new StringBuilder();
                strQuery = new StringBuilder();
                pDbacc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pPrams = new List<IDbDataParameter>();

                strQuery.AppendLine(" Select Misc1 from ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH (NOLOCK) ");
                // The parameter is named @login but carries the entity id, not a login.
                strQuery.AppendLine(" where Data_Type = 'EQC_LORVIRA_BookingCenters' and entity_id = @login ");

                pPrams.Add(pDbacc.GetINParameter("@login", strEntity.Trim(), DbType.String));

                dt = pDbacc.GetDataTable(strQuery.ToString(), pPrams.ToArray());

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The first value gets no leading comma; an empty Misc1 in the first row
                    // leaves the builder empty, so the next value is also written without a comma.
                    if (str1.ToString() == "")
                    {
                        str1 = str1.Append(dt.Rows[i][0].ToString());
                    }
                    else
                    {
                        str1 = str1.Append(",").Append(dt.Rows[i][0].ToString());
                    }
                }
                return str1.ToString();
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strQuery = null;
                pDbacc = null;
                pPrams = null;
                if (dt != null) { dt.Dispose(); }
            }
        }

        /// <summary>
        /// Lists queue names and ids that one user group may see for a workflow; "TRNWFL" in any
        /// case or padding selects the tranche workflow, anything else the product workflow.
        /// </summary>
        internal DataTable DB_GetProductsShowInList(string strGroup, string I_strWorkflowType)
        {
            DataTable dt = null;
            StringBuilder strQuery = null;
            IFINIQDBAccess pDbacc = null;
        
            List<System.Data.IDbDataParameter> pPrams = null;
            try
            {
                strQuery = new StringBuilder();
              
                pDbacc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pPrams = new List<IDbDataParameter>();

                strQuery.AppendLine(" SELECT QM_Name,QM_Id FROM ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM ").AppendLine(DB_Com_Methods.WNLC());
                strQuery.AppendLine(" INNER JOIN ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Queue_User_Group QUG WITH (NOLOCK) ON QM.QM_ID = QUG.QUG_Queue_ID ");
                // The subquery must match one Workflow_Type_Master row for the code; more than one
                // raises an error at run time, none returns no queues.
                strQuery.AppendLine(" WHERE QM_Workflow_Type_ID = (SELECT WTM_ID FROM ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Workflow_Type_Master WITH (NOLOCK)");
                strQuery.AppendLine(" WHERE WTM_Code = @strWrokflowType) ");
                // A null I_strWorkflowType throws here before any query runs.
                if (I_strWorkflowType.Trim().ToUpper() == "TRNWFL")
                {
                    pPrams.Add(pDbacc.GetINParameter("@strWrokflowType", "Retail ELI Tranche Workflow", DbType.String));
                }
                else
                {
                    // Only the product workflow drops queues whose QM_Code is null or empty;
                    // tranche queues are returned even without a code.
                    strQuery.AppendLine(" AND ISNULL(QM.QM_Code,'') <> '' ");
                    pPrams.Add(pDbacc.GetINParameter("@strWrokflowType", "Product Workflow", DbType.String));
                }
                strQuery.AppendLine(" AND QUG.QUG_Group_ID = @strLogin ORDER BY 1 ");

                pPrams.Add(pDbacc.GetINParameter("@strLogin", strGroup.Trim(), DbType.String));

                return pDbacc.GetDataTable(strQuery.ToString(), pPrams.ToArray());               
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strQuery = null;
                pDbacc = null;
                pPrams = null;
                if(dt !=null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the first template document path for an event code, entity, type and currency,
        /// or "" when nothing matches.
        /// </summary>
        internal string DB_GetPath(string strentity, string currency, string type, string code)
        {
            StringBuilder strQuery = null;
            IFINIQDBAccess pDbacc = null;
          
            List<System.Data.IDbDataParameter> pPrams = null;
            DataTable dt = null;
            try
            {
                string template = "";
                strQuery = new StringBuilder();
             
                pDbacc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pPrams = new List<IDbDataParameter>();

                strQuery.AppendLine(" SELECT Template_Document_Path From ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map WITH (NOLOCK)");
                strQuery.AppendLine(" WHERE tdp_event_id = (SELECT Event_Id FROM ");
                strQuery.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master WITH(NOLOCK) WHERE Event_Code=@code)");
                strQuery.AppendLine(" AND TDP_Entity_Id=@strentity AND");
                // TDP_Misc1 is matched with LIKE against the currency wrapped in %, so "USD" also
                // matches values such as "USD,EUR"; with no ORDER BY, which of several matches
                // comes first is up to the server.
                strQuery.AppendLine("TDP_Misc2=@type AND TDP_Misc1 LIKE @currency ");
                
                pPrams.Add(pDbacc.GetINParameter("@code", code.Trim(), DbType.String));
                pPrams.Add(pDbacc.GetINParameter("@strentity", strentity.Trim(), DbType.String));
                pPrams.Add(pDbacc.GetINParameter("@type", type.Trim(), DbType.String));
                // This parameter is built as a SqlParameter rather than through the accessor, and
                // its name differs in case from @currency in the text; it relies on SQL Server
                // treating parameter names without regard to case. The currency is not trimmed,
                // unlike the other arguments.
                pPrams.Add(new SqlParameter("@Currency", "%" + currency + "%"));
                dt = pDbacc.GetDataTable(strQuery.ToString(), pPrams.ToArray());

                if (dt.Rows.Count > 0)
                {
                    template = dt.Rows[0][0].ToString();
                }
                return template;
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strQuery = null;
                pDbacc = null;
                pPrams = null;
                if(dt !=null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Lists FX assets with their short-term year basis, ordered by code; returns null rather
        /// than an empty table when there are none, so callers must check for null.
        /// </summary>
        internal System.Data.DataTable DB_FillCcy()
        {
            try
            {
                // strSQL and I_dbConn are fields, not locals, and are cleared in finally; two
                // calls on the same instance at once would share and overwrite them.
                strSQL = new StringBuilder();
                // This one reads through the UserDefinedDB_Int accessor, while the other methods
                // use UserDefinedDB_BigInt.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                System.Data.DataTable DUMMY = new System.Data.DataTable("DUMMY");
                strSQL.AppendLine(" Select ID,Code,YearBasisShortTerm FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef" + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE TypeMarket = 'FX' ");
                strSQL.AppendLine(" AND TypeAsset = 'FX' ");
                strSQL.AppendLine(" Order by code asc ");
                DUMMY = I_dbConn.GetDataTable(strSQL.ToString());
                if (DUMMY.Rows.Count > 0)
                {
                    return DUMMY;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Maps a scheme alias to its product code and id via Scheme_Codes.Misc2 =
        /// Product_Class.Product_Id; the alias is passed without trimming.
        /// </summary>
        internal System.Data.DataTable DB_FillProductID(string strSchemeCode)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                strSQL.AppendLine(" SELECT PC.Product_Code,PC.Product_Id  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC " + DB_Com_Methods.WNLC() + ",");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" Where SC.Misc2 = PC.Product_Id AND SC.Scheme_Alias = @strSchemeCode");

                pPrams.Add(I_dbConn.GetINParameter("@strSchemeCode", strSchemeCode, DbType.String));
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// With "N" returns all active issuers; any other value, including null, returns only
        /// active issuers the login has marked as favourites.
        /// </summary>
        internal System.Data.DataTable DB_FillIssuers(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                // Only the favourites query has a parameter, so the "N" path runs with an empty
                // parameter array.
                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" Select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y' ");
                }
                else
                {
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y' ");
                    strSQL.AppendLine(" AND  Issuer_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " + DB_Com_Methods.WNLC() + "");
                    // IN with a single parameter works as an equality test on the login id.
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Issuer') ");

                    pPrams.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                // The ORDER BY is appended after both shapes, so it must stay last.
                strSQL.AppendLine(" Order by Issuer_Code ASC ");
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns every Customer_Tier value from Common_Data, in no set order.
        /// </summary>
        internal System.Data.DataTable DB_FillCustomerTiers()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " where Data_Type='Customer_Tier'");
                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        internal System.Data.DataTable DB_GetNotionalBands()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Distinct band codes come from the DCD database, not the common database used
                // elsewhere; order is not set.
                strSQL.AppendLine(" Select Distinct(BandCode) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional " + DB_Com_Methods.WNLC() + " ");

                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// With "N" returns all exchanges; otherwise only those the login has marked as favourite
        /// exchanges.
        /// </summary>
        internal System.Data.DataTable DB_FillExchange(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine(" ORDER by Exchange_Name ");
                }
                else
                {
                    strSQL.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine(" WHERE  Exchange_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" WHERE  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Exchange') ");
                    strSQL.Append(" ORDER by Exchange_Name ");

                    pPrams.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        // DB_FillSchemes and DB_FillTemplates stand in 215's DB_RMW too, whose copies (with the favourites filter) are built.
#if REPEAT_OF_215_DB_RMW

        internal System.Data.DataTable DB_FillSchemes(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UserDefinedDB_BigInt);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" WHERE  Active_YN = 'Y' ");
                    strSQL.AppendLine("And Scheme_Alias Not Like ('%WEB%') order by Scheme_Name ");
                }
                else
                {
                    strSQL.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" WHERE  Active_YN = 'Y' ");
                    strSQL.AppendLine(" And Scheme_Alias Not Like ('%WEB%') order by Scheme_Name ");

                    pPrams.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// With "N" returns template names and ids that have at least one visible RMW field, across
        /// all schemes; otherwise returns active templates linked to the given scheme, with more
        /// columns.
        /// </summary>
#if REPEAT_OF_215_DB_RMW
        internal System.Data.DataTable DB_FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.UserDefinedDB_BigInt);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                if (strLoginFavourite == "N")
                {
                    // DISTINCT folds the many visible field rows per template into one row per
                    // name and id pair.
                    strSQL.AppendLine(" SELECT DISTINCT (TM.Template_Name) ");
                    strSQL.AppendLine(" ,TM.Template_Id ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                    strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata RFM WITH(NOLOCK) ON TM.Template_Id = RFM.RFMD_TemplateId ");
                    strSQL.AppendLine(" WHERE RFM.RFMD_Field_Visible_YN = 'Y' ");

                }
                else
                {
                    strSQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Template_Asset_Class ");
                    strSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC() + ",");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST " + DB_Com_Methods.WNLC() + "");
                    // The scheme is passed as a string and compared with ST_Scheme_Code; the extra
                    // @strLoginID parameter is not used by this text.
                    strSQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = @I_lngScheme_ID  And ST.ActiveYN_Flag = 'Y' ");
                    strSQL.AppendLine(" order by TM.Template_Name asc");

                    pPrams.Add(I_dbConn.GetINParameter("@I_lngScheme_ID", strSchemeID, DbType.String));
                    pPrams.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Returns the same result as DB_FillCustomerTiers.
        /// </summary>
        internal System.Data.DataTable DB_Get_CustomerTierDetails()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC() + " where Data_Type='Customer_Tier'");
                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Same issuer query as DB_FillIssuers but with the argument order swapped and no ORDER BY,
        /// so rows come in no set order.
        /// </summary>
        internal System.Data.DataTable DB_Get_IssuerDetails(string strLoginFav, string strLoginID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<System.Data.IDbDataParameter> pPrams = new List<System.Data.IDbDataParameter>();

                if (strLoginFav == "N")
                {
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                }
                else
                {
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                    strSQL.AppendLine(" AND  Issuer_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Issuer') ");

                    pPrams.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), pPrams.ToArray());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        internal System.Data.DataTable DB_Get_AssetClasses()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Select Data_Value From " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data" + DB_Com_Methods.WNLC() + "");
                // LIKE with no wildcard acts as an exact match on 'Market_Type', ignoring trailing
                // spaces.
                strSQL.AppendLine(" Where Data_Type like 'Market_Type' Order by 1 ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
    }
}
