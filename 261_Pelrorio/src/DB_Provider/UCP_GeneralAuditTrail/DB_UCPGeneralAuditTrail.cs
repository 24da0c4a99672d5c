/*
 * Builds T-SQL text by string concatenation and runs it through an accessor for the common
 * database, either to add one row to the general audit table or to read rows from one of four
 * audit tables within a date range. Every text value is passed through Quote before being embedded
 * in a literal. Each read query renames its own timestamp column to ModifiedAt and its IP column
 * to IP, so all four result tables share those two column names and come back newest first.
 */
using PelroRio.DataContracts;
using PelroRio.DataContracts.UCPGeneralAuditTrail;
using PelroRio.SVCLib.Core.DB;

using System.Data;
using System.Text;

namespace PelroRio.DB_Provider.UCP_GeneralAuditTrail
{
    internal class DB_UCPGeneralAuditTrail
    {
        private string AutoCreateTable = string.Empty;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input returns null, which StringBuilder.Append adds as nothing,
        /// so a null field is stored as the empty literal ''.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
       
        /// <summary>
        /// Returns whatever ExecuteSQL reports for the insert; exceptions from building or running
        /// the query propagate to the caller.
        /// </summary>
        internal bool InsertData(DB_GeneralAuditTrail data)
        {           
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder query = new StringBuilder();
                // Names the table as database..table, so it resolves in the default schema of the
                // common database, whichever database the connection is in.
                query.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_General_AuditTrail with (RowLock)");
                query.Append("([UserName] ,[TemplateID],[Old_Field_Name] ,[ModifiedAt],[IP_Address],[Tab_Name],[New_Field_Name])");
                query.Append(" VALUES ");
                // TemplateID is appended without quotes, so its text form goes in as a bare SQL
                // literal. ModifiedAt is set by the server's GETDATE(), not by the caller.
                query.Append("('").Append(Quote(data.UserName)).Append("',").Append(data.TemplateID).Append(",'").Append(Quote(data.Old_Field_Name)).Append("',GETDATE() ,'").Append(Quote(data.IP_Address)).Append("','").Append(Quote(data.Tab_Name)).Append("','").Append(Quote(data.New_Field_Name)).Append("')");
                
                if (accessor.ExecuteSQL(query.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (System.Exception e)
            {

                // Rethrows the caught exception, so callers see the same exception type as the
                // accessor raised.
                throw e;
            }

        }

        /// <summary>
        /// Returns general audit rows whose modification day falls between fromDate and toDate,
        /// newest first.
        /// </summary>
        internal DataTable RetrieveAllData(string fromDate, string toDate)
        {
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("select ");
                query.Append("UserName, TemplateID, Tab_Name, Old_Field_Name, New_Field_Name, ModifiedAt as ModifiedAt, IP_Address as IP ");
                query.Append("from ");
                // CONVERT(date, ...) drops the time part and BETWEEN includes both ends, so every
                // row from the whole toDate day is returned. Both bounds must be date strings that
                // SQL Server can convert.
                query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_General_AuditTrail with (NoLock) WHERE CONVERT(date, ModifiedAt) between '"+ Quote(fromDate) +"' AND  '"+ Quote(toDate) + "' Order by ModifiedAt desc");
              

                return accessor.GetDataTable(query.ToString());

            }
            catch (System.Exception e)
            {

                throw e;
            }
        }


        /// <summary>
        /// Reads the function-definition audit table with the same inclusive day-range filter,
        /// keyed on FDAT_ActionDoneAt.
        /// </summary>
        internal DataTable RetrieveFd(string fromDate, string toDate)
        {
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("select ");
                query.Append("FDAT_ID,FDAT_OldNewFlag,FDAT_AuditID,FDAT_ActionDoneAt as ModifiedAt,FDAT_ActionDoneBy,FDAT_IP_address as IP,FDAT_UFD_ID,FDAT_Template_ID,FDAT_Function_Type,FDAT_Function_Name,FDAT_Function_Description,FDAT_Function_Output_Form,FDAT_Target_Field,FDAT_Active_YN,FDAT_Created_At,FDAT_Created_By,FDAT_DB_Name,FDAT_Class_Name,FDAT_Event,FDAT_CSV_Input,FDAT_Tab_Name,FDAT_Tab_Type,FDAT_Mode,FDAT_Cascade_YN,FDAT_Execution,FDAT_Reference_Object_CSV,FDAT_Restrict_WFL_Button,FDAT_Remote_Acnt_LogIN,FDAT_cacheYN,FDAT_Reference_Pointer,FDAT_Circular_UDF_Field,FDAT_CSV_Output ");
                query.Append("from ");
                query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_FunctionDefinition_AuditTrail with (NoLock) WHERE CONVERT(date, FDAT_ActionDoneAt) between '" + Quote(fromDate) + "' AND  '" + Quote(toDate) + "' Order by FDAT_ActionDoneAt desc");


                return accessor.GetDataTable(query.ToString());

            }
            catch (System.Exception e)
            {

                throw e;
            }
            
        }

        /// <summary>
        /// Reads layout-mapping audit rows in the day range, keeping only rows whose old and new
        /// values differ.
        /// </summary>
        internal DataTable RetrieveLayout(string fromDate, string toDate)
        {
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("select ");
                query.Append("LMAT_Field_Name, LMAT_Old_Value, LMAT_New_Value, LMAT_Template_Id, LMAT_Modified_At as ModifiedAt, LMAT_Modified_By, LMAT_Amend_Serial_No, LMAT_ApplicationType, LMAT_LayoutStyle, LMAT_Misc5 as IP ");
                query.Append("from ");
                // Under default ANSI null handling, a row with NULL in either LMAT_Old_Value or
                // LMAT_New_Value makes the <> test unknown, so such rows are left out too.
                // LMAT_Misc5 is returned as the IP column.
                query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_LayoutMapping_AuditTrail with (NoLock) WHERE (CONVERT(date, LMAT_Modified_At) between '"+ Quote(fromDate) +"' AND  '"+ Quote(toDate) + "') and  LMAT_Old_Value <> LMAT_New_Value  Order by LMAT_Modified_At desc");
                

                return accessor.GetDataTable(query.ToString());


            }
            catch (System.Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Reads the note master log in the day range, renaming its columns to bracketed display
        /// names such as Product_Name.
        /// </summary>
        internal DataTable RetrieveNML(string fromDate, string toDate)
        {
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder query = new StringBuilder();

                query.Append("select ");
                query.Append("NML_ID as ID ");
                query.Append(",NML_ActionDoneAt  ModifiedAt");
                query.Append(",NML_IP_Address  IP");
                query.Append(",NML_OldNewFlag [Old_New_Flag]");
                query.Append(",NML_Note_Master_Id  [Note_Master_ID] ");
                query.Append(",NML_Product_Name [Product_Name] ");
                query.Append(",NML_Created_At  [Created_At] ");
                query.Append(",NML_Created_By  [Created_By]");
                query.Append(",NML_Verified_By  [Verified_By]");
                query.Append("from ");
                query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master_log with (NoLock) WHERE (CONVERT(date, NML_ActionDoneAt) between '" + Quote(fromDate) + "' AND  '" + Quote(toDate) + "')  Order by NML_ActionDoneAt desc");
                
                // The caller receives the DataTable with the aliased column names, ordered by
                // NML_ActionDoneAt descending.
                return accessor.GetDataTable(query.ToString());


            }
            catch (System.Exception e)
            {

                throw e;
            }
        }





    }
}
