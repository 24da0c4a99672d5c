/*
 * Runs the database lookups behind the market-data service: whether a deal has already been rolled
 * over, the list of barrier option types, FXO RFQ details, product types, the container-ID display
 * flag, currency pair details and a pair's delta-hedge status. Each method builds its query text
 * in the shared SQL builder and gets an accessor from the factory into the shared oConn. Database
 * names are spliced into the text from the PELRORIO_DBN singleton, while request values are bound
 * as parameters. Every method except the hedge check clears SQL and oConn in a finally block, and
 * every method rethrows any exception to its caller. Several methods fall back to a fixed answer
 * when their query finds nothing.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts;
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using PelroRio.DataContracts.DCI_Rollover_DataContract;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;
using System.Linq;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System.Runtime.InteropServices;

namespace PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider
{
    partial class PelroRio_DB_DCI_Market_Data
    {
        // SQL and oConn are declared in PelroRio_DB_DCI_Market_Data.PublishDetails.cs.

        public  Response_DCI_Verify_RolloverDeal DB_Verify_RolloverDeal(Request_DCI_Verify_RolloverDeal Req)
        {
            // The response is created up front and ResponseStatus is set to true in both outcomes,
            // so callers must read isDuplicateRollloverDeal, not the status, to tell a rollover
            // from a fresh deal.
            Response_DCI_Verify_RolloverDeal response = new Response_DCI_Verify_RolloverDeal();
            // Holds the parent deal's Rollover_At value as text. It is read before the duplicate
            // check so the error message can quote it, but it is only parsed in the duplicate
            // branch.
            string ProcessingAt = "";
            try
            {
                IDbDataParameter[] parmIN = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // The accessor is opened on CommonDBName, yet both queries qualify their tables
                // with DCDDBName, so they read the DCD database through this connection.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parmIN[0] = oConn.GetINParameter("@ParentDealNumber", Req.ParentDealNumber, DbType.String);
                SQL.AppendLine("select Rollover_At from " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status WITH (NOLOCK) where Deal_Num = @ParentDealNumber ");
                ProcessingAt = oConn.ExecuteScalar(SQL.ToString(), parmIN, null).ToString();



                SQL = new StringBuilder();
                IDbDataParameter[] parmIN2 = new IDbDataParameter[1];
                parmIN2[0] = oConn.GetINParameter("@ParentDealNumber", Req.ParentDealNumber, DbType.String);
                // Looks for a child deal in dealsmisc whose parent is this deal and whose misc5 is
                // 'Rollover' or 'WebRollover'. It is joined to deals on optionid and kept only
                // where optionactivationflag is 0.
                SQL.AppendLine("select D.optionid from  " + PELRORIO_DBN.Instance().DCDDBName + "..[dealsmisc] DM WITH (NOLOCK) ," + PELRORIO_DBN.Instance().DCDDBName + "..[deals] D WITH (NOLOCK) where ");
                SQL.AppendLine(" DM.parent_deal_num = @ParentDealNumber And D.optionactivationflag = 0 and DM.misc5 in ('Rollover','WebRollover') and d.optionid = dm.optionid");

                // A blank or whitespace-only scalar means no such child exists, so the deal is not
                // a duplicate.
                if (oConn.ExecuteScalar(SQL.ToString(), parmIN2, "").ToString().Trim() == "")
                {
                    response.ResponseStatus = true;
                    response.ErrorMsg = "";
                    response.isDuplicateRollloverDeal = false;
                }
                else
                { 
                    response.ResponseStatus = true;
                    // With ParentDealNumber "D100" the message reads "Deal (D100) already Rolled
                    // over at " plus ProcessingAt formatted by Core_Date. Convert.ToDateTime
                    // throws a FormatException if ProcessingAt is empty or not a date, so this
                    // branch relies on the first query having returned a date.
                    response.ErrorMsg = "Deal (" + Req.ParentDealNumber + ") already Rolled over at " + Core_Date.PelroRioDateTime(Convert.ToDateTime(ProcessingAt));
                    response.isDuplicateRollloverDeal = true;
                }

                return response;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Clearing the shared fields keeps this call's accessor and query text from being
                // seen by the next method that runs on this instance.
                oConn = null;
                SQL = null;
            }
        }

        public DataTable DB_GetBarrierTypesList(BarrierTypes_Request oReq)
        {
            try
            {
                // isEmpty starts true, so when the entity config flag is off the database is never
                // queried and the built-in list below is used.
                DataTable dtExoticTypeList = new DataTable("dtExoticTypes");
                bool isEmpty = true;
                DataRow dr = null;
                // The flag is looked up per entity, so one entity can read barrier types from
                // Exotic_Types while another gets the fixed list.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCXDEN_FetchBarrierTypeFromExoticSetup", Convert.ToInt32(oReq.EntityID)))
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    SQL.AppendLine(" SELECT Exotic_ShortName [OptionTypeCode], Exotic_LongName [DisplayName] ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Exotic_Types with (nolock) ");


                    // isGoodOrderPair picks the eight call codes or the eight put codes. These are
                    // the same code sets that the fallback rows below hold.
                    if (oReq.isGoodOrderPair)
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('DAIC', 'UAIC', 'DKIC', 'DAOC', 'UAOC', 'DKOC', 'KIOC', 'RKIOC') ");
                    else
                        SQL.AppendLine(" WHERE Exotic_ShortName IN ('UAIP', 'DAIP', 'DKIP', 'UAOP', 'DAOP', 'DKOP', 'KIOP', 'RKIOP') ");
                    // The ProductId filter is added only when Exotic_Types has that column. The
                    // @ProductId parameter is bound either way, so the query text alone decides
                    // whether the product narrows the list.
                    if (oConn.ColumnExists("Exotic_Types", "ProductID"))
                    {
                        SQL.AppendLine(" AND ProductId = @ProductId ");
                    }
                    SQL.AppendLine(" ORDER BY Exotic_ShortName");

                    IDbDataParameter[] parmIN = new IDbDataParameter[1];

                    parmIN[0] = oConn.GetINParameter("@ProductId", oReq.ProductId, DbType.String);

                    // The columns are aliased to OptionTypeCode and DisplayName, the same names
                    // the fallback table uses, so callers can read either result by column name.
                    dtExoticTypeList = oConn.GetDataTable(SQL.ToString(), parmIN);
                    // An empty result, for example a ProductId with no matching rows, sets isEmpty
                    // and drops through to the built-in list.
                    if (dtExoticTypeList.Rows.Count > 0)
                    {
                        isEmpty = false;
                    }
                    else
                    {
                        isEmpty = true;
                    }
                }

                if (isEmpty)
                {
                    // The fallback table is rebuilt from scratch with DisplayName first and
                    // OptionTypeCode second. This is the reverse of the SQL column order, so
                    // callers should read columns by name, not by position.
                    dtExoticTypeList = new DataTable("dtExoticTypes");
                    DataColumn dc = new DataColumn("DisplayName");
                    dtExoticTypeList.Columns.Add(dc);
                    DataColumn dc2 = new DataColumn("OptionTypeCode");
                    dtExoticTypeList.Columns.Add(dc2);
                    dr = null;
                    // Each branch adds eight fixed rows, pairing the display labels and codes
                    // exactly as written here.
                    if (oReq.isGoodOrderPair)
                    {
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KI CALL";
                        dr["OptionTypeCode"] = "DAIC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKI CALL";
                        dr["OptionTypeCode"] = "UAIC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "DKI CALL";
                        dr["OptionTypeCode"] = "DKIC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KO CALL";
                        dr["OptionTypeCode"] = "DAOC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKO CALL";
                        dr["OptionTypeCode"] = "UAOC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "DKO CALL";
                        dr["OptionTypeCode"] = "DKOC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KIKO CALL";
                        dr["OptionTypeCode"] = "KIOC";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKIKO CALL";
                        dr["OptionTypeCode"] = "RKIOC";
                        dtExoticTypeList.Rows.Add(dr);
                    }
                    else
                    {
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KI PUT";
                        dr["OptionTypeCode"] = "UAIP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKI PUT";
                        dr["OptionTypeCode"] = "DAIP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "DKI PUT";
                        dr["OptionTypeCode"] = "DKIP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KO PUT";
                        dr["OptionTypeCode"] = "UAOP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKO PUT";
                        dr["OptionTypeCode"] = "DAOP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "DKO PUT";
                        dr["OptionTypeCode"] = "DKOP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "KIKO PUT";
                        dr["OptionTypeCode"] = "KIOP";
                        dtExoticTypeList.Rows.Add(dr);
                        dr = dtExoticTypeList.NewRow();
                        dr["DisplayName"] = "RKIKO PUT";
                        dr["OptionTypeCode"] = "RKIOP";
                        dtExoticTypeList.Rows.Add(dr);
                    }
                }


                // Runs on both paths. A row with a blank DisplayName and code "0" is inserted at
                // index 0, ahead of the sorted rows, so the list always begins with an empty
                // choice. Five rows from the database become six, and the fallback always yields
                // nine.
                dr = null;
                dr = dtExoticTypeList.NewRow();
                dr["DisplayName"] = "";
                dr["OptionTypeCode"] = "0";
                dtExoticTypeList.Rows.InsertAt(dr, 0);
                return dtExoticTypeList;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

     
        public DataTable DB_Get_RFQDetailsFromFXORFQ(string DCDRFQID)
        {
            try
            {
                // A single parameter is used for the RFQ id, which is compared against the
                // DCDRFQID column.
                IDbDataParameter[] parmIN = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT ");
                // TOP 1 limits the result to at most one row. An id with no match gives a table
                // with no rows.
                SQL.AppendLine(" Top 1 FR_ID  ");
                SQL.AppendLine(",FR_Deposit_Ccy  ");
                SQL.AppendLine(",FR_Alternate_Ccy  ");
                SQL.AppendLine(",FR_Ccy1_Amt  ");
                SQL.AppendLine(",FR_Deal_Type ");
                SQL.AppendLine(", FR_Trade_Date  ");
                SQL.AppendLine(",FR_Value_Date  ");
                SQL.AppendLine(",FR_Fixing_Date  ");
                SQL.AppendLine(",FR_Maturity_Date  ");
                SQL.AppendLine(",FR_Option_Cut  ");
                SQL.AppendLine(",FR_Entered_By  ");
                SQL.AppendLine(",FR_Entity_ID  ");
                // FXO_RFQ is read from the DCD database even though the accessor was opened on
                // CommonDBName.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FXO_RFQ with (nolock)  ");
                SQL.AppendLine("WHERE DCDRFQID = @DCDRFQID  ");
                parmIN[0] = oConn.GetINParameter("@DCDRFQID", DCDRFQID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parmIN);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        public DataTable DB_GetProductTypes(ProductTypes_Request oRequest)
        {
            try
            {

                IDbDataParameter[] parmIN = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // dtProductType is replaced by whichever query runs. It is only returned once it
                // has rows, or after the unfiltered query.
                DataTable dtProductType = new DataTable();

                // With dynamic mapping, only products mapped to the entity are listed: the mapping
                // must be active and the class must be DCD or DCF. Without it, every DCD or DCF
                // product class is listed.
                if (oRequest.AllowDynamicCustomerProductMapping)
                {
                    SQL.AppendLine(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    // The PC column joins the id and code. Product_Id 12 with Product_Code "ABC"
                    // gives "12_ABC". NVARCHAR(5) limits the id part to five characters.
                    SQL.AppendLine(" (CONVERT(NVARCHAR(5),Product_Id) + '_' + Product_Code) AS PC ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Mapping EPM with (nolock) , ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC with (nolock) ");
                    SQL.AppendLine(" WHERE PC.Product_Id = EPM.EPM_ProductId");
                    SQL.AppendLine(" AND EPM_EntityId = @EntityID");
                    // EntityID is converted to a string and bound as a string parameter. parmIN[0]
                    // is set only in this branch.
                    parmIN[0] = oConn.GetINParameter("@EntityID", Convert.ToString(oRequest.EntityID), DbType.String);
                    SQL.AppendLine(" AND PC.Internal_Product_Class IN ('DCD','DCF')");
                    SQL.AppendLine(" AND EPM.EPM_ActiveYN = 'Y'");
                    // The auto-subscribe filter is added only when the request asks for it, on top
                    // of the active-mapping filter.
                    if (oRequest.DCDDEN_CheckForProductAutoSubscriptionFlag == true)
                        SQL.AppendLine(" AND EPM.EPM_AutoSubscribeYN = 'Y'");
                }
                else
                {
                    // Append is used here instead of AppendLine, so each fragment starts with a
                    // space to keep the joined tokens apart.
                    SQL.Append(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    SQL.Append(" (CONVERT(NVARCHAR(5),PC.Product_Id) + '_' + Product_Code) AS PC ");
                    SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC with (nolock) ");
                    SQL.Append(" WHERE PC.Internal_Product_Class IN ('DCD','DCF')");
                }

                // The parameterised overload is used only for the mapping query, because the other
                // branch leaves parmIN[0] unset and has no @EntityID in its text.
                if (oRequest.AllowDynamicCustomerProductMapping)
                    dtProductType = oConn.GetDataTable(SQL.ToString(), parmIN);
                else
                    dtProductType = oConn.GetDataTable(SQL.ToString());
                // Any non-empty result is returned as is.
                if (dtProductType.Rows.Count > 0)
                {
                    return dtProductType;
                }
                else
                {
                    // An entity with no active or auto-subscribed mappings falls back to the full
                    // DCD/DCF list. In the unmapped branch an empty result simply runs the same
                    // query again.
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    SQL.AppendLine(" (CONVERT(NVARCHAR(5),PC.Product_Id) + '_' + Product_Code) AS PC ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC with (nolock) ");
                    SQL.AppendLine(" WHERE PC.Internal_Product_Class IN ('DCD','DCF')");
                    dtProductType = oConn.GetDataTable(SQL.ToString());
                    return dtProductType;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public ShowContainerID_Response DB_GetContainerIDData(ShowContainerID_Request oRequest)
        {
            ShowContainerID_Response response = new ShowContainerID_Response();
            try
            {
                IDbDataParameter[] parmIN = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dtUserData = new DataTable();
                // Reads Misc1 of the ShowContainerId row whose Data_Value equals the entity name.
                // COALESCE turns a NULL Misc1 into an empty string.
                SQL.AppendLine("SELECT COALESCE(Misc1, '') LongName ");
                // Common_Data has no database prefix, so it resolves in the database the accessor
                // is connected to.
                SQL.AppendLine("FROM Common_Data WITH(NOLOCK)  ");
                SQL.AppendLine("WHERE Data_Type='ShowContainerId' ");
                SQL.AppendLine("AND Data_Value=@EntityName ");
                parmIN[0] = oConn.GetINParameter("@EntityName", oRequest.EntityName, DbType.String);
                dtUserData = oConn.GetDataTable(SQL.ToString(), parmIN);


                if (dtUserData != null && dtUserData.Rows.Count > 0)
                {
                    response.ResponseStatus = true;
                    // Only the first row is used. The flag is true only when the trimmed text
                    // starts with an uppercase "Y": "Yes" gives true, while "y", "N" or "" give
                    // false. A DBNull value is treated as "N".
                    response.ShowRMContainerId = Convert.ToString(!Convert.IsDBNull(dtUserData.Rows[0]["LongName"]) ? dtUserData.Rows[0]["LongName"].ToString().Trim() : "N").StartsWith("Y");
                }
                else
                {
                    // No matching row is a normal outcome: the status stays true and the container
                    // ID is hidden.
                    response.ResponseStatus = true;
                    response.ShowRMContainerId = false;
                }

                return response;
            }
            catch (Exception exp)
            {
                // The fields are set before the exception is rethrown.
                response.ResponseStatus = false;
                response.ShowRMContainerId = false;
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public DataTable DB_Get_AssetPairDetails(AssetPairDetails_Request oReq)
        { 
            try
            {
                IDbDataParameter[] parmIN = new IDbDataParameter[1];
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // CrossDef is joined to AssetDef twice: AD1 supplies the decimals and year bases
                // of Asset1, and AD2 those of Asset2.
                SQL.AppendLine("SELECT  CD.Code [Asset_Pair], CD.Asset1 [Pair_Asset1], CD.Asset2 [Pair_Asset2],CD.ID [Pair_Id],");
                // AssetOrder 'Standard' maps to 'Y' and 'Reverse' to 'N'. Any other value leaves
                // Pair_GoodorderYN NULL, because the CASE has no ELSE.
                SQL.AppendLine(" CASE CD.AssetOrder WHEN 'Standard' THEN 'Y' WHEN 'Reverse' THEN 'N' END [Pair_GoodorderYN],");
                SQL.AppendLine(" CD.DecimalAmount [Pair_DecimalAmount], CD.DecimalRate [Pair_DecimalRate], CD.PointShift [Pair_PointShift], ");
                // YearBasisShortTerm is returned as Year_Basis and YearBasisLongTerm as
                // LeapYear_Basis. Callers read them under these aliases.
                SQL.AppendLine(" AD1.DecimalAmount [Asset1_DecimalAmount], AD1.DecimalRate [Asset1_DecimalRate], AD1.Code [Asset1], AD1.YearBasisShortTerm [Asset1_Year_Basis],AD1.YearBasisLongTerm [Asset1_LeapYear_Basis],");
                SQL.AppendLine(" AD2.DecimalAmount [Asset2_DecimalAmount], AD2.DecimalRate [Asset2_DecimalRate], AD2.Code [Asset2], AD2.YearBasisShortTerm [Asset2_Year_Basis], AD2.YearBasisLongTerm [Asset2_LeapYear_Basis]");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 WITH (NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 WITH (NOLOCK)");
                // Only active FX pairs match, so an inactive or unknown CcyPair returns no row.
                SQL.AppendLine(" WHERE CD.TypeAsset='FX' AND CD.ActivationFlag=1");
                SQL.AppendLine(" AND AD1.Code=CD.Asset1 AND AD2.Code=CD.Asset2 AND CD.Code = @CcyPair");
                parmIN[0] = oConn.GetINParameter("@CcyPair", oReq.CcyPair, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parmIN);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        public bool DB_ValidateHegdePairOnlineOffline(string DepoCcy, string AltCcy)
        {
            // The table is named here only so the result has a name if the query fails. It is
            // replaced by the query result below.
            DataTable dtDeltaHegdeYN = new DataTable("DealPairStatus");
            try
            {
                // There is no finally block in this method, so oConn and SQL keep this call's
                // values until another method resets them.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();

                SQL.AppendLine(" SELECT Delta_Hedge_YN");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Online_Status WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE Module_Name='DCD'");
                // The pair is matched in both orientations, so the answer does not depend on the
                // order in which the two currencies were passed.
                SQL.AppendLine(" AND Currency_Pair IN (@sAltCcy, @sDepoCcy)");

                // prepare command
                IDbDataParameter[] parmIN = new IDbDataParameter[2];
                // The parameter names do not follow their contents. With DepoCcy "EUR" and AltCcy
                // "USD", @sAltCcy holds "EUR - USD" and @sDepoCcy holds "USD - EUR". Because both
                // go into one IN list, the names do not affect the result.
                parmIN[0] = oConn.GetINParameter("@sAltCcy", DepoCcy + " - " + AltCcy, DbType.String);
                parmIN[1] = oConn.GetINParameter("@sDepoCcy", AltCcy + " - " + DepoCcy, DbType.String);
                dtDeltaHegdeYN = oConn.GetDataTable(SQL.ToString(), parmIN);

                // Only the first row is read. If both orientations are stored, the query has no
                // ORDER BY to fix which one comes first.
                if (dtDeltaHegdeYN.Rows.Count > 0)
                {
                    // A SQL NULL arrives as DBNull.Value, not null, so it passes this check.
                    // Convert.ToString then gives "", which yields false. Only text starting with
                    // an uppercase "Y" returns true.
                    if (dtDeltaHegdeYN.Rows[0]["Delta_Hedge_YN"] != null)
                    {
                        return Convert.ToString(dtDeltaHegdeYN.Rows[0]["Delta_Hedge_YN"]).StartsWith("Y");
                    }
                    return false;
                }
                return false;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
    }
}
