/*
 * Implements the product schedule service operations by forwarding each call to a Database object
 * and converting the returned DataTable into contract arrays. Each service instance builds its own
 * logger from the INI settings and shares it with its Database object. Every operation writes a
 * debug marker at its start and again in its finally block. Any exception is logged and rethrown
 * wrapped in the service exception type.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;

namespace PelroRio.Service.Product_Schedule
{
    public class Product_Schedule : IProduct_Schedule
    {
        /// <summary>
        /// Shared with the Database object built in the constructor, so service and data layer
        /// write to the same log.
        /// </summary>
        private Logger oLogger;
        private Database db;

        public Product_Schedule()
        {
            // The field is still null at this point, so a new logger is always built. It must
            // exist before Database is created, because Database keeps this same reference.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            db = new Database(oLogger);
        }

        public TableColumns[] getTable(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string templateName, string ruleCode, int NMID, bool deactivated, bool processed, int rowsPerPage, int pageNumber)
        {
            DataTable dt = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = db.tableFill(fromDateFixing, toDateFixing, fromDateSettlement, toDateSettlement, templateName, ruleCode, NMID, deactivated, processed, rowsPerPage, pageNumber);
                // A null or empty result is returned as null rather than an empty array, so
                // callers of this operation must handle null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.ToList<TableColumns>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Only the inner exception is added to the log text. The full exception travels
                // inside the wrapper that is thrown.
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DropDownTemplateName[] fillDropDownTemplateName()
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = db.dropDownFillTemplateName();
                // The table is converted as returned, with no empty check, unlike getTable.
                return dt.ToList<DropDownTemplateName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DropDownRuleCode[] fillDropDownRuleCode(int productID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Product id 0 lists rule codes across all products; any other id lists only that
                // note's codes.
                dt = db.dropDownRuleCode(productID);
                return dt.ToList<DropDownRuleCode>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public DropDownTemplateName[] fillTemplateName(int productID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Returns the template linked to the given note id; an unknown id yields whatever
                // ToList makes of an empty table.
                dt = db.fillTemplateName(productID);
                return dt.ToList<DropDownTemplateName>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public bool deleteRowFromProductSchedule(int PS_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Passes through the accessor's success flag for the delete.
                return db.deleteRowFromTable(PS_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public bool updateRowInProductSchedule(int PS_ID, string ruleCode, string fixingDate, string settlementDate,
            string accrualStartDate, string accrualEndDate, string ifActive)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Both accrual dates empty clears them to NULL in the row; see updateRowInTable.
                return db.updateRowInTable(PS_ID, ruleCode, fixingDate, settlementDate, accrualStartDate, accrualEndDate, ifActive);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public bool insertFromImportExcel(string AppUser, UDT_Schema[] dt, int productID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Returns false when the array is empty or the insert procedure reports failure.
                // The transaction is handled entirely inside insertUsingDatatable.
                return db.insertUsingDatatable(AppUser, dt, productID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public long getCountOfRecords(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string ruleCode, int NMID, bool deactivated, bool processed)
        {

            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = db.getCount(fromDateFixing, toDateFixing, fromDateSettlement, toDateSettlement, ruleCode, NMID, deactivated, processed);
                // Reads the count column of the first row. If the procedure returns no rows, the
                // indexing throws and is wrapped like any other error. The value is converted to
                // int and then widened to the long return type.
                return Convert.ToInt32(dt.Rows[0]["count"]);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }

        public GetDate[] fillDate(int productID)
        {
            DataTable dt = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Product id 0 returns the trade and maturity dates of every note.
                dt = db.getDate(productID);
                return dt.ToList<GetDate>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error" + ex.InnerException);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodBeginDebugSymbol();
            }
        }
    }
}
