/*
 * Builds and runs a customer audit-trail report over CUSTOMERDETAILS_LOG and returns a DataTable
 * in which each row sets an old image (_O columns) beside a new image (_N columns) of a customer
 * record. The single method binds the login, date and optional customer and branch parameters,
 * then reads per-entity configuration to pick one of two SQL layouts. Each layout fills up to
 * three SELECT parts in separate StringBuilders: added rows, deleted rows, and paired old/new
 * update rows. The flags passed in decide which parts are joined with UNION inside an outer SELECT
 * * FROM ( ... ) CLOG, whose closing tail and ORDER BY are kept in strUpdate_Old. The finished
 * text goes to the accessor's GetDataTable, and the shared fields are cleared in finally.
 */
namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    using System.Data;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.LSS;
    using System;
    using System.Text;

    /// <summary>
    /// All work happens in one internal method that rebuilds the SQL text from scratch on every
    /// call. The two fields below carry state only while a call runs, and its finally block nulls
    /// them again.
    /// </summary>
    public class DP_CustomerDetails_THKCUS_Rpt
    {
        /// <summary>
        /// Holds the final query text. Several branches replace it with a fresh builder, so the
        /// text GetDataTable receives is whatever the last assignment reached in the part-selection
        /// logic left here.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the customer database, obtained at the start of each call and set back to
        /// null in finally. It both creates the IN parameters and executes the finished query.
        /// </summary>
        private IFINIQDBAccess Con;

        /// <summary>
        /// Roles as the code uses them: filter "1" matches the audit user directly, and any other
        /// value goes through the common login table. strLoginID "ALL", in any letter case, skips
        /// the user filter, and it must be non-null because ToUpper is called on it. The insert,
        /// delete and two update flags pick which SELECT parts are unioned. I_blnDateFlag switches
        /// the inner date range on only in the newer layout. CustomerID and strBranchName add
        /// filters only when non-empty, and strAppUser is read only for branch "All".
        /// </summary>
        internal DataTable DB_CustomerDetails_THKCUS_Rpt(string filter, string I_Type, string strLoginID, long I_lngEntity, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag,string CustomerID,string strBranchName, string strAppUser)
        {
            // The four part builders start empty and each layout fills or replaces them.
            // strUpdate_Old is not an update part. It ends up holding the closing ') CLOG' of the
            // derived table, any outer WHERE and the ORDER BY.
            strSQL = new StringBuilder();
            StringBuilder strInsert = new StringBuilder();
            StringBuilder strUpdate = new StringBuilder();
            StringBuilder strDelete = new StringBuilder();
            StringBuilder strUpdate_Old = new StringBuilder();

            // Becomes true when either update flag is set, so both update flags have the same
            // effect: they add the paired old/new update part. Example: I_blnUpdateOldFlag=false
            // and I_blnUpdateNewFlag=true give true.
            bool blnOldNew_Status = false;
            // Seven slots. Slots 0 to 3 are filled in both layouts (entity, login, to date, from
            // date). Slot 4 is filled only when CustomerID is non-empty, and slots 5 and 6 only
            // when strBranchName is non-empty, both in the newer layout. Unfilled slots stay null
            // in the array handed to GetDataTable.
            IDbDataParameter[] I_ParameterTable = new IDbDataParameter[7];
            string EnableBackwordComaptibility = string.Empty;

            try
            {
                // The accessor targets the customer database. The SQL text below names tables with
                // explicit database prefixes taken from PELRORIO_DBN, which is how the common, DCD
                // and definition tables are reached through this one accessor.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                if (I_blnUpdateNewFlag || I_blnUpdateOldFlag)
                {
                    blnOldNew_Status = true;
                }
                else
                {
                    blnOldNew_Status = false;
                }

                // Per-entity switch between the two layouts. An empty or null result is treated as
                // "N", so an entity without the setting gets the newer layout.
                EnableBackwordComaptibility = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnablebackwordCompatibilityForAUDTRL", I_lngEntity, "");

                if (string.IsNullOrEmpty(EnableBackwordComaptibility))
                {
                    EnableBackwordComaptibility = "N";
                }
                else
                {
                    // Only the first character after trimming is kept. A value such as "Yes" or "Y
                    // " therefore becomes "Y" and selects the older layout. The comparison that
                    // follows is case-sensitive, so a lowercase "y" selects the newer layout.
                    EnableBackwordComaptibility = EnableBackwordComaptibility.Trim().Substring(0, 1);
                }
                /////////////For Old query RU135 and below///////////////////

                if (EnableBackwordComaptibility == "Y" || EnableBackwordComaptibility == "YES")
                {
                    // Both paths bind the same four leading parameters. The dates go through
                    // Core_Date.PelroRioDate before SQL converts them to Date.
                    I_ParameterTable[0] = Con.GetINParameter("@strEntity", I_lngEntity.ToString(), System.Data.DbType.String);
                    I_ParameterTable[1] = Con.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String);
                    I_ParameterTable[2] = Con.GetINParameter("@ToDate", Core_Date.PelroRioDate(I_To_Date.ToString()), System.Data.DbType.String);
                    I_ParameterTable[3] = Con.GetINParameter("@FromDate", Core_Date.PelroRioDate(I_From_Date.ToString()), System.Data.DbType.String);
                    // Every builder starts with a blank line. strDelete and strUpdate are replaced
                    // by new builders further down, so only the blank lines in strSQL, strInsert
                    // and strUpdate_Old reach the final text, where they are plain whitespace.
                    strSQL.AppendLine("");
                    strInsert.AppendLine("");
                    strUpdate.AppendLine("");
                    strUpdate_Old.AppendLine("");
                    strDelete.AppendLine("");

                    // Insert part of the older layout: log rows with IUDType 'I' and the new-image
                    // flag 'N'. NULL or blank placeholders fill the old-image positions. UNION
                    // pairs columns by position, not by alias, so a column added to one part needs
                    // a column in the same position in every part it is unioned with.
                    strInsert.AppendLine("SELECT DISTINCT CD_N.CustomerID AS CustomerID,CD_N.SequenceId,");
                    strInsert.AppendLine("NULL AS Old_RecSID,NULL AS AuditId_O,");
                    strInsert.AppendLine("NULL AS CustomerName_O,NULL AS Address_O,NULL AS BranchName_O,");
                    strInsert.AppendLine("NULL As ContactPerson_O,NULL As PhoneNumber_O,NULL As PhoneNumber_O2,NULL As EmailId_O,");
                    strInsert.AppendLine("NULL As City_O,NULL As State_O,NULL as Country_O,");
                    strInsert.AppendLine("NULL AS CustomerType_O,NULL AS RelManager_O,NULL AS BookName_O,");
                    strInsert.AppendLine("NULL AS PrintName_O,NULL AS PrintName_Line2_O,NULL AS CustomerStatus_O,");
                    strInsert.AppendLine("NULL AS MAH_IdDocNo_O,NULL As JAH1_IdDocNo_O,NULL As JAH2_IdDocNo_O,NULL As JAH3_IdDocNo_O,NULL As JAH4_IdDocNo_O,");
                    strInsert.AppendLine("NULL As DisabledFlag_O ,NULL As CustomerActivationFlag_O,");
                    strInsert.AppendLine("NULL  AS Audit_Action_By_O,");
                    strInsert.AppendLine("NULL As Audit_Action_At_O,");
                    strInsert.AppendLine(" ' ' AS IUDType_O,");
                    strInsert.AppendLine("NULL As Old_New_Flag_O ,");

                    // The record id joins the customer id and the sequence id with a dot. For
                    // example, CustomerID 1001 and SequenceID 3 give '1001.3'.
                    strInsert.AppendLine("(CONVERT(VARCHAR,CD_N.CustomerID) + '.' + CONVERT(VARCHAR,CD_N.SequenceID)) AS New_RecSID,CD_N.AuditId AS AuditNo_N,");
                    // Under SQL Server's default CONCAT_NULL_YIELDS_NULL setting, a NULL in
                    // Address, Building or Street makes the whole Address_N NULL. The same holds
                    // for every other ' '-joined pair, such as MAH_IdDocNo_N.
                    strInsert.AppendLine("CD_N.CustomerName AS CustomerNm_N,(CD_N.Address + ' ' + CD_N.Building + ' ' + CD_N.Street)  AS Address_N ,");
                    strInsert.AppendLine(" CD_N.BranchName AS BranchName_N,");
                    strInsert.AppendLine("CD_N.ContactPerson As ContactPerson_N,CD_N.Phone1 As PhoneNumber_N,CD_N.Phone2 As PhoneNumber_N2,CD_N.EmailId As EmailId_N,");
                    // Country_N is looked up by code in the common database's country_master, so
                    // it holds the country name. A code with no matching row gives NULL.
                    strInsert.AppendLine("CD_N.City As City_N,CD_N.State As State_N,(select CMas.Country_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..country_master CMas where CMas.Country_Code=CD_N.Country) AS [Country_N],");
                    strInsert.AppendLine("CD_N.CustomerType AS CustomerType_N,CD_N.RelManager AS RelManager_N,CD_N.BookName AS BookName_N,");
                    strInsert.AppendLine("CD_N.PrintName AS PrintName_N,CD_N.PrintName_Line2 AS PrintName_Line2_N,CD_N.CustomerStatus AS CustomerStatus_N,");
                    strInsert.AppendLine("CD_N.ExternalKey + ' ' + CD_N.ExternalId AS MAH_IdDocNo_N,CD_N.SMS1 + ' ' + CD_N.CreditRating1 As JAH1_IdDocNo_N,");
                    strInsert.AppendLine("CD_N.SMS2 + ' ' + CD_N.CreditRating2 As JAH2_IdDocNo_N,CD_N.JAH_ID_Type3 + ' ' + CD_N.JAH_ID_No3 As JAH3_IdDocNo_N,");
                    strInsert.AppendLine("CD_N.JAH_ID_Type4 + ' ' + CD_N.JAH_ID_No4 As JAH4_IdDocNo_N,");
                    // A flag value of 1 is shown as 'NO' and 0 as 'YES'. Any other value,
                    // including NULL, yields NULL because the CASE has no ELSE.
                    strInsert.AppendLine("[DisabledFlag_N]=CASE CD_N.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strInsert.AppendLine("[CustomerActivationFlag_N] = CASE CD_N.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strInsert.AppendLine("CD_N.AuditActionBy  AS Audit_Action_By_N,");
                    // Builds the display timestamp. Style 13 truncated to 11 characters gives 'dd
                    // mon yyyy', and the spaces are turned into dashes, so '05 Jan 2024' becomes
                    // '05-Jan-2024'. A fixed-width slice of the style 109 text follows, and the
                    // last two characters of that text supply the AM or PM marker.
                    strInsert.AppendLine("Audit_Action_At_N = Replace(CONVERT(Varchar(11) ,CD_N.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),8),2),");
                    // Single-letter action codes become words: 'Insert' in this layout and 'Add'
                    // in the newer one. Any other code gives NULL.
                    strInsert.AppendLine("IUDType_N = CASE CD_N.IUDType WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strInsert.AppendLine("[Old_New_Flag_N] = CASE CD_N.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END");

                    // Database names are concatenated into the text from PELRORIO_DBN when the
                    // query is built. Of the values in the WHERE clause, only the login and the
                    // dates are bound as parameters.
                    strInsert.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_N");
                    strInsert.AppendLine(" WHERE CD_N.IUDType = 'I' AND CD_N.Old_New_Flag = 'N'");
                    strInsert.AppendLine(" AND ");
                    // The entity id is written into the text as a quoted literal produced from the
                    // long, so Customer_Entity_Id is compared with a string constant.
                    strInsert.AppendLine(" CD_N.Customer_Entity_Id =  '" + I_lngEntity.ToString() + "'    ");



                    // The user filter is skipped for "ALL". When filter is "1", AuditActionBy must
                    // equal the login itself. Any other filter value matches every l_id in the
                    // common login table whose U_id equals the login, so one user id can cover
                    // several login ids.
                    if (!(strLoginID.ToUpper() == "ALL"))
                    {
                        if (filter == "1")
                        {
                            strInsert.AppendLine(" AND CD_N.AuditActionBy =  @strLoginID    ");
                        }
                        else
                        {
                            strInsert.AppendLine(" AND CD_N.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLoginID )");
                        }
                    }
                    // Both ends and the stamp are converted to Date, so the time of day is dropped
                    // and the range covers whole days inclusively. A row stamped late on the
                    // ToDate still qualifies.
                    strInsert.AppendLine(" AND CONVERT(Date,CD_N.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");
                    strInsert.AppendLine(" CONVERT(Date,  @ToDate   )");

                    // Delete part: log rows with IUDType 'D' and the old-image flag 'O'. It
                    // mirrors the insert part with the sides swapped: real values sit in the _O
                    // positions and NULL placeholders in the _N positions.
                    strDelete = new StringBuilder();
                    strDelete.AppendLine("SELECT DISTINCT CD_O.CustomerId AS CustomerID,CD_O.SequenceID,(CONVERT(VARCHAR,CD_O.CustomerID) + '.' + CONVERT(VARCHAR,CD_O.SequenceID)) AS Old_RecSID,CD_O.AuditId AS AuditId_O,");
                    strDelete.AppendLine("CD_O.CustomerName AS CustomerName_O,(CD_O.Address + ' ' + CD_O.Building + ' ' + CD_O.Street)  AS Address_O,CD_O.BranchNo AS BranchName_O,");
                    strDelete.AppendLine("CD_O.ContactPerson As ContactPerson_O,CD_O.Phone1 As PhoneNumber_O,CD_O.Phone2 As PhoneNumber_O2,CD_O.EmailId As EmailId_O,");
                    strDelete.AppendLine("CD_O.City As City_O,CD_O.State As State_O,(select CMas.Country_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..country_master CMas where CMas.Country_Code=CD_O.Country) AS [Country_O],");
                    strDelete.AppendLine("CD_O.CustomerType AS CustomerType_O,CD_O.RelManager AS RelManager_O,CD_O.BookName AS BookName_O,");
                    strDelete.AppendLine("CD_O.PrintName AS PrintName_O,CD_O.PrintName_Line2 AS PrintName_Line2_O,CD_O.CustomerStatus AS CustomerStatus_O,");
                    strDelete.AppendLine("CD_O.ExternalKey + ' ' + CD_O.ExternalId AS MAH_IdDocNo_O,CD_O.SMS1 + ' ' + CD_O.CreditRating1 As JAH1_IdDocNo_O,");
                    strDelete.AppendLine("CD_O.SMS2 + ' ' + CD_O.CreditRating2 As JAH2_IdDocNo_O,CD_O.JAH_ID_Type3 + ' ' + CD_O.JAH_ID_No3 As JAH3_IdDocNo_O,");
                    strDelete.AppendLine("CD_O.JAH_ID_Type4 + ' ' + CD_O.JAH_ID_No4 As JAH4_IdDocNo_O,");
                    strDelete.AppendLine("[DisabledFlag_O]=CASE CD_O.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strDelete.AppendLine("[CustomerActivationFlag_O] = CASE CD_O.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strDelete.AppendLine("CD_O.AuditActionBy  AS Audit_Action_By_O,");
                    strDelete.AppendLine("Audit_Action_At_O = Replace(CONVERT(Varchar(11) ,CD_O.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),8),2),");
                    strDelete.AppendLine("IUDType_O = CASE CD_O.IUDType WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strDelete.AppendLine("[Old_New_Flag_O] = CASE CD_O.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");
                    strDelete.AppendLine("NULL AS New_RecSID,NULL AS AuditNo_N,");
                    strDelete.AppendLine("NULL AS CustomerNm_N,NULL AS Address_N,NULL AS BranchName_N,");
                    strDelete.AppendLine("NULL As ContactPerson_N,NULL As PhoneNumber_N,NULL As PhoneNumber_N2,NULL As EmailId_N,");
                    strDelete.AppendLine("NULL As City_N,NULL As State_N,NULL as Country_N,");
                    strDelete.AppendLine("NULL AS CustomerType_N,NULL AS RelManager_N,NULL AS BookName_N,");
                    strDelete.AppendLine("NULL AS PrintName_N,NULL AS PrintName_Line2_N,NULL AS CustomerStatus_N,");
                    strDelete.AppendLine("NULL AS MAH_IdDocNo_N,NULL As JAH1_IdDocNo_N,NULL As JAH2_IdDocNo_N,NULL As JAH3_IdDocNo_N,NULL As JAH4_IdDocNo_N,");
                    strDelete.AppendLine("NULL As DisabledFlag_N ,NULL As CustomerActivationFlag_N,");
                    strDelete.AppendLine("NULL  AS Audit_Action_By_N,");
                    strDelete.AppendLine("NULL As Audit_Action_At_N,");
                    strDelete.AppendLine("NULL AS IUDType_N,");
                    strDelete.AppendLine("NULL As Old_New_Flag_N");


                    strDelete.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_O ");
                    strDelete.AppendLine("WHERE CD_O.IUDType = 'D' AND CD_O.Old_New_Flag = 'O'");
                    strDelete.AppendLine(" AND CD_O.Customer_Entity_Id = '" + I_lngEntity.ToString() + "'   ");
                    // Same user filter as the insert part, applied to the AuditActionBy of the
                    // deleted row.
                    if (!(strLoginID.ToUpper() == "ALL"))
                    {
                        if (filter == "1")
                        {
                            strDelete.AppendLine(" AND CD_O.AuditActionBy = @strLoginID   ");
                        }
                        else
                        {
                            strDelete.AppendLine(" AND CD_O.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLoginID  )");
                        }
                    }

                    strDelete.AppendLine("AND CONVERT(Date,CD_O.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");
                    strDelete.AppendLine("CONVERT(Date,  @ToDate        ) ");


                    strUpdate = new StringBuilder();

                    // Update part: a self-join of the log that pairs an old image with a new image
                    // sharing CustomerId and SequenceID. The _O columns come from CD_O and the _N
                    // columns from CD_N, so one result row shows a record before and after a
                    // change.
                    strUpdate.AppendLine("SELECT DISTINCT CD_O.CustomerId AS CustomerID,CD_O.SequenceID,(CONVERT(VARCHAR,CD_O.CustomerID) + '.' + CONVERT(VARCHAR,CD_O.SequenceID)) AS Old_RecSID,CD_O.AuditId AS AuditId_O,");
                    strUpdate.AppendLine("CD_O.CustomerName AS CustomerName_O,(CD_O.Address + ' ' + CD_O.Building + ' ' + CD_O.Street)  AS Address_O,CD_O.BranchNo AS BranchName_O,");
                    strUpdate.AppendLine("CD_O.ContactPerson As ContactPerson_O,CD_O.Phone1 As PhoneNumber_O,CD_O.Phone2 As PhoneNumber_O2,CD_O.EmailId As EmailId_O,");
                    strUpdate.AppendLine("CD_O.City As City_O,CD_O.State As State_O,CD_O.Country as Country_O,");
                    strUpdate.AppendLine("CD_O.CustomerType AS CustomerType_O,CD_O.RelManager AS RelManager_O,CD_O.BookName AS BookName_O,");
                    strUpdate.AppendLine("CD_O.PrintName AS PrintName_O,CD_O.PrintName_Line2 AS PrintName_Line2_O,CD_O.CustomerStatus AS CustomerStatus_O,");
                    strUpdate.AppendLine("CD_O.ExternalKey + ' ' + CD_O.ExternalId AS MAH_IdDocNo_O,CD_O.SMS1 + ' ' + CD_O.CreditRating1 As JAH1_IdDocNo_O,");
                    strUpdate.AppendLine("CD_O.SMS2 + ' ' + CD_O.CreditRating2 As JAH2_IdDocNo_O,CD_O.JAH_ID_Type3 + ' ' + CD_O.JAH_ID_No3 As JAH3_IdDocNo_O,");
                    strUpdate.AppendLine("CD_O.JAH_ID_Type4 + ' ' + CD_O.JAH_ID_No4 As JAH4_IdDocNo_O,");
                    strUpdate.AppendLine("[DisabledFlag_O]=CASE CD_O.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strUpdate.AppendLine("[CustomerActivationFlag_O] = CASE CD_O.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strUpdate.AppendLine("CD_O.AuditActionBy  AS Audit_Action_By_O,");
                    strUpdate.AppendLine("Audit_Action_At_O = Replace(CONVERT(Varchar(11) ,CD_O.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),8),2),");
                    strUpdate.AppendLine("IUDType_O = CASE CD_O.IUDType WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strUpdate.AppendLine("[Old_New_Flag_O] = CASE CD_O.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");

                    // New_RecSID takes the customer id from CD_O and the sequence from CD_N. The
                    // join makes both equal to the old side's values, so the result matches
                    // Old_RecSID.
                    strUpdate.AppendLine("(CONVERT(VARCHAR,CD_O.CustomerID) + '.' + CONVERT(VARCHAR,CD_N.SequenceID)) AS New_RecSID,CD_N.AuditId AS AuditNo_N,");
                    strUpdate.AppendLine("CD_N.CustomerName AS CustomerNm_N,(CD_N.Address + ' ' + CD_N.Building + ' ' + CD_N.Street)  AS Address_N,CD_N.BranchNo AS BranchName_N,");
                    strUpdate.AppendLine("CD_N.ContactPerson As ContactPerson_N,CD_N.Phone1 As PhoneNumber_N,CD_N.Phone2 As PhoneNumber_N2,CD_N.EmailId As EmailId_N,");
                    strUpdate.AppendLine("CD_N.City As City_N,CD_N.State As State_N,CD_N.Country as Country_N,");
                    strUpdate.AppendLine("CD_N.CustomerType AS CustomerType_N,CD_N.RelManager AS RelManager_N,CD_N.BookName AS BookName_N,");
                    strUpdate.AppendLine("CD_N.PrintName AS PrintName_N,CD_N.PrintName_Line2 AS PrintName_Line2_N,CD_N.CustomerStatus AS CustomerStatus_N,");
                    strUpdate.AppendLine("CD_N.ExternalKey + ' ' + CD_N.ExternalId AS MAH_IdDocNo_N,CD_N.SMS1 + ' ' + CD_N.CreditRating1 As JAH1_IdDocNo_N,");
                    strUpdate.AppendLine("CD_N.SMS2 + ' ' + CD_N.CreditRating2 As JAH2_IdDocNo_N,CD_N.JAH_ID_Type3 + ' ' + CD_N.JAH_ID_No3 As JAH3_IdDocNo_N,");
                    strUpdate.AppendLine("CD_N.JAH_ID_Type4 + ' ' + CD_N.JAH_ID_No4 As JAH4_IdDocNo_N,");
                    strUpdate.AppendLine("[DisabledFlag_N]=CASE CD_N.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strUpdate.AppendLine("[CustomerActivationFlag_N] = CASE CD_N.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strUpdate.AppendLine("CD_N.AuditActionBy  AS Audit_Action_By_N,");
                    strUpdate.AppendLine("Audit_Action_At_N = Replace(CONVERT(Varchar(11) ,CD_N.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),8),2),");
                    strUpdate.AppendLine("IUDType_N = CASE CD_N.IUDType WHEN 'I' THEN 'Insert' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strUpdate.AppendLine("[Old_New_Flag_N] = CASE CD_N.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END");


                    strUpdate.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_O , CUSTOMERDETAILS_LOG CD_N");
                    // The pair is matched on CustomerId and SequenceID. The entity literal is
                    // tested only on the old side.
                    strUpdate.AppendLine("WHERE CD_O.CustomerId = CD_N.CustomerId And CD_O.SequenceID = CD_N.SequenceID");
                    strUpdate.AppendLine("AND CD_O.Customer_Entity_Id = '" + I_lngEntity.ToString() + "'   ");
                    // The user test reads CD_N.AuditActionBy, the user on the new image, while the
                    // date range further down reads CD_O.AuditActionAt.
                    if (!(strLoginID.ToUpper() == "ALL"))
                    {
                        if (filter == "1")
                        {
                            strUpdate.AppendLine("AND CD_N.AuditActionBy =  @strLoginID   ");
                        }
                        else
                        {
                            strUpdate.AppendLine(" AND CD_N.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLoginID  )");
                        }
                    }
                    // Only the old side is required to carry IUDType 'U'. The new side's IUDType
                    // is not tested.
                    strUpdate.AppendLine("AND CD_O.IUDType = 'U'");

                    // strUpdate is placed into the query only when blnOldNew_Status is true. Every
                    // query that uses it therefore includes this condition, which keeps each pair
                    // to one 'O' row and one 'N' row.
                    if (blnOldNew_Status)
                    {
                        strUpdate.AppendLine(" AND CD_N.Old_New_Flag = 'N' AND CD_O.Old_New_Flag = 'O'");
                    }
                    strUpdate.AppendLine("AND");
                    strUpdate.AppendLine(" CONVERT(Date,CD_O.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");
                    strUpdate.AppendLine(" CONVERT(Date,  @ToDate        )");


                    // Closes the derived table opened by 'SELECT * FROM (' and sorts by customer,
                    // sequence and old audit id. It is appended after whichever parts are chosen.
                    strUpdate_Old.AppendLine(" ) CLOG Order By CustomerId ,SequenceID,AuditId_O");
                    strSQL.AppendLine("SELECT * FROM (");

                    // Selects the parts. UNION joins the parts and also removes rows that are
                    // duplicated across them. Insert and delete without update give insert UNION
                    // delete. Insert with update gives insert UNION update, and delete with update
                    // gives delete UNION update. A single flag gives that part alone. The case
                    // with all three flags is handled afterwards.
                    if (I_blnInsertFlag && I_blnDeleteFlag && !blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strInsert + " UNION " + strDelete + strUpdate_Old);
                    }
                    else if (I_blnInsertFlag && blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strInsert + " UNION " + strUpdate + strUpdate_Old);
                    }
                    else if (I_blnDeleteFlag && blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strDelete + " UNION " + strUpdate + strUpdate_Old);
                    }
                    else if (I_blnInsertFlag)
                    {
                        // Single-part branches rebuild strSQL so that no UNION is present. 'SELECT
                        // * FROM (' is written again because the new builder starts empty.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strInsert + strUpdate_Old);
                    }
                    else if (I_blnDeleteFlag)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strDelete + strUpdate_Old);
                    }
                    else if (blnOldNew_Status)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strUpdate + strUpdate_Old);
                    }

                    // With insert, delete and update all requested, the branch above chose insert
                    // UNION update, and this rebuild replaces it. For example, I=true, D=true and
                    // UpdateNew=true first give insert UNION update, then end here as insert UNION
                    // delete UNION update.
                    if (blnOldNew_Status && I_blnDeleteFlag && I_blnInsertFlag)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strInsert + " UNION " + strDelete + " UNION " + strUpdate + " " + strUpdate_Old);
                    }
                }
                //////////////for New query RU136 Onwards///////////////////
                else
                {
                    // Newer layout. The dates pass through Core_Date.PelroRioDate and are then
                    // converted to strings before binding. The outer branch filter later reads
                    // them with style 106.
                    I_ParameterTable[0] = Con.GetINParameter("@strEntity", I_lngEntity.ToString(), System.Data.DbType.String);
                    I_ParameterTable[1] = Con.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String);
                    I_ParameterTable[2] = Con.GetINParameter("@ToDate", Core_Date.PelroRioDate(I_To_Date.ToString()).ToString(), System.Data.DbType.String);
                    I_ParameterTable[3] = Con.GetINParameter("@FromDate", Core_Date.PelroRioDate(I_From_Date.ToString()).ToString(), System.Data.DbType.String);
                    // @CustomerID is bound only when CustomerID is non-empty, the same test that
                    // guards each of the three places that reference it.
                    if (!string.IsNullOrEmpty(CustomerID))
                    {
                        I_ParameterTable[4] = Con.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                    }
                    // The branch parameters are bound as a pair, and a null strAppUser is bound as
                    // an empty string. @strAppUser is referenced only when strBranchName is
                    // exactly "All".
                    if (!string.IsNullOrEmpty(strBranchName))
                    {
                        I_ParameterTable[5] = Con.GetINParameter("@strBranchName", strBranchName, System.Data.DbType.String);
                        I_ParameterTable[6] = Con.GetINParameter("@strAppUser", strAppUser ?? string.Empty, System.Data.DbType.String);
                    }
                    // Only the exact value "Y" turns on the staff-id suffix and the DealerMisc
                    // joins. A null or empty result also becomes "Y", while any other non-empty
                    // value, such as " ", leaves them off.
                    string ShowStaffIdInDealerName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowStaffIdInDealerNameOnAuditTrailReports", I_lngEntity, " ");

                    if (string.IsNullOrEmpty(ShowStaffIdInDealerName))
                    {
                        ShowStaffIdInDealerName = "Y";
                    }


                    // Every builder is replaced here so that this layout starts from empty text.
                    strSQL = new StringBuilder();
                    strInsert = new StringBuilder();
                    strUpdate = new StringBuilder();
                    strDelete = new StringBuilder();
                    strUpdate_Old = new StringBuilder();

                    strInsert = new StringBuilder();
                    // Insert part of the newer layout: rows with IUDType 'I' and flag 'N'. Besides
                    // the older columns, it adds account, CIF, status, fax, contact,
                    // confirmation-type and registration-date columns, each with an _O placeholder
                    // and an _N value.
                    strInsert.AppendLine("SELECT DISTINCT CD_N.CustomerID AS CustomerID,CD_N.SequenceId,");
                    strInsert.AppendLine("NULL AS Old_RecSID,NULL AS AuditId_O,");
                    strInsert.AppendLine("NULL AS CustomerName_O,NULL AS Address_O,NULL AS BranchNo_O,");
                    strInsert.AppendLine("NULL As ContactPerson_O,NULL As PhoneNumber_O,NULL As PhoneNumber_O2,NULL As EmailId_O,");
                    strInsert.AppendLine("NULL As City_O,NULL As State_O,NULL as Country_O,");
                    strInsert.AppendLine("NULL AS CustomerType_O,NULL AS RelManager_O,NULL AS BookName_O  ,");
                    strInsert.AppendLine("NULL AS PrintName_O,NULL AS PrintName_Line2_O,NULL AS CustomerStatus_O,");
                    strInsert.AppendLine("NULL AS MAH_IdDocNo_O,NULL As JAH1_IdDocNo_O,NULL As JAH2_IdDocNo_O,NULL As JAH3_IdDocNo_O,NULL As JAH4_IdDocNo_O,");
                    strInsert.AppendLine("NULL As DisabledFlag_O ,NULL As CustomerActivationFlag_O,");
                    strInsert.AppendLine("NULL  AS Audit_Action_By_O,");
                    // Audit_Action_At_O is '' here rather than NULL. The outer branch filter turns
                    // '' into NULL with NULLIF before it chooses which timestamp to read.
                    strInsert.AppendLine(" '' As Audit_Action_At_O,");
                    strInsert.AppendLine("NULL AS IUDType_O,");
                    strInsert.AppendLine("NULL As Old_New_Flag_O ,");

                    strInsert.AppendLine(" NULL as AccountNo_O,");
                    strInsert.AppendLine(" NULL as CIF1_O,");
                    strInsert.AppendLine(" NULL as CIF2_O,");
                    strInsert.AppendLine(" NULL as CIF3_O,");
                    strInsert.AppendLine(" NULL as CIF4_O,");
                    strInsert.AppendLine(" NULL as CIF5_O,");
                    strInsert.AppendLine(" NULL as Status_O, ");
                    strInsert.AppendLine(" NULL as Acc_Status_O, ");
                    strInsert.AppendLine(" NULL as Fax1_O,");
                    strInsert.AppendLine(" NULL as FaxNumber_O");


                    strInsert.AppendLine(",NULL as Contact2_O");
                    strInsert.AppendLine(" ,NULL as Phone1_O");
                    strInsert.AppendLine(" ,NULL as Phone2_O");
                    strInsert.AppendLine(" ,NULL as ConfirmationType_O");
                    strInsert.AppendLine(" ,NULL as CustomerRegisterDate_O");

                    strInsert.AppendLine(",(CONVERT(VARCHAR,CD_N.CustomerID) + '.' + CONVERT(VARCHAR,CD_N.SequenceID)) AS New_RecSID,CD_N.AuditId AS AuditNo_N,");
                    strInsert.AppendLine("CD_N.CustomerName AS CustomerNm_N,(CD_N.Address + ' ' + CD_N.Building + ' ' + CD_N.Street)  AS Address_N ,");
                    strInsert.AppendLine(" CD_N.BranchNo AS BranchNo_N,");
                    strInsert.AppendLine("CD_N.ContactPerson As ContactPerson_N,CD_N.Phone1 As PhoneNumber_N,CD_N.Phone2 As PhoneNumber_N2,CD_N.EmailId As EmailId_N,");
                    strInsert.AppendLine("CD_N.City As City_N,CD_N.State As State_N,CD_N.Country as Country_N,");
                    // RelManager_N is built across several appended lines. When
                    // ShowStaffIdInDealerName is "Y", the dealer's misc5 value is added in
                    // parentheses, so 'RM1' with misc5 42 gives 'RM1 (42)'. BookName_N always gets
                    // the BookMisc misc2 value in the same way.
                    strInsert.AppendLine("CD_N.CustomerType AS CustomerType_N,CD_N.RelManager ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strInsert.AppendLine("+ ' (' + convert(varchar, DM.misc5 ) + ')'");
                    }

                    strInsert.AppendLine(" AS RelManager_N,CD_N.BookName + ' (' +  convert(varchar, BM.misc2 ) + ')' AS BookName_N,");

                    strInsert.AppendLine("CD_N.PrintName AS PrintName_N,CD_N.PrintName_Line2 AS PrintName_Line2_N,CD_N.CustomerStatus AS CustomerStatus_N,");
                    strInsert.AppendLine("CD_N.ExternalKey + ' ' + CD_N.ExternalId AS MAH_IdDocNo_N,CD_N.SMS1 + ' ' + CD_N.CreditRating1 As JAH1_IdDocNo_N,");
                    strInsert.AppendLine("CD_N.SMS2 + ' ' + CD_N.CreditRating2 As JAH2_IdDocNo_N,CD_N.JAH_ID_Type3 + ' ' + CD_N.JAH_ID_No3 As JAH3_IdDocNo_N,");
                    strInsert.AppendLine("CD_N.JAH_ID_Type4 + ' ' + CD_N.JAH_ID_No4 As JAH4_IdDocNo_N,");
                    strInsert.AppendLine("[DisabledFlag_N]=CASE CD_N.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strInsert.AppendLine("[CustomerActivationFlag_N] = CASE CD_N.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");

                    strInsert.AppendLine("CD_N.AuditActionBy  AS Audit_Action_By_N,");


                    // The CASE returns '' for a NULL or empty stamp instead of formatting it.
                    // Otherwise the value takes the same dashed 'dd-mon-yyyy' form as in the older
                    // layout, followed by the style 109 slice.
                    strInsert.AppendLine(" CASE WHEN CD_N.AuditActionAt IS NULL or CD_N.AuditActionAt = '' THEN ''");
                    strInsert.AppendLine(" ELSE Replace(CONVERT(Varchar(11) ,CD_N.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),8),2) ");
                    strInsert.AppendLine(" END Audit_Action_At_N , ");



                    // Code 'I' is shown as 'Add' in this layout, where the older layout writes
                    // 'Insert'.
                    strInsert.AppendLine("IUDType_N = CASE CD_N.IUDType WHEN 'I' THEN 'Add' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strInsert.AppendLine("[Old_New_Flag_N] = CASE CD_N.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");
                    strInsert.AppendLine(" CD_N.AccountNo as AccountNo_N,");
                    // The CIF columns come from CUSTOMERDETAILS_MISC joined on customer id. They
                    // show the misc row's current values rather than values stored with this audit
                    // entry.
                    strInsert.AppendLine(" CM.CDM_External_Id_1 as CIF1_N,");
                    strInsert.AppendLine(" CM.CDM_External_Id_2 as CIF2_N,");
                    strInsert.AppendLine(" CM.CDM_External_Id_3 as CIF3_N,");
                    strInsert.AppendLine(" CM.CDM_External_Id_4 as CIF4_N,");
                    strInsert.AppendLine(" CM.CDM_External_Id_5 as CIF5_N, ");
                    strInsert.AppendLine(" CD_N.Verification_Status as Status_N, ");
                    strInsert.AppendLine(" CD_N.CustomerCategory as Acc_Status_N , ");
                    strInsert.AppendLine(" CD_N.Fax1 as Fax1_N ,");
                    strInsert.AppendLine(" CD_N.FaxNumber as FaxNumber_N ");

                    strInsert.AppendLine(" ,CD_N.Contact2 as Contact2_N ");
                    strInsert.AppendLine(" ,CD_N.Phone1 as Phone1_N ");
                    strInsert.AppendLine(" ,CD_N.Phone2 as Phone2_N ");
                    // Confirmation type is translated through Common_Data rows with Data_Type
                    // 'Confirmation_type'. The scalar subquery yields NULL when no row matches and
                    // raises an error at run time if more than one row matches.
                    strInsert.AppendLine(" ,( SELECT Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data \tWHERE Data_Value = CD_N.ConfirmationType AND Data_Type = 'Confirmation_type' ) AS [ConfirmationType_N]     ");
                    strInsert.AppendLine(" ,CD_N.CustomerRegisterDate as CustomerRegisterDate_N");

                    // Tables are joined with comma syntax, and the join conditions sit in the
                    // WHERE clause below. The text returned by DB_Com_Methods.WNLC() is placed
                    // after each table alias.
                    strInsert.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_N " + DB_Com_Methods.WNLC());
                    strInsert.AppendLine(" , " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_MISC CM " + DB_Com_Methods.WNLC());
                    // BookMisc is always joined and matched on BookName in the WHERE clause. A log
                    // row whose book has no BookMisc row is therefore left out of the report.
                    // DealerMisc has the same effect on RelManager whenever it is joined.
                    strInsert.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC() + " ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strInsert.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC());
                    }

                    // Branch "All", matched with exact case, adds the login-to-book map and the
                    // book details so that rows can be limited to the books mapped to @strAppUser.
                    if (!string.IsNullOrEmpty(strBranchName) && strBranchName == "All")
                    {
                        strInsert.AppendLine(" ," + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD" + DB_Com_Methods.WNLC());
                    }

                    // CUSTOMERDETAILS_MISC is matched by customer id. Because this is an inner
                    // join, a customer with no misc row drops out.
                    strInsert.AppendLine(" WHERE CD_N.CUSTOMERID=CM.CDM_CUSTOMER_ID ");
                    strInsert.AppendLine(" AND CD_N.IUDType = 'I' AND CD_N.Old_New_Flag = 'N'");
                    strInsert.AppendLine(" AND ");
                    strInsert.AppendLine(" CD_N.Customer_Entity_Id =  '" + I_lngEntity.ToString() + "'    ");

                    if (!string.IsNullOrEmpty(CustomerID))
                    {
                        strInsert.AppendLine(" AND CD_N.CUSTOMERID = @CustomerID ");
                    }

                    if (!string.IsNullOrEmpty(strBranchName))
                    {
                        // A named branch is compared with BookName, so @strBranchName must hold a
                        // book name. "All" instead keeps the books linked to the app user through
                        // Login_Book_Map and BookDetails.
                        if (strBranchName == "All")
                        {
                            strInsert.AppendLine(" AND CD_N.BookName = BD.BookName ");
                            strInsert.AppendLine(" AND LBM.LBM_BookId  = BD.BookId  ");
                            strInsert.AppendLine(" AND LBM_LoginID = @strAppUser");
                        }
                        else
                        {
                            strInsert.AppendLine(" AND CD_N.BookName= @strBranchName");
                        }
                    }

                    strInsert.AppendLine(" AND CD_N.BookName = BM.BookName  ");

                    // The DealerMisc condition is added under the same test as its table so that
                    // FROM and WHERE stay in step. Changing one without the other would leave DM
                    // either unknown to the query or cross-joined.
                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strInsert.AppendLine(" AND CD_N.RelManager = DM.DealerName  ");
                    }

                    // In this layout the inner date range applies only when I_blnDateFlag is set.
                    // The insert part has no user filter of its own; any user restriction comes
                    // from the outer filter on the derived table.
                    if (I_blnDateFlag)
                    {
                        strInsert.AppendLine("AND CONVERT(Date,CD_N.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");
                        strInsert.AppendLine(" CONVERT(Date,  @ToDate        )");
                    }
                    strDelete = new StringBuilder();
                    // Delete part of the newer layout: rows with IUDType 'D' and the old-image
                    // flag 'O'. Real values fill the _O side, NULL or '' placeholders fill the _N
                    // side, and it carries the same extra columns as the insert part.
                    strDelete.AppendLine("SELECT DISTINCT CD_O.CustomerId AS CustomerID,CD_O.SequenceID,");
                    strDelete.AppendLine("(CONVERT(VARCHAR,CD_O.CustomerID) + '.' + CONVERT(VARCHAR,CD_O.SequenceID)) AS Old_RecSID,CD_O.AuditId AS AuditId_O,");
                    strDelete.AppendLine("CD_O.CustomerName AS CustomerName_O,(CD_O.Address + ' ' + CD_O.Building + ' ' + CD_O.Street) AS Address_O,CD_O.BranchNo AS BranchNo_O,");
                    strDelete.AppendLine("CD_O.ContactPerson As ContactPerson_O,CD_O.Phone1 As PhoneNumber_O,CD_O.Phone2 As PhoneNumber_O2,CD_O.EmailId As EmailId_O,");
                    strDelete.AppendLine("CD_O.City As City_O,CD_O.State As State_O,CD_O.Country as Country_O,");
                    strDelete.AppendLine("CD_O.CustomerType AS CustomerType_O,CD_O.RelManager  ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strDelete.AppendLine(" + ' (' + convert(varchar, DM.misc5 ) + ')' ");
                    }
                    strDelete.AppendLine(" AS RelManager_O ");


                    strDelete.AppendLine(",CD_O.BookName + ' (' + convert(varchar, BM.misc2 ) + ')' AS BookName_O,");
                    strDelete.AppendLine("CD_O.PrintName AS PrintName_O,CD_O.PrintName_Line2 AS PrintName_Line2_O,CD_O.CustomerStatus AS CustomerStatus_O,");
                    strDelete.AppendLine("CD_O.ExternalKey + ' ' + CD_O.ExternalId AS MAH_IdDocNo_O,CD_O.SMS1 + ' ' + CD_O.CreditRating1 As JAH1_IdDocNo_O,");
                    strDelete.AppendLine("CD_O.SMS2 + ' ' + CD_O.CreditRating2 As JAH2_IdDocNo_O,CD_O.JAH_ID_Type3 + ' ' + CD_O.JAH_ID_No3 As JAH3_IdDocNo_O,");
                    strDelete.AppendLine("CD_O.JAH_ID_Type4 + ' ' + CD_O.JAH_ID_No4 As JAH4_IdDocNo_O,");
                    strDelete.AppendLine("[DisabledFlag_O]=CASE CD_O.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strDelete.AppendLine("[CustomerActivationFlag_O] = CASE CD_O.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strDelete.AppendLine("CD_O.AuditActionBy  AS Audit_Action_By_O,");

                    strDelete.AppendLine(" CASE WHEN CD_O.AuditActionAt IS NULL or CD_O.AuditActionAt = '' THEN ''");
                    strDelete.AppendLine(" ELSE");
                    strDelete.AppendLine(" Replace(CONVERT(Varchar(11) ,CD_O.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),8),2) ");
                    strDelete.AppendLine(" END Audit_Action_At_O,");


                    strDelete.AppendLine("IUDType_O = CASE CD_O.IUDType WHEN 'I' THEN 'Add' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strDelete.AppendLine("[Old_New_Flag_O] = CASE CD_O.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");
                    strDelete.AppendLine("NULL AS New_RecSID,NULL AS AuditNo_N,");
                    strDelete.AppendLine("NULL AS CustomerNm_N,NULL AS Address_N,NULL AS BranchNo_N,");
                    strDelete.AppendLine("NULL As ContactPerson_N,NULL As PhoneNumber_N,NULL As PhoneNumber_N2,NULL As EmailId_N,");
                    strDelete.AppendLine("NULL As City_N,NULL As State_N,NULL as Country_N,");
                    strDelete.AppendLine("NULL AS CustomerType_N,NULL AS RelManager_N,NULL AS BookName_N,");
                    strDelete.AppendLine("NULL AS PrintName_N,NULL AS PrintName_Line2_N,NULL AS CustomerStatus_N,");
                    strDelete.AppendLine("NULL AS MAH_IdDocNo_N,NULL As JAH1_IdDocNo_N,NULL As JAH2_IdDocNo_N,NULL As JAH3_IdDocNo_N,NULL As JAH4_IdDocNo_N,");
                    strDelete.AppendLine("NULL As DisabledFlag_N ,NULL As CustomerActivationFlag_N,");
                    strDelete.AppendLine("NULL  AS Audit_Action_By_N,");
                    strDelete.AppendLine("'' As Audit_Action_At_N,");
                    strDelete.AppendLine("NULL AS IUDType_N,");
                    strDelete.AppendLine("NULL As Old_New_Flag_N,");
                    strDelete.AppendLine("CD_O.AccountNo AS AccountNo_O,");
                    strDelete.AppendLine("NULL AS AccountNo_N,");
                    strDelete.AppendLine(" CM.CDM_External_Id_1 as CIF1_O,");
                    strDelete.AppendLine(" CM.CDM_External_Id_2 as CIF2_O,");
                    strDelete.AppendLine(" CM.CDM_External_Id_3 as CIF3_O,");
                    strDelete.AppendLine(" CM.CDM_External_Id_4 as CIF4_O,");
                    strDelete.AppendLine(" CM.CDM_External_Id_5 as CIF5_O,");
                    strDelete.AppendLine(" CD_O.Verification_Status as Status_O,");
                    strDelete.AppendLine(" CD_O.CustomerCategory as Acc_Status_O,");
                    strDelete.AppendLine(" CD_O.Fax1 as Fax1_O, ");
                    strDelete.AppendLine(" CD_O.FaxNumber as FaxNumber_O");



                    strDelete.AppendLine(" ,CD_O.Contact2 as Contact2_O");
                    strDelete.AppendLine(" ,CD_O.Phone1 as Phone1_O");
                    strDelete.AppendLine(" ,CD_O.Phone2 as Phone2_O");
                    strDelete.AppendLine(" ,(SELECT Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data \tWHERE Data_Value = CD_O.ConfirmationType AND Data_Type = 'Confirmation_type' ) AS [ConfirmationType_O]  ");
                    strDelete.AppendLine(" ,CD_O.CustomerRegisterDate as CustomerRegisterDate_O");


                    strDelete.AppendLine(" ,NULL as CIF1_N");
                    strDelete.AppendLine(" ,NULL as CIF2_N");
                    strDelete.AppendLine(" ,NULL as CIF3_N");
                    strDelete.AppendLine(" ,NULL as CIF4_N");
                    strDelete.AppendLine(" ,NULL as CIF5_N ");
                    strDelete.AppendLine(" ,NULL as Status_N ");
                    strDelete.AppendLine(" ,NULL as Acc_Status_N ");
                    strDelete.AppendLine(" ,NULL as Fax1_N ");
                    strDelete.AppendLine(" ,NULL as FaxNumber_N ");

                    strDelete.AppendLine(" ,NULL as Contact2_N ");
                    strDelete.AppendLine(" ,NULL as Phone1_N ");
                    strDelete.AppendLine(" ,NULL as Phone2_N ");
                    strDelete.AppendLine(" ,NULL as ConfirmationType_N ");
                    strDelete.AppendLine(" ,NULL as CustomerRegisterDate_N");


                    strDelete.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_O " + DB_Com_Methods.WNLC());
                    strDelete.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_MISC CM  " + DB_Com_Methods.WNLC());
                    strDelete.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + ".. CUSTOMERDETAILS_LOG CD_N  " + DB_Com_Methods.WNLC());
                    strDelete.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC() + "  ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strDelete.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC());
                    }
                    if (!string.IsNullOrEmpty(strBranchName) && strBranchName == "All")
                    {
                        strDelete.AppendLine(" , " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD" + DB_Com_Methods.WNLC());
                    }

                    strDelete.AppendLine(" WHERE CD_O.CUSTOMERID = CM.CDM_CUSTOMER_ID ");
                    strDelete.AppendLine(" AND  CD_O.IUDType = 'D' AND CD_O.Old_New_Flag = 'O'");
                    strDelete.AppendLine(" AND CD_O.Customer_Entity_Id =  '" + I_lngEntity.ToString() + "'   ");
                    if (!string.IsNullOrEmpty(CustomerID))
                    {
                        strDelete.AppendLine(" AND CD_O.CUSTOMERID = @CustomerID");
                    }
                    if (!string.IsNullOrEmpty(strBranchName))
                    {
                        if (strBranchName == "All")
                        {
                            strDelete.AppendLine(" AND CD_O.BookName = BD.BookName ");
                            strDelete.AppendLine(" AND LBM.LBM_BookId  = BD.BookId  ");
                            strDelete.AppendLine(" AND LBM_LoginID = @strAppUser");
                        }
                        else
                        {
                            strDelete.AppendLine(" AND CD_O.BookName= @strBranchName");
                        }
                    }
                    // Same BookMisc and DealerMisc matching as the insert part, applied here to
                    // the deleted row's book and relationship manager.
                    strDelete.AppendLine(" AND CD_O.BookName = BM.BookName  ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strDelete.AppendLine(" AND CD_O.RelManager = DM.DealerName  ");
                    }



                    if (!(strLoginID.ToUpper() == "ALL"))
                    {
                        if (filter == "1")
                        {
                            strDelete.AppendLine(" AND CD_N.AuditActionBy =  @strLoginID   ");
                        }
                        else
                        {
                            strDelete.AppendLine(" AND CD_N.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLoginID  )");
                        }
                    }
                    // The date range is tested on the deleted row's own stamp and is dropped
                    // entirely when I_blnDateFlag is false.
                    if (I_blnDateFlag)
                    {
                        strDelete.AppendLine("AND CONVERT(Date,CD_O.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");
                        strDelete.AppendLine(" CONVERT(Date,  @ToDate        )");
                    }



                    strUpdate = new StringBuilder();
                    // Update part of the newer layout: CD_O and CD_N are two aliases of
                    // CUSTOMERDETAILS_LOG paired on CustomerId and SequenceID. The old and new
                    // rows can carry different books and managers, so each side gets its own
                    // BookMisc (BM_O and BM) and its own DealerMisc (DM_O and DM).
                    strUpdate.AppendLine("select DISTINCT CD_O.CustomerId as CustomerID ,CD_O.SequenceID,(CONVERT(varchar, CD_O.CustomerID) + '.' + CONVERT(varchar, CD_O.SequenceID)) as Old_RecSID ,CD_O.AuditId as AuditId_O");
                    strUpdate.AppendLine(",CD_O.CustomerName as CustomerName_O,(CD_O.Address + ' ' + CD_O.Building + ' ' + CD_O.Street) as Address_O,CD_O.BranchNo as BranchNo_O");
                    strUpdate.AppendLine(",CD_O.ContactPerson as ContactPerson_O,CD_O.Phone1 as PhoneNumber_O,CD_O.Phone2 as PhoneNumber_O2,CD_O.EmailId as EmailId_O");
                    // In this part the country is looked up by name in country_master for both the
                    // old and the new side.
                    strUpdate.AppendLine(",CD_O.City as City_O,CD_O.state as State_O,(select CMas.Country_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..country_master CMas where CMas.Country_Code=CD_O.Country) AS [Country_O] ");
                    strUpdate.AppendLine(", CD_O.CustomerType AS CustomerType_O,CD_O.RelManager  ");


                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strUpdate.AppendLine("+ ' (' + convert(varchar, DM_O.misc5 ) + ')' ");
                    }
                    strUpdate.AppendLine(" as RelManager_O ");


                    strUpdate.AppendLine(" ,CD_O.BookName + ' (' + convert(varchar, BM_O.misc2) + ')' as BookName_O ");
                    strUpdate.AppendLine(" ,CD_O.PrintName as PrintName_O ,CD_O.PrintName_Line2 as PrintName_Line2_O,CD_O.CustomerStatus as CustomerStatus_O ");
                    strUpdate.AppendLine(" ,CD_O.ExternalKey + ' ' + CD_O.ExternalId as MAH_IdDocNo_O , CD_O.SMS1 + ' ' + CD_O.CreditRating1 as JAH1_IdDocNo_O ");
                    strUpdate.AppendLine(" ,CD_O.SMS2 + ' ' + CD_O.CreditRating2 As JAH2_IdDocNo_O,CD_O.JAH_ID_Type3 + ' ' + CD_O.JAH_ID_No3 As JAH3_IdDocNo_O ");
                    strUpdate.AppendLine(" ,CD_O.JAH_ID_Type4 + ' ' + CD_O.JAH_ID_No4 As JAH4_IdDocNo_O ");
                    strUpdate.AppendLine(" , [DisabledFlag_O] = CASE CD_O.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END ");
                    strUpdate.AppendLine(" , [CustomerActivationFlag_O] = CASE CD_O.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END ");
                    strUpdate.AppendLine(" , CD_O.AuditActionBy  AS Audit_Action_By_O,");

                    strUpdate.AppendLine(" CASE WHEN CD_O.AuditActionAt IS NULL or CD_O.AuditActionAt = '' THEN ''");
                    strUpdate.AppendLine(" ELSE");
                    strUpdate.AppendLine(" Replace(CONVERT(Varchar(11) ,CD_O.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_O.AuditActionAt,109),8),2) ");
                    strUpdate.AppendLine(" END Audit_Action_At_O , ");

                    strUpdate.AppendLine("IUDType_O = CASE CD_O.IUDType WHEN 'I' THEN 'Add' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strUpdate.AppendLine("[Old_New_Flag_O] = CASE CD_O.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");
                    strUpdate.AppendLine(" CD_O.AccountNo as AccountNo_O,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_1 as CIF1_O,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_2 as CIF2_O,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_3 as CIF3_O,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_4 as CIF4_O,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_5 as CIF5_O,");
                    strUpdate.AppendLine(" CD_O.Verification_Status as Status_O,");
                    strUpdate.AppendLine(" null as Acc_Status_O, ");
                    strUpdate.AppendLine(" CD_O.Fax1 as Fax1_O ,");
                    strUpdate.AppendLine(" CD_O.faxNumber as FaxNumber_O");

                    strUpdate.AppendLine(" ,CD_O.Contact2 AS Contact2_O");
                    strUpdate.AppendLine(" ,CD_O.Phone1 AS Phone1_O");
                    strUpdate.AppendLine(" ,CD_O.Phone2 AS Phone2_O");
                    strUpdate.AppendLine(" \t,( \tSELECT Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Value = CD_O.ConfirmationType AND Data_Type = 'Confirmation_type' ) AS [ConfirmationType_O]  ");
                    strUpdate.AppendLine(" ,CD_O.CustomerRegisterDate AS CustomerRegisterDate_O");

                    // New_RecSID combines the old side's customer id with the new side's sequence,
                    // which the pairing makes equal, so it reads like Old_RecSID, for example
                    // '1001.3'.
                    strUpdate.AppendLine(",(CONVERT(VARCHAR,CD_O.CustomerID) + '.' + CONVERT(VARCHAR,CD_N.SequenceID)) AS New_RecSID,CD_N.AuditId AS AuditNo_N,");
                    strUpdate.AppendLine("CD_N.CustomerName AS CustomerNm_N,(CD_N.Address + ' ' + CD_N.Building + ' ' + CD_N.Street)  AS Address_N,CD_N.BranchNo AS BranchNo_N,");
                    strUpdate.AppendLine("CD_N.ContactPerson As ContactPerson_N,CD_N.Phone1 As PhoneNumber_N,CD_N.Phone2 As PhoneNumber_N2,CD_N.EmailId As EmailId_N,");
                    strUpdate.AppendLine("CD_N.City As City_N,CD_N.State As State_N,(select CMas.Country_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..country_master CMas where CMas.Country_Code=CD_N.Country) AS [Country_N],");
                    strUpdate.AppendLine("CD_N.CustomerType AS CustomerType_N,CD_N.RelManager ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strUpdate.AppendLine(" + ' (' + convert(varchar, DM.misc5 ) + ')' ");
                    }
                    strUpdate.AppendLine(" AS RelManager_N,CD_N.BookName + ' (' + convert(varchar, BM.misc2 ) + ')' AS BookName_N,");

                    strUpdate.AppendLine("CD_N.PrintName AS PrintName_N,CD_N.PrintName_Line2 AS PrintName_Line2_N,CD_N.CustomerStatus AS CustomerStatus_N,");
                    strUpdate.AppendLine("CD_N.ExternalKey + ' ' + CD_N.ExternalId AS MAH_IdDocNo_N,CD_N.SMS1 + ' ' + CD_N.CreditRating1 As JAH1_IdDocNo_N,");
                    strUpdate.AppendLine("CD_N.SMS2 + ' ' + CD_N.CreditRating2 As JAH2_IdDocNo_N,CD_N.JAH_ID_Type3 + ' ' + CD_N.JAH_ID_No3 As JAH3_IdDocNo_N,");
                    strUpdate.AppendLine("CD_N.JAH_ID_Type4 + ' ' + CD_N.JAH_ID_No4 As JAH4_IdDocNo_N,");
                    strUpdate.AppendLine("[DisabledFlag_N]=CASE CD_N.DisabledFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");
                    strUpdate.AppendLine("[CustomerActivationFlag_N] = CASE CD_N.CustomerActivationFlag WHEN 1 THEN 'NO' WHEN 0 THEN 'YES' END,");


                    strUpdate.AppendLine("CD_N.AuditActionBy  AS Audit_Action_By_N ");
                    strUpdate.AppendLine("  ,case when CD_N.AuditActionAt is null or CD_N.AuditActionAt = '' then ''");
                    strUpdate.AppendLine(" ELSE");
                    strUpdate.AppendLine(" Replace(CONVERT(Varchar(11) ,CD_N.AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),11),8) +' '+ Right(Right(CONVERT(nVarchar ,CD_N.AuditActionAt,109),8),2) ");
                    strUpdate.AppendLine(" END Audit_Action_At_N ,");

                    strUpdate.AppendLine("IUDType_N = CASE CD_N.IUDType WHEN 'I' THEN 'Add' WHEN 'U' THEN 'Update' WHEN 'D' THEN 'Delete' END,");
                    strUpdate.AppendLine("[Old_New_Flag_N] = CASE CD_N.Old_New_Flag WHEN 'O' THEN 'Old' WHEN 'N' THEN 'New' END,");
                    strUpdate.AppendLine(" CD_N.AccountNo as AccountNo_N , ");
                    strUpdate.AppendLine(" CM.CDM_External_Id_1 as CIF1_N,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_2 as CIF2_N,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_3 as CIF3_N,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_4 as CIF4_N,");
                    strUpdate.AppendLine(" CM.CDM_External_Id_5 as CIF5_N ,");
                    strUpdate.AppendLine(" CD_N.Verification_Status as Status_N,");
                    strUpdate.AppendLine(" CD_N.CustomerCategory as Acc_Status_N , ");
                    strUpdate.AppendLine(" CD_N.Fax1 as Fax1_N ");
                    strUpdate.AppendLine(", CD_N.FaxNumber as FaxNumber_N ");

                    strUpdate.AppendLine(" ,CD_N.Contact2 as Contact2_N ");
                    strUpdate.AppendLine(", CD_N.Phone1 as Phone1_N ");
                    strUpdate.AppendLine(" ,CD_N.Phone2 as Phone2_N ");
                    strUpdate.AppendLine(",(SELECT Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WHERE Data_Value = CD_N.ConfirmationType AND Data_Type = 'Confirmation_type' ) AS [ConfirmationType_N]  ");
                    strUpdate.AppendLine(",CD_N.CustomerRegisterDate as CustomerRegisterDate_N ");

                    strUpdate.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + " .. CUSTOMERDETAILS_LOG CD_O " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + " .. CUSTOMERDETAILS_LOG CD_N " + DB_Com_Methods.WNLC());
                    strUpdate.AppendLine("  , " + PELRORIO_DBN.Instance().CustomerDbName + " .. CUSTOMERDETAILS_MISC CM ");




                    strUpdate.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC());

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strUpdate.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC());
                    }

                    strUpdate.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM_O " + DB_Com_Methods.WNLC());

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strUpdate.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM_O " + DB_Com_Methods.WNLC());
                    }

                    if (!string.IsNullOrEmpty(strBranchName) && strBranchName == "All")
                    {
                        strUpdate.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD" + DB_Com_Methods.WNLC());
                    }

                    // The misc row is matched through the old side's customer id. Because the
                    // pairing makes both sides share CustomerId, this also fixes the misc row for
                    // the new side.
                    strUpdate.AppendLine(" WHERE CD_O.CUSTOMERID = CM.CDM_CUSTOMER_ID ");
                    strUpdate.AppendLine(" AND CD_N.CustomerId = CD_N.CustomerId  AND CD_O.CustomerId = CD_N.CustomerId And CD_O.SequenceID = CD_N.SequenceID");
                    strUpdate.AppendLine(" AND CD_O.Customer_Entity_Id =  '" + I_lngEntity.ToString() + "'   ");
                    if (!string.IsNullOrEmpty(CustomerID))
                    {
                        strUpdate.AppendLine(" AND CD_O.CUSTOMERID = @CustomerID");
                    }
                    if (!string.IsNullOrEmpty(strBranchName))
                    {
                        // For branch filters a pair is kept when either side's book matches. A
                        // change that moves a customer into or out of the branch therefore still
                        // appears.
                        if (strBranchName == "All")
                        {
                            strUpdate.AppendLine(" AND (CD_O.BookName = BD.BookName OR CD_N.BookName = BD.BookName)");
                            strUpdate.AppendLine(" AND LBM.LBM_BookId  = BD.BookId  ");
                            strUpdate.AppendLine(" AND LBM_LoginID = @strAppUser");
                        }
                        else
                        {
                            strUpdate.AppendLine(" AND ( CD_O.BookName= @strBranchName OR CD_N.BookName= @strBranchName)");
                        }
                    }
                    // Each side is matched to its own BookMisc row, so a pair drops out if either
                    // book lacks one. The same applies to DealerMisc when the staff-id option is
                    // on.
                    strUpdate.AppendLine(" AND CD_O.BookName = BM_O.BookName  ");
                    strUpdate.AppendLine(" AND CD_N.BookName = BM.BookName  ");

                    if (ShowStaffIdInDealerName == "Y")
                    {
                        strUpdate.AppendLine(" AND CD_O.RelManager = DM_O.DealerName  ");
                        strUpdate.AppendLine(" AND CD_N.RelManager = DM.DealerName  ");
                    }

                    // Unlike the older layout, a blank strLoginID also skips the user filter here.
                    // Only the new side's AuditActionBy is tested.
                    if (!(strLoginID.ToUpper() == "ALL") && !(strLoginID.Trim() == ""))
                    {
                        if (filter == "1")
                        {
                            strUpdate.AppendLine(" AND CD_N.AuditActionBy =  @strLoginID   ");
                        }
                        else
                        {
                            strUpdate.AppendLine(" AND CD_N.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= @strLoginID )");
                        }
                    }
                    // As in the older layout, only the old side must carry IUDType 'U'.
                    strUpdate.AppendLine(" AND CD_O.IUDType = 'U' ");
                    if (blnOldNew_Status)
                    {
                        strUpdate.AppendLine(" AND CD_N.Old_New_Flag = 'N' AND CD_O.Old_New_Flag = 'O'");
                    }
                    // The range reads the old side's stamp and is left out when I_blnDateFlag is
                    // false.
                    if (I_blnDateFlag)
                    {
                        strUpdate.AppendLine("AND");
                        strUpdate.AppendLine(" CONVERT(Date,CD_O.AuditActionAt) BETWEEN CONVERT(Date, @FromDate    ) AND");


                        strUpdate.AppendLine(" CONVERT(Date,  @ToDate        )");
                    }

                    // The outer tail depends on strBranchName. With any branch value, the derived
                    // table gets the day-range WHERE regardless of I_blnDateFlag. With no branch,
                    // the tail is only ') CLOG'.
                    if (!string.IsNullOrEmpty(strBranchName))
                    {
                        if (strBranchName == "All")
                        {
                            // This filter runs on the outer derived table. The first 11 characters
                            // of Audit_Action_At_N, "dd-mon-yyyy", are turned back into a date and
                            // compared with the parameters read in style 106. Delete rows carry ''
                            // in Audit_Action_At_N, so their Audit_Action_At_O is read instead.
                            strUpdate_Old.AppendLine(" ) CLOG WHERE CONVERT(SMALLDATETIME,LEFT(ISNULL(NULLIF(Audit_Action_At_N,''),Audit_Action_At_O),11)) BETWEEN CONVERT(smalldatetime, @FromDate ,106) AND CONVERT(smalldatetime, @ToDate ,106) ");
                        }
                        else
                        {
                            // A named branch gets exactly the same outer date filter as "All".
                            strUpdate_Old.AppendLine(" ) CLOG WHERE CONVERT(SMALLDATETIME,LEFT(ISNULL(NULLIF(Audit_Action_At_N,''),Audit_Action_At_O),11)) BETWEEN CONVERT(smalldatetime, @FromDate ,106) AND CONVERT(smalldatetime, @ToDate ,106) ");
                        }
                    }
                    else
                    {
                        // With no branch there is no outer date condition, so the date range comes
                        // only from the inner parts and I_blnDateFlag.
                        strUpdate_Old.AppendLine(" ) CLOG");
                    }

                    // Outer user filter on the derived table: a row is kept when the login matches
                    // either side's Audit_Action_By, whatever the filter value. With no branch,
                    // this opens the WHERE. With branch "B1" the text reads ') CLOG WHERE <date
                    // range>', then ' AND ( clog.audit_action_by_N= @strLoginID', then ' OR
                    // clog.audit_action_by_O= @strLoginID )'.
                    if (!(strLoginID.ToUpper() == "ALL") && !(strLoginID.Trim() == ""))
                    {
                        strUpdate_Old.AppendLine((string.IsNullOrEmpty(strBranchName) ? " where" : " AND (") + " clog.audit_action_by_N=  @strLoginID   ");
                        strUpdate_Old.AppendLine(" OR clog.audit_action_by_O=  @strLoginID   " + (string.IsNullOrEmpty(strBranchName) ? "" : ")"));
                    }
                    // Rows are sorted by AccountNo_N first, then by customer, sequence and old
                    // audit id. The ORDER BY follows the outer WHERE when one was added.
                    strUpdate_Old.AppendLine("Order By AccountNo_N,CustomerId ,SequenceID,AuditId_O");

                    // The selection below mirrors the older layout. Insert and delete without
                    // update, or any part paired with update, are joined by UNION, and a single
                    // flag selects one part. The all-three case is handled after both layouts.
                    strSQL.AppendLine("SELECT * FROM (");
                    if (I_blnInsertFlag && I_blnDeleteFlag && !blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strInsert + " UNION " + strDelete + strUpdate_Old);
                    }
                    else if (I_blnInsertFlag && blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strInsert + " UNION " + strUpdate + strUpdate_Old);
                    }
                    else if (I_blnDeleteFlag && blnOldNew_Status)
                    {
                        strSQL.AppendLine(" " + strDelete + " UNION " + strUpdate + strUpdate_Old);
                    }
                    else if (I_blnInsertFlag)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strInsert + strUpdate_Old);
                    }
                    else if (I_blnDeleteFlag)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strDelete + strUpdate_Old);
                    }
                    else if (blnOldNew_Status)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT * FROM (");
                        strSQL.AppendLine(" " + strUpdate + strUpdate_Old);

                    }

                }

                // Shared by both layouts: when insert, delete and update are all requested, the
                // UNION of all three parts replaces whatever the branches chose.
                if (blnOldNew_Status && I_blnDeleteFlag && I_blnInsertFlag)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT * FROM (");
                    strSQL.AppendLine(" " + strInsert + " UNION " + strDelete + " UNION " + strUpdate + " " + strUpdate_Old);
                }
                // The final text and the seven-slot parameter array go to GetDataTable on the
                // customer accessor, and the result is cast to DataTable.
                return (DataTable)Con.GetDataTable(strSQL.ToString(), I_ParameterTable);
            }
            catch (Exception ex)
            {
                // Any failure, from configuration reads to query execution, is rethrown as a plain
                // Exception. Its message is the method name followed directly by the original
                // message with no separator, and the original exception object is not passed on.
                throw new Exception("Exception During DB_CustomerDetails_THKCUS_Rpt" + ex.Message);
            }
            finally
            {
                // Clears the fields and builders whether the query succeeds or throws. The
                // returned DataTable has already been produced when this runs.
                Con = null;
                strSQL = null;
                strInsert = null;
                strUpdate = null;
                strDelete = null;
                strUpdate_Old = null;
            }
        }
    }
}
