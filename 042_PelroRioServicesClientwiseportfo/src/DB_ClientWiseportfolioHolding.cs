/*
 * Runs database reads and writes for client portfolio holdings, repo pricing, fund IPO allocation,
 * Swift SSI tag mappings, cash reconciliation, document checks, CD and T-Bill orders, RM uploads
 * and MT535 holding recon. Each method gets an accessor from PELRORIO_DB_FACTORY for
 * DBN.CommonDBName, builds SqlParameter values, and calls a stored procedure, a scalar function or
 * a table-valued function. It returns a DataTable, a string or the bool from ExecuteStoredProc.
 * The accessor and a StringBuilder live in two instance fields that each call overwrites, and most
 * methods null them in a finally block. A few methods leave the accessor on the field, and the
 * next method that only creates one when the field is null reuses it.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// Keeps no state between calls except the two fields below. Methods do not depend on each
    /// other and can be called in any order on one instance.
    /// </summary>
    internal class DB_ClientWiseportfolioHolding
    {
        /// <summary>
        /// Holds inline SQL text for the methods that call scalar or table-valued functions. Most
        /// finally blocks reset it to null, including methods that never build any SQL.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Holds the accessor for the current call. Some methods assign it unconditionally. Others
        /// assign it only when it is null and otherwise reuse whatever an earlier call left here.
        /// </summary>
        private IFINIQDBAccess I_dbConn = null;

        /// <summary>
        /// Returns the portfolio graph rows for one customer from CustomerHolding_Portfolio_client.
        /// The result comes straight from the procedure with no filtering or reshaping here.
        /// </summary>
        internal DataTable DB_GetGraphDataForPortfolio(string CustID)
        {
            DataTable dt_graphPortfolio = new DataTable();
            try
            {

                // Always replaces the field with a fresh accessor, whatever an earlier call left
                // behind.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt_holding_UT = new DataTable("Holdings_UT");



                IDbDataParameter[] prams = new IDbDataParameter[1];
                
                // The id is passed as a string, so SqlClient infers an NVarChar parameter and any
                // type conversion happens in the procedure.
                prams[0] = new SqlParameter("@CustomerID", CustID);
                 
                // The assignment to the local and the return happen together, so the DataTable
                // created above is simply replaced by the procedure's result.
                return dt_graphPortfolio = I_dbConn.GetDataTableFromStProc("CustomerHolding_Portfolio_client", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the field in finally means a later method that checks for null builds a
                // new accessor instead of reusing this one.
                I_dbConn = null;  
                strSQL = null;
            }
        }
        internal DataTable DB_GetGraphDataForPortfolioSPV(string CustID, string Portfolio)
        {
            DataTable dt_graphPortfolioSPV = new DataTable();
            try
            {

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt_holding_UT = new DataTable("Holdings_UT");



                IDbDataParameter[] prams = new IDbDataParameter[2];
                prams[0] = new SqlParameter("@CustomerID", CustID);
                prams[1] = new SqlParameter("@Portfolio", Portfolio);
                // Both parameters go in as strings and the procedure's table is returned
                // unchanged.
                return dt_graphPortfolioSPV=I_dbConn.GetDataTableFromStProc("CustomerHolding_Portfolio_SPV", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs the scalar function dbo.Get_IframeYesNo through inline SQL and returns its value as
        /// a string.
        /// </summary>
        internal string DB_GetIframeYesNo()
        {
            try
            {
                strSQL = new StringBuilder();
                // An accessor is only created when the field is empty, so a non-null accessor left
                // by an earlier call is used here.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("select dbo.Get_IframeYesNo()");
                // The empty string is the last argument to ExecuteStringScalar; the SQL text has
                // no parameters, so this overload takes none.
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(),"");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Reads business date details for one entity through Get_BusinessDateDetails.
        /// </summary>
        internal DataTable GetBusinessDateDetails(string entityID)
        {
            DataTable dt_BusinessDateDetails = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] prams = new IDbDataParameter[1];

                prams[0] = new SqlParameter("@EntityID", entityID);

                return dt_BusinessDateDetails = I_dbConn.GetDataTableFromStProc("Get_BusinessDateDetails", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //GET SOD BATCH DETAILS
        internal DataTable GetBatchDetails()
        {
            DataTable dt_BusinessDateDetails = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Uses the overload without a parameter array, since Get_SODBatchDetails takes no
                // arguments.
                return dt_BusinessDateDetails = I_dbConn.GetDataTableFromStProc("Get_SODBatchDetails");
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the single string value of dbo.Get_SODProcessingPWD by the same null-checked
        /// scalar path as the iframe flag.
        /// </summary>
        internal string DB_GetSODProcessingPWD()
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("select dbo.Get_SODProcessingPWD()");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Sends every repo input, numeric ones such as nominal, rate, spread, haircut and tenor
        /// included, to RepurchaseAgreement_Calc as strings and returns the calculated table.
        /// </summary>
        internal DataTable GetRepoDetails(string LongName, string Portfolio, string CustID, string NominalAmt, string RepoRate, string Spread, string Haircut, string Tenor,string SettlementType,string PurchaseDate,string PayDayConvention)
        {
            DataTable dt_RPDetails = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The array is sized to exactly eleven entries, one for each argument assigned
                // below; adding an argument means enlarging this array as well.
                IDbDataParameter[] prams = new IDbDataParameter[11];

                prams[0] = new SqlParameter("@LongName", LongName);
                prams[1] = new SqlParameter("@Portfolio", Portfolio);
                prams[2] = new SqlParameter("@CustID", CustID);
                // Nominal, rate, spread and haircut stay strings here, so any numeric parsing or
                // rounding is done by the procedure.
                prams[3] = new SqlParameter("@NominalAmt", NominalAmt);
                prams[4] = new SqlParameter("@RepoRate", RepoRate);
                prams[5] = new SqlParameter("@Spread", Spread);
                prams[6] = new SqlParameter("@Haircut", Haircut);
                prams[7] = new SqlParameter("@Tenor", Tenor);
                prams[8] = new SqlParameter("@SettlementType", SettlementType);
                // The purchase date is passed as text in whatever format the caller supplies.
                prams[9] = new SqlParameter("@PurchaseDate", PurchaseDate);
                prams[10] = new SqlParameter("@PayDayConvention", PayDayConvention);

                return dt_RPDetails = I_dbConn.GetDataTableFromStProc("RepurchaseAgreement_Calc", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads the temporary repo rows from Get_RepoTempDetails with no parameters.
        /// </summary>
        internal DataTable Get_RepoTempDetails()
        {
            DataTable dt_RepoDetails = new DataTable();
            try
            {

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                return dt_RepoDetails = I_dbConn.GetDataTableFromStProc("Get_RepoTempDetails"); ;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }


        //get portfolio description
        internal DataTable DB_GetPortfolios(string CustId, string Ccy)
        {
            
            try
            {
                // The StringBuilder is filled with a SELECT against a table-valued function rather
                // than a procedure call.
                strSQL = new StringBuilder();
                
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[2];
                prams[0] = new SqlParameter("@CustomerID", CustId);
                prams[1] = new SqlParameter("@Currency", Ccy);

                // The @CustomerID and @Currency placeholders in the SQL text are bound by name
                // from the two-element parameter array.
                strSQL.AppendLine("SELECT * FROM [dbo].[Get_CustomerPortfolioDesc] (@CustomerID, @Currency) ");

                // GetDataTable runs ad hoc SQL text, unlike GetDataTableFromStProc, which runs a
                // procedure by name.
                return I_dbConn.GetDataTable(strSQL.ToString(), prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //get Repo default values
        internal DataTable DB_GetRepoDefaultvalues()
        {
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The empty argument list is required SQL syntax for calling a table-valued
                // function that takes no parameters.
                strSQL.AppendLine("SELECT * FROM [dbo].[Repo_defaultvalue] () ");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        #region - Fund IPO Allocation

        //DB GET SCHEME NAME FOR GRID
        internal string DB_GetSchemeName(string NotemasterID)
        {
            try
            {
                strSQL = new StringBuilder();
                // Reuses an existing accessor if one is on the field; the finally block below
                // clears it afterwards.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prams = new IDbDataParameter[1];
                prams[0] = new SqlParameter("@NoteMasterID", NotemasterID);

                // Calls a scalar function with one bound parameter, so the overload used next
                // takes both the SQL text and the parameter array.
                strSQL.AppendLine("select dbo.GetSchemeName_Repo(@NoteMasterID)");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Passes minimum, incremental, available and actual nominal as strings to
        /// dbo.Hardblock_Nominal and returns the function's single result as a string.
        /// </summary>
        internal string DB_NominalAmtvalidation(string minimumnominal,string incrementalnominal,string availablenominal,string actualnominal)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prams = new IDbDataParameter[4];
                prams[0] = new SqlParameter("@minimumnominal", minimumnominal);
                prams[1] = new SqlParameter("@incrementalnominal", incrementalnominal);
                prams[2] = new SqlParameter("@availablenominal", availablenominal);
                prams[3] = new SqlParameter("@actualnominal", actualnominal);
                // All four placeholders appear in the same order as the function's arguments; the
                // values are bound by name from the array.
                strSQL.AppendLine("select dbo.Hardblock_Nominal(@minimumnominal,@incrementalnominal,@availablenominal,@actualnominal)");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //DB GET REPO MINIMUM NOMINAL GRID
        internal string DB_Getminimim_nominal(string nm_id)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prams = new IDbDataParameter[1];
                prams[0] = new SqlParameter("@nmid", nm_id);
                // Same scalar pattern as the scheme-name lookup, with the note master id bound as
                // @nmid.
                strSQL.AppendLine("select dbo.get_minimum_nominal_repo(@nmid)");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //DB GET REPO INCREMENT NOMINAL GRID
        internal string DB_Getincremental_nominal(string nm_id)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prams = new IDbDataParameter[1];
                prams[0] = new SqlParameter("@nmid", nm_id);
                // Mirrors the minimum nominal lookup with dbo.get_incremental_nominal_repo and the
                // same @nmid binding.
                strSQL.AppendLine("select dbo.get_incremental_nominal_repo(@nmid)");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists fund IPO details between two dates through USP_IPOFundDetails.
        /// </summary>
        internal DataTable DB_Get_FundIPODetails(string fromDate, string ToDate)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[2];

                // Dates are sent as caller-formatted strings, not DateTime values.
                prams[0] = new SqlParameter("@FromDate", fromDate);
                prams[1] = new SqlParameter("@ToDate", ToDate);
                return I_dbConn.GetDataTableFromStProc("USP_IPOFundDetails", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads subscription details for one note master and transaction type from
        /// USP_FundIPOSubscriptionDetails.
        /// </summary>
        internal DataTable DB_GetFundIPOSubscDetails(string NoteMasterID, string TranType, string entityID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array holds two entries, matching the two parameters assigned below.
                IDbDataParameter[] prams = new IDbDataParameter[2];

                prams[0] = new SqlParameter("@Note_master_ID", NoteMasterID);
                prams[1] = new SqlParameter("@TranType", TranType);
                return I_dbConn.GetDataTableFromStProc("USP_FundIPOSubscriptionDetails", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads fund IPO order rows filtered by note master, entity, mode and transaction type
        /// from USP_GetFundIPOOrderDetails.
        /// </summary>
        internal DataTable DB_Get_FundIPOOrderDetails(string NoteMasterID, string EntityID, string Mode, string TranType)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[4];
                
                prams[0] = new SqlParameter("@Note_master_ID", NoteMasterID);
                prams[1] = new SqlParameter("@EntityID", EntityID);
                prams[2] = new SqlParameter("@Mode", Mode);
                prams[3] = new SqlParameter("@TranType", TranType);
                return I_dbConn.GetDataTableFromStProc("USP_GetFundIPOOrderDetails", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        #region Manual Alloc
        /// <summary>
        /// Writes a manual allocation amount for one deal and its counterparty deal through
        /// USP_UpdateFundManualAllocation.
        /// </summary>
        internal bool DB_UpdatefundManualAllocation(string NoteDealID, string AllocatedAmt, string CounterPartyNotedealID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[3];

                prams[0] = new SqlParameter("@notedealid", NoteDealID);
                // The caller's allocated amount is bound under the procedure's @nominalAmt name.
                prams[1] = new SqlParameter("@nominalAmt", AllocatedAmt);
                prams[2] = new SqlParameter("@CounterPartyNotedealID", CounterPartyNotedealID);


                // The if/else returns exactly what ExecuteStoredProc returns.
                if (I_dbConn.ExecuteStoredProc("USP_UpdateFundManualAllocation", prams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        //DB GET ALLOC BLOTTER
        internal DataTable DB_GetFundHouse_AllocBlotter()
        {
            DataTable dt_Repo_blotter = new DataTable();
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Reads the allocation blotter from a parameterless table-valued function.
                strSQL.AppendLine("SELECT * FROM [dbo].[GetFundHouse_AllocBlotter] () ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the subscription units for one note master, entity and transaction type.
        /// </summary>
        internal DataTable DB_GetFundAllocSubscriptionUnits(string notemasterID,string entityID,string TranType)
        {
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[3];

                prams[0] = new SqlParameter("@strNoteMasterID", notemasterID);
                prams[1] = new SqlParameter("@strEntityID", entityID);
                prams[2] = new SqlParameter("@TranType", TranType);
                // The placeholder names here must match the @str-prefixed names in the array
                // above, or binding fails.
                strSQL.AppendLine("SELECT * FROM [dbo].[GetFundAllocSubscriptionUnits] (@strNoteMasterID,@strEntityID,@TranType) ");

                return I_dbConn.GetDataTable(strSQL.ToString(),prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }


        internal DataTable DB_GetFundAllocClientQty(string NoteMasterID, string EntityID, string TranType)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[3];

                prams[0] = new SqlParameter("@Note_master_ID", NoteMasterID);
                prams[1] = new SqlParameter("@EntityID", EntityID);
                prams[2] = new SqlParameter("@TranType", TranType);
                return I_dbConn.GetDataTableFromStProc("GetFundAllocClientQty", prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //Get Subscription CP Details
        internal DataTable DB_Get_FundAllocsub_CP_details(string notemasterID, string entityID,string TranType)
        {
            DataTable dt_FundAllocsub_CP_details = new DataTable();
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[3];
                prams[0] = new SqlParameter("@NoteMasterId", notemasterID);
                prams[1] = new SqlParameter("@strEntityID", entityID);
                prams[2] = new SqlParameter("@TranType", TranType);
                // Reads counterparty subscription details from a table-valued function with three
                // bound arguments.
                strSQL.AppendLine("SELECT * FROM [dbo].[Get_FundAllocsub_CP_details] (@NoteMasterId,@strEntityID,@TranType) ");
                return dt_FundAllocsub_CP_details = I_dbConn.GetDataTable(strSQL.ToString(),prams);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //FIFO ALLOC FUND
        internal bool DB_FIFO_Allocation_Funds(string notemasterID, string loginid, string counterpartynoteDealID)
        {
            try
            {
                strSQL = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[3];
                prams[0] = new SqlParameter("@notemasterid", notemasterID);
                prams[1] = new SqlParameter("@LoginId", loginid);
                prams[2] = new SqlParameter("@counterpartydealid", counterpartynoteDealID);

                // The square brackets around the procedure name are ordinary SQL identifier
                // quoting. The bool result tells whether the FIFO allocation call succeeded.
                return I_dbConn.ExecuteStoredProc("[usp_FIFO_Allocation_Funds]", prams);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion Manual Alloc
        #region Customer order alloc grid
        //update filled status
        internal bool DB_updatefilled_status(DC_DealconfirmationDetails[] objdealdetails, string LoginID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Turns the deal confirmation array into a DataTable through the ToDataTable
                // extension. Its columns must match what the procedure's table type expects.
                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();
                
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                // A DataTable value makes SqlClient infer a structured (table-valued) parameter,
                // so the whole deal list goes to the procedure in one call.
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));



                // Marks the supplied deals as filled in one procedure call and returns its bool
                // result.
                if (I_dbConn.ExecuteStoredProc("USP_FundsAlloc_FillConfirmation", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Sends the deal rows plus login, entity, note master and counterparty deal to
        /// USP_FundsApproveAlloc to approve an allocation.
        /// </summary>
        internal bool DB_ApproveAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID,string notemasterID,string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The same conversion as the fill confirmation, under the same @UDT_FundAllocDeals
                // name, so all allocation calls share one table shape.
                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@EntityID", entityID));
                xparam.Add(new SqlParameter("@NoteMasterID", notemasterID));
                xparam.Add(new SqlParameter("@CounterPartynotedeal", counterpartynoteDealID));


                // The result is the bool from ExecuteStoredProc.
                if (I_dbConn.ExecuteStoredProc("USP_FundsApproveAlloc", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Takes the same inputs as approval but calls USP_FundsRejectAlloc.
        /// </summary>
        internal bool DB_RejectAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@EntityID", entityID));
                xparam.Add(new SqlParameter("@NoteMasterID", notemasterID));
                xparam.Add(new SqlParameter("@CounterPartynotedeal", counterpartynoteDealID));
                
                if (I_dbConn.ExecuteStoredProc("USP_FundsRejectAlloc", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Asks USP_FundsAllow_ApproveReject_Alloc about the supplied deals and returns the
        /// note_deal_id of the first row returned.
        /// </summary>
        internal string DB_Allow_ApproveReject_Allocation(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@counterpartynoteDealID", counterpartynoteDealID));

                // The dt_Fund variable is reused: it first held the input rows and now holds the
                // procedure's result.
                dt_Fund = I_dbConn.GetDataTableFromStProc("USP_FundsAllow_ApproveReject_Alloc", xparam.ToArray());
                // Example: a result with rows whose first note_deal_id is a deal id returns that
                // id; an empty result returns "". Callers can read "" as no row returned.
                if (dt_Fund.Rows.Count > 0)
                {
                    return dt_Fund.Rows[0]["note_deal_id"].ToString();
                }
                else {
                    return "";
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns the full result of USPValidationPendingRO_ID for the supplied deal rows, login
        /// and counterparty deal.
        /// </summary>
        internal DataTable DB_ValidationPendingRO_ID(DC_DealconfirmationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@counterpartynoteDealID", counterpartynoteDealID));
                
                return I_dbConn.GetDataTableFromStProc("USPValidationPendingRO_ID", xparam.ToArray());

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal bool DB_CustomerDealAndUpdateOrder(DC_DealCreationDetails[] objdealdetails, string LoginID, string counterpartynoteDealID,string Mode,string notemasterID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // ToDataTable is called with DC_DealCreationDetails, so the table's columns come
                // from that type's members.
                dt_Fund = objdealdetails.ToDataTable<DC_DealCreationDetails>();
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@counterpartynoteDealID", counterpartynoteDealID));
                xparam.Add(new SqlParameter("@Mode", Mode));
                
                if (I_dbConn.ExecuteStoredProc("USP_Funds_CustomerDealAndUpdateOrder", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        internal bool ValidationPendingRO_ID_row(string note_deal_id, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@NoteDealID", note_deal_id));

                dt_Fund = I_dbConn.GetDataTableFromStProc("USPValidationPendingRO_ID", xparam.ToArray());
                if (dt_Fund.Rows.Count > 0)
                {
                    // The "output" column is compared as text. A first-row value of "1" gives
                    // true, while "0", any other value or no rows at all give false.
                    if (dt_Fund.Rows[0]["output"].ToString() == "1")
                    {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Issues the same USP_FundsRejectAlloc call with the same five parameters as
        /// DB_RejectAllocation, so a reset and a reject reach the database identically.
        /// </summary>
        internal bool DB_ResetAllocation(DC_DealconfirmationDetails[] objdealdetails, string entityID, string LoginID, string notemasterID, string counterpartynoteDealID)
        {
            DataTable dt_Fund = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dt_Fund = objdealdetails.ToDataTable<DC_DealconfirmationDetails>();

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@UDT_FundAllocDeals", dt_Fund));
                xparam.Add(new SqlParameter("@LoginID", LoginID));
                xparam.Add(new SqlParameter("@EntityID", entityID));
                xparam.Add(new SqlParameter("@NoteMasterID", notemasterID));
                xparam.Add(new SqlParameter("@CounterPartynotedeal", counterpartynoteDealID));

                
                if (I_dbConn.ExecuteStoredProc("USP_FundsRejectAlloc", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        } 
        #endregion
        #endregion - Fund IPO Allocation

        #region Security Watchlist 
        //get private list product
        internal DataTable DB_GetPrivateListProduct(string I_strListName, string I_strLoginId)
        {
            DataTable dt_PrivateproductList = new DataTable();
            try
            {
                // Reads the products of one named private watchlist for a login.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@ListName", I_strListName));
                xparam.Add(new SqlParameter("@LoginUser", I_strLoginId));

                // Parameters go in as a List converted with ToArray, which gives the same array
                // the other methods build directly.
                return dt_PrivateproductList = I_dbConn.GetDataTableFromStProc("GetPrivateListProductdetails", xparam.ToArray());
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region DB Swift SSI Tag Mapping
        /// <summary>
        /// Reads the Swift SSI tag mappings for one broker.
        /// </summary>
        internal DataTable DB_GetSwiftSSITagMapping(string BrokerId)
        {
            DataTable dt_Swift = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@BrokerID", BrokerId));

                return dt_Swift = I_dbConn.GetDataTableFromStProc("USP_GetSwiftSSITagMapping", xparam.ToArray());
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Saves mapping rows as a table-valued parameter with a mode. There is no finally block,
        /// so the accessor stays on the field after this call.
        /// </summary>
        internal bool SaveSwiftSSITagmapping(DC_SaveSwiftSSITagMapping[] dto, string Mode)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                // The array is converted inline. A null dto array would fail inside the extension
                // before any database call.
                xparam.Add(new SqlParameter("@udt_SwiftSSITagmapping", dto.ToDataTable<DC_SaveSwiftSSITagMapping>()));
                // Calling ToString on the string Mode throws NullReferenceException when Mode is
                // null; the catch rethrows it.
                xparam.Add(new SqlParameter("@Mode", Mode.ToString()));
                if (I_dbConn.ExecuteStoredProc("USP_SaveSwiftSSITagmapping", xparam.ToArray()))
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
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the mapping for one broker and tag value. Like the save, it leaves the accessor
        /// on the field.
        /// </summary>
        internal bool DeleteSwiftSSITagmapping(string BrokerId, string StrTagValue)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                // ToString on a null BrokerId or StrTagValue throws before the procedure runs.
                xparam.Add(new SqlParameter("@BrokerId", BrokerId.ToString()));
                xparam.Add(new SqlParameter("@TagValue", StrTagValue.ToString()));
                
                if (I_dbConn.ExecuteStoredProc("USP_DeleteSwiftSSITagmapping", xparam.ToArray()))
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
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether a mapping for the broker and tag already exists: true when the procedure
        /// returns at least one row.
        /// </summary>
        internal bool CHKDuplicateSwiftSSITagmapping(string BrokerId, string StrTagValue)
        {
            DataTable dt_Exist = new DataTable();
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@BrokerId", BrokerId.ToString()));
                xparam.Add(new SqlParameter("@TagValue", StrTagValue.ToString()));

                dt_Exist = I_dbConn.GetDataTableFromStProc("USP_CHKDuplicateSwiftSSITagmapping", xparam.ToArray());
                // A null table and an empty table both give false, so only a returned row counts
                // as a duplicate.
                if (dt_Exist != null)
                {
                    if (dt_Exist.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion DB Swift SSI Tag Mapping


        #region "Cash management"
        //GET RECON TOTAL BATCHES TO BE LOADED INTO THE CASH BLOTTER GRID
        internal DataTable DB_GetReconTotalBatches(string ReconDate,string custodian,string mode)
        {
            try
            {
                strSQL = new StringBuilder();
                // An accessor left on the field by one of the Swift SSI methods, which do not
                // clear it, would be reused here.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                // Any of the three strings being null throws on ToString before the procedure
                // runs.
                xparam.Add(new SqlParameter("@ReconDate", ReconDate.ToString()));
                xparam.Add(new SqlParameter("@custodian", custodian.ToString()));
                xparam.Add(new SqlParameter("@mode", mode.ToString()));
                return I_dbConn.GetDataTableFromStProc("USP_GetReconTotalBatches", xparam.ToArray());
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact; the
                // finally block still clears both fields.
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        //GET CUSTODIAN FOR CASH RECON SCREEN
        internal DataTable DB_USP_GetCustodian()
        {
            try
            {
                 strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

               
                // Returns the custodian list from a parameterless procedure; the StringBuilder
                // created above is not used for this call.
                return I_dbConn.GetDataTableFromStProc("USP_GetCustodian");
                  
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Stores an uploaded proposal document as raw bytes along with its type, login, proposal
        /// and customer ids, and returns the procedure's success flag.
        /// </summary>
        internal bool DB_SaveCustProposalDocument(byte[] byteData, string Doctype, string Login, string ProposalID, string customerId)
        {

            DataTable Dt_Cash = new DataTable();
            try
            {
                // Encoding.UTF8.GetString throws ArgumentNullException when byteData is null, so a
                // missing document fails before any database access.
                string doc = System.Text.Encoding.UTF8.GetString(byteData);

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] prams = new IDbDataParameter[4];
                List<IDbDataParameter> xparam = new List<IDbDataParameter>();

                // A byte[] value makes SqlClient infer a varbinary parameter, so the file is
                // stored exactly as received.
                xparam.Add(new SqlParameter("@byteData", byteData));
                xparam.Add(new SqlParameter("@DOCType", Doctype.ToString()));
                xparam.Add(new SqlParameter("@Login", Login.ToString()));
                xparam.Add(new SqlParameter("@ProposalID", ProposalID.ToString()));
                xparam.Add(new SqlParameter("@customerID", customerId.ToString()));

                // This method has no finally block, so the accessor stays on the field after it
                // returns.
                if (I_dbConn.ExecuteStoredProc("USP_SaveCustProposalDocument", xparam.ToArray()))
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
                throw ex;
            }
        }
        //GET DETAILS TO SAVE IN CASH RECON GRID SAVE
        internal string DB_GetcashReconDetails(string ReconDate, string ReconBatch)
        {
            string strXML = string.Empty;
            // The command is built by hand so the result can be filled into a named DataSet table
            // and serialized to XML.
            IDbCommand objCMD = new SqlCommand();
            StringWriter strmReader = new StringWriter();
            try
            {
                //initialize db connection
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //initialize parameters
                List<IDbDataParameter> objArProm = new List<IDbDataParameter>
                {
                   I_dbConn.GetINParameter("@ReconDate", Core_String.gFixSQLString(ReconDate.Trim()),DbType.String),
                   I_dbConn.GetINParameter("@ReconBatch", Core_String.gFixSQLString(ReconBatch.Trim()),DbType.String)
                };

                //set command connection
                objCMD.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                // The command gets its connection from a second accessor, built just above,
                // separate from I_dbConn, which does the fill.
                objCMD.CommandText = "GET_DetailsForCashRecon";
                // StoredProcedure makes the CommandText be treated as a procedure name rather than
                // SQL text.
                objCMD.CommandType = CommandType.StoredProcedure;

                //initialize the dataset
                DataSet DataSetOrderBlotter = new DataSet();

                //fill the dataset
                I_dbConn.FillDataSet(DataSetOrderBlotter, objCMD, objArProm.ToArray(), "Table");

                //convert dataset to string

                if (DataSetOrderBlotter.Tables.Count > 0)
                {
                    // WriteSchema embeds the table schema in the XML, so a reader can rebuild
                    // typed columns from the string alone.
                    DataSetOrderBlotter.Tables["Table"].WriteXml(strmReader, XmlWriteMode.WriteSchema);
                }
                // When the fill produced no tables, the writer is still empty and the method
                // returns an empty string.
                strXML = strmReader.ToString();
                return strXML;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

                // Only the accessor is cleared here; strSQL is never set by this method.
                I_dbConn = null;
            }
        }


        /// <summary>
        /// Returns dbo.GetCashREconClosingBalance for one recon date and batch as a string.
        /// </summary>
        internal string GetCashREconClosingBalance(string ReconDate,string ReconBatch)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                IDbDataParameter[] prams = new IDbDataParameter[2];

                prams[0] = new SqlParameter("@ReconDate", ReconDate);
                prams[1] = new SqlParameter("@ReconBatch", ReconBatch);


                strSQL.AppendLine("select dbo.GetCashREconClosingBalance(@ReconDate, @ReconBatch)");
                // The fallback argument here is "0", where the other scalar reads pass "".
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "0");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Same as the closing balance read, with dbo.GetCashREconOpeningBalance and the same "0"
        /// argument.
        /// </summary>
        internal string GetCashREconOpeningBalance(string ReconDate, string ReconBatch)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                IDbDataParameter[] prams = new IDbDataParameter[2];

                prams[0] = new SqlParameter("@ReconDate", ReconDate);
                prams[1] = new SqlParameter("@ReconBatch", ReconBatch);


                strSQL.AppendLine("select dbo.GetCashREconOpeningBalance(@ReconDate, @ReconBatch)");
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), prams, "0");
            }
            catch (System.Exception ex) { throw ex; }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        //GET PREVIOUS BALANCE CASH RECON
        internal DataTable Get_OpeningBalCcy(string ReconDate,string ReconBatch)
        {
            try
            {

                // The parameter array is built before the accessor; the order does not matter
                // because nothing is sent until the call below.
                IDbDataParameter[] prams = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                prams[0] = new SqlParameter("@ReconDate", ReconDate);
                prams[1] = new SqlParameter("@ReconBatch", ReconBatch);

              
                // Returns the per-currency opening balances for the recon date and batch.
                return I_dbConn.GetDataTableFromStProc("Get_OpeningBalCcy", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion

        #region Bond
        /// <summary>
        /// Asks GetMandatoryDocument which documents an order needs, given the user, template,
        /// segment, placement mode, transaction type, product and extra conditions.
        /// </summary>
        internal DataTable GetMandatoryDocument(string LoginUser, string Template, string segment, string OrderPlacementMode, string TransactionType, double ProductRef, string MiscConditions)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[7];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                prams[0] = new SqlParameter("@LoginUser", LoginUser);
                prams[1] = new SqlParameter("@template_code", Template);
                prams[2] = new SqlParameter("@Segment", segment);
                prams[3] = new SqlParameter("@OrderPlacementMode", OrderPlacementMode);
                prams[4] = new SqlParameter("@TransactionType", TransactionType);
                // ProductRef is a double, so SqlClient infers a float parameter; all the other
                // values are strings.
                prams[5] = new SqlParameter("@ProductRef", ProductRef);
                prams[6] = new SqlParameter("@MiscConditions", MiscConditions);

                return I_dbConn.GetDataTableFromStProc("GetMandatoryDocument", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Lists the documents already uploaded for one user, template and note master.
        /// </summary>
        internal DataTable GetUploadedDocuments(string LoginUser, string Template, string NotemasterID)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[3];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                prams[0] = new SqlParameter("@LoginUser", LoginUser);
                prams[1] = new SqlParameter("@template_code", Template);
                prams[2] = new SqlParameter("@NotemasterID", NotemasterID);
                return I_dbConn.GetDataTableFromStProc("GetUploadedDocuments", prams);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Reads the document events available to one login.
        /// </summary>
        internal DataTable GetDocumentEvent(string LoginUser)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                prams[0] = new SqlParameter("@LoginUser", LoginUser);
                return I_dbConn.GetDataTableFromStProc("GetDocumentEvent", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region CD

        internal DataTable DB_USP_GetCDProdDetails(string strNoteMasterId, string strMINo)
        {
            try
            {
                // The StringBuilder is created only to be cleared in finally; this read goes
                // through a procedure.
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();
                xparam.Add(new SqlParameter("@NoteMasterId", strNoteMasterId));
                xparam.Add(new SqlParameter("@MINo", strMINo));
                
                // Returns the CD product details for one note master id and MI number.
                return I_dbConn.GetDataTableFromStProc("USP_GetCDProdDetails", xparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion 

        // Load template based on the client mapping
        internal DataTable GetTemplateList(string riskprofile, string invobjective)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                prams[0] = new SqlParameter("@riskprofile", riskprofile);
                prams[1] = new SqlParameter("@Invobj", invobjective);
                return I_dbConn.GetDataTableFromStProc("USP_GetTemplatesList_proposalGen", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #region CD
        internal DataTable DB_GetCDDealDetails(string strDealID)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();

                xparam.Add(new SqlParameter("@strDealID", strDealID));

                // Returns the details of one CD deal by id.
                return I_dbConn.GetDataTableFromStProc("USP_GetCDDealDetails", xparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Cancels one CD order by reference number with a remark and returns the procedure's
        /// success flag.
        /// </summary>
        internal bool DB_CancelOrderCD(string NoteDealID, string Remark)
        {
            try
            {
                // Assigned unconditionally, unlike the CD reads above, so any accessor already on
                // the field is replaced.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[2];
                prams[0] = new SqlParameter("@RefNo", NoteDealID);
                prams[1] = new SqlParameter("@Remark", Remark);

                if (I_dbConn.ExecuteStoredProc("USP_CancelOrder_CD", prams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion CD

        /// <summary>
        /// Takes a customer holding snapshot for the given record date and login through
        /// USP_Insert_Customer_Holding_Snapshot.
        /// </summary>
        internal bool InsertCustomerHodling(string LoginUser, string entityName,string globalserverdate)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The server date goes in as a string under @Record_Date; the procedure decides
                // how to interpret it.
                prams[0] = new SqlParameter("@Record_Date", globalserverdate);
                prams[1] = new SqlParameter("@LoginID", LoginUser);

                if (I_dbConn.ExecuteStoredProc("USP_Insert_Customer_Holding_Snapshot", prams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Lists the fund orders that are candidates for expiry for one entity and template.
        /// </summary>
        internal DataTable GetFundsExpiryOrders(string EntityID, string TemplateCode)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[2];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                prams[0] = new SqlParameter("@EntityID", EntityID);
                prams[1] = new SqlParameter("@TemplateCode", TemplateCode);

                return I_dbConn.GetDataTableFromStProc("USP_FundsExpiryOrdersDetails", prams);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Marks one fund order as expired for an entity, login and template. Its bool result comes
        /// from USP_FundsExpiredOrders.
        /// </summary>
        internal bool ExpiredFundOrder(string EntityID, string LoginUser, string TemplateCode, string NoteDealID)
        {
            try
            {
                IDbDataParameter[] prams = new IDbDataParameter[4];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                prams[0] = new SqlParameter("@EntityID", EntityID);
                prams[1] = new SqlParameter("@login_ID", LoginUser);
                prams[2] = new SqlParameter("@TemplateCode", TemplateCode);
                prams[3] = new SqlParameter("@dealID", NoteDealID);

                if (I_dbConn.ExecuteStoredProc("USP_FundsExpiredOrders", prams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        internal DataTable DB_GetSecuritiesList(string TypeAsset)
        {
            try
            {
                // The array is sized for four entries but only the first is assigned below.
                IDbDataParameter[] prams = new IDbDataParameter[4];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                prams[0] = new SqlParameter("@TypeAsset", TypeAsset);
               

                // Returns the transfer product list for the given asset type from
                // USPGetTransfeerProductList.
                return I_dbConn.GetDataTableFromStProc("USPGetTransfeerProductList", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        // DB_GetRMDetails RM DETAILS UPLOAD
        internal DataTable DB_GetRMDetails(string LoginID, string userprofileCond,string mode)
        {
            try
            {
                // The three values below are bound by name: login, user profile condition and
                // mode.
                IDbDataParameter[] prams = new IDbDataParameter[3];
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                prams[0] = new SqlParameter("@LoginID", LoginID);
                prams[1] = new SqlParameter("@UserProfileCondition", userprofileCond);
                prams[2] = new SqlParameter("@mode", mode);


                // Returns the RM upload data that USP_RMUploadData selects for these inputs.
                return I_dbConn.GetDataTableFromStProc("USP_RMUploadData", prams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        /// <summary>
        /// Sends the uploaded RM rows as a table-valued parameter and returns the table that
        /// USP_SaveRMDetails produces.
        /// </summary>
        internal DataTable DB_SaveRMUpload(DC_RMUpload[] DC_RMUpload, string loginID)
        {
          
            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }



                IDbDataParameter[] xparam = new IDbDataParameter[3];
                // The array parameter shares its name with its type; ToDataTable here is the
                // extension method called on that array.
                xparam[0] = new SqlParameter("@UDT_RMDetails", DC_RMUpload.ToDataTable<DC_RMUpload>());
                xparam[2] = new SqlParameter("@LoginID", loginID);

                return I_dbConn.GetDataTableFromStProc("USP_SaveRMDetails", xparam);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        internal DataTable DB_FillOrderDetails(string notemasterID , string templateCode)
        {

            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }



                IDbDataParameter[] xparam = new IDbDataParameter[2];
                xparam[0] = new SqlParameter("@NotemasterID", notemasterID);
                xparam[1] = new SqlParameter("@TemplateCode", templateCode);

                // Returns the transfer order details for one note master and template.
                return I_dbConn.GetDataTableFromStProc("USP_TransferOrderDetails", xparam);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Cancels a transfer trade with a remark and login. Only the accessor is reset afterwards.
        /// </summary>
        internal bool DB_CanceltransferTrade(string tradeId,string remark,string LoginID)
        {
            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }


                IDbDataParameter[] xparam = new IDbDataParameter[3];
                xparam[0] = new SqlParameter("@TradeId", tradeId);
                xparam[1] = new SqlParameter("@Remark", remark);
                xparam[2] = new SqlParameter("@LoginID", LoginID);

                // ToArray on an existing array is the LINQ extension and hands ExecuteStoredProc a
                // copy of it.
                return I_dbConn.ExecuteStoredProc("USPCancelTransfertrade", xparam.ToArray());
                
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
               
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Deletes one uploaded document identified by note reference, event code and DGI_ID.
        /// </summary>
        internal bool DB_DeleteDoc_UploadDoc(string NoterefID,string eventcode,string DGI_ID)
        {
            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                }
                
                              
                IDbDataParameter[] xparam = new IDbDataParameter[3];
                xparam[0] = new SqlParameter("@NoteRefID", NoterefID);
                xparam[1] = new SqlParameter("@Event", eventcode);
                xparam[2] = new SqlParameter("@DGI_ID", DGI_ID);

                // Returns the procedure's success flag; the finally block clears only the
                // accessor.
                return I_dbConn.ExecuteStoredProc("USP_DeleteDocument", xparam.ToArray());

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
              
                I_dbConn = null;
            }
        }

        #region T Bill
        internal DataTable DB_GetTBillDealDetails(string strDealID)
        {
            try
            {
                strSQL = new StringBuilder();
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                List<IDbDataParameter> xparam = new List<IDbDataParameter>();

                xparam.Add(new SqlParameter("@strDealID", strDealID));

                // Returns one T-Bill deal's details, mirroring the CD deal read.
                return I_dbConn.GetDataTableFromStProc("USP_GetTBillDealDetails", xparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Cancels one T-Bill order with a remark through USP_CancelOrder_TBills; otherwise the
        /// same shape as the CD cancel.
        /// </summary>
        internal bool DB_CancelOrderTBill(string NoteDealID, string Remark)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] prams = new IDbDataParameter[2];
                prams[0] = new SqlParameter("@RefNo", NoteDealID);
                prams[1] = new SqlParameter("@Remark", Remark);

                if (I_dbConn.ExecuteStoredProc("USP_CancelOrder_TBills", prams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion T Bill

        #region CustodianMapping MT535

        /// <summary>
        /// Inserts or updates MT535 holding recon rows for a custodian. Failures are wrapped in
        /// PelroRioServiceException before they reach the caller, and the accessor field is not
        /// cleared afterwards.
        /// </summary>
        internal bool DB_HoldingReconInsertUpdate(string LoginID, string Custodian  ,HoldingReconInsertUpdateDTO[] HoldingReconDataArray)
        {
            DB_ClientWiseportfolioHolding objDB_CPH = new DB_ClientWiseportfolioHolding();
            try
            {
                
                // Reuses an accessor already on the field, such as one left by the Swift SSI
                // methods, before creating a new one.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                IDbDataParameter[] xparam = new IDbDataParameter[3];
                xparam[0] = new SqlParameter("@LoginID", LoginID);
                xparam[1] = new SqlParameter("@Custodian", Custodian);
                // The DTO array becomes a table-valued parameter. A null array fails inside
                // ToDataTable, and that error is then wrapped like any other.
                xparam[2] = new SqlParameter("@UDFT_HoldingRecon_MT535", HoldingReconDataArray.ToDataTable<HoldingReconInsertUpdateDTO>());
                
                if (I_dbConn.ExecuteStoredProc("USP_InsertUpdate_HoldingRecon_MT535", xparam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, this catch builds a new PelroRioServiceException from
                // the caught exception instead of rethrowing it.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                
            }
        }
        #endregion

    }
}
