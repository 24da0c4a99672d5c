/*
 * Serves counterparty currency-pair records, a time-interval list and a specified time. Every
 * method forwards to one shared DB_DownStreamSetUp and either turns its
 * Database_Transaction_Response into a message string or a bool, or maps result tables onto
 * contract arrays. A null or empty table is returned as null rather than an empty array. Most
 * failures reach the client as a FaultException with the base exception's message. The exceptions
 * are Fill_CurrencyPair_GridData, which throws a plain Exception, and Delete_In_TimeInterval,
 * which returns false. The batch method passes the data layer a flag that is false only for its
 * first record.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.DataContract.FXDownStreamSetUp;
using PelroRio.Services.DB_Provider.DownStreamSetUp;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.FX_DownStreamBook;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.FX_DownStreamSetUp
{
    public class FX_DownStreamSetUp : IFX_DownStreamSetUp
    {
        /// <summary>
        /// One data-layer object per service instance, used by every method.
        /// </summary>
        private DB_DownStreamSetUp objDB_DownStreamSetUp = new DB_DownStreamSetUp();

        /// <summary>
        /// On any exception this raises a fault carrying the base exception message, so the client
        /// can tell an exception apart from an unknown response.
        /// </summary>
        public string Save_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter)
        {
            // Success, ALREADY_EXISTS and DB_Unsuccessful each map to their own text. Any other
            // response leaves message empty, so "" is returned.
            string message = "";
            // Passed as false here. Only the batch method below ever passes true.
            bool nested_transaction_status = false;

            try
            {
                switch (objDB_DownStreamSetUp.DB_Save(oCounterParty_Parameter, nested_transaction_status))
                {
                    case Database_Transaction_Response.Success:

                        message = "Record Saved Successfully";

                        break;

                    case Database_Transaction_Response.ALREADY_EXISTS:

                        message = "Record Already Exist";

                        break;
                    case Database_Transaction_Response.DB_Unsuccessful:

                        message = "Error in Saving Data";
                        break;
                }

                return message;
            }

            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Same mapping as the save method but calls DB_Update. Success also reads "Record Saved
        /// Successfully".
        /// </summary>
        public string Update_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter)
        {
            string message = "";
            bool nested_transaction_status = false;

            try
            {
                switch (objDB_DownStreamSetUp.DB_Update(oCounterParty_Parameter, nested_transaction_status))
                {
                    case Database_Transaction_Response.Success:

                        message = "Record Saved Successfully";

                        break;

                    case Database_Transaction_Response.ALREADY_EXISTS:

                        message = "Record Already Exist";

                        break;
                    case Database_Transaction_Response.DB_Unsuccessful:

                        message = "Error in Saving Data";
                        break;

                }

                return message;
            }

            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps the currency pairs for the risk member and base currency onto CurrencyTable rows.
        /// Callers must handle null, which stands for both a null table and an empty one.
        /// </summary>
        public CurrencyTable[] Fill_CurrencyPair(string RiskMember, string BankBaseCurrency)
        {
            DataTable objCurTable = null;

            try
            {
                objCurTable = objDB_DownStreamSetUp.DB_FillCurrencyPair(RiskMember, BankBaseCurrency);
                if (objCurTable != null)
                {
                    if (objCurTable.Rows.Count > 0)
                    {
                        return objCurTable.ToList<CurrencyTable>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the grid rows for EntityID, or null when there are none. Unlike its siblings, it
        /// wraps failures in a plain Exception rather than a FaultException.
        /// </summary>
        public FXCounterparty_Table[] Fill_CurrencyPair_GridData(long EntityID)
        {
            DataTable objFill_CounterParty = null;

            try
            {
                objFill_CounterParty = objDB_DownStreamSetUp.DB_Fill_GrdData(EntityID);
                if (objFill_CounterParty != null)
                {
                    if (objFill_CounterParty.Rows.Count > 0)
                    {
                        return objFill_CounterParty.ToList<FXCounterparty_Table>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {

                throw new Exception(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// True only for Success. Every other response, including ALREADY_EXISTS, gives false.
        /// </summary>
        public bool Save_TimeInterval(string Time_Interval, long EntityID)
        {

            bool status;
            try
            {
                Database_Transaction_Response Response;
                Response = objDB_DownStreamSetUp.DB_SaveTimeInterval(Time_Interval, EntityID);

                if (Response == Database_Transaction_Response.Success)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }

                return status;
            }
            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same null-for-empty rule as the other fill methods, applied to the intervals stored for
        /// the entity.
        /// </summary>
        public TimeInterval_Table[] fill_TimeInterval(long EnTityID)
        {
            DataTable objTimeInterval_Table = null;

            try
            {
                objTimeInterval_Table = objDB_DownStreamSetUp.DB_fillTimeInterval(EnTityID);
                if (objTimeInterval_Table != null)
                {
                    if (objTimeInterval_Table.Rows.Count > 0)
                    {
                        return objTimeInterval_Table.ToList<TimeInterval_Table>().ToArray();
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Any exception is caught and returned as false, the same result as a non-Success
        /// response.
        /// </summary>
        public bool Delete_In_TimeInterval(string Time_Interval)
        {
            bool status;
            try
            {
                Database_Transaction_Response Response;
                Response = objDB_DownStreamSetUp.DB_DeleteIn_TimeInterval(Time_Interval);

                if (Response == Database_Transaction_Response.Success)
                {
                    status = true;
                }
                else
                {
                    status = false;
                }

                return status;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// True only when the data layer answers Success.
        /// </summary>
        public bool Save_Specified_Time(string SpecifiedTime)
        {

            bool status;
            try
            {
                Database_Transaction_Response Response;
                Response = objDB_DownStreamSetUp.DB_Set_Specified_Time(SpecifiedTime);
                if (Response == Database_Transaction_Response.Success)
                {
                    status = true;

                }
                else
                {
                    status = false;
                }

                return status;
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Handles the records in array order and stops at the first ALREADY_EXISTS or
        /// DB_Unsuccessful, returning that message. If every record succeeds the result is "Record
        /// Saved Successfully", and an empty array returns "".
        /// </summary>
        public string Insert_Update_CurrencyPair_Record(CounterParty_Parameter[] oCounterParty_Parameter)
        {
            string message = "";
            bool nested_transaction_status = false;

            try
            {
                for (int i = 0; i <= oCounterParty_Parameter.Length - 1; i++)
                {
                    
                        // A zero FCS_ID sends the record to DB_Save as new; any other value
                        // updates the existing record.
                        if (oCounterParty_Parameter[i].FCS_ID != 0)
                        {
                            switch (objDB_DownStreamSetUp.DB_Update(oCounterParty_Parameter[i], nested_transaction_status))
                            {
                                case Database_Transaction_Response.Success:

                                    message = "Record Saved Successfully";

                                    break;

                                case Database_Transaction_Response.ALREADY_EXISTS:

                                    message = "Record Already Exist";
                                    return message;
                                case Database_Transaction_Response.DB_Unsuccessful:

                                    message = "Error in Saving Data";
                                    return message;
                            }
                        }
                        else
                        {
                        switch (objDB_DownStreamSetUp.DB_Save(oCounterParty_Parameter[i], nested_transaction_status))
                        {
                            case Database_Transaction_Response.Success:

                                message = "Record Saved Successfully";

                                break;

                            case Database_Transaction_Response.ALREADY_EXISTS:

                                message = "Record Already Exist";
                                return message;
                            case Database_Transaction_Response.DB_Unsuccessful:

                                message = "Error in Saving Data";
                                return message;
                        }
                        }
                   

                    if (message == "Record Saved Successfully" & i == oCounterParty_Parameter.Length - 1)
                    {
                        message = "Record Saved Successfully";
                    }
                    // The flag becomes true after index 0 and stays true, so DB_Update and DB_Save
                    // receive false only for the first record.
                    nested_transaction_status = true;
                }
                // A response outside the three handled cases leaves the previous record's message
                // in place. If this happens on the first record, "" is returned.
                return message;
            }

            catch (Exception exception)
            {

                throw new FaultException(exception.GetBaseException().Message);
            }
        }
    }
}
