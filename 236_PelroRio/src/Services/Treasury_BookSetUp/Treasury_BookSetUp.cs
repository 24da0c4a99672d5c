/*
 * Exposes book setup operations through a single DB_Treasury_Dept_SetUp instance: reading an
 * entity's trading books, reading names for a duplicate-book check, and inserting or updating a
 * book. The two reads convert the returned DataTable to an array and give null when there is no
 * table or no rows. The write turns the provider's Database_Transaction_Response into a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.Services.DB_Provider.TreasuryDept;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.TreasuryDept.DataContract;
using PelroRio.SVCLib.Core.DB;
using static PelroRio.TreasuryDept.DataContract.PelroRio_Enum;

namespace PelroRio.Services.Treasury_BookSetUp
{
    public class Treasury_BookSetUp : ITreasury_BookSetUp
    {
        DB_Treasury_Dept_SetUp oDB_Treasury_Dept_SetUp = new DB_Treasury_Dept_SetUp();

        #region"Read TradingBook Details which are in Below List"
        /// <summary>
        /// This Method Will Read all the Book Details in the system.
        /// </summary>
        /// <param name="EntityId">entity whose books are read</param>
        /// <returns>book details, or null if none found</returns>
        public Treasury_Dept_Details_Table[] Read_TradingBook_Details(Int64 EntityId)
        {
            DataTable goDatatable = null;
            try
            {
                goDatatable = oDB_Treasury_Dept_SetUp.DB_Read_TradingBook_Details(EntityId);
                if (goDatatable != null)
                {
                    if (goDatatable.Rows.Count > 0)
                    {
                        return goDatatable.ToList<Treasury_Dept_Details_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                // Read errors reach the client as a FaultException carrying only the innermost
                // exception's message.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        #region "Find_Duplicate_Book"
        /// <summary>
        /// I_blnWhere is a string that defaults to empty and is passed unchanged to
        /// DB_Read_All_Names, which decides what is done with it.
        /// </summary>
        public Find_Duplicate_Book[] Find_Duplicate_Book(String I_blnWhere = "")
	    {
            DataTable goDatatable = null;
             try
             {
                 goDatatable = oDB_Treasury_Dept_SetUp.DB_Read_All_Names(I_blnWhere);
                 if (goDatatable != null)
                 {
                     if (goDatatable.Rows.Count > 0)
                     {
                         return goDatatable.ToList<Find_Duplicate_Book>().ToArray();
                     }
                     else
                         return null;
                 }
                 else
                     return null;
             }
             catch (Exception Ex)
             {
                 throw new FaultException(Ex.GetBaseException().Message);
             }
	
	    }
        #endregion

        #region"Insert Update Update Book Details"
        /// <summary>
        /// This Method Will Insert or Update the Book details In the database.
        /// </summary>
        /// <returns>true if the database transaction is done</returns>
        public bool Insert_Update_Treasury_BookDetails(InsertUpdateOption IUDType, Trasury_Department_Parameter I_udtBookDetails, string IP_Address, string LoginId)
        {
            // Out starts false and the switch has no default, so every response other than
            // Db_Successful returns false, including any values besides the two listed.
            bool Out=false;
            try
            {
                 switch(oDB_Treasury_Dept_SetUp.DB_Insert_Update_BookDetails(IUDType, I_udtBookDetails,IP_Address, LoginId))	
	             {
                     case Database_Transaction_Response.Db_Successful:
                         Out = true;
                          break;
                     case Database_Transaction_Response.DB_Unsuccessful:
                         Out = false;
                         break;
	             }
               return Out;

            }
             catch (Exception Ex)
             {
                 // Unlike the two reads, a failure here surfaces as a plain Exception carrying
                 // only the innermost message, not as a FaultException.
                 throw new Exception(Ex.GetBaseException().Message);
             }
        }
        #endregion
    }
}
