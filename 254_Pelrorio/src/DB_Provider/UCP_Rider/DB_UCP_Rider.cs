/*
 * Reads and saves the rider rows that belong to one note master record in the common database.
 * DB_GetRiderDetails queries by note master id and returns the rows as a table.
 * DB_SaveRiderDetails sends a whole table of rows, with the id and the creating user, to a stored
 * procedure in one call. Each method gets a new accessor from the factory and sets the shared
 * fields back to null in its finally block.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;

namespace PelroRio.DB_Provider.UCP_Rider
{
    public class DB_UCP_Rider
    {
        #region Variables 
        /// <summary>
        /// Working fields for each call: a method assigns them when it starts and clears them in
        /// finally.
        /// </summary>
        StringBuilder StrSql = null;
        IFINIQDBAccess objDBAccessor = null;
        #endregion

        #region Methods

        /// <summary>
        /// This will retrieve the rider details
        /// </summary>
        public DataTable DB_GetRiderDetails(int iNoteMasterID)
        {
            DataTable dt = new DataTable();
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql = new StringBuilder();
                StrSql.AppendLine("select * from UCP_RiderDetails with(NOLOCK)");
                // The integer is written into the text as a quoted literal; for example, 42 gives
                // where URD_Note_Master_Id='42'.
                StrSql.AppendLine("where URD_Note_Master_Id='" + iNoteMasterID.ToString() + "'");
                return objDBAccessor.GetDataTable(StrSql.ToString());
               
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // This runs after the return value has been computed, so clearing the fields does
                // not affect the table handed back.
                objDBAccessor = null;
                StrSql = null;
            }
        }

        #endregion

        #region Save Rider Details
        /// <summary>
        /// This method will save record in UCP_RiderDetails
        /// </summary>
        /// <param name="dtRiderDetails">Rider Detail</param>        
        /// <returns></returns>
        internal bool DB_SaveRiderDetails(DataTable dtRiderDetails, int iNoteMasterId, string sUserId)
        {
            IDbDataParameter[] oDBParam = new IDbDataParameter[3];
            
            try
            {
                // Both branches end with a new accessor; the null check only decides whether the
                // old reference is dropped first.
                if (objDBAccessor == null)
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                else
                {
                    objDBAccessor = null;
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }
                oDBParam[0] = new SqlParameter("@NoteMasterID", iNoteMasterId);
                // SqlClient sends a DataTable value as a table-valued parameter, so the table's
                // columns must match the table type that the procedure declares.
                oDBParam[1] = new SqlParameter("@UDT_RiderDetails", dtRiderDetails);
                oDBParam[2] = new SqlParameter("@CreatedBy", sUserId);
                               

                return objDBAccessor.ExecuteStoredProc("UCP_InsertriderDetails", oDBParam);

            }

            catch (Exception err)
            {

                throw err;

            }
            finally
            {
                oDBParam = null;
                objDBAccessor = null;
            }
        } 
        #endregion
    }
}
