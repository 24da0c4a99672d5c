/*
 * Exposes WCF operations over basket entry data: a greeting probe, two reads that turn DataTables
 * from DB_BasketEntry into contract arrays, and an insert and an update that pass a list straight
 * to it. Both reads reject negative ids and a null table by throwing
 * FaultException<ValidationFault>, and their catch blocks rethrow that unchanged. The instance
 * fields oDB and fault are rebuilt at the start of each read and set to null in its finally block,
 * while insert and update only assign oDB.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.Service.BasketEntry.DB_Provider;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace PelroRio.Service.BasketEntry
{
    public class BasketArrayEntry : IBasketArrayEntry
    {
        /// <summary>
        /// Data-access object, replaced with a new DB_BasketEntry at the start of each operation
        /// rather than kept across calls.
        /// </summary>
        DB_BasketEntry oDB;
        /// <summary>
        /// Fault payload that the read methods fill in before throwing; their finally blocks set it
        /// back to null.
        /// </summary>
        ValidationFault fault;

        /// <summary>
        /// Service method to Check is Basket entry Service running?  
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string checkService(string name)
        {
            // A null name concatenates as empty text, giving "Hello , you are successfully
            // accessing Basketentry service".
            return "Hello " + name + ", you are successfully accessing Basketentry service";
        }

        /// <summary>
        /// Method to get basket entry columns for grid view based on template id 
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <returns>DataTable containing Basket entry fields</returns>
        public BasketEntryUIColumns[] getBasketEntryColumnDetails(long templateId)
        {
            oDB = null;
            DataTable dt = null;
            BasketEntryUIColumns[] retVal = null;
            fault = new ValidationFault();
            oDB = new DB_BasketEntry();
            // Matches every character except ASCII letters, digits, underscore and dot, and each
            // match becomes "~", so "Amt+Tax" becomes "Amt~Tax" and "A, B" becomes "A~~B".
            Regex reg = new Regex("[^a-zA-Z0-9_.]");
            try
            {
                // Only negative ids are rejected here; an id of 0 goes on to the database query.
                if (templateId < 0)
                {
                    fault.Result = false;
                    fault.Message = "Invalid template code";
                    fault.Description = "template id does not exists in template master.";
                    // Thrown inside the try, so the catch below receives this FaultException and
                    // rethrows it, and WCF sends the ValidationFault to the client as a typed
                    // fault.
                    throw new FaultException<ValidationFault>(fault);
                }
                else
                {
                    dt = oDB.getBasketEntryColumnDetails(templateId);
                    // An empty DataTable passes this check and yields an empty array; only a null
                    // table is reported as "No record found".
                    if (dt != null)
                    {
                        //Removing the special case.
                        foreach (DataRow row in dt.Rows)
                        {
                            // The rows are rewritten before conversion, so the returned objects
                            // carry the "~"-separated formula text.
                            if (row["tildaSepFormulaColumns"] != null)
                            {
                                row.SetField<string>("tildaSepFormulaColumns", reg.Replace(row["tildaSepFormulaColumns"].ToString(), "~"));
                            }
                        }
                        // Converts the rows to BasketEntryUIColumns through the ToList extension
                        // for DataTable, then copies them into an array for the contract.
                        retVal = dt.ToList<BasketEntryUIColumns>().ToArray();
                    }
                    else
                    {
                        fault.Result = false;
                        fault.Message = "No record found";
                        fault.Description = "No record can be found with template id '" + templateId.ToString() + "'.";
                        throw new FaultException<ValidationFault>(fault);
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after success and after a fault alike, so oDB and fault are left null
                // between calls.
                dt = null;
                oDB = null;
                fault = null;
            }
            return retVal;
            }

        /// <summary>
        /// Method to get existing basket entry details from Note master basket
        /// </summary>
        /// <param name="noteMasterid">Note master Id</param>
        /// <returns>DataTable containing basket entry details for the given Note master Id </returns>
        public BasketEntryDetails[] getBasketEntryDetails(long noteMasterid)
        {
            oDB = null;
            DataTable dt = null;
            BasketEntryDetails[] retVal = null;
            fault = new ValidationFault();
            oDB = new DB_BasketEntry();
            try
            {
                // Uses the same negative-only check as the template lookup, so note master id 0
                // reaches the query.
                if (noteMasterid < 0)
                {
                    fault.Result = false;
                    fault.Message = "Invalid notemaster id";
                    fault.Description = "notemaster id does not exists in note master.";
                    throw new FaultException<ValidationFault>(fault);
                }
                else
                {
                    dt = oDB.getBasketEntryDeatils(noteMasterid);
                    if (dt != null)
                    {
                        retVal = dt.ToList<BasketEntryDetails>().ToArray();
                    }
                    else
                    {
                        fault.Result = false;
                        fault.Message = "No record found";
                        fault.Description = "No record found with note master id '" + noteMasterid.ToString() + "'.";
                        throw new FaultException<ValidationFault>(fault);
                    }
                }
                // Returning inside the try still runs the finally block before the array reaches
                // the caller.
                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dt = null;
                oDB = null;
                fault = null;
            }
        }
        /// <summary>
        /// Method to insert basket entries in notemaster basket
        /// </summary>
        /// <param name="noteMasterid">Note master id</param>
        /// <param name="basketDetails">Basket Details</param>
        /// <param name="user">User Name</param>
        /// <returns></returns>
        public bool insertBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user)
        {
            try
            {
                oDB = new DB_BasketEntry();
                // LINQ ToList turns the array into a List, and a null basketDetails throws
                // ArgumentNullException there, which the catch rethrows; the bool result comes
                // straight from DB_BasketEntry.
                return oDB.insertBasketDetails(noteMasterid, basketDetails.ToList<BasketEntryDetails>(), user);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to update existing Basket entries in notemaster basket
        /// </summary>
        /// <param name="noteMasterid">Note master id</param>
        /// <param name="basketDetails">Basket Details</param>
        /// <param name="user">User Name</param>
        /// <returns></returns>
        public bool updateBasketEntryDetails(long noteMasterid, BasketEntryDetails[] basketDetails, string user)
        {
            try
            {
                oDB = new DB_BasketEntry();
                // Mirrors insert but calls updateBasketDetails; no id or null checks are made
                // before the call.
                return oDB.updateBasketDetails(noteMasterid, basketDetails.ToList<BasketEntryDetails>(), user);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }


}
