/*
 * Reads bond deal, holding, inventory, issue-size and template data from SQL Server, and saves
 * single or bulk bond orders through stored procedures. Every method stores its accessor and SQL
 * text in the class-level oConn and SQL fields, so two calls on one instance must not overlap, and
 * each method sets those fields back to null in its finally block. A save first turns the order
 * contract into XML and runs the order-entry procedure. When enableDirectDeal is "Y", it then
 * reads the saved order back and books a hedge. The bulk path also books a TSOX record and a
 * counterparty deal, then confirms the trade. Any failure reaches the caller as a FaultException
 * that carries only the innermost exception's message.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.OrderEntry;
using PelroRio.DataContract.TSOX;
using PelroRio.Service.TSOX;
using PelroRio.Services.MultiBlotterHedgeEntry.DataContract;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    partial class DB_PelroRio_Bond_ORDENT
    {
        /// <summary>
        /// Returns one deal's Note_deals row joined to the DealerMisc row whose DealerId equals the
        /// deal's RM_Id. Several Misc columns come back under business aliases, such as Misc1 as
        /// DirtyPrice and Misc14 as BankCost. Some columns, for example Customer_Name and
        /// BS_Direction, are selected more than once. Because this is an inner join, a deal whose
        /// RM has no DealerMisc row returns an empty table, the same as an unknown deal id.
        /// </summary>
        public DataTable DB_Get_Deal_Details(string strdealid)
        {
            DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];

            try
            {
                // The accessor is opened on the common database, but the tables below use
                // three-part names from PELRORIO_DBN, so one connection can read the customer and
                // DCD databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" Select ND.Indicative_Yield,ND.Lead_Generator_Id,ND.AI_Per_Bond,ND.NORM_Customer_Tier,ND.Parent_RO_Id,ND.RM_Addon_Info,ND.Lead_Generator_Name, ND.minimum_Coupon,ND.Indicative_Coupon_Rate, ND.Indicative_Price,ND.minimum_Coupon, ND.minimumyield,ND.MaximumPrice,ND.Customer_Id,ND.Settlement_Date,ND.Settlement_Amt,ND.Note_Master_Id,ND.Customer_Name,ND.RM_ID,ND.ND_Referral_Branch_ID,ND.Customer_Id,ND.Customer_Name, ND.Customer_Cash_AC_Type,ND.Customer_Name,ND.Nominal_Amt as Nominal_Amount,ND.Book_Name,ND.Dealer_Name, ");
                SQL.AppendLine(" ND.Profit_Spread_PA,ND.Interest_Amount,ND.BS_Direction,ND.Customer_Yield_PA,ND.Misc20,ND.BS_Direction,ND.Misc1 As DirtyPrice ,ND.Dealer_Yield_PA,ND.Misc14 as BankCost,ND.Dealer_Price,ND.Misc18 As YieldToCall ,ND.Misc19 As MarginPrice ,ND.ND_Main_RM_Margin,ND.ND_Main_RM_Margin_Amt,ND.ND_Accrued_Int,ND.Misc17 As Cust_Clean_Price,ND.Customer_Price ,ND.Misc20 as CustomerCost , ");
                SQL.AppendLine(" ND.Customer_Cash_AC_Number,ND.Customer_Cash_AC_Ccy,ND.Customer_Cash_AC_Amount,ND.Customer_Sec_Cash_AC_Type,ND.maturity_date,ND.Note_Ccy_Profit as Margin_Amount,");
                SQL.AppendLine(" ND.Customer_Sec_Cash_AC_Number,ND.Customer_Sec_Cash_AC_Ccy,ND.Customer_Sec_Cash_AC_Amount,ND.Customer_Credit_Cash_AC_Type,");
                SQL.AppendLine(" ND.Customer_Credit_Cash_AC_Number,ND.Customer_Credit_Cash_AC_Ccy,ND.Customer_Credit_Cash_AC_Amount,ND.Customer_Sec_AC_Type,");
                SQL.AppendLine(" ND.Customer_Payout_Cash_AC_Type,ND.Customer_Payout_Cash_AC_Number,ND.Customer_Payout_Cash_AC_Amount,ND.Tenor_Days,ND.Misc16 As CustomerPrice, ND.Fill_Reference_No ,");
                SQL.AppendLine(" ND.Customer_Sec_AC_Number, ND.Customer_Sec_AC_Ccy, ND.Customer_Sec_AC_Amount,ND.Remark,ND.Note_Product_Name ,ND.Note_Ccy,ND.Maturity_Date,ND.Start_Date,DM.Misc5 ");
                // In "db..table", the empty middle part makes SQL Server use the default schema.
                // The text returned by DB_Com_Methods.WNLC() is placed straight after each table
                // alias.
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CustomerDbName + "..Note_deals ND " + DB_Com_Methods.WNLC() + ",");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC() + " Where ND.RM_Id=DM.DealerId AND Note_Deal_Id = @strdealid ");

                // The deal id goes in as a bound parameter and is never concatenated into the SQL
                // text.
                objParam[0] = oConn.GetINParameter("@strdealid", strdealid, DbType.String);                

                return oConn.GetDataTable(SQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so the WCF fault shows
                // the root database or conversion message rather than any wrapper text.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The return value is already evaluated before finally runs, so clearing the
                // shared fields here does not affect the table the caller receives.
                oConn = null;
                SQL = null;
                objParam = null;
               
            }

        }

        /// <summary>
        /// Looks up one issuer's name by id in Issuer_master and returns the first column of the
        /// first row as a string.
        /// </summary>
        public string DB_Get_Issuer_Name(string strIssuerId)
        {
             DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT issuer_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_master " + DB_Com_Methods.WNLC() + " Where  Issuer_id = @strIssuerId ");


                objParam[0] = oConn.GetINParameter("@strIssuerId", strIssuerId, DbType.String);

                // ToString() is called directly on the scalar result, so the caller always gets a
                // string on success.
                return oConn.ExecuteScalar(SQL.ToString(), objParam, "").ToString();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                objParam = null;

            }

        }

        /// <summary>
        /// Computes how much nominal a customer can still sell in one note. It takes the holding's
        /// net amount, less CHD_Misc5, less any nominal already tied up in unprocessed 'TFO'
        /// tranche requests. For example, a net of 1,000,000, a CHD_Misc5 of 200,000 and a pending
        /// 300,000 give 500,000.
        /// </summary>
        public DataTable DB_Get_Note_Amount_Sell_Bond(string I_strNoteMasterID, string CustID)
        {
            DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A and B are cross-joined. B is an aggregate with no GROUP BY, so it always
                // yields one row. The result therefore has one row per matching holding row, and
                // no rows when the customer holds nothing in this note.
                SQL.AppendLine(" select A.Net_Nominal_Amount - B.Nominal_Amount_B  as Net_Nominal_Amount from ");
                // ISNULL turns a missing net amount or CHD_Misc5 into 0, so a NULL in either
                // column does not make the whole difference NULL.
                SQL.AppendLine("(SELECT (ISNULL(CHD_Net_Amount, 0)  - ISNULL(CHD_Misc5,0) ) AS Net_Nominal_Amount from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..customer_holding_Details " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" where CHD_customer_id=@CustID And CHD_Note_master_ID=@I_strNoteMasterID ) A, ");
                // The ISNULL around SUM makes B equal 0 when no deal qualifies, so A passes
                // through unchanged.
                SQL.AppendLine("(select ISNULL(SUM(Nominal_Amt),0) As Nominal_Amount_B from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" where Note_Deal_Id IN ");
                SQL.AppendLine(" (select TDR_Note_Deal_Id from");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Deals_Request " + DB_Com_Methods.WNLC() + "");
                // Only deals that have a request of type 'TFO' still marked TDR_Processed_YN = 'N'
                // are counted. The innermost query limits these to active deals of this customer
                // in this note.
                SQL.AppendLine(" where TDR_Request_Type = 'TFO' and TDR_Processed_YN = 'N' and TDR_Note_Deal_Id IN ( ");
                SQL.AppendLine(" select Note_Deal_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" where Note_Master_Id =@I_strNoteMasterID and Customer_Id = @CustID  and Active_YNFlag='Y' ))) B ");

                objParam[0] = oConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                objParam[1] = oConn.GetINParameter("@CustID", CustID, DbType.String);

                // Both parameters are used twice in the SQL, but each is bound only once by name.
                return oConn.GetDataTable(SQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
                objParam = null;

            }
        }

        /// <summary>
        /// Returns the customer's gross net holding in the note, without the CHD_Misc5 and
        /// pending-request deductions made by DB_Get_Note_Amount_Sell_Bond.
        /// </summary>
        public DataTable DB_Get_Total_Remaining_Inventory_Bond(string I_strNoteMasterID, string CustID)
        {

            DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // If there is no holding row, the table has zero rows. If the row exists with a
                // NULL amount, ISNULL reports 0.
                SQL.AppendLine("select ISNULL(CHD_Net_Amount,0) As Net_Nominal_Amount from " + PELRORIO_DBN.Instance().CommonDBName + "..customer_holding_Details " + DB_Com_Methods.WNLC() + " where CHD_customer_id=@CustID And CHD_Note_master_ID=@ProdID ");

                objParam[0] = oConn.GetINParameter("@ProdID", I_strNoteMasterID, DbType.String);
                objParam[1] = oConn.GetINParameter("@CustID", CustID, DbType.String);

                // The SQL names the note parameter @ProdID, while the method argument is
                // I_strNoteMasterID.
                return oConn.GetDataTable(SQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                objParam = null;
              
            }
        }
        /// <summary>
        /// Sums Nominal_Amount of the Note_Order_RM rows for one note and one BS_Direction. The
        /// aggregate has no GROUP BY, so exactly one row comes back, holding 0 when nothing
        /// matches.
        /// </summary>
        public DataTable DB_Get_Bank_Sum_Inventory(string Note_Master_Id, string BS_Direction)
        {
            DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select isnull(SUM(Nominal_Amount),0) as Total_Limit_Inventory from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" where Note_Master_ID=@Note_Master_Id And BS_Direction=@BS_Direction  ");

                objParam[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                objParam[1] = oConn.GetINParameter("@BS_Direction", BS_Direction, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                objParam = null;
              
            }

        }
        /// <summary>
        /// Returns the note's Maximum_Issue_Size and what remains after subtracting all BUY deals
        /// in the note. For example, a 10,000,000 issue with 4,000,000 bought gives Remaining_Issue
        /// 6,000,000.
        /// </summary>
        public DataTable DB_Get_Note_Remaining_Issue_Size(string Note_Master_Id)
        {
            DataTable objdatatable;
            SQL = new StringBuilder();
            objdatatable = new DataTable("DUMMY");
            IDbDataParameter[] objParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The SUM has no ISNULL. When the note has no BUY deals, the subtraction yields
                // NULL for Remaining_Issue, while Maximum_Issue_Size is still returned.
                SQL.AppendLine(" select NM.Maximum_Issue_Size - (select SUM(Nominal_Amt) from  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND " + DB_Com_Methods.WNLC() + " where ND.Note_Master_Id = NM.Note_Master_Id AND BS_Direction = 'BUY' ) as Remaining_Issue,Maximum_Issue_Size from " + PELRORIO_DBN.Instance().CommonDBName + " ..note_Master NM " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" where NM.Note_Master_Id = @I_strNoteMasterID  ");

                objParam[0] = oConn.GetINParameter("@I_strNoteMasterID", Note_Master_Id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objParam);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                objParam = null;

            }

        }

       
       /// <summary>
       /// Reads one row, picked by Sr_No, from a template table whose name is supplied by the
       /// caller in TemplateName.
       /// </summary>
       public DataTable DB_Get_Template_Data(string template_Id, string TemplateName, string Template_SrNo)
        {
            SQL = new StringBuilder();

            IDbDataParameter[] objParam = new IDbDataParameter[2];


            string sAssetName = String.Empty;
            DataTable objDatatable = new DataTable("DUMMY");

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select Bid_YTC,Offer_YTC,Initial_Spread,Step_Up_Margin,Swap_Offer_Rate,First_Call_Date,underlying_Asset,Step_Up_Date , ");
                SQL.AppendLine(" Distribution_Payment_Date,Initial_Distribution_Rate,Reference_Share_Price,Coversion_Premium,Conversion_Ratio,Conversion_Price,Face_Value from  ");
                // The table name cannot be bound as a parameter, so it is placed inside square
                // brackets with every "]" doubled. This keeps it a single quoted identifier: "A]B"
                // becomes "[A]]B]". A null name becomes an empty bracket pair.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + ".PelrorioApp. [" + (TemplateName ?? "").Replace("]", "]]") + "]" + DB_Com_Methods.WNLC() + "where Sr_No = @Template_SrNo ");

                // Only the serial number is bound. template_Id takes no part in the query.
                objParam[0] = oConn.GetINParameter("@Template_SrNo", Template_SrNo, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objParam);
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;

                
            }



        }

        /// <summary>
        /// Saves one bond order and returns a string whose meaning depends on the path taken. It is
        /// the new order id, or "" when the procedure fails or returns no id, or the hedge
        /// procedure's output when a direct deal is booked with a non-empty hedge XML. An error
        /// text from the procedure is raised as a FaultException instead of being returned.
        /// </summary>
        public string DB_Save_Order(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType,
                                    string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON,
                                    string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal)
        {
            SQL = new StringBuilder();
            
            DataTable dtf = new DataTable("DUMMY");
            
            IDbDataParameter[] objParam = new IDbDataParameter[13];
           
            string strOrder = string.Empty;
            string O_strOrderID = string.Empty;
            string HedgeXML = string.Empty;
            string PoolOrderData = string.Empty;
            string HOutPut = string.Empty;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Trim and ToUpper make the check accept " primary " as well as "PRIMARY". A null
                // Order_Type throws here and surfaces as a FaultException.
                if (objSaveXML.Order_Type.Trim().ToUpper() == "PRIMARY")
                {

                    strOrder = Get_Order_Save_XML_IPO(objSaveXML);
                }
                else
                {
                    strOrder = Get_Order_Save_XML(objSaveXML);
                }
                PelroRio_Get_Coupon_dates objGetCouponDates = new PelroRio_Get_Coupon_dates();

                

                // Parameter slots 10 and 12 are the outputs. The code below reads them back by
                // index, so their positions must stay in step with this list.
                objParam[0] = oConn.GetINParameter("@OrderCreationMode", strCreationMode, DbType.String);
                objParam[1] = oConn.GetINParameter("@xmlNote_Order_Details", strOrder, DbType.String);
                objParam[2] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                objParam[3] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                objParam[4] = oConn.GetINParameter("@Customer_ID", customerID, DbType.String);
                objParam[5] = oConn.GetINParameter("@Template_ID", TemplateId, DbType.String);
                objParam[6] = oConn.GetINParameter("@Template_SR_No", template_SR_No, DbType.String);
                objParam[7] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                objParam[8] = oConn.GetINParameter("@Order_Entry_By", Order_Entry_By, DbType.String);
                objParam[9] = oConn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", NOTE_MASTER_ID_FOR_NEW_SP_ADDON, DbType.String);
                // The output order id is limited to 10 characters.
                objParam[10] = oConn.GetOUTParameter("@O_strOrderID", 10, DbType.String);
                objParam[11] = oConn.GetINParameter("@TokenInsertionOrderLevelYN", TokenInsertionOrderLevelYN, DbType.String);
                objParam[12] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);



                // ExecuteStoredProc returning false leads to the final else, and the method then
                // returns "".
                if (oConn.ExecuteStoredProc("USP_MultiProductOrderEntry_Save", objParam) == true)
                {
                    // This reads the order id before the error check, but the id is not returned
                    // when an error text is present.
                    O_strOrderID = objParam[10].Value.ToString();

                    // Any non-empty @O_errOut aborts the save with the procedure's message. The
                    // catch below turns this into a FaultException.
                    if (objParam[12].Value.ToString() != "")
                    {
                        throw new Exception(" Error in USP_MultiProductOrderEntry_Save " + objParam[12].Value.ToString());
                    }


                    // An empty id is treated as "nothing saved", and the method returns "" without
                    // any hedge step.
                    if (O_strOrderID.Trim() != "" && objParam[12].Value.ToString().Trim() == "")
                    {

                        // Trim throws on a null enableDirectDeal, so callers must pass a value.
                        // Any value other than "Y" skips hedging.
                        if (enableDirectDeal.Trim() == "Y")
                        {
                            // The freshly saved order is read back so that the hedge XML and the
                            // hedge arguments come from stored values, not from the request.
                            dtf = DB_Get_Bond_Order_Details(O_strOrderID);

                            if (dtf.Rows.Count > 0)
                            {
                               
                                // HedgeXML is passed in as "" and replaced with the built XML. An
                                // empty result means no hedge is booked, and the order id is
                                // returned below.
                                HedgeXML = BuildHedgeSaveXML(dtf, HedgeXML);

                                if (HedgeXML != "")
                                {
                                    // The first row supplies the parent PO id, filled nominal,
                                    // currency and creator. HOutPut goes in empty and comes back
                                    // as the procedure's result.
                                    HOutPut = DB_Insert_HedgeDetails_StoreProc(HedgeXML, NOTE_MASTER_ID_FOR_NEW_SP_ADDON,
                                            dtf.Rows[0]["Parent_PO_ID"].ToString(), dtf.Rows[0]["Nominal_Amount"].ToString(), dtf.Rows[0]["Currency"].ToString(),
                                            O_strOrderID, "", PoolOrderData, HOutPut, dtf.Rows[0]["Created_By"].ToString());

                                    // Both branches return HOutPut. A non-empty hedge output goes
                                    // back to the caller, otherwise "" does, so the order id is
                                    // not returned once the hedge call runs.
                                    if (HOutPut != "")
                                    {
                                        return HOutPut;
                                    }
                                    HOutPut = "";
                                    return HOutPut;

                                }


                            }
                        }
                        else
                        {
                            
                            // Without a direct deal, the saved order id is the result.
                            return O_strOrderID;
                        }
                    }
                    else
                    {
                        O_strOrderID = "";
                    }

                }
                else
                {
                    O_strOrderID = "";

                }


                
                // This is reached when the read-back finds no rows or the hedge XML is empty. In
                // those cases it still holds the order id.
                return O_strOrderID;
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the try, including the @O_errOut one, are rethrown as a
                // FaultException with the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The shared fields are cleared on every exit path, including a return from inside
                // the nested branches.
                oConn = null;
                SQL = null;               
                objParam = null;
            }

        }
      
       /// <summary>
       /// The bulk variant adds static-data XML and a login id to the save. When enableDirectDeal
       /// is "Y", it books a TSOX record, a hedge and a counterparty deal, then pushes the dealer
       /// confirmation. The return value is the bulk order id, or the counterparty deal id when the
       /// whole chain succeeds, or "" after a hedge insert that returned no deal number.
       /// </summary>
       public string DB_Save_Order_Bulk(string strCreationMode, string customerID, string TemplateId, string template_SR_No, string AssetType,
                                   string Order_Entry_By, string NOTE_MASTER_ID_FOR_NEW_SP_ADDON,
                                   string TokenInsertionOrderLevelYN, PelroRio_Bonds_Save_Order objSaveXML, string O_errOut, string enableDirectDeal,
                                   PelroRio_Bonds_Staic_Data_bulk[] objStaicBulk)
        {
            SQL = new StringBuilder();
            DataTable dtf = new DataTable("DUMMY");
            
            IDbDataParameter[] objParam = new IDbDataParameter[16];
            
            string strOrder = string.Empty;
            string O_strOrderIDBulk = string.Empty;
            string HedgeXML = string.Empty;
            string PoolOrderData = string.Empty;
            string HOutPut = string.Empty;
            string Static_XML = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This follows the same PRIMARY check as DB_Save_Order, using the bulk XML
                // builders.
                if (objSaveXML.Order_Type.Trim().ToUpper() == "PRIMARY")
                {

                    strOrder = Get_Order_Save_XML_Bulk_IPO(objSaveXML);
                }
                else
                {
                    strOrder = Get_Order_Save_XML_BULK(objSaveXML);
                }

                //Creating a new Static Data 
                Static_XML = Get_Order_Bulk_Staic_Data_XML(objStaicBulk);

                PelroRio_Get_Coupon_dates objGetCouponDates = new PelroRio_Get_Coupon_dates();

                objParam[0] = oConn.GetINParameter("@OrderCreationMode", strCreationMode, DbType.String);
                objParam[1] = oConn.GetINParameter("@xmlNote_Order_Details", strOrder, DbType.String);
                objParam[2] = oConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                objParam[3] = oConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                objParam[4] = oConn.GetINParameter("@Customer_ID", customerID, DbType.String);
                objParam[5] = oConn.GetINParameter("@Template_ID", TemplateId, DbType.String);
                objParam[6] = oConn.GetINParameter("@Template_SR_No", template_SR_No, DbType.String);
                objParam[7] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                objParam[8] = oConn.GetINParameter("@Order_Entry_By", Order_Entry_By, DbType.String);
                objParam[9] = oConn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", NOTE_MASTER_ID_FOR_NEW_SP_ADDON, DbType.String);
                objParam[10] = oConn.GetOUTParameter("@O_strOrderID", 10, DbType.String);
                objParam[11] = oConn.GetINParameter("@TokenInsertionOrderLevelYN", TokenInsertionOrderLevelYN, DbType.String);
                // The static details for all bulk items travel as one XML string in a single call.
                objParam[12] = oConn.GetINParameter("@Static_Details_bulk", Static_XML, DbType.String);
                objParam[13] = oConn.GetINParameter("@LoginID", Order_Entry_By, DbType.String);
                objParam[14] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                // Only this 500-character output is read after the call. It carries the bulk order
                // id that every later step uses.
                objParam[15] = oConn.GetOUTParameter("@O_strOrderIDBulk", 500, DbType.String);

                // A false result skips everything and returns "".
                if (oConn.ExecuteStoredProc("USP_MultiProductOrderEntry_Save_Bulk", objParam) == true)
                {
                    // Unlike the single save, this path reads no error text, so an empty id is the
                    // only failure signal it checks.
                    O_strOrderIDBulk = objParam[15].Value.ToString();

                    if (O_strOrderIDBulk.Trim() != "")
                    {

                        if (enableDirectDeal.Trim() == "Y")
                        {
                            // The bulk read-back uses the bulk id, and every later step takes its
                            // values from row 0.
                            dtf = DB_Get_Bond_Order_Details_Bulk(O_strOrderIDBulk);

                            if (dtf.Rows.Count > 0)
                            {
                                     // The counterparty code defaults to the RM add-on info, and
                                     // "CPTYBANK" is used when that info is empty.
                                     string ODealer_RM_ID=objSaveXML.RM_Addon_Info;
                                    //Adding RM Code as Counterparty Master - T24_Code as missing required column
                                    if (!string.IsNullOrEmpty(objSaveXML.RM_Addon_Info))
                                     {
                                         // A missing counterparty is inserted before the TSOX and
                                         // deal calls, so those calls can refer to the code.
                                         if (!DB_CheckCounterParty_Exists(objSaveXML.RM_Addon_Info))
                                         {
                                             PelroRio.Services.Bonds.OrderEntry.DataContract.CounterParty_Master CounterParty = new PelroRio.Services.Bonds.OrderEntry.DataContract.CounterParty_Master();
                                             CounterParty.CM_Code = objSaveXML.RM_Addon_Info;
                                             CounterParty.CM_Name = objSaveXML.RM_Addon_Info;
                                             // Convert.ToInt32 throws on a non-numeric Entity_ID,
                                             // which aborts the save as a FaultException even
                                             // though the order is already stored.
                                             CounterParty.CM_Entity_Id = Convert.ToInt32(objSaveXML.Entity_ID);
                                             CounterParty.CM_Active_YN = "Y";
                                             CounterParty.Created_By = Order_Entry_By;
                                             CounterParty.CM_Currency = objSaveXML.Currency;
                                             CounterParty.Verification_Status = "Approved";
                                             CounterParty.CM_Behaviour = "CB";
                                             CounterParty.Misc1 = "EXTERNAL";
                                             CounterParty.Misc5 = "";
                                             CounterParty.T24_Code = "5082";
                                             CounterParty.Bloomberg_Code = objSaveXML.RM_Addon_Info;
                                             CounterParty.L_Id = Order_Entry_By;
                                             DB_Insert_CounterParty_Info(CounterParty, Order_Entry_By);
                                         }
                                     }
                                     else
                                     {
                                         ODealer_RM_ID = "CPTYBANK";
                                     }
                                    //Getting Order details values for Cluster queue
                                    string ISIN = dtf.Rows[0]["ISIN"].ToString();
                                    // These column values feed both the TSOX insert and the
                                    // counterparty deal. Note that Dirty_Price is filled from
                                    // Customer_Clean_Price and Commissions from No_Of_Shares.
                                    string Nominal_Amount = dtf.Rows[0]["Nominal_Amount"].ToString();
                                    string Dirty_Price = dtf.Rows[0]["Customer_Clean_Price"].ToString();
                                    string Accured_Int = dtf.Rows[0]["Accrued_Interest"].ToString();
                                    string Settlement_Amt = dtf.Rows[0]["Settlement_Amt"].ToString();
                                    string TM = Core_Date.PelroRioCurrentDateTime().ToString();
                                    string Yield = dtf.Rows[0]["Customer_Yield"].ToString();
                                    string FX_Rate = dtf.Rows[0]["Ind_Fx_Rate"].ToString();
                                    // The generated number is passed as the internal order id to
                                    // both TSOX and the counterparty deal, so the two records
                                    // share it.
                                    int InternalDealidT = NewNumber();
                                    string InternalOrderid = InternalDealidT.ToString();
                                    // Core_Date.PelroRioDate reformats the stored dates before
                                    // they are sent on.
                                    string Value_Date = Core_Date.PelroRioDate(dtf.Rows[0]["Value_Date"].ToString());
                                    string Trade_Date = Core_Date.PelroRioDate(dtf.Rows[0]["Trade_Date"].ToString());
                                    string Commissions = dtf.Rows[0]["No_Of_Shares"].ToString();

                                    string TradepneTradeID = "";
                                    string TradepneLinkID = "";
                                    string LadderID = "";
                                    //Call Cluster Insert Data Method
                                    TSOXService tsoxService = new TSOXService();
                                    CommonReportResponse tsoxResp = new CommonReportResponse(true, "");

                                    // The call is positional, and Settlement_Amt fills two
                                    // argument slots. The argument order must match the TSOX
                                    // method exactly.
                                    tsoxResp = tsoxService.InsertTSOXDetailsFromMultiBlotter(ISIN, O_strOrderIDBulk.Trim(), Nominal_Amount, Order_Entry_By.ToString(), "", "Manual", Dirty_Price, ODealer_RM_ID, Accured_Int, Settlement_Amt, TM, Yield, FX_Rate, "M", Settlement_Amt, InternalOrderid, Value_Date, "", Trade_Date, Commissions);
                                    // When TSOX reports failure, no hedge or deal is booked, and
                                    // the bulk order id is returned.
                                    if (tsoxResp.StatusFlag == true)
                                    {
                                        TradepneTradeID = tsoxResp.InternalOrderID;
                                        TradepneLinkID = tsoxResp.Link_Transaction_ID;
                                        LadderID = tsoxResp.Ladder_ID; 

                                        // The trade id, link id and ladder id from TSOX are kept
                                        // for the counterparty deal. Only LadderID and the trade
                                        // id are passed on below.
                                        HedgeXML = BuildHedgeSaveXML(dtf, HedgeXML);

                                        if (HedgeXML != "")
                                        {
                                            PelroRio.Services.MultiBlotterHedgeEntry.DataContract.HedgeSP_details objHE = new PelroRio.Services.MultiBlotterHedgeEntry.DataContract.HedgeSP_details();
                                            PelroRio.Services.MultiBlotterHedgeEntry.DataContract.HedgeSP_details_Resp[] O_HEXML;
                                            
                                            // The hedge is booked through the
                                            // MultiBlotterHedgeEntry service object called
                                            // in-process, not through
                                            // DB_Insert_HedgeDetails_StoreProc as in the single
                                            // save.
                                            PelroRio.Services.MultiBlotterHedgeEntry.Service.IMultiBlotterHedgeEntry objHedge = new Services.MultiBlotterHedgeEntry.Service.MultiBlotterHedgeEntry();
                                            objHE.I_strXML = HedgeXML;
                                            objHE.I_strNoteMasterID = NOTE_MASTER_ID_FOR_NEW_SP_ADDON;
                                            objHE.I_strPOID = dtf.Rows[0]["Parent_PO_ID"].ToString();
                                            objHE.I_strFilled = dtf.Rows[0]["Nominal_Amount"].ToString();
                                            objHE.I_strBankBaseCcy = dtf.Rows[0]["Currency"].ToString();
                                            objHE.RO_ID = O_strOrderIDBulk;
                                            objHE.I_strOrderEntryType = dtf.Rows[0]["Order_Entry_Type"].ToString();
                                            objHE.O_strError = PoolOrderData;
                                            objHE.O_strDealNo = HOutPut;
                                            objHE.UserID=dtf.Rows[0]["Created_By"].ToString();
                                            objHE.TradeDAte = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dtf.Rows[0]["Trade_Date"].ToString());

                                            // Only the first response element is read. An empty
                                            // array would throw and become a FaultException.
                                            O_HEXML = objHedge.Insert_HedgeDetails_StoreProc(objHE);
                                            // A non-empty deal number means the hedge was booked,
                                            // so the counterparty deal and confirmation follow.
                                            // Otherwise "" is returned.
                                            if (O_HEXML[0].O_strDealNo != "")
                                            {
                                                PelroRio.Services.MultiBlotterHedgeEntry.DataContract.DCCounterparty_Details obj = new PelroRio.Services.MultiBlotterHedgeEntry.DataContract.DCCounterparty_Details();
                                                HOutPut = objHedge.CreateManualCounterpartyDeal(Convert.ToDouble(Nominal_Amount), TradepneTradeID, dtf.Rows[0]["Created_By"].ToString(), ODealer_RM_ID, Convert.ToDouble(Accured_Int), Convert.ToDouble(Settlement_Amt), InternalOrderid,
                                                 TM, Yield, FX_Rate, "M", Convert.ToDouble(Settlement_Amt), Value_Date, Trade_Date, Commissions, Dirty_Price, true, LadderID, O_strOrderIDBulk, dtf.Rows[0]["Created_By"].ToString(), O_strOrderIDBulk, "").CPTYDealID;

                                                
                                                //Do auto Confirm in the Dealer Account
                                                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                                IDbDataParameter[] oParam = new IDbDataParameter[6];
                                                 // The accessor is fetched again just above, so this
                                                 // call gets a fresh one in the shared field. The
                                                 // token is looked up from the hedge deal number,
                                                 // which ties the confirmation to that deal.
                                                 oParam[0] = oConn.GetINParameter("@tokenid", DB_GetTokenID(O_HEXML[0].O_strDealNo), DbType.String);
                                                 oParam[1] = oConn.GetINParameter("@login_ID", Order_Entry_By, DbType.String);
                                                 oParam[2] = oConn.GetINParameter("@button_name", "Confirm", DbType.String);
                                                   oParam[3] = oConn.GetINParameter("@button_id", DB_GetButtonID(), DbType.String);
                                                       oParam[4] = oConn.GetINParameter("@remark", "Deal import Trade Confirmation", DbType.String);
                                                       oParam[5] = oConn.GetOUTParameter("@return_queue_name", 500, DbType.String);

                                                       try
                                                       {
                                                           // Confirmation runs with the "Confirm" button name
                                                           // and the id returned by DB_GetButtonID. The output
                                                           // queue name is not read.
                                                           oConn.ExecuteStoredProc("USP_PUSH_NEXT_WITH_FourEye_Confirm_Trade_Dealer", oParam);
                                                       }
                                                       catch (System.Exception ex)
                                                       {
                                                           // The wrapped exception still reaches the outer
                                                           // catch, which turns it into a FaultException.
                                                           throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                                                       }
                                                // On full success the counterparty deal id is
                                                // returned, not the bulk order id.
                                                return HOutPut;
                                            }

                                            // The hedge insert gave no deal number, so no
                                            // counterparty deal exists and "" is returned.
                                            HOutPut = "";
                                            return HOutPut;
                                        }

                                    }

                                }


                            }
                        
                        else
                        {
                            // Without a direct deal, the bulk order id is the result.
                            return O_strOrderIDBulk;
                        }
                    }

                }
                else
                {
                    // The procedure call failed, so the result is "".
                    O_strOrderIDBulk = "";

                }
                // This is reached for an empty bulk id, no read-back rows, a failed TSOX call or
                // an empty hedge XML. It returns the bulk id, or "" when the id was empty.
                return O_strOrderIDBulk;
             }
            catch (Exception ex)
            {
                // Failures anywhere in the chain come out as a FaultException. Any steps already
                // done, such as the saved order or an inserted counterparty, stay in place.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                objParam = null;

            }

        }

        #region "Private Tranche Functions"

        /// <summary>
        /// Produces the internal order number used by DB_Save_Order_Bulk.
        /// </summary>
        private int NewNumber()
        {
            // The leading zeros leave the lower bound at 0. The result is passed on as a plain
            // integer string, without padding.
            return a.Next(000000, 10000000);
        }

        #endregion
    }

    
}
