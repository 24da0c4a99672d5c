/*
 * Data-access methods for security holdings, proposals, templates and customer lookups, all run
 * against the common database. Each method gets an accessor from the factory, binds its inputs as
 * named parameters and returns a DataTable, a scalar string or an XML string. The inputs are often
 * trimmed and passed through gFixSQLString first. The queries are inline SQL that calls a scalar
 * or table-valued function, a parameterised SELECT, or a stored procedure. The instance fields
 * strSQL, objDBAcc, oparam and param are shared by the methods and reset to null in finally
 * blocks. The two holdings methods fill a DataSet through an explicit SqlCommand and serialise the
 * first table to XML with its schema.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.IO;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
#endregion
namespace PelroRio.Services.CustAllocSimulation
{
    internal partial class DBCustAllocSim
    {
        /// <summary>
        /// Returns the scalar result of Get_Coupon_Start_date for a trade date and a note master
        /// id. Both inputs are trimmed, so a null argument throws NullReferenceException before any
        /// query runs.
        /// </summary>
        internal string DB_GetLastCouponDate(string sNoteMasterId, string sPurchaseDate)
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor is created only when the shared field is empty. Because every
                // finally block here resets objDBAcc to null, a call made after another method has
                // completed always builds a new accessor.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();
                // The function takes the trade date first and the note master id second; the
                // values are bound to those positions by the names @Tradedate and @nmid.
                strSQL.AppendLine("SELECT [dbo].[Get_Coupon_Start_date] (@Tradedate, @nmid) ");
                oparam.Add(objDBAcc.GetINParameter("@Tradedate", Core_String.gFixSQLString(sPurchaseDate.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@nmid", Core_String.gFixSQLString(sNoteMasterId.Trim()), DbType.String));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // These resets run on both success and exception, so the next method's null check
                // on objDBAcc creates a new accessor rather than reusing this one.
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Runs GetNMDependantFieldsRepo with the trimmed note master id as its only parameter and
        /// returns the table built from the procedure's result.
        /// </summary>
        internal DataTable DB_GetNMDependantFieldsRepo(string sNoteMasterId)
        {
            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>() { objDBAcc.GetINParameter("@NoteMasterId", Core_String.gFixSQLString(sNoteMasterId.Trim()), DbType.String) };
                return objDBAcc.GetDataTableFromStProc("GetNMDependantFieldsRepo", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Selects every column the table-valued function GetSchemeProduct returns for the trimmed
        /// product code. A code with no match yields a table with no rows rather than null.
        /// </summary>
        internal DataTable DB_GetSchemeProduct(string sProductCode)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();

                strSQL.AppendLine("select * from dbo.GetSchemeProduct(@ProductCode)");
                oparam.Add(objDBAcc.GetINParameter("@ProductCode", Core_String.gFixSQLString(sProductCode.Trim()), DbType.String));

                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Both amounts are bound as double parameters with no trimming or string fixing. The
        /// function's answer is returned as a string, and its wording is set entirely by the
        /// database function.
        /// </summary>
        internal string DB_ValidateLendingAmount(double dblLendingAmount, double dblAvailableCash)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oparam = new List<IDbDataParameter>();

                strSQL.AppendLine("select dbo.ValidateLendingAmount(@LendingAmount, @CashAvailable)");
                oparam.Add(objDBAcc.GetDoubleParameter("@LendingAmount", dblLendingAmount));
                oparam.Add(objDBAcc.GetDoubleParameter("@CashAvailable", dblAvailableCash));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Takes no input and returns the full result of GetBondNames through the parameterless
        /// GetDataTable overload.
        /// </summary>
        internal DataTable DB_GetBondNames()
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("select * from dbo.GetBondNames()");
                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;

            }
        }
        /// <summary>
        /// Returns one page of bank-wide holdings as a single string in the form XML, a tilde, then
        /// the total record count. For example, if the procedure returns the rows plus a second
        /// result whose first row has Record_Count 250, the result is the table XML followed by
        /// "~250". If no result set comes back at all, the result is just "~0".
        /// </summary>
        internal string DB_GetBWSecurityHoldings(string sRowsPerPage, string sPageNo, string sExportToExcel)
        {
            #region Variables
            // This default stays in place when the procedure returns fewer than two result sets.
            string sRecordCount = "0";
            #endregion

            try
            {
                #region Object intialisation

                // This DataSet receives every result set of the procedure; the StringWriter
                // collects the XML of the first one.
                DataSet dsAccessPermission = new DataSet();
                IDbCommand cmd = new SqlCommand();
                StringWriter stringWriter = new StringWriter();

                #endregion

                // The command's connection comes from its own accessor instance, not from the one
                // stored in objDBAcc that later runs FillDataSet.
                cmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                cmd.CommandText = "USP_Get_Bankwide_Security_Holding_Details";
                cmd.CommandType = CommandType.StoredProcedure;
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // @I_WhereClause is always bound as an empty string here. Paging values and the
                // export flag are passed as trimmed strings, not numbers.
                oparam = new List<IDbDataParameter>()
                {
                    objDBAcc.GetINParameter("@I_WhereClause",string.Empty, DbType.String),
                    objDBAcc.GetINParameter("@RowsPerPage",Core_String.gFixSQLString(sRowsPerPage.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@PageNo",Core_String.gFixSQLString(sPageNo.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@ExportToExcel",Core_String.gFixSQLString(sExportToExcel.Trim()), DbType.String)
                };
                // Filling with the source name "Table" makes ADO.NET name later result sets
                // "Table1", "Table2" and so on; the record-count lookup below depends on that
                // naming.
                objDBAcc.FillDataSet(dsAccessPermission, cmd, oparam.ToArray(), "Table");

                if (dsAccessPermission.Tables.Count > 0)
                {
                    // XmlWriteMode.WriteSchema embeds the XSD, so a caller can rebuild the table
                    // with its column types by using ReadXml.
                    dsAccessPermission.Tables["Table"].WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                }
                if (dsAccessPermission.Tables.Count > 1)
                {
                    // Only the first row of the second result set is read. If that set comes back
                    // with no rows, Rows[0] throws.
                    sRecordCount = dsAccessPermission.Tables["Table1"].Rows[0]["Record_Count"].ToString();
                }
                return stringWriter.ToString() + "~" + sRecordCount;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Returns all rows of GetSecurities sorted by Param1 in ascending order.
        /// </summary>
        internal DataTable DB_GetSecurities()
        {
            try
            {

                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("select * from dbo.GetSecurities() ORDER BY Param1 ASC");
                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Same fill-and-serialise pattern as the paged holdings method, filtered by recon date,
        /// batch and custodian, but it returns only the XML with no record count. It returns an
        /// empty string when no result set comes back.
        /// </summary>
        internal string DB_GetBWSecurityHoldingsByCustodian(string ReconDate, string ReconBatch, string Custodian)
        {
            try
            {
                DataSet dsBWSecurityHoldingDetails = new DataSet();
                IDbCommand cmd = new SqlCommand();
                StringWriter stringWriter = new StringWriter();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // All three filters are trimmed before use, so each argument must be non-null.
                oparam = new List<IDbDataParameter>()
                {
                    objDBAcc.GetINParameter("@ReconDate",Core_String.gFixSQLString(ReconDate.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@ReconBatch",Core_String.gFixSQLString(ReconBatch.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@Custodian",Core_String.gFixSQLString(Custodian.Trim()), DbType.String)
                };
                cmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                cmd.CommandText = "USPBWSecurityHoldingsByCustodian";
                cmd.CommandType = CommandType.StoredProcedure;

                objDBAcc.FillDataSet(dsBWSecurityHoldingDetails, cmd, oparam.ToArray(), "Table");

                if (dsBWSecurityHoldingDetails.Tables.Count > 0)
                {
                    dsBWSecurityHoldingDetails.Tables["Table"].WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                }
                return stringWriter.ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Only objDBAcc is reset here; oparam keeps this parameter list until another
                // method replaces it or clears it.
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Calls USP_GetReconTotalBatches and passes null in place of a parameter array.
        /// </summary>
        internal DataTable DB_GetReconTotalBatches()
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return objDBAcc.GetDataTableFromStProc("USP_GetReconTotalBatches", null);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Loads cash holdings for one customer portfolio within an entity. Results go through the
        /// shared param array field rather than oparam.
        /// </summary>
        internal DataTable DB_getCustomerHoldingDetails(long custID, string portfolio , long EntityId)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param = new IDbDataParameter[3];
                // The numeric customer id is sent as a string. The portfolio is passed without
                // trimming or gFixSQLString, unlike most methods here.
                param[0] = objDBAcc.GetINParameter("@custId", custID.ToString(), DbType.String);
                param[1] = objDBAcc.GetINParameter("@I_Portfolio", portfolio, DbType.String);
                // The long EntityId converts implicitly to double, which holds every integer
                // exactly only up to 2^53.
                param[2] = objDBAcc.GetDoubleParameter("@EntityId", EntityId);
                return objDBAcc.GetDataTableFromStProc("USP_Get_CashHolding_Details_By_Portfolio", param);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                param = null;
            }
        }
        /// <summary>
        /// Returns beta, Treynor ratio and volatility for one customer and portfolio code. There is
        /// one row per matching record, and an empty table when nothing matches.
        /// </summary>
        internal DataTable DB_getPortfolioDetails(string custID, string portfolio)
        {            
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param = new IDbDataParameter[2];
                param[0] = objDBAcc.GetINParameter("@CustID", custID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@portfolio", portfolio, DbType.String);
                // WITH (NOLOCK) reads without taking shared locks, so the row can reflect changes
                // that are not yet committed.
                return objDBAcc.GetDataTable("SELECT [portfolio_beta],[portfolio_treynor_ratio],[portfolio_volatility] FROM [dbo].[Customer_Portfolio_Details] with (nolock) where [customer_id] = @CustID and [portfolio_code] = @portfolio", param);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                param = null;
            }
        }
        /// <summary>
        /// Loads the current and target allocation for a customer, portfolio, benchmark and
        /// investment objective. All four values are passed as given, without trimming.
        /// </summary>
        internal DataTable DB_GetCurrentTargetAllocation(string CustomerId, string Portfolio, string Benchmark, string InvestmentObjective)
        {
            try
            {
                // The matching end marker is written in finally, so every begin entry in the log
                // is paired with an end entry even when the procedure throws.
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {
                      objDBAcc.GetINParameter("@CustomerId", CustomerId, DbType.String),
                      objDBAcc.GetINParameter("@Portfolio", Portfolio, DbType.String),
                      objDBAcc.GetINParameter("@BenchmarkName", Benchmark, DbType.String),
                      objDBAcc.GetINParameter("@InvestmentObjective",InvestmentObjective, DbType.String)
                };
                return objDBAcc.GetDataTableFromStProc("USPGetCurrentTargetAllocation", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                // This clears param, not the oparam list built above, so oparam keeps its four
                // parameters after the call.
                param = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Unlike the lazily initialised methods, this one always creates a new accessor before
        /// reading GetTemplateDetails.
        /// </summary>
        internal DataTable DB_GetTemplateDetails()
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT * FROM dbo.GetTemplateDetails () ");
                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Runs USPGetProposalProductList for a template, sub-template and category. All three are
        /// trimmed and fixed, so none of them may be null.
        /// </summary>
        internal DataTable DB_GetSecurityDetails(string TemplateCode, string SubTemplate, string Category)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {   
                    objDBAcc.GetINParameter("@TemplateCode",Core_String.gFixSQLString(TemplateCode.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@SubTemplate", Core_String.gFixSQLString(SubTemplate.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@Category",Core_String.gFixSQLString(Category.Trim()), DbType.String)
                };
                return objDBAcc.GetDataTableFromStProc("USPGetProposalProductList", oparam.ToArray());
            }
            
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Takes the same three trimmed filters as DB_GetSecurityDetails and differs only in
        /// calling USPGetRecommendedProductList.
        /// </summary>
        internal DataTable DB_GetRecommendedProductList(string TemplateCode, string SubTemplate, string Category)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {   
                    objDBAcc.GetINParameter("@TemplateCode",Core_String.gFixSQLString(TemplateCode.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@SubTemplate", Core_String.gFixSQLString(SubTemplate.Trim()), DbType.String),
                    objDBAcc.GetINParameter("@Category",Core_String.gFixSQLString(Category.Trim()), DbType.String)
                };
                return objDBAcc.GetDataTableFromStProc("USPGetRecommendedProductList", oparam.ToArray());
            }
            
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Saves a whole proposal in one call by sending dtProposalDetails as a user-defined
        /// table-type parameter, along with the user and entity ids. The boolean returned is the
        /// one ExecuteStoredProc reports.
        /// </summary>
        internal bool DB_SaveProposalDetails(DataTable dtProposalDetails, string UserId,long EntityId)
        {        
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {   
                    objDBAcc.GetUdtParameter("@UDTProposalDetails", dtProposalDetails, System.Data.ParameterDirection.Input),
                    objDBAcc.GetINParameter("@UserId",UserId, DbType.String),
                    objDBAcc.GetDoubleParameter("@EntityId",EntityId)
                };


                return objDBAcc.ExecuteStoredProc("USPSaveProposalDetails", oparam.ToArray());
            }
            
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }
       
        internal System.Data.DataTable DB_Get_PosterGraph(string CustomerID,string Ccy)
        {
            strSQL = new StringBuilder();
            // This local variable hides the objDBAcc field, so this method neither reads nor
            // clears the shared accessor; the finally block only nulls the local.
            IFINIQDBAccess objDBAcc = null;
            System.Data.DataTable dsMainDataSet;
            System.Data.IDbDataParameter[] objDBParam = new System.Data.IDbDataParameter[3];
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array already has three slots, so this resize keeps it at three. Only the
                // first two slots are filled, and the third stays null in the array handed to
                // GetDataTableFromStProc.
                Array.Resize(ref  objDBParam, 3);
                objDBParam[0] = objDBAcc.GetINParameter("@CustomerID", CustomerID.Trim(), System.Data.DbType.String);
                objDBParam[1] = objDBAcc.GetINParameter("@Portfolio", Ccy.Trim(), System.Data.DbType.String);
                dsMainDataSet = objDBAcc.GetDataTableFromStProc("USP_Get_Preview_PosterGraph", objDBParam);
                Int32 iRowCount = dsMainDataSet.Rows.Count;

                return dsMainDataSet;
               
            }
            catch(Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace then begins at
                // this line.
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
               
            }
        }
        /// <summary>
        /// Same steps as DB_Get_PosterGraph, including the local accessor and the null third slot,
        /// but it calls USP_Get_Preview_PorfolioGraph.
        /// </summary>
        internal System.Data.DataTable DB_Get_Preview_PorfolioGraph(string CustomerID, string Ccy)
        {
            strSQL = new StringBuilder();
            IFINIQDBAccess objDBAcc = null;
            System.Data.DataTable dsMainDataSet;
            System.Data.IDbDataParameter[] objDBParam = new System.Data.IDbDataParameter[3];
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref  objDBParam, 3);
                objDBParam[0] = objDBAcc.GetINParameter("@CustomerID", CustomerID.Trim(), System.Data.DbType.String);
                objDBParam[1] = objDBAcc.GetINParameter("@Portfolio", Ccy.Trim(), System.Data.DbType.String);
                dsMainDataSet = objDBAcc.GetDataTableFromStProc("USP_Get_Preview_PorfolioGraph", objDBParam);
                Int32 iRowCount = dsMainDataSet.Rows.Count;

                return dsMainDataSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;

            }
        }
        internal System.Data.DataTable DB_Get_GridData(string CustomerID)
        {
            strSQL = new StringBuilder();
            IFINIQDBAccess objDBAcc = null;
            System.Data.DataTable dsMainDataSet;
            System.Data.IDbDataParameter[] objDBParam = new System.Data.IDbDataParameter[3];
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Shrinking the array from three slots to one leaves exactly the single filled
                // parameter in what is sent.
                Array.Resize(ref  objDBParam, 1);
                objDBParam[0] = objDBAcc.GetINParameter("@NoteMasterID", CustomerID.Trim(), System.Data.DbType.String);
                dsMainDataSet = objDBAcc.GetDataTableFromStProc("USP_Get_Preview_GridData", objDBParam);
                Int32 iRowCount = dsMainDataSet.Rows.Count;

                return dsMainDataSet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;

            }
        }
        /// <summary>
        /// Returns the portfolio objective string from GetCustPortfolioObjective for a trimmed
        /// customer id, using a local accessor like the graph methods.
        /// </summary>
        internal String DB_Getproposalportfolio(string CustomerID)
        {
            strSQL = new StringBuilder();
            IFINIQDBAccess objDBAcc = null;
            
            System.Data.IDbDataParameter[] objDBParam = new System.Data.IDbDataParameter[1];
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref  objDBParam, 1);
                objDBParam[0] = objDBAcc.GetINParameter("@CustomerID", CustomerID.Trim(), System.Data.DbType.String);
                strSQL = new StringBuilder();


                strSQL.Append("select dbo.GetCustPortfolioObjective(@CustomerID)");
                
                // The empty string passed here is the last argument to ExecuteStringScalar, the
                // same pattern the other scalar lookups use with string.Empty.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), objDBParam, "");


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
               
            }
        }
        /// <summary>
        /// Lists the customers available for proposals to a login within an entity, with both
        /// values passed untrimmed.
        /// </summary>
        internal System.Data.DataTable DB_GetloginRMCustomers(string login,string EntityID)
        {
           
            DataTable ControlNodesDataTable = new DataTable();
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                IDbDataParameter[] objDBParam = new IDbDataParameter[2];
                objDBParam[0] = objDBAcc.GetINParameter("@LoginID", login, DbType.String);
                objDBParam[1] = objDBAcc.GetINParameter("@EntityID", EntityID, DbType.String);
                return objDBAcc.GetDataTableFromStProc("USP_GetCustomers_Proposal", objDBParam);
            }
            catch (Exception ex)
            {
                // The new exception carries only the original message, so the original type, stack
                // trace and inner exception are not passed on to callers.
                throw new Exception(ex.Message);
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
               

            }


        }

        /// <summary>
        /// Returns the private-proposal details for one customer id through
        /// USP_GetCustomers_Private_Proposal. Errors are rewrapped with only their message.
        /// </summary>
        internal System.Data.DataTable DB_Get_Private_Proposal_Customer_Details(string CustomerId)
        {
            DataTable ControlNodesDataTable = new DataTable();
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                IDbDataParameter[] objDBParam = new IDbDataParameter[1];
                objDBParam[0] = objDBAcc.GetINParameter("@CustomerID", CustomerId, DbType.String);
                return objDBAcc.GetDataTableFromStProc("USP_GetCustomers_Private_Proposal", objDBParam);
              
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;


            }
        }

        /// <summary>
        /// Returns the private proposals for an entity. The entity id is bound as a string, even
        /// though other methods send entity ids as doubles.
        /// </summary>
        internal System.Data.DataTable DB_Get_Private_Proposals(string EntityID)
        {
            DataTable ControlNodesDataTable = new DataTable();
            
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                IDbDataParameter[] objDBParam = new IDbDataParameter[1];
                objDBParam[0] = objDBAcc.GetINParameter("@EntityID", EntityID, DbType.String);
                return objDBAcc.GetDataTableFromStProc("Get_Private_Proposal_Details", objDBParam);
               
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;


            }
        }

        /// <summary>
        /// Returns the product lines of the private proposals for one portfolio, customer and
        /// entity. The three values are bound in that order, by name.
        /// </summary>
        internal System.Data.DataTable DB_Get_Private_Proposals_Product_Details(string Portfolio, string CustomerId, string EntityID)
        {
            DataTable ControlNodesDataTable = new DataTable();
            
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                IDbDataParameter[] objDBParam = new IDbDataParameter[3];
                objDBParam[0] = objDBAcc.GetINParameter("@Portfolio", Portfolio, DbType.String);
                objDBParam[1] = objDBAcc.GetINParameter("@CustomerId", CustomerId, DbType.String);
                objDBParam[2] = objDBAcc.GetINParameter("@EntityID", EntityID, DbType.String);
                return objDBAcc.GetDataTableFromStProc("Get_Private_Proposal_Product_Details", objDBParam);
                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;


            }
        }

        /// <summary>
        /// Returns every ProposalDetails row whose name equals the trimmed, fixed proposal name,
        /// read WITH (NOLOCK).
        /// </summary>
        internal DataTable DB_GetProposalDetails(string ProposalName)
        {
            try
            {
                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {   
                    objDBAcc.GetINParameter("@ProposalName",Core_String.gFixSQLString(ProposalName.Trim()), DbType.String)
                };

                strSQL.AppendLine("SELECT * FROM ProposalDetails WITH(NOLOCK) WHERE ProposalName = @ProposalName ");
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// ISNULL(PROPOSALNAME, '') &lt;&gt; '' excludes both NULL and empty names. Because SQL
        /// Server ignores trailing spaces when comparing, names made only of spaces are excluded as
        /// well.
        /// </summary>
        internal DataTable DB_GetProposalNames()
        {
            try
            {
                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
      
                strSQL.AppendLine("SELECT DISTINCT ProposalName FROM ProposalDetails WITH(NOLOCK) WHERE ISNULL(PROPOSALNAME, '') <> '' ");
                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Loads product details for a note master id within a template through
        /// USPGetProductDetails.
        /// </summary>
        internal DataTable DB_FillProductDetails(string NoteMasterId, string TemplateCode)
        {
            try
            {

                strSQL = new StringBuilder();

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>()
                {   
                    objDBAcc.GetDoubleParameter("@NoteMasterId",Convert.ToInt64(NoteMasterId)),
                    objDBAcc.GetINParameter("@TemplateCode",Core_String.gFixSQLString(TemplateCode.Trim()), DbType.String)
                    
                };

                return objDBAcc.GetDataTableFromStProc("USPGetProductDetails", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
    }
}
