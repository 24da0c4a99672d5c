/*
 * Reads, checks and writes customer group rows in the Customer_Segment table, and records each
 * write in Customer_Segment_Log. The two insert/update/delete methods first build their SQL text
 * and open a transaction. They then call DB_Customer_Segment_AuditTrail on the same accessor, so
 * its log rows join that transaction, run the main statement and, on request, remove the group's
 * RM and customer mappings through DB_CustomerRMSetup and DB_Customer_Group_Mapping, so everything
 * commits or rolls back as one unit. Because the audit call runs before the main statement, its
 * update and delete branches copy the row as it stood before the change. Column lists grow with
 * the Customer_Segment_Fields flags, entity configuration switches and ColumnExists probes of the
 * live schema. The oConn and strSQL fields are shared by every method and overwritten on each
 * call, so overlapping calls on one instance would replace each other's accessor and builder.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContracts.PelroRio_Customer_Group;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Text;
using PelroRio.DataContracts.Customer_Group_Mapping;
using System.Collections;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DB_Provider.Customer_Group_Mapping;
using PelroRio.DB_Provider.Customer_RM_Setup;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Customer_Group
{
    #region  CLASS DECLARATION
    /// <summary>
    /// Function for DB_PelroRio_Customer_Group
    /// </summary>
    class DB_PelroRio_Customer_Group
    {
        #region GLOBAL DECLARATION

        /// <summary>
        /// Database accessor shared by all methods. Most methods assign a fresh accessor at the
        /// start and set this back to null in finally, and DB_Customer_Segment_AuditTrail
        /// overwrites it with the accessor it is handed. The two mapping-check methods leave it set
        /// after they return.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Shared SQL builder. Several methods declare a local of the same name that hides this
        /// field, so their finally blocks clear the local and leave the field as it was.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Created anew for each RM mapping row during mapping removal, and used only to write that
        /// row's delete audit entry on the caller's accessor.
        /// </summary>
        DB_CustomerRMSetup oCustomerRMMap;
        /// <summary>
        /// Created anew for each CustomerGroup row during mapping removal, and used only to write
        /// that row's delete audit entry on the caller's accessor.
        /// </summary>
        DB_Customer_Group_Mapping oudtCustomerGroup;
        /// <summary>
        /// Holds three Y/N switches read from entity configuration at the start of each
        /// insert/update/delete call, then handed to DB_CustomerGroup_AuditTrail while the customer
        /// group mappings are removed.
        /// </summary>
        ConfigVariable_Data oConfig;
        #endregion

        #region DB_Get_Group_Info
        /// <summary>
        /// Get Group Information
        /// </summary>
        internal DataTable DB_Get_Group_Info(Customer_Segment_Fields I_Customer_Segment_Fields, string sGroup, long I_EntityId = 0)
        {
            // The builder is assigned to the shared field, not a local, so a concurrent call on
            // the same instance would replace it.
            strSQL = new StringBuilder();
            // Both parameters are bound on every call, even when the WHERE clause built below uses
            // neither of them, for example when the entity id is 0 and sGroup is "ALL".
            IDbDataParameter[] oparam = new IDbDataParameter[2];
            try
            {
                // Segment rows live in the customer database. The table name below is still
                // qualified with PELRORIO_DBN's customer database name rather than relying on the
                // accessor's default.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                // The name is wrapped in wildcards for a substring LIKE match. For example, sGroup
                // "Gold" becomes "%Gold%" and matches both "Gold" and "Old Gold Plus". It is only
                // used when sGroup is not the literal "ALL".
                oparam[0] = oConn.GetINParameter("@sGroup", "%" + sGroup + "%", DbType.String);
                oparam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                // Misc1 and Misc2 are exposed to callers as Parent_Group and Cust_Class, matching
                // the columns the write methods fill from those two parameter fields.
                strSQL.AppendLine("SELECT Group_Id [Group_ID],Group_Name [Group_Name], Group_Code [Group_Code],Misc1 [Parent_Group],Misc2 [Cust_Class],");
                // Misc3 is shown as a Y/N flag. A NULL Misc3 makes the comparison unknown and
                // falls to ELSE, so it reads 'Y' here, whereas DB_Get_All_Groups_Info coalesces
                // NULL to '0' and reports 'N'.
                strSQL.AppendLine("CASE WHEN (Misc3 = 0) THEN 'N' ELSE 'Y' END [Shared_Misc],");
                // The date is rebuilt as text: the day, month and year from style 13 with spaces
                // turned into hyphens, then the hh:mi:ss part cut from style 109, then the AM/PM
                // suffix. That text is converted back with style 109. The rebuilt text has no
                // milliseconds, so a time of 10:15:30.457 comes back as 10:15:30.
                strSQL.AppendLine("CONVERT(DATETIME,REPLACE(CONVERT(VARCHAR(11), Valid_From, 13), ' ', '-') + ' '+ Right(Left(convert(varchar(30), Valid_From, 109),20), 8) + '' + Right(convert(varchar(30), Valid_From, 109), 2),109) AS [Valid_From],");
                // Same rebuild for Valid_Till. The alias here is "Valid Till" with a space, while
                // DB_Get_All_Groups_Info returns "Valid_Till", so code reading the column by name
                // must use the form that matches the method it called.
                strSQL.AppendLine(" CONVERT(DATETIME,REPLACE(CONVERT(VARCHAR(11), Valid_Till, 13), ' ', '-') + ' '+ Right(Left(convert(varchar(30), Valid_Till, 109),20), 8) + '' + Right(convert(varchar(30), Valid_Till, 109), 2),109) AS [Valid Till],");
                strSQL.AppendLine(" Group_Password [Password],Group_Location [Location],Group_Phone_No [Phone_No],");
                strSQL.AppendLine(" Group_Fax_No [Fax_No],Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,CS_Entity_Id");
                // The collateral column appears only when this entity's configuration turns it on.
                // It keeps the name Collateral_CalculationYN here but is aliased [Collateral] in
                // DB_Get_All_Groups_Info.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                {
                    strSQL.AppendLine(",Collateral_CalculationYN [Collateral_CalculationYN]");
                }
                // Each true flag in I_Customer_Segment_Fields adds one audit column, so the shape
                // of the returned table depends on what the caller asked for.
                if (I_Customer_Segment_Fields.Created_At)
                {
                    strSQL.AppendLine(", Created_At [Created_At]");

                }
                if (I_Customer_Segment_Fields.Created_By)
                {
                    strSQL.AppendLine(",  Created_By [Created_By]");
                }
                if (I_Customer_Segment_Fields.Edited_At)
                {
                    strSQL.AppendLine(",Edited_at [Edited_At]");
                }
                if (I_Customer_Segment_Fields.Edited_By)
                {
                    strSQL.AppendLine(",  edited_by [Edited_By]");
                }
                if (I_Customer_Segment_Fields.Verified_At)
                {
                    strSQL.AppendLine(",Verified_at [Verified_At]");
                }
                if (I_Customer_Segment_Fields.Verified_By)
                {
                    strSQL.AppendLine(",verified_by [Verified_By]");
                }
                if (I_Customer_Segment_Fields.Deleted_At)
                {
                    strSQL.AppendLine(",deleted_at [Deleted_At]");
                }
                if (I_Customer_Segment_Fields.Deleted_By)
                {
                    strSQL.AppendLine(",deleted_by [Deleted_By]");
                }

                // The schema is probed at run time, so the same query works against customer
                // databases that have or lack the Segment_Priority and Customer_Segment_Group
                // columns.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                {
                    strSQL.AppendLine(",Segment_Priority");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                {
                    strSQL.AppendLine(",Customer_Segment_Group");
                }
                // The table is reached by a database-qualified name with NOLOCK, so the read does
                // not wait on writers and can see rows from transactions that are still open.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK)");

                // Filter cases: entity set and a group name filters by both; entity set and "ALL"
                // filters by entity only; entity 0 and a group name filters by name only; entity 0
                // and "ALL" adds no WHERE. "ALL" is compared case-sensitively, so "all" is treated
                // as a name pattern.
                if (I_EntityId != 0)
                {
                    strSQL.AppendLine(" WHERE CS_Entity_Id= @I_EntityId");
                    if (sGroup != "ALL")
                    {
                        strSQL.AppendLine(" AND Group_Name LIKE @sGroup ");
                    }
                }
                else if (sGroup != "ALL")
                {
                    strSQL.AppendLine(" WHERE Group_Name LIKE @sGroup ");
                }

                // Rows come back sorted by group name in every filter case.
                strSQL.AppendLine(" Order By Group_Name");

                return oConn.GetDataTable(strSQL.ToString(), oparam);
            }
            catch (Exception Exp)
            {
                // Only the innermost exception's message travels to the WCF client as a
                // FaultException. Its type and stack trace are not carried over.
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                // Clearing both fields means the next method called on this instance starts from a
                // null accessor, which DB_Get_All_Groups_Info tests for.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns every segment row, or those of one entity, with optional audit columns. In
        /// CHECKER mode it keeps only unverified rows; in MAKER mode it keeps only verified ones.
        /// </summary>
        internal DataTable DB_Get_All_Groups_Info(Customer_Segment_Fields I_Customer_Segment_Fields, string strMode, long I_EntityId = 0)
        {
            // A local builder that hides the shared strSQL field. The finally block below clears
            // this local, not the field.
            StringBuilder strSQL = new StringBuilder();
            IDbDataParameter[] oparam = new IDbDataParameter[1];
            try
            {
                // An accessor is created only when the shared field is null. If an earlier call on
                // this instance left it set, as the mapping-check methods do, that accessor is
                // reused whatever database it was opened for.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT Group_Id [Group_ID],Group_Name [Group_Name], Group_Code [Group_Code],Misc1 [Parent_Group],Misc2 [Cust_Class],");
                // COALESCE turns a NULL Misc3 into '0' before the comparison, so NULL reads as 'N'
                // here. For example, NULL gives 'N', 0 gives 'N' and 1 gives 'Y'.
                strSQL.AppendLine(" CASE WHEN (COALESCE(Misc3,'0') = 0) THEN 'N' ELSE 'Y' END [Shared_Misc],");
                strSQL.AppendLine(" CONVERT(DATETIME,REPLACE(CONVERT(VARCHAR(11), Valid_From, 13), ' ', '-') + ' '+ Right(Left(convert(varchar(30), Valid_From, 109),20), 8) + '' + Right(convert(varchar(30), Valid_From, 109), 2),109) AS [Valid_From],");
                strSQL.AppendLine(" CONVERT(DATETIME,REPLACE(CONVERT(VARCHAR(11), Valid_Till, 13), ' ', '-') + ' '+ Right(Left(convert(varchar(30), Valid_Till, 109),20), 8) + '' + Right(convert(varchar(30), Valid_Till, 109), 2),109) AS [Valid_Till],");
                strSQL.AppendLine(" Group_Password [Password],Group_Location [Location],Group_Phone_No [Phone_No],");
                strSQL.AppendLine(" Group_Fax_No [Fax_No],Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,CS_Entity_Id");

                // The optional columns are probed in a different order from DB_Get_Group_Info
                // (schema columns before the collateral and audit columns), so column positions
                // differ between the two methods.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                {
                    strSQL.AppendLine(",Segment_Priority");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                {
                    strSQL.AppendLine(",Customer_Segment_Group");
                }
                // The collateral flag is returned under the alias Collateral, unlike the
                // Collateral_CalculationYN name used in DB_Get_Group_Info.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                {
                    strSQL.AppendLine(",Collateral_CalculationYN [Collateral]");
                }

                // One column is added per audit flag the caller set. The stored column names are
                // case-insensitive in the query, and the aliases fix the names callers see.
                if (I_Customer_Segment_Fields.Created_At)
                {
                    strSQL.AppendLine(", Created_At [Created_At]");

                }
                if (I_Customer_Segment_Fields.Created_By)
                {
                    strSQL.AppendLine(",  Created_By [Created_By]");
                }
                if (I_Customer_Segment_Fields.Edited_At)
                {
                    strSQL.AppendLine(",  Edited_at [Edited_At]");
                }
                if (I_Customer_Segment_Fields.Edited_By)
                {
                    strSQL.AppendLine(",  edited_by [Edited_By]");
                }
                if (I_Customer_Segment_Fields.Verified_At)
                {
                    strSQL.AppendLine(",  Verified_at [Verified_At]");
                }
                if (I_Customer_Segment_Fields.Verified_By)
                {
                    strSQL.AppendLine(",  verified_by [Verified_By]");
                }
                if (I_Customer_Segment_Fields.Deleted_At)
                {
                    strSQL.AppendLine(",  deleted_at [Deleted_At]");
                }
                if (I_Customer_Segment_Fields.Deleted_By)
                {
                    strSQL.AppendLine(",  deleted_by [Deleted_By]");
                }
                // Same database-qualified NOLOCK read of Customer_Segment as in DB_Get_Group_Info.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK)");
                // When the entity id is 0, "WHERE 1=1" is emitted instead, so the mode clauses
                // that follow can always begin with AND.
                if (I_EntityId != 0)
                {
                    strSQL.AppendLine(" WHERE CS_Entity_Id=@I_EntityId");
                }
                else
                {
                    strSQL.AppendLine(" WHERE 1=1");
                }
                // The mode is trimmed and upper-cased, so " checker" matches. CHECKER keeps rows
                // with both verification columns NULL; MAKER keeps rows with both set. Any other
                // text adds no filter. A null strMode throws here and is returned as a
                // FaultException.
                if (strMode.Trim().ToUpper() == "CHECKER")
                {
                    strSQL.AppendLine(" AND Verified_at IS NULL ");
                    strSQL.AppendLine(" AND Verified_By is NULL ");
                }
                else if (strMode.Trim().ToUpper() == "MAKER")
                {
                    strSQL.AppendLine(" AND Verified_at IS NOT NULL ");
                    strSQL.AppendLine(" AND Verified_By is NOT NULL ");
                }

                strSQL.AppendLine(" Order By Group_Name");
                // The entity parameter is bound even when the WHERE clause does not reference it
                // (entity id 0).
                oparam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), oparam);
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                // Only the local builder and the shared accessor are cleared. The shared strSQL
                // field keeps whatever an earlier method left in it.
                oConn = null;
            }
        }


        /// <summary>
        /// Returns just group names and Misc4, filtered by entity when the id is non-zero and
        /// sorted by name, for callers that need a light list.
        /// </summary>
        internal DataTable DB_Get_CustomerGroupName(long I_EntityId = 0)
        {
            StringBuilder strSQL = new StringBuilder();
            IDbDataParameter[] oparam = new IDbDataParameter[1];
            try
            {
                // Same reuse rule as DB_Get_All_Groups_Info: a non-null accessor left by an
                // earlier call is used as is.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT Group_Name [Group_Name],Misc4 ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK)");
                // With entity id 0 every group in the table is returned.
                if (I_EntityId != 0)
                {
                    strSQL.AppendLine(" WHERE CS_Entity_Id=@I_EntityId");
                }
                strSQL.AppendLine(" Order By Group_Name");
                // Bound on every call, although only the entity-filtered text refers to it.
                oparam[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), oparam);
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        #endregion

        #region DB_Insert_Update_Delete_Customer_Segment

        /// <summary>
        /// Inserts, updates or deletes one segment row identified by Group_Id, writes its audit
        /// trail first and, when bRemMap is true, also removes the group's RM and customer
        /// mappings. All of it runs in one transaction that commits only if every step reports
        /// success. Returns false after a rollback; exceptions roll back and surface as
        /// FaultException.
        /// </summary>
        internal bool DB_Insert_Update_Delete_Customer_Segment(Customer_Segment_Fields I_Customer_Segment_Fields, PelroRio_Enum.InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId = 0, bool bRemMap = false)
        {
            // Slots 0 to 30 hold the values shared by all three statements, and slot 31 holds
            // Group_Id for update and delete. An insert leaves slot 31 null.
            IDbDataParameter[] oparam = new IDbDataParameter[32];
            // Set to "I", "U" or "D" by the chosen branch and passed to
            // DB_Customer_Segment_AuditTrail. If I_Option matches no branch it stays empty, and
            // the audit call then adds no sequence lookup.
            string sAuditIudType = "";
            RM_Map[] oudtRM_Map = null;
            CustomerGroupData[] oudtCustGroup = null;
            DataTable oDT_RMMap = null;
            int i = 0;
            // Tracks whether the mapping-removal steps succeeded. It starts false, so the removal
            // result only counts once a step sets it.
            bool blnRemMap = false;

            try
            {
                // The three switches are turned into "Y"/"N" text for this entity on every call,
                // because DB_CustomerGroup_AuditTrail takes them in a ConfigVariable_Data object
                // rather than reading configuration itself.
                oConfig = new ConfigVariable_Data();
                //To Fetch from Configuration
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", I_EntityId))
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "Y";
                }
                else
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "N";
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerGroupMakerChecker", I_EntityId))
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "Y";
                }
                else
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "N";
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CollateralCaptureDeleteAction", I_EntityId))
                {
                    oConfig.sCollateralCaptureDeleteAction = "Y";
                }
                else
                {
                    oConfig.sCollateralCaptureDeleteAction = "N";
                }
                // The shared builder receives the main statement. It is replaced later by the
                // mapping-removal queries, so the main statement has run by then.
                strSQL = new StringBuilder();
                // This accessor carries the transaction used by the audit trail, the main
                // statement and every mapping step below.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                
                // Every parameter is bound up front, whichever statement is built, and each
                // statement refers to only some of them. Most values are passed as strings.
                oparam[0] = oConn.GetINParameter("@Group_Name", I_UdtCustSeg.Group_Name, DbType.String);
                oparam[1] = oConn.GetINParameter("@Group_Code", I_UdtCustSeg.Group_Code, DbType.String);
                // Dates go through Core_Date.PelroRioDateTime before binding, so the text reaching
                // SQL follows the application's date format rather than the caller's culture.
                oparam[2] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_UdtCustSeg.Valid_From.ToString()), DbType.String);
                oparam[3] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_UdtCustSeg.Valid_Till.ToString()), DbType.String);
                oparam[4] = oConn.GetINParameter("@Password", I_UdtCustSeg.Password, DbType.String);
                oparam[5] = oConn.GetINParameter("@Location", I_UdtCustSeg.Location, DbType.String);
                oparam[6] = oConn.GetINParameter("@Phone_No", I_UdtCustSeg.Phone_No, DbType.String);
                oparam[7] = oConn.GetINParameter("@Fax_No", I_UdtCustSeg.Fax_No, DbType.String);
                // Parent_Group, Cust_Class and Shared_Misc feed the Misc1, Misc2 and Misc3
                // columns; the reads expose them under those names again.
                oparam[8] = oConn.GetINParameter("@Parent_Group", I_UdtCustSeg.Parent_Group, DbType.String);
                oparam[9] = oConn.GetINParameter("@Cust_Class", I_UdtCustSeg.Cust_Class, DbType.String);
                oparam[10] = oConn.GetINParameter("@Shared_Misc", I_UdtCustSeg.Shared_Misc, DbType.String);
                oparam[11] = oConn.GetINParameter("@Misc4", I_UdtCustSeg.Misc4, DbType.String);
                oparam[12] = oConn.GetINParameter("@Misc5", I_UdtCustSeg.Misc5, DbType.String);
                oparam[13] = oConn.GetINParameter("@Misc6", I_UdtCustSeg.Misc6, DbType.String);
                oparam[14] = oConn.GetINParameter("@Misc7", I_UdtCustSeg.Misc7, DbType.String);
                oparam[15] = oConn.GetINParameter("@Misc8", I_UdtCustSeg.Misc8, DbType.String);
                oparam[16] = oConn.GetINParameter("@Misc9", I_UdtCustSeg.Misc9, DbType.String);
                oparam[17] = oConn.GetINParameter("@Misc10", I_UdtCustSeg.Misc10, DbType.String);
                oparam[18] = oConn.GetINParameter("@Misc11", I_UdtCustSeg.Misc11, DbType.String);
                oparam[19] = oConn.GetINParameter("@EntityId", I_EntityId.ToString(), DbType.String);
                oparam[20] = oConn.GetINParameter("@Collateral", I_UdtCustSeg.Collateral, DbType.String);
                oparam[21] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Created_At.ToString()), DbType.String);
                oparam[22] = oConn.GetINParameter("@Created_By", I_UdtCustSeg.Created_By, DbType.String);
                oparam[23] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Edited_At.ToString()), DbType.String);
                oparam[24] = oConn.GetINParameter("@Edited_By", I_UdtCustSeg.Edited_By, DbType.String);
                // The mode is compared exactly, without the trimming and upper-casing that
                // DB_Get_All_Groups_Info applies. Only "CHECKER" carries the caller's verification
                // values; "MAKER" and any other text bind both as database NULL, so an insert or
                // update that writes these columns clears verification.
                if (strMode == "MAKER")
                {
                    oparam[25] = oConn.GetINObjectParameter("@Verified_At", DBNull.Value, DbType.DateTime);
                    oparam[26] = oConn.GetINObjectParameter("@Verified_By", DBNull.Value, DbType.String);
                }
                else if (strMode == "CHECKER")
                {
                    oparam[25] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Verified_At.ToString()), DbType.String);
                    oparam[26] = oConn.GetINParameter("@Verified_By", I_UdtCustSeg.Verified_By, DbType.String);
                }
                else
                {
                    oparam[25] = oConn.GetINObjectParameter("@Verified_At", DBNull.Value, DbType.DateTime);
                    oparam[26] = oConn.GetINObjectParameter("@Verified_By", DBNull.Value, DbType.String);
                }

                // Deletion values are bound but written by none of the three statements. They
                // reach the log only through DB_Customer_Segment_AuditTrail, which reads them from
                // I_UdtCustSeg itself.
                oparam[27] = oConn.GetINParameter("@Deleted_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Deleted_At.ToString()), DbType.String);
                oparam[28] = oConn.GetINParameter("@Deleted_By", I_UdtCustSeg.Deleted_By, DbType.String);

                // When the column exists, an empty priority is sent as 0. For example, "" becomes
                // 0 and "3" becomes 3. When the column is missing the parameter is still bound as
                // 0, but no statement refers to it.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                {
                    if (I_UdtCustSeg.Segment_Priority.ToString() == string.Empty)
                    {
                        oparam[29] = oConn.GetINParameter("@Segment_Priority", "0", DbType.Int32);
                    }
                    else
                    {
                        oparam[29] = oConn.GetINParameter("@Segment_Priority", I_UdtCustSeg.Segment_Priority.ToString(), DbType.Int32);
                    }
                }
                else
                {
                    oparam[29] = oConn.GetINParameter("@Segment_Priority", "0", DbType.Int32);
                }
                // Null or empty group text is sent as an empty string, and so is any value when
                // the column is missing, so the parameter is never null.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                {
                    if (string.IsNullOrEmpty(I_UdtCustSeg.Customer_Segment_Group))
                    {
                        oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", "", DbType.String);
                    }
                    else
                    {
                        oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", I_UdtCustSeg.Customer_Segment_Group, DbType.String);
                    }
                }
                else
                {
                    oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", "", DbType.String);
                }
                if (I_Option == PelroRio_Enum.InsertUpdateOption.optInsert)
                {
                    sAuditIudType = "I";
                    // Column order here must match the VALUES order below item by item. Every
                    // conditional column appended to this list has a twin under the same condition
                    // in the VALUES part.
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment(Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,Misc5,");
                    strSQL.AppendLine(" Misc6,Misc7,Misc8,Misc9,Misc10,Misc11");
                    // CS_Entity_Id is written only for a non-zero entity, so rows inserted with
                    // entity 0 leave the column to its database default.
                    if (I_EntityId != 0)
                        strSQL.AppendLine(",CS_Entity_Id");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine(",Collateral_CalculationYN ");
                    }

                    // An insert writes only the Created and Verified audit columns. The Edited and
                    // Deleted flags in I_Customer_Segment_Fields are ignored on this path.
                    if (I_Customer_Segment_Fields.Created_At)
                    {
                        strSQL.AppendLine(",Created_At");

                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",Created_By");

                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        strSQL.AppendLine(",Verified_At");
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",Segment_Priority");
                    }

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",Customer_Segment_Group");
                    }

                    // Closes the column list. The matching ")" after the VALUES list comes at the
                    // end of the branch.
                    strSQL.AppendLine(")");


                    // Group_Id is not bound. It is read through DB_Com_Methods.GetNextValue while
                    // the text is built, before BeginTransaction runs, and inserted as a quoted
                    // literal.
                    strSQL.AppendLine(" VALUES(@Group_Name,@Group_Code,'" + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment", "Group_Id").ToString() + "',@Valid_From,@Valid_Till,@Password,@Location,@Phone_No,@Fax_No,");
                    strSQL.AppendLine("@Parent_Group,@Cust_Class,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8 ,@Misc9,@Misc10,@Misc11");
                    if (I_EntityId != 0)
                        strSQL.AppendLine(",@EntityId");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine(",@Collateral");
                    }

                    if (I_Customer_Segment_Fields.Created_At)
                    {

                        // An empty Created_At writes a literal NULL instead of the bound
                        // parameter, so no formatted empty date reaches the column.
                        if (string.IsNullOrEmpty(I_UdtCustSeg.Created_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Created_At");
                        }

                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",@Created_By");
                    }

                    if (I_Customer_Segment_Fields.Verified_At)
                    {

                        // Same empty-to-NULL rule for Verified_At. In MAKER mode the bound value
                        // is already database NULL.
                        if (string.IsNullOrEmpty(I_UdtCustSeg.Verified_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Verified_At");
                        }
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",@Verified_By");
                    }
                    // Same schema probes as in the column list, so both lists gain or lose these
                    // entries together.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",@Segment_Priority");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",@Customer_Segment_Group");
                    }

                    strSQL.AppendLine(")");

                }

                else if (I_Option == PelroRio_Enum.InsertUpdateOption.optUpdate)
                {
                    // Group_Name is not in the SET list, so an update keeps the stored name. The
                    // row is found by Group_Id, bound in slot 31 at the end of this branch.
                    sAuditIudType = "U";
                    strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment SET Group_Code=@Group_Code,Valid_From=@Valid_From,Valid_Till=@Valid_Till");
                    strSQL.AppendLine(" ,Group_Password=@Password,Group_Location=@Location,Group_Phone_No=@Phone_No");
                    strSQL.AppendLine(",Group_Fax_No=@Fax_No,Misc1=@Parent_Group,Misc2=@Cust_Class");
                    strSQL.AppendLine(",Misc3=@Shared_Misc,Misc4=@Misc4,Misc5=@Misc5,Misc6=@Misc6");
                    strSQL.AppendLine(",Misc7=@Misc7,Misc8=@Misc8,Misc9=@Misc9,Misc10=@Misc10");
                    strSQL.AppendLine(",Misc11=@Misc11");
                    // Without braces, only the next statement depends on the collateral switch.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))

                        strSQL.AppendLine(",Collateral_CalculationYN =@Collateral");

                    // An update writes only the Edited and Verified audit columns. Created values
                    // stay as inserted, and the Deleted flags are ignored.
                    if (I_Customer_Segment_Fields.Edited_At)
                    {

                        if (string.IsNullOrEmpty(I_UdtCustSeg.Edited_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",Edited_At = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",Edited_At =@Edited_At");
                        }

                    }
                    if (I_Customer_Segment_Fields.Edited_By)
                    {
                        strSQL.AppendLine(",Edited_By =@Edited_By");
                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        if (string.IsNullOrEmpty(I_UdtCustSeg.Verified_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",Verified_At = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",Verified_At =@Verified_At");
                        }
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By =@Verified_By");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",Segment_Priority =@Segment_Priority");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",Customer_Segment_Group =@Customer_Segment_Group");
                    }

                    strSQL.AppendLine(" WHERE Group_Id= @Group_Id");
                    oparam[31] = oConn.GetINParameter("@Group_Id", I_UdtCustSeg.Group_Id.ToString(), DbType.String);
                }
                else if (I_Option == PelroRio_Enum.InsertUpdateOption.optDelete)
                {
                    sAuditIudType = "D";
                    // The row is removed by Group_Id. The text has a space before "..", which SQL
                    // Server reads as the same database-qualified name.
                    strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..Customer_Segment ");
                    strSQL.AppendLine(" WHERE Group_Id= @Group_Id");
                    oparam[31] = oConn.GetINParameter("@Group_Id", I_UdtCustSeg.Group_Id.ToString(), DbType.String);

                }

                // The transaction starts only after all SQL text is ready. The audit call gets
                // this same accessor, so it opens no transaction of its own and its log rows
                // commit or roll back with the segment change.
                oConn.BeginTransaction();
                bool blnCustSegAudit;
                blnCustSegAudit = false;
                // The audit runs before the main statement. For updates and deletes it copies the
                // current Customer_Segment row as the "old" image, so swapping the order would log
                // the already changed row or find none.
                if (DB_Customer_Segment_AuditTrail(I_Customer_Segment_Fields, I_UdtCustSeg, sAuditIudType, I_EntityId, oConn))
                {
                    // If either the audit or the main statement reports failure, the flag stays
                    // false and the end of the method rolls everything back.
                    if (oConn.ExecuteSQL(strSQL.ToString(), oparam))
                    {
                        blnCustSegAudit = true;
                    }
                }

                // Mapping removal is attempted only when requested and after both the audit and
                // the segment change succeeded.
                if (bRemMap == true && blnCustSegAudit)
                {
                    #region Remove Mapping
                    strSQL = new StringBuilder();
                    // The group name is embedded through Core_String.gFixSQLString rather than
                    // bound as a parameter, unlike the main statement. The query runs on the same
                    // accessor inside the open transaction.
                    strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK) WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                    oDT_RMMap = oConn.GetDataTable(strSQL.ToString());

                    if (oDT_RMMap.Rows.Count > 0)
                    {
                        i = 0;
                        foreach (DataRow dr in oDT_RMMap.Rows)
                        {
                            i++;
                            // The array is grown to i + 1 before each row is stored at i - 1, so
                            // it keeps one spare null slot at the end. For example, after three
                            // rows its length is 4 and slots 0 to 2 are filled.
                            Array.Resize(ref oudtRM_Map, i + 1);
                            oudtRM_Map[i - 1] = new RM_Map();

                            oudtRM_Map[i - 1].RCM_Id = DB_Com_Methods.Get_Record_Value(dr, "RCM_Id");
                            oudtRM_Map[i - 1].RM_Group_Name = DB_Com_Methods.Get_Record_Value(dr, "RM_Group_Name");
                            oudtRM_Map[i - 1].RM_Manager_Name = DB_Com_Methods.Get_Record_Value(dr, "Rel_Manager_Name");
                            oudtRM_Map[i - 1].RM_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "RM_GS_Type");
                            oudtRM_Map[i - 1].Customer_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "Customer_GS_Type");
                            oudtRM_Map[i - 1].Customer_Group_Name = DB_Com_Methods.Get_Record_Value(dr, "Customer_Group_Name");
                            oudtRM_Map[i - 1].Customer_Name = DB_Com_Methods.Get_Record_Value(dr, "Customer_Name");
                            oudtRM_Map[i - 1].Access_Type = DB_Com_Methods.Get_Record_Value(dr, "Access_Type");
                            oudtRM_Map[i - 1].Valid_From = Core_Date.PelroRioDate(DB_Com_Methods.Get_Record_Value(dr, "Valid_From"));
                            oudtRM_Map[i - 1].Valid_To = Core_Date.PelroRioDate(DB_Com_Methods.Get_Record_Value(dr, "Valid_To"));
                            oudtRM_Map[i - 1].Created_By = DB_Com_Methods.Get_Record_Value(dr, "Created_By");
                            oudtRM_Map[i - 1].Created_At = DB_Com_Methods.Get_Record_Value(dr, "Created_At");

                            // Both switches are read again for every mapping row, although they
                            // depend only on the entity id.
                            bool bEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId);
                            bool bStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId);
                            oCustomerRMMap = new DB_CustomerRMSetup();
                            // Each RM mapping row gets a "D" audit entry on the shared accessor.
                            // The first failure stops the loop with blnRemMap false, which later
                            // causes a rollback of the whole operation.
                            if (oCustomerRMMap.DB_RM_Customer_Group_Map_AuditTrail(oudtRM_Map[(i - 1)], oudtRM_Map[(i - 1)].RM_Group_Name, oudtRM_Map[(i - 1)].Customer_Name, "D", I_UdtCustSeg.Created_By, "", bEnableCustomerRMMapHistory, bStoreIDFieldsInLRCMappingTables, oConn))
                            {
                                blnRemMap = true;
                            }
                            else
                            {
                                blnRemMap = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A group with no RM mappings counts as success, so the customer-mapping
                        // step still runs.
                        blnRemMap = true;
                    }
                    #endregion

                    #region Remove Customer Group Mapping

                    // The customer-mapping step runs only if the RM step succeeded. If this table
                    // has no rows, blnRemMap keeps the true value from the RM step.
                    if (blnRemMap)
                    {

                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" SELECT * From " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WITH (NOLOCK)  WHERE CustomerGroup ='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                        oDT_RMMap = oConn.GetDataTable(strSQL.ToString());

                        // Each row's customer id and name go into the growing array, and the whole
                        // array is passed to DB_CustomerGroup_AuditTrail with the index j - 1 of
                        // the entry just filled.
                        if (oDT_RMMap.Rows.Count != 0)
                        {
                            int j = 0;
                            foreach (DataRow dr in oDT_RMMap.Rows)
                            {
                                j++;
                                Array.Resize(ref oudtCustGroup, j + 1);
                                oudtCustGroup[j - 1] = new CustomerGroupData();

                                // int.Parse throws on a missing or non-numeric CustomerId. The
                                // catch block then rolls back the segment change as well.
                                oudtCustGroup[j - 1].CustomerId = int.Parse(DB_Com_Methods.Get_Record_Value(dr, "CustomerId"));
                                oudtCustGroup[j - 1].CustomerName = DB_Com_Methods.Get_Record_Value(dr, "CustomerName");

                                oudtCustomerGroup = new DB_Customer_Group_Mapping();
                                if (oudtCustomerGroup.DB_CustomerGroup_AuditTrail("D", I_UdtCustSeg.Group_Name, I_UdtCustSeg.Created_By, "", oudtCustGroup, oConfig, oConn, j - 1))
                                {
                                    blnRemMap = true;
                                }
                                else
                                {
                                    blnRemMap = false;
                                    break;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Delete the Customer Group Mapping Details
                    // Both mapping tables are cleared by group name only after every audit entry
                    // was written, and both deletes must report success for the flag to end true.
                    if (blnRemMap)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WHERE CustomerGroup='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                            if (oConn.ExecuteSQL(strSQL.ToString()))
                            {
                                blnCustSegAudit = true;
                            }
                            else
                            {
                                blnCustSegAudit = false;
                            }
                        }
                        else
                        {
                            blnCustSegAudit = false;
                        }
                    }
                    else
                    {
                        // A failed audit in either mapping loop turns the whole result false, so
                        // the segment change made earlier is rolled back too.
                        blnCustSegAudit = false;
                    }

                    #endregion
                }

                // Commit happens only when blnCustSegAudit is still true, that is, the audit, the
                // main statement and any requested mapping removal all succeeded.
                if (blnCustSegAudit)
                {
                    oConn.CommitTransaction();
                    return true;
                }
                oConn.RollBackTransaction();
                return false;
            }
            catch (Exception Exp)
            {
                // Any exception rolls back before rethrowing. Only the base exception's message is
                // passed to the client.
                oConn.RollBackTransaction();
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                // Clears the shared fields even when a caller's transaction was left open by an
                // exception thrown inside RollBackTransaction itself.
                oConn = null;
            }
        }

        #endregion

        #region CheckDuplicate_CustomerGroupMapping
        /// <summary>
        /// Check if the Exists Access_Type=Y or Mapping Details More than 1 need be change
        /// </summary>
        /// <param name="CustomerGroupName"></param>
        /// <returns></returns>
        internal bool Is_CustomerGroup_Mapping_Exists(string CustomerGroupName, bool I_blnAccessType)
        {
            // One parameter array is used per query; the second query gets a new array below.
            IDbDataParameter[] oparam = new IDbDataParameter[1];
            strSQL = new StringBuilder();

            try
            {
                // This uses the PELRORIO_DB accessor, but it reaches tables in other databases by
                // fully qualified names.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                oparam[0] = oConn.GetINParameter("@GroupName", CustomerGroupName, DbType.String);

                // DISTINCT collapses map rows that agree on every listed column, although only the
                // existence of rows matters for the result.
                strSQL.AppendLine("SELECT Distinct RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Access_Type,Valid_From,Valid_To FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map with(nolock) WHERE Customer_Group_Name=@GroupName");

                // With I_blnAccessType true, only mappings whose Access_Type is 'Y' count.
                if (I_blnAccessType)
                {
                    strSQL.AppendLine(" AND Access_Type='Y'");
                }

                // The mapping rows are fetched first, but the check below tests the customer rows
                // first.
                DataTable oDTMap = oConn.GetDataTable(strSQL.ToString(), oparam);

                oparam = new IDbDataParameter[1];
                oparam[0] = oConn.GetINParameter("@GroupName", CustomerGroupName, DbType.String);
                strSQL = new StringBuilder();
                // Customer rows are looked up in the DCD database's CustomerGroup table by the
                // same group name.
                strSQL.AppendLine("SELECT CustomerId from " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup with(nolock) WHERE CustomerGroup=@GroupName");

                // Returns true if the group has any customer row or any (optionally
                // Access_Type='Y') RM mapping row. With no finally block, the shared oConn and
                // strSQL fields stay set after this method returns.
                if (oConn.GetDataTable(strSQL.ToString(), oparam).Rows.Count > 0 || oDTMap.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the number of CustomerGroup rows for the group, running the same two queries as
        /// Is_CustomerGroup_Mapping_Exists. For example, three customer rows give 3, and a group
        /// found in neither table gives 0.
        /// </summary>
        internal int GetCustomerGroupMappingCount(string CustomerGroupName, bool I_blnAccessType)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[1];
            strSQL = new StringBuilder();
            int blnDetail = 0;
            try
            {
                // Same definition-database accessor and explicit database names as in
                // Is_CustomerGroup_Mapping_Exists. With no finally, this accessor stays in the
                // shared field.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                oparam[0] = oConn.GetINParameter("@GroupName", CustomerGroupName, DbType.String);

                strSQL.AppendLine("SELECT Distinct RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Access_Type,Valid_From,Valid_To FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map with(nolock) WHERE Customer_Group_Name=@GroupName");

                // The Access_Type filter has the same meaning as in
                // Is_CustomerGroup_Mapping_Exists.
                if (I_blnAccessType)
                {
                    strSQL.AppendLine(" AND Access_Type='Y'");
                }

                DataTable oDTMap = oConn.GetDataTable(strSQL.ToString(), oparam);

                oparam = new IDbDataParameter[1];
                oparam[0] = oConn.GetINParameter("@GroupName", CustomerGroupName, DbType.String);
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT CustomerId from " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup with(nolock) WHERE CustomerGroup=@GroupName");

                DataTable oDTCust = oConn.GetDataTable(strSQL.ToString(), oparam);

                if (oDTCust.Rows.Count > 0 || oDTMap.Rows.Count > 0)
                {
                    // The count returned is the number of customer rows only; mapping rows do not
                    // add to it.
                    blnDetail = oDTCust.Rows.Count;
                }
                else
                {
                    blnDetail = 0;
                }
                return blnDetail;
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }
        #endregion

        #region Duplicate GroupName
        /// <summary>
        /// Check if the Exists Group Name 
        /// </summary>
        /// <param name="GroupName"></param>
        /// <returns></returns>
        internal bool Is_Duplicate_GroupName_Exist(string GroupName, string EnableCustomerGroupMakerChecker, string EntityID)
        {
            // The shared builder is reused here and cleared in finally.
            strSQL = new StringBuilder();
            IDbDataParameter[] oparam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                oparam[0] = oConn.GetINParameter("@GroupName", GroupName, DbType.String);
                oparam[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                // With maker-checker on ("Y", case-sensitive), names are checked against the
                // Customer_Segment_Maker table; otherwise against the live Customer_Segment table.
                // Both reads are made without NOLOCK.
                if (EnableCustomerGroupMakerChecker == "Y")
                {
                    strSQL.AppendLine("SELECT Group_Name  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment_Maker WHERE Group_Name = @GroupName");
                    // Unless names must be unique across all entities, the search is limited to
                    // the given entity. Convert.ToInt64 throws on non-numeric text and returns 0
                    // for null, which then selects the entity-0 configuration.
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseUniqueCustGroupNameAcrossEntities", Convert.ToInt64(EntityID)))
                    { strSQL.AppendLine(" AND CS_Entity_Id = @EntityID "); }

                }
                else
                {
                    strSQL.AppendLine("SELECT Group_Name  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WHERE Group_Name = @GroupName");
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseUniqueCustGroupNameAcrossEntities", Convert.ToInt64(EntityID)))
                    { strSQL.AppendLine(" AND CS_Entity_Id = @EntityID "); }
                }
                // Any matching row means the name is taken.
                if (oConn.GetDataTable(strSQL.ToString(), oparam).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        #endregion

        #region DB_Get_Column_Names_List
        /// <summary>
        /// Get Column Names List
        /// </summary>
        /// <param name="I_strTableName"></param>
        /// <returns></returns>
        internal ArrayList DB_Get_Column_Names_List(string I_strTableName)
        {
            try
            {
                // Columns are read through an accessor on the common database, so the table name
                // is resolved there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Returns null, not an empty list, when the table does not exist, so callers must
                // check for null before using the result.
                if (oConn.IsTableExists(I_strTableName))
                {
                    return oConn.GetColumnNames(I_strTableName);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }
        #endregion

        #region DB_Customer_Segment_AuditTrail
        /// <summary>
        /// Audit Trail for Customer Segment Table
        /// </summary>
        /// <param name="I_Customer_Segment_Fields"></param>
        /// <param name="I_CustSeg_Log"></param>
        /// <param name="strIUDType"></param>
        /// <param name="I_EntityId"></param>
        /// <param name="I_dbConn"></param>
        /// <returns></returns>
        internal bool DB_Customer_Segment_AuditTrail(Customer_Segment_Fields I_Customer_Segment_Fields, CustomerSegment_Parameter I_CustSeg_Log, string strIUDType = "", long I_EntityId = 0, IFINIQDBAccess I_dbConn = null)
        {
            DataTable oDT = null;
            long sequenceId = 0;
            bool blnFlg = false;
            StringBuilder strSQL = new StringBuilder();
            StringBuilder strINTO = new StringBuilder();
            StringBuilder strSQLWHERE = new StringBuilder();
            IDbDataParameter[] oparam = new IDbDataParameter[32];
            string strIP = "";
            try
            {
                /*Is DB Connection Null,then Latest DBConnection will be called*/
                if (I_dbConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnFlg = true;
                }
                else if (I_dbConn != null)
                {
                    oConn = I_dbConn;
                    blnFlg = false;
                }

                oDT = new DataTable();

                /*Is DB Connection Null,then Begin Transaction will be beginned*/
                if (blnFlg)
                {
                    oConn.BeginTransaction();
                }

                // Sequence numbers are per group name. An insert starts at 1. An update or delete
                // takes MAX(Sequence_Id) + 1, so a log holding 1, 2 and 3 for the group gives 4.
                // Other types leave 0.
                if (strIUDType.Trim() == "I")
                {
                    sequenceId = 1;
                }
                else if (strIUDType.Trim() == "U" | strIUDType.Trim() == "D")
                {
                    IDbDataParameter[] oParams = new IDbDataParameter[1];

                    strSQLWHERE.AppendLine("");

                    // Table names in this method are unqualified, so Customer_Segment_Log and
                    // Customer_Segment resolve in whatever database the accessor points at.
                    strSQLWHERE.AppendLine("SELECT MAX(Sequence_Id) AS 'Cnt' FROM Customer_Segment_Log WHERE Group_Name=@Group_Name ");

                    oParams[0] = oConn.GetINParameter("@Group_Name", I_CustSeg_Log.Group_Name, DbType.String);

                    oDT = oConn.GetDataTable(strSQLWHERE.ToString(), oParams);

                    if (oDT.Rows.Count != 0)
                    {
                        // MAX over no rows still returns one row holding NULL, which is why NULL
                        // is tested here as well as the row count. Both NULL and 0 restart the
                        // sequence at 1.
                        if (Convert.IsDBNull(oDT.Rows[0]["Cnt"]) || Convert.ToInt64(oDT.Rows[0]["Cnt"]) == 0)
                        {
                            sequenceId = 1;
                        }
                        else
                        {
                            sequenceId = Convert.ToInt64(oDT.Rows[0]["Cnt"]) + 1;
                        }
                    }

                }
                oConn.GetServerDateTime();

                strSQL.AppendLine("");

                // strINTO is built once and later reused by each branch's VALUES insert of the new
                // image, so its conditional columns must match the values those branches append,
                // in the same order.
                strINTO.AppendLine("INSERT INTO Customer_Segment_Log(Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,");

                if (I_EntityId != 0)
                {
                    strINTO.AppendLine("CS_Entity_Id,");
                }

                // These audit columns sit after the entity column and before the optional ones.
                // Every VALUES list below supplies them in this order.
                strINTO.AppendLine("Audit_Id , IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5");

                // The optional columns follow in a fixed order: collateral, then Created, Edited,
                // Verified and Deleted pairs. Each branch below must append its values in the same
                // order.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                {

                    strINTO.AppendLine(",Collateral_CalculationYN ");
                }

                if (I_Customer_Segment_Fields.Created_At)
                {
                    strINTO.AppendLine(",Created_At");
                }
                if (I_Customer_Segment_Fields.Created_By)
                {
                    strINTO.AppendLine(",Created_By");
                }
                if (I_Customer_Segment_Fields.Edited_At)
                {
                    strINTO.AppendLine(",Edited_At");
                }
                if (I_Customer_Segment_Fields.Edited_By)
                {
                    strINTO.AppendLine(",Edited_By");
                }
                if (I_Customer_Segment_Fields.Verified_At)
                {
                    strINTO.AppendLine(",Verified_At");
                }
                if (I_Customer_Segment_Fields.Verified_By)
                {
                    strINTO.AppendLine(",Verified_By");
                }
                if (I_Customer_Segment_Fields.Deleted_At)
                {
                    strINTO.AppendLine(",Deleted_At");
                }
                if (I_Customer_Segment_Fields.Deleted_By)
                {
                    strINTO.AppendLine(",Deleted_By");
                }

                strINTO.AppendLine(")");

                // An insert writes one log row flagged 'N', built from the parameter values, since
                // there is no earlier row to copy.
                if (strIUDType.Trim() == "I")
                {
                    strSQL.AppendLine("");
                    // Group_Id is taken from GetNextValue on Customer_Segment while the new
                    // segment row does not exist yet. The caller's insert makes its own
                    // GetNextValue call for the row itself.
                    strSQL.AppendLine(strINTO + " VALUES(@Group_Name,@Group_Code," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment", "Group_Id").ToString() + ",@Valid_From,@Valid_Till,@Password,@Location,@Phone_No,@Fax_No,@Misc1,@Misc2,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc11");
                    oparam[0] = oConn.GetINParameter("@Group_Name", I_CustSeg_Log.Group_Name, DbType.String);
                    oparam[1] = oConn.GetINParameter("@Group_Code", I_CustSeg_Log.Group_Code, DbType.String);
                    oparam[2] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_From.ToString()), DbType.String);
                    oparam[3] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_Till.ToString()), DbType.String);
                    oparam[4] = oConn.GetINParameter("@Password", I_CustSeg_Log.Password, DbType.String);
                    oparam[5] = oConn.GetINParameter("@Location", I_CustSeg_Log.Location, DbType.String);
                    oparam[6] = oConn.GetINParameter("@Phone_No", I_CustSeg_Log.Phone_No, DbType.String);
                    oparam[7] = oConn.GetINParameter("@Fax_No", I_CustSeg_Log.Fax_No, DbType.String);
                    // Misc1 and Misc2 in the log come from the Misc1 and Misc2 fields, while the
                    // main insert fills those columns from Parent_Group and Cust_Class.
                    oparam[8] = oConn.GetINParameter("@Misc1", I_CustSeg_Log.Misc1, DbType.String);
                    oparam[9] = oConn.GetINParameter("@Misc2", I_CustSeg_Log.Misc2, DbType.String);
                    oparam[10] = oConn.GetINParameter("@Shared_Misc", I_CustSeg_Log.Shared_Misc, DbType.String);
                    oparam[11] = oConn.GetINParameter("@Misc4", I_CustSeg_Log.Misc4, DbType.String);
                    oparam[12] = oConn.GetINParameter("@Misc5", I_CustSeg_Log.Misc5, DbType.String);
                    oparam[13] = oConn.GetINParameter("@Misc6", I_CustSeg_Log.Misc6, DbType.String);
                    oparam[14] = oConn.GetINParameter("@Misc7", I_CustSeg_Log.Misc7, DbType.String);
                    oparam[15] = oConn.GetINParameter("@Misc8", I_CustSeg_Log.Misc8, DbType.String);
                    oparam[16] = oConn.GetINParameter("@Misc9", I_CustSeg_Log.Misc9, DbType.String);
                    oparam[17] = oConn.GetINParameter("@Misc10", I_CustSeg_Log.Misc10, DbType.String);
                    oparam[18] = oConn.GetINParameter("@Misc11", I_CustSeg_Log.Misc11, DbType.String);
                    // The entity value is appended only for a non-zero id, matching the
                    // conditional CS_Entity_Id in strINTO.
                    if (I_EntityId != 0)
                    {
                        strSQL.AppendLine(",@I_EntityId ");
                        oparam[19] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
                    }

                    // Audit_Id comes from GetNextValue on the log table, and the action time is
                    // the server time formatted and inlined as text. The row is flagged 'N' with
                    // the creator as actor.
                    strSQL.AppendLine(" ," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_Id").ToString() + ", 'I','N',@Created_By,'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "', @intSequenceId ,@ip_address,'','','','',''");
                    oparam[20] = oConn.GetINParameter("@Created_By", I_CustSeg_Log.Created_By.ToString(), DbType.String);
                    oparam[21] = oConn.GetINParameter("@intSequenceId", sequenceId.ToString(), DbType.String);
                    oparam[22] = oConn.GetINParameter("@ip_address", strIP, DbType.String);

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine(",@Collateral_CalculationYN ");
                        oparam[23] = oConn.GetINParameter("@Collateral_CalculationYN", I_CustSeg_Log.Collateral_CalculationYN, DbType.String);
                    }

                    // Created_At is logged as the server's current time whenever the caller
                    // supplied any value. An empty value logs NULL.
                    if (I_Customer_Segment_Fields.Created_At)
                    {

                        if (string.IsNullOrEmpty(I_CustSeg_Log.Created_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",getdate()");
                        }
                    }

                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        // Reuses the @Created_By parameter already bound in slot 20 for the actor
                        // column.
                        strSQL.AppendLine(",@Created_By ");
                    }
                    if (I_Customer_Segment_Fields.Edited_At)
                    {
                        if (string.IsNullOrEmpty(I_CustSeg_Log.Edited_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Edited_At ");
                            oparam[24] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Edited_At.ToString()), DbType.String);
                        }
                    }
                    if (I_Customer_Segment_Fields.Edited_By)
                    {
                        strSQL.AppendLine(",@Edited_By ");
                        oparam[25] = oConn.GetINParameter("@Edited_By", I_CustSeg_Log.Edited_By, DbType.String);
                    }
                    // Verified, Edited and Deleted values use their own slots, 24 to 29, and are
                    // bound only when their column is written.
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        if (string.IsNullOrEmpty(I_CustSeg_Log.Verified_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Verified_At ");
                            oparam[26] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Verified_At.ToString()), DbType.String);
                        }
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",@Verified_By ");
                        oparam[27] = oConn.GetINParameter("@Verified_By", I_CustSeg_Log.Verified_By, DbType.String);
                    }
                    if (I_Customer_Segment_Fields.Deleted_At)
                    {
                        if (string.IsNullOrEmpty(I_CustSeg_Log.Deleted_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Deleted_At ");
                            oparam[28] = oConn.GetINParameter("@Deleted_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Deleted_At.ToString()), DbType.String);
                        }
                    }
                    if (I_Customer_Segment_Fields.Deleted_By)
                    {
                        strSQL.AppendLine(",@Deleted_By ");
                        oparam[29] = oConn.GetINParameter("@Deleted_By", I_CustSeg_Log.Deleted_By, DbType.String);
                    }
                    strSQL.AppendLine(")");

                }
                else if (strIUDType.Trim() == "U")
                {
                    // A new builder replaces the one started above, because this branch executes
                    // its first statement here and then builds a second.
                    strSQL = new StringBuilder();

                    strSQL.AppendLine("");
                    strSQL.AppendLine("INSERT INTO Customer_Segment_Log (Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,");

                    if (I_EntityId != 0)
                    {
                        strSQL.AppendLine("CS_Entity_Id,");
                    }

                    strSQL.AppendLine("Audit_Id , IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {

                        strSQL.AppendLine(",Collateral_CalculationYN ");
                    }

                    // This column list repeats strINTO's logic by hand, so it and the SELECT list
                    // below must be changed together with it.
                    if (I_Customer_Segment_Fields.Created_At)
                    {
                        strSQL.AppendLine(",Created_At");
                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",Created_By");
                    }
                    if (I_Customer_Segment_Fields.Edited_At)
                    {
                        strSQL.AppendLine(",Edited_At");
                    }
                    if (I_Customer_Segment_Fields.Edited_By)
                    {
                        strSQL.AppendLine(",Edited_By");
                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        strSQL.AppendLine(",Verified_At");
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By");
                    }
                    if (I_Customer_Segment_Fields.Deleted_At)
                    {
                        strSQL.AppendLine(",Deleted_At");
                    }
                    if (I_Customer_Segment_Fields.Deleted_By)
                    {
                        strSQL.AppendLine(",Deleted_By");
                    }

                    strSQL.AppendLine(")");

                    strSQL.AppendLine(" SELECT Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,");
                    strSQL.AppendLine(" Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,");
                    strSQL.AppendLine(" Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11");

                    if (I_EntityId != 0)
                    {
                        strSQL.AppendLine(",CS_Entity_Id");
                    }

                    // The copied row gets a fresh Audit_Id, type 'U', flag 'O', the editor as
                    // actor and the server time. The sequence number and IP are inlined as text,
                    // while the editor is bound as @Edited_By.
                    strSQL.AppendLine("," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_ID").ToString() + " As Audit_ID, 'U' As IUDType,'O' As Old_New_Flag, @Edited_By As AuditActionBy, '" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "' As AuditActionAt, '" + sequenceId.ToString() + "' As SequenceId, '" + strIP + " '  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {

                        strSQL.AppendLine(",Collateral_CalculationYN ");
                    }

                    if (I_Customer_Segment_Fields.Created_At)
                    {
                        strSQL.AppendLine(",Created_At");
                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",Created_By");
                    }
                    if (I_Customer_Segment_Fields.Edited_At)
                    {
                        strSQL.AppendLine(",Edited_At");
                    }
                    if (I_Customer_Segment_Fields.Edited_By)
                    {
                        strSQL.AppendLine(",Edited_By");
                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        strSQL.AppendLine(",Verified_At");
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By");
                    }
                    if (I_Customer_Segment_Fields.Deleted_At)
                    {
                        strSQL.AppendLine(",Deleted_At");
                    }
                    if (I_Customer_Segment_Fields.Deleted_By)
                    {
                        strSQL.AppendLine(",Deleted_By");
                    }

                    // The old image is chosen by Group_Name, so every stored row with that name is
                    // copied, whereas the caller's update targets a single Group_Id.
                    strSQL.AppendLine(" FROM Customer_Segment WHERE Group_Name= '" + Core_String.gFixSQLString(I_CustSeg_Log.Group_Name) + "' ");

                    IDbDataParameter[] oParams = new IDbDataParameter[1];
                    oParams[0] = oConn.GetINParameter("@Edited_By", I_CustSeg_Log.Edited_By, DbType.String);

                    // The old-image copy runs immediately on the accessor. Only if it reports
                    // success is the text replaced by the new-image insert, which the shared
                    // execute step at the end of the method runs.
                    if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("");
                        // The new image reuses strINTO, so its values must follow that column
                        // order.
                        strSQL.AppendLine(strINTO + " VALUES(@Group_Name,@Group_Code,@Group_Id,@Valid_From,@Valid_Till,@Password,@Location,@Phone_No,@Fax_No,@Misc1,@Misc2,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc11");

                        oparam[0] = oConn.GetINParameter("@Group_Name", I_CustSeg_Log.Group_Name, DbType.String);
                        oparam[1] = oConn.GetINParameter("@Group_Code", I_CustSeg_Log.Group_Code, DbType.String);
                        oparam[2] = oConn.GetINParameter("@Group_Id", I_CustSeg_Log.Group_Id.ToString(), DbType.String);
                        oparam[3] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_From.ToString()), DbType.String);
                        oparam[4] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_Till.ToString()), DbType.String);
                        oparam[5] = oConn.GetINParameter("@Password", I_CustSeg_Log.Password, DbType.String);
                        oparam[6] = oConn.GetINParameter("@Location", I_CustSeg_Log.Location, DbType.String);
                        oparam[7] = oConn.GetINParameter("@Phone_No", I_CustSeg_Log.Phone_No, DbType.String);
                        oparam[8] = oConn.GetINParameter("@Fax_No", I_CustSeg_Log.Fax_No, DbType.String);
                        oparam[9] = oConn.GetINParameter("@Misc1", I_CustSeg_Log.Misc1, DbType.String);
                        oparam[10] = oConn.GetINParameter("@Misc2", I_CustSeg_Log.Misc2, DbType.String);
                        oparam[11] = oConn.GetINParameter("@Shared_Misc", I_CustSeg_Log.Shared_Misc, DbType.String);
                        oparam[12] = oConn.GetINParameter("@Misc4", I_CustSeg_Log.Misc4, DbType.String);
                        oparam[13] = oConn.GetINParameter("@Misc5", I_CustSeg_Log.Misc5, DbType.String);
                        oparam[14] = oConn.GetINParameter("@Misc6", I_CustSeg_Log.Misc6, DbType.String);
                        oparam[15] = oConn.GetINParameter("@Misc7", I_CustSeg_Log.Misc7, DbType.String);
                        oparam[16] = oConn.GetINParameter("@Misc8", I_CustSeg_Log.Misc8, DbType.String);
                        oparam[17] = oConn.GetINParameter("@Misc9", I_CustSeg_Log.Misc9, DbType.String);
                        oparam[18] = oConn.GetINParameter("@Misc10", I_CustSeg_Log.Misc10, DbType.String);
                        oparam[19] = oConn.GetINParameter("@Misc11", I_CustSeg_Log.Misc11, DbType.String);

                        if (I_EntityId != 0)
                        {
                            strSQL.AppendLine(",@I_EntityId");
                            oparam[20] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                        }
                        // A second GetNextValue call supplies the new image's Audit_Id, made after
                        // the old-image row has been inserted.
                        strSQL.AppendLine(" ," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_Id").ToString() + ",'U','N',@Edited_By,'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "',@intSequenceId,@ip_address,'','','','',''");

                        oparam[21] = oConn.GetINParameter("@Edited_By", I_CustSeg_Log.Edited_By, DbType.String);
                        oparam[22] = oConn.GetINParameter("@intSequenceId", sequenceId.ToString(), DbType.String);
                        oparam[23] = oConn.GetINParameter("@ip_address", strIP.ToString(), DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                        {
                            strSQL.AppendLine(",@Collateral_CalculationYN ");
                            oparam[24] = oConn.GetINParameter("@Collateral_CalculationYN", I_CustSeg_Log.Collateral_CalculationYN, DbType.String);
                        }

                        // Created_At is bound from the caller's value here, unlike the insert
                        // branch, which writes the server time.
                        if (I_Customer_Segment_Fields.Created_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Created_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                strSQL.AppendLine(",@Created_At ");
                                oparam[25] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Created_At.ToString()), DbType.String);
                            }
                        }
                        if (I_Customer_Segment_Fields.Created_By)
                        {
                            strSQL.AppendLine(",@Created_By ");
                            oparam[26] = oConn.GetINParameter("@Created_By", I_CustSeg_Log.Created_By, DbType.String);
                        }
                        if (I_Customer_Segment_Fields.Edited_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Edited_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                // Edited_At is logged as the server's current time whenever the
                                // caller supplied any value.
                                strSQL.AppendLine(",getdate()");
                            }
                        }
                        if (I_Customer_Segment_Fields.Edited_By)
                        {
                            // Reuses the @Edited_By parameter bound in slot 21 above.
                            strSQL.AppendLine(",@Edited_By ");
                        }
                        if (I_Customer_Segment_Fields.Verified_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Verified_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");

                            }
                            else
                            {
                                strSQL.AppendLine(",@Verified_At ");
                                oparam[27] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Verified_At.ToString()), DbType.String);

                            }

                        }
                        if (I_Customer_Segment_Fields.Verified_By)
                        {
                            strSQL.AppendLine(",@Verified_By ");
                            oparam[28] = oConn.GetINParameter("@Verified_By", I_CustSeg_Log.Verified_By, DbType.String);

                        }
                        if (I_Customer_Segment_Fields.Deleted_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Deleted_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                strSQL.AppendLine(",@Deleted_At ");
                                oparam[29] = oConn.GetINParameter("@Deleted_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Deleted_At.ToString()), DbType.String);
                            }
                        }
                        if (I_Customer_Segment_Fields.Deleted_By)
                        {
                            strSQL.AppendLine(",@Deleted_By ");
                            oparam[30] = oConn.GetINParameter("@Deleted_By", I_CustSeg_Log.Deleted_By, DbType.String);
                        }
                        strSQL.AppendLine(")");
                    }
                }
                else if (strIUDType.Trim() == "D")
                {
                    IDbDataParameter[] oParams = new IDbDataParameter[3];

                    // When the collateral switch is on, a delete is logged like an update: the
                    // stored row is copied as 'O' and then a new 'N' row is written. When it is
                    // off, only a single 'D'/'O' row is built from the parameter values.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine("");
                        strSQL.AppendLine("INSERT INTO Customer_Segment_Log (Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,");

                        if (I_EntityId != 0)
                        {
                            strSQL.AppendLine("CS_Entity_Id,");
                        }

                        strSQL.AppendLine("Audit_Id , IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5");

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                        {

                            strSQL.AppendLine(",Collateral_CalculationYN ");
                        }

                        // The copy uses a fixed list of audit columns, whatever flags the caller
                        // set, and copies no Verified columns.
                        strSQL.AppendLine(",Created_At,Created_By,Edited_At,Edited_By,Deleted_At,Deleted_By");

                        strSQL.AppendLine(")");

                        strSQL.AppendLine(" SELECT Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,");
                        strSQL.AppendLine(" Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,");
                        strSQL.AppendLine(" Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11");

                        if (I_EntityId != 0)
                        {
                            strSQL.AppendLine(",CS_Entity_Id");
                        }

                        // The copied row gets type 'D', flag 'O', the deleter as actor, and the
                        // database's getdate() as action time, with the sequence number and IP
                        // bound as parameters.
                        strSQL.AppendLine("," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_ID").ToString() + " As Audit_ID, 'D' As IUDType,'O' As Old_New_Flag, @Deleted_By  As AuditActionBy, getdate() As AuditActionAt,@intSequenceId As SequenceId,@ip_address  As AuditIp,'' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3,'' As AuditMisc4, '' As AuditMisc5");

                        oParams[0] = oConn.GetINParameter("@Deleted_By", I_CustSeg_Log.Deleted_By, DbType.String);
                        oParams[1] = oConn.GetINParameter("@intSequenceId", sequenceId.ToString(), DbType.String);
                        oParams[2] = oConn.GetINParameter("@ip_address", strIP, DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                        {

                            strSQL.AppendLine(",Collateral_CalculationYN ");
                        }

                        strSQL.AppendLine(",Created_At,Created_By,Edited_At,Edited_By ");
                        // Deleted_At is set to the database time and Deleted_By to the deleter, so
                        // the copied row records the deletion even though the stored row has
                        // neither value yet.
                        strSQL.AppendLine(", getdate()  as  Deleted_At");
                        strSQL.AppendLine(",@Deleted_By as Deleted_By ");

                        // As in the update branch, every stored row with this name is copied.
                        strSQL.AppendLine(" FROM Customer_Segment WHERE Group_Name= '" + Core_String.gFixSQLString(I_CustSeg_Log.Group_Name) + "' ");

                        // After the copy succeeds, a new-image row flagged 'N' is built from
                        // strINTO and the parameters, using the later execute step.
                        if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("");
                            strSQL.AppendLine(strINTO + " VALUES( @Group_Name,@Group_Code,@Group_Id,@Valid_From,@Valid_Till,@Password,@Location,@Phone_No,@Fax_No,@Misc1,@Misc2,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc11 ");

                            oparam[0] = oConn.GetINParameter("@Group_Name", I_CustSeg_Log.Group_Name, DbType.String);
                            oparam[1] = oConn.GetINParameter("@Group_Code", I_CustSeg_Log.Group_Code, DbType.String);
                            oparam[2] = oConn.GetINParameter("@Group_Id", I_CustSeg_Log.Group_Id.ToString(), DbType.String);
                            oparam[3] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_From.ToString()), DbType.String);
                            oparam[4] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_Till.ToString()), DbType.String);
                            oparam[5] = oConn.GetINParameter("@Password", I_CustSeg_Log.Password, DbType.String);
                            oparam[6] = oConn.GetINParameter("@Location", I_CustSeg_Log.Location, DbType.String);
                            oparam[7] = oConn.GetINParameter("@Phone_No", I_CustSeg_Log.Phone_No, DbType.String);
                            oparam[8] = oConn.GetINParameter("@Fax_No", I_CustSeg_Log.Fax_No, DbType.String);
                            oparam[9] = oConn.GetINParameter("@Misc1", I_CustSeg_Log.Misc1, DbType.String);
                            oparam[10] = oConn.GetINParameter("@Misc2", I_CustSeg_Log.Misc2, DbType.String);
                            oparam[11] = oConn.GetINParameter("@Shared_Misc", I_CustSeg_Log.Shared_Misc, DbType.String);
                            oparam[12] = oConn.GetINParameter("@Misc4", I_CustSeg_Log.Misc4, DbType.String);
                            oparam[13] = oConn.GetINParameter("@Misc5", I_CustSeg_Log.Misc5, DbType.String);
                            oparam[14] = oConn.GetINParameter("@Misc6", I_CustSeg_Log.Misc6, DbType.String);
                            oparam[15] = oConn.GetINParameter("@Misc7", I_CustSeg_Log.Misc7, DbType.String);
                            oparam[16] = oConn.GetINParameter("@Misc8", I_CustSeg_Log.Misc8, DbType.String);
                            oparam[17] = oConn.GetINParameter("@Misc9", I_CustSeg_Log.Misc9, DbType.String);
                            oparam[18] = oConn.GetINParameter("@Misc10", I_CustSeg_Log.Misc10, DbType.String);
                            oparam[19] = oConn.GetINParameter("@Misc11", I_CustSeg_Log.Misc11, DbType.String);
                            if (I_EntityId != 0)
                            {
                                strSQL.AppendLine(",@I_EntityId ");
                                oparam[20] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                            }

                            // The new image gets its own Audit_Id and the database time, with the
                            // deleter as actor.
                            strSQL.AppendLine(" ," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_Id").ToString() + ", 'D','N',@Deleted_By,getdate(),@intSequenceId,@ip_address,'','','','',''");

                            oparam[21] = oConn.GetINParameter("@Deleted_By", I_CustSeg_Log.Deleted_By, DbType.String);
                            oparam[22] = oConn.GetINParameter("@intSequenceId", sequenceId.ToString(), DbType.String);
                            oparam[23] = oConn.GetINParameter("@ip_address", strIP, DbType.String);

                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                            {
                                strSQL.AppendLine(",@Collateral_CalculationYN ");
                                oparam[24] = oConn.GetINParameter("@Collateral_CalculationYN", I_CustSeg_Log.Collateral_CalculationYN, DbType.String);
                            }

                            // In this branch each audit field is written only when the caller
                            // selected it, matching the strINTO column list.
                            if (I_Customer_Segment_Fields.Created_At)
                            {
                                if (string.IsNullOrEmpty(I_CustSeg_Log.Created_At.ToString().Trim()))
                                {

                                    strSQL.AppendLine(",NULL");
                                }
                                else
                                {
                                    strSQL.AppendLine(",@Created_At ");
                                    oparam[25] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Created_At.ToString()), DbType.String);
                                }
                            }
                            if (I_Customer_Segment_Fields.Created_By)
                            {
                                strSQL.AppendLine(",@Created_By ");
                                oparam[26] = oConn.GetINParameter("@Created_By", I_CustSeg_Log.Created_By, DbType.String);
                            }

                            if (I_Customer_Segment_Fields.Edited_At)
                            {
                                if (string.IsNullOrEmpty(I_CustSeg_Log.Edited_At.ToString().Trim()))
                                {
                                    strSQL.AppendLine(",NULL");
                                }
                                else
                                {
                                    strSQL.AppendLine(",@Edited_At ");
                                    oparam[27] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Edited_At.ToString()), DbType.String);
                                }
                            }

                            if (I_Customer_Segment_Fields.Edited_By)
                            {
                                strSQL.AppendLine(",@Edited_By ");
                                oparam[28] = oConn.GetINParameter("@Edited_By", I_CustSeg_Log.Edited_By, DbType.String);
                            }

                            if (I_Customer_Segment_Fields.Verified_At)
                            {
                                if (string.IsNullOrEmpty(I_CustSeg_Log.Verified_At.ToString().Trim()))
                                {
                                    strSQL.AppendLine(",NULL");

                                }
                                else
                                {
                                    strSQL.AppendLine(",@Verified_At ");
                                    oparam[29] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Verified_At.ToString()), DbType.String);
                                }
                            }

                            if (I_Customer_Segment_Fields.Verified_By)
                            {
                                strSQL.AppendLine(",@Verified_By ");
                                oparam[30] = oConn.GetINParameter("@Verified_By", I_CustSeg_Log.Verified_By, DbType.String);
                            }

                            if (I_Customer_Segment_Fields.Deleted_At)
                            {
                                if (string.IsNullOrEmpty(I_CustSeg_Log.Deleted_At.ToString().Trim()))
                                {
                                    strSQL.AppendLine(",NULL");
                                }
                                else
                                {
                                    // Deleted_At is logged as the database time whenever the
                                    // caller supplied any value.
                                    strSQL.AppendLine(",getdate()");
                                }
                            }

                            if (I_Customer_Segment_Fields.Deleted_By)
                            {
                                // Reuses the @Deleted_By parameter bound in slot 21.
                                strSQL.AppendLine(",@Deleted_By ");
                            }


                            strSQL.AppendLine(")");
                        }
                    }
                    else
                    {
                        // Without the collateral switch, one row flagged 'D' and 'O' is written
                        // from the parameter values alone. Nothing is copied from the stored row.
                        strSQL.AppendLine(strINTO + " VALUES(@Group_Name,@Group_Code,@Group_Id,@Valid_From,@Valid_Till,@Password,@Location,@Phone_No ,@Fax_No,@Misc1,@Misc2,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8,@Misc9,@Misc10,@Misc11 ");

                        oparam[0] = oConn.GetINParameter("@Group_Name", I_CustSeg_Log.Group_Name, DbType.String);
                        oparam[1] = oConn.GetINParameter("@Group_Code", I_CustSeg_Log.Group_Code, DbType.String);
                        oparam[2] = oConn.GetINParameter("@Group_Id", I_CustSeg_Log.Group_Id.ToString(), DbType.String);
                        oparam[3] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_From.ToString()), DbType.String);
                        oparam[4] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_CustSeg_Log.Valid_Till.ToString()), DbType.String);
                        oparam[5] = oConn.GetINParameter("@Password", I_CustSeg_Log.Password, DbType.String);
                        oparam[6] = oConn.GetINParameter("@Location", I_CustSeg_Log.Location, DbType.String);
                        oparam[7] = oConn.GetINParameter("@Phone_No", I_CustSeg_Log.Phone_No, DbType.String);
                        oparam[8] = oConn.GetINParameter("@Fax_No", I_CustSeg_Log.Fax_No, DbType.String);
                        oparam[9] = oConn.GetINParameter("@Misc1", I_CustSeg_Log.Misc1, DbType.String);
                        oparam[10] = oConn.GetINParameter("@Misc2", I_CustSeg_Log.Misc2, DbType.String);
                        oparam[11] = oConn.GetINParameter("@Shared_Misc", I_CustSeg_Log.Shared_Misc, DbType.String);
                        oparam[12] = oConn.GetINParameter("@Misc4", I_CustSeg_Log.Misc4, DbType.String);
                        oparam[13] = oConn.GetINParameter("@Misc5", I_CustSeg_Log.Misc5, DbType.String);
                        oparam[14] = oConn.GetINParameter("@Misc6", I_CustSeg_Log.Misc6, DbType.String);
                        oparam[15] = oConn.GetINParameter("@Misc7", I_CustSeg_Log.Misc7, DbType.String);
                        oparam[16] = oConn.GetINParameter("@Misc8", I_CustSeg_Log.Misc8, DbType.String);
                        oparam[17] = oConn.GetINParameter("@Misc9", I_CustSeg_Log.Misc9, DbType.String);
                        oparam[18] = oConn.GetINParameter("@Misc10", I_CustSeg_Log.Misc10, DbType.String);
                        oparam[19] = oConn.GetINParameter("@Misc11", I_CustSeg_Log.Misc11, DbType.String);
                        if (I_EntityId != 0)
                        {
                            strSQL.AppendLine(",@I_EntityId ");
                            oparam[20] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                        }

                        // The action time here is the server time formatted and inlined as text,
                        // unlike the getdate() used in the collateral branch.
                        strSQL.AppendLine(" ," + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment_Log", "Audit_Id").ToString() + ", 'D','O',@Deleted_By,'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "',@intSequenceId,@ip_address ,'','','','',''");

                        oparam[21] = oConn.GetINParameter("@Deleted_By", I_CustSeg_Log.Deleted_By, DbType.String);
                        oparam[22] = oConn.GetINParameter("@intSequenceId", sequenceId.ToString(), DbType.String);
                        oparam[23] = oConn.GetINParameter("@ip_address", strIP, DbType.String);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                        {
                            strSQL.AppendLine(",@Collateral_CalculationYN ");
                            oparam[24] = oConn.GetINParameter("@Collateral_CalculationYN", I_CustSeg_Log.Collateral_CalculationYN, DbType.String);
                        }
                        if (I_Customer_Segment_Fields.Created_At)
                        {

                            if (string.IsNullOrEmpty(I_CustSeg_Log.Created_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                strSQL.AppendLine(",@Created_At ");
                                oparam[25] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Created_At.ToString()), DbType.String);
                            }

                        }
                        if (I_Customer_Segment_Fields.Created_By)
                        {
                            strSQL.AppendLine(",@Created_By ");
                            oparam[26] = oConn.GetINParameter("@Created_By", I_CustSeg_Log.Created_By, DbType.String);
                        }
                        if (I_Customer_Segment_Fields.Edited_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Edited_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                strSQL.AppendLine(",@Edited_At ");
                                oparam[27] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Edited_At.ToString()), DbType.String);

                            }
                        }
                        if (I_Customer_Segment_Fields.Edited_By)
                        {
                            strSQL.AppendLine(",@Edited_By ");
                            oparam[28] = oConn.GetINParameter("@Edited_By", I_CustSeg_Log.Edited_By, DbType.String);
                        }
                        if (I_Customer_Segment_Fields.Verified_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Verified_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");

                            }
                            else
                            {
                                strSQL.AppendLine(",@Verified_At ");
                                oparam[29] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Verified_At.ToString()), DbType.String);

                            }

                        }
                        if (I_Customer_Segment_Fields.Verified_By)
                        {
                            strSQL.AppendLine(",@Verified_By ");
                            oparam[30] = oConn.GetINParameter("@Verified_By", I_CustSeg_Log.Verified_By, DbType.String);

                        }
                        if (I_Customer_Segment_Fields.Deleted_At)
                        {
                            if (string.IsNullOrEmpty(I_CustSeg_Log.Deleted_At.ToString().Trim()))
                            {
                                strSQL.AppendLine(",NULL");
                            }
                            else
                            {
                                strSQL.AppendLine(",@Deleted_At");
                                // Deleted_At uses slot 31 here, the last slot, because slots 25 to
                                // 30 are taken by the Created, Edited and Verified values.
                                oparam[31] = oConn.GetINParameter("@Deleted_At", Core_Date.PelroRioDateTime(I_CustSeg_Log.Deleted_At.ToString()), DbType.String);
                            }
                        }
                        if (I_Customer_Segment_Fields.Deleted_By)
                        {
                            // The @Deleted_By value for this column is the parameter already bound
                            // in slot 21.
                            strSQL.AppendLine(",@Deleted_By ");
                        }
                        strSQL.AppendLine(")");
                    }
                }

                //execute the Audit-Trails
                if (oConn.ExecuteSQL(strSQL.ToString(), oparam))
                {
                    if (blnFlg)
                    {
                        // Commits only when this method opened the transaction itself; a caller's
                        // transaction is left open for the caller to finish.
                        oConn.CommitTransaction();
                    }
                }
                else
                {
                    if (blnFlg)
                    {
                        oConn.RollBackTransaction();
                    }
                    // Returns false after rolling back any transaction of its own. The
                    // insert/update/delete callers then roll back their transaction as well.
                    return false;
                }
                return true;
            }
            catch (Exception Exp)
            {
                // Rolls back only its own transaction. The FaultException then reaches the
                // caller's catch block, which rolls back the shared transaction.
                if (blnFlg)
                {
                    oConn.RollBackTransaction();
                }
                throw new FaultException(Exp.GetBaseException().Message);
            }
        }
        #endregion

        #region CheckDuplicate_GroupCode
        /// <summary>
        /// Check if the Exists Group Code
        /// </summary>
        /// <param name="GroupCode"></param>
        /// <returns></returns>
        internal bool Is_Duplicate_GroupCode_Exist(string GroupCode, string EnableCustomerGroupMakerChecker)
        {
            // The shared builder is reused here and cleared in finally.
            strSQL = new StringBuilder();
            IDbDataParameter[] oparam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                oparam[0] = oConn.GetINParameter("@GroupCode", GroupCode, DbType.String);

                // Maker-checker "Y" checks the Customer_Segment_Maker table, otherwise the live
                // table. Unlike the name check, codes are compared across all entities, and these
                // reads use NOLOCK.
                if (EnableCustomerGroupMakerChecker == "Y")
                {
                    strSQL.AppendLine("SELECT Group_Code  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment_Maker WITH(NOLOCK) WHERE Group_Code = @GroupCode");
                }
                else
                {
                    strSQL.AppendLine("SELECT Group_Code  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) WHERE Group_Code = @GroupCode");
                }

                if (oConn.GetDataTable(strSQL.ToString(), oparam).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception Exp)
            {
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }
        #endregion

        #region VerifyRequest
        /// <summary>
        /// Marks one segment row as verified by the given user at the database's current time, in
        /// its own transaction. Returns true when the update reports success and false after a
        /// rollback otherwise.
        /// </summary>
        public bool VerifyRequest(string Group_Id, string strUser)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                strSQL = new StringBuilder();
                // AppendLine puts a line break between UPDATE and the table name, which SQL
                // accepts as whitespace. The ROWLOCK hint asks for row-level locks on the updated
                // row.
                strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment WITH (ROWLOCK) ");
                strSQL.AppendLine(" SET Verified_at=getdate(), ");
                strSQL.AppendLine(" Verified_By=@Verified_By ");
                strSQL.AppendLine(" WHERE Group_Id=@Group_Id ");

                IDbDataParameter[] oParam = new IDbDataParameter[3];

                // These parameters are built directly as SQL Server SqlParameter objects rather
                // than through GetINParameter, so their types are inferred from the string values.
                oParam[0] = new System.Data.SqlClient.SqlParameter("@Verified_By", strUser);
                oParam[1] = new System.Data.SqlClient.SqlParameter("@Group_Id", Group_Id);

                //begin the Transaction
                oConn.BeginTransaction();

                //execute the Transaction
                if (oConn.ExecuteSQL(strSQL.ToString(), oParam))
                {
                    oConn.CommitTransaction();
                    return true;
                }
                // Reached when ExecuteSQL reports failure, for example when the update could not
                // run.
                oConn.RollBackTransaction();
                return false;
            }
            catch (Exception exp)
            {
                // The caught exception itself is rethrown, not wrapped in a FaultException as in
                // the other methods. With no finally, the shared fields stay set.
                oConn.RollBackTransaction();
                throw exp;
            }
        }
        #endregion

        #region DB_Insert_Update_Delete_Customer_Segment

        /// <summary>
        /// Same flow as DB_Insert_Update_Delete_Customer_Segment, but rows are identified by
        /// Group_Code: an update rewrites Group_Name and keeps the code, and a delete removes by
        /// code. That is why the array has no Group_Id slot.
        /// </summary>
        internal bool DB_Insert_Update_Delete_Customer_Segment_SYVORIX(Customer_Segment_Fields I_Customer_Segment_Fields, PelroRio_Enum.InsertUpdateOption I_Option, CustomerSegment_Parameter I_UdtCustSeg, string strMode, long I_EntityId = 0, bool bRemMap = false)
        {
            // Thirty-one slots, all filled below, since neither update nor delete needs a separate
            // key parameter beyond @Group_Code.
            IDbDataParameter[] oparam = new IDbDataParameter[31];
            string sAuditIudType = "";
            RM_Map[] oudtRM_Map = null;
            CustomerGroupData[] oudtCustGroup = null;
            DataTable oDT_RMMap = null;
            int i = 0;
            bool blnRemMap = false;

            try
            {
                // Same three Y/N switches as the Group_Id variant, needed later by
                // DB_CustomerGroup_AuditTrail.
                oConfig = new ConfigVariable_Data();
                //To Fetch from Configuration
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", I_EntityId))
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "Y";
                }
                else
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "N";
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerGroupMakerChecker", I_EntityId))
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "Y";
                }
                else
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "N";
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CollateralCaptureDeleteAction", I_EntityId))
                {
                    oConfig.sCollateralCaptureDeleteAction = "Y";
                }
                else
                {
                    oConfig.sCollateralCaptureDeleteAction = "N";
                }
                strSQL = new StringBuilder();
                // One customer-database accessor carries the transaction for the audit, the main
                // statement and the mapping removal.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                oparam[0] = oConn.GetINParameter("@Group_Name", I_UdtCustSeg.Group_Name, DbType.String);
                oparam[1] = oConn.GetINParameter("@Group_Code", I_UdtCustSeg.Group_Code, DbType.String);
                oparam[2] = oConn.GetINParameter("@Valid_From", Core_Date.PelroRioDateTime(I_UdtCustSeg.Valid_From.ToString()), DbType.String);
                oparam[3] = oConn.GetINParameter("@Valid_Till", Core_Date.PelroRioDateTime(I_UdtCustSeg.Valid_Till.ToString()), DbType.String);
                oparam[4] = oConn.GetINParameter("@Password", I_UdtCustSeg.Password, DbType.String);
                oparam[5] = oConn.GetINParameter("@Location", I_UdtCustSeg.Location, DbType.String);
                oparam[6] = oConn.GetINParameter("@Phone_No", I_UdtCustSeg.Phone_No, DbType.String);
                oparam[7] = oConn.GetINParameter("@Fax_No", I_UdtCustSeg.Fax_No, DbType.String);
                oparam[8] = oConn.GetINParameter("@Parent_Group", I_UdtCustSeg.Parent_Group, DbType.String);
                oparam[9] = oConn.GetINParameter("@Cust_Class", I_UdtCustSeg.Cust_Class, DbType.String);
                oparam[10] = oConn.GetINParameter("@Shared_Misc", I_UdtCustSeg.Shared_Misc, DbType.String);
                oparam[11] = oConn.GetINParameter("@Misc4", I_UdtCustSeg.Misc4, DbType.String);
                oparam[12] = oConn.GetINParameter("@Misc5", I_UdtCustSeg.Misc5, DbType.String);
                oparam[13] = oConn.GetINParameter("@Misc6", I_UdtCustSeg.Misc6, DbType.String);
                oparam[14] = oConn.GetINParameter("@Misc7", I_UdtCustSeg.Misc7, DbType.String);
                oparam[15] = oConn.GetINParameter("@Misc8", I_UdtCustSeg.Misc8, DbType.String);
                oparam[16] = oConn.GetINParameter("@Misc9", I_UdtCustSeg.Misc9, DbType.String);
                oparam[17] = oConn.GetINParameter("@Misc10", I_UdtCustSeg.Misc10, DbType.String);
                oparam[18] = oConn.GetINParameter("@Misc11", I_UdtCustSeg.Misc11, DbType.String);
                oparam[19] = oConn.GetINParameter("@EntityId", I_EntityId.ToString(), DbType.String);
                oparam[20] = oConn.GetINParameter("@Collateral", I_UdtCustSeg.Collateral, DbType.String);
                oparam[21] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Created_At.ToString()), DbType.String);
                oparam[22] = oConn.GetINParameter("@Created_By", I_UdtCustSeg.Created_By, DbType.String);
                oparam[23] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Edited_At.ToString()), DbType.String);
                oparam[24] = oConn.GetINParameter("@Edited_By", I_UdtCustSeg.Edited_By, DbType.String);
                // Same exact-case mode rule: only "CHECKER" passes the caller's verification
                // values, and every other mode binds database NULL.
                if (strMode == "MAKER")
                {
                    oparam[25] = oConn.GetINObjectParameter("@Verified_At", DBNull.Value, DbType.DateTime);
                    oparam[26] = oConn.GetINObjectParameter("@Verified_By", DBNull.Value, DbType.String);
                }
                else if (strMode == "CHECKER")
                {
                    oparam[25] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Verified_At.ToString()), DbType.String);
                    oparam[26] = oConn.GetINParameter("@Verified_By", I_UdtCustSeg.Verified_By, DbType.String);
                }
                else
                {
                    oparam[25] = oConn.GetINObjectParameter("@Verified_At", DBNull.Value, DbType.DateTime);
                    oparam[26] = oConn.GetINObjectParameter("@Verified_By", DBNull.Value, DbType.String);
                }

                oparam[27] = oConn.GetINParameter("@Deleted_At", Core_Date.PelroRioDateTime(I_UdtCustSeg.Deleted_At.ToString()), DbType.String);
                oparam[28] = oConn.GetINParameter("@Deleted_By", I_UdtCustSeg.Deleted_By, DbType.String);

                // Same priority default: empty text or a missing column sends 0.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                {
                    if (I_UdtCustSeg.Segment_Priority.ToString() == string.Empty)
                    {
                        oparam[29] = oConn.GetINParameter("@Segment_Priority", "0", DbType.Int32);
                    }
                    else
                    {
                        oparam[29] = oConn.GetINParameter("@Segment_Priority", I_UdtCustSeg.Segment_Priority.ToString(), DbType.Int32);
                    }
                }
                else
                {
                    oparam[29] = oConn.GetINParameter("@Segment_Priority", "0", DbType.Int32);
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                {
                    if (string.IsNullOrEmpty(I_UdtCustSeg.Customer_Segment_Group))
                    {
                        oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", "", DbType.String);
                    }
                    else
                    {
                        oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", I_UdtCustSeg.Customer_Segment_Group, DbType.String);
                    }
                }
                else
                {
                    oparam[30] = oConn.GetINParameter("@Customer_Segment_Group", "", DbType.String);
                }
                if (I_Option == PelroRio_Enum.InsertUpdateOption.optInsert)
                {
                    sAuditIudType = "I";
                    // The insert statement matches the Group_Id variant's column for column. Each
                    // conditional column has a twin in the VALUES list below.
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment(Group_Name,Group_Code,Group_Id,Valid_From,Valid_Till,Group_Password,Group_Location,Group_Phone_No,Group_Fax_No,Misc1,Misc2,Misc3,Misc4,Misc5,");
                    strSQL.AppendLine(" Misc6,Misc7,Misc8,Misc9,Misc10,Misc11");
                    if (I_EntityId != 0)
                        strSQL.AppendLine(",CS_Entity_Id");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine(",Collateral_CalculationYN ");
                    }

                    if (I_Customer_Segment_Fields.Created_At)
                    {
                        strSQL.AppendLine(",Created_At");

                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",Created_By");

                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        strSQL.AppendLine(",Verified_At");
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",Segment_Priority");
                    }

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",Customer_Segment_Group");
                    }

                    strSQL.AppendLine(")");


                    // Group_Id is again read through GetNextValue while the text is built and
                    // inlined as a quoted literal.
                    strSQL.AppendLine(" VALUES(@Group_Name,@Group_Code,'" + DB_Com_Methods.GetNextValue(oConn, "Customer_Segment", "Group_Id").ToString() + "',@Valid_From,@Valid_Till,@Password,@Location,@Phone_No,@Fax_No,");
                    strSQL.AppendLine("@Parent_Group,@Cust_Class,@Shared_Misc,@Misc4,@Misc5,@Misc6,@Misc7,@Misc8 ,@Misc9,@Misc10,@Misc11");
                    if (I_EntityId != 0)
                        strSQL.AppendLine(",@EntityId");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))
                    {
                        strSQL.AppendLine(",@Collateral");
                    }

                    if (I_Customer_Segment_Fields.Created_At)
                    {

                        // Empty creation and verification values are written as literal NULL, as
                        // in the Group_Id variant.
                        if (string.IsNullOrEmpty(I_UdtCustSeg.Created_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Created_At");
                        }

                    }
                    if (I_Customer_Segment_Fields.Created_By)
                    {
                        strSQL.AppendLine(",@Created_By");
                    }

                    if (I_Customer_Segment_Fields.Verified_At)
                    {

                        if (string.IsNullOrEmpty(I_UdtCustSeg.Verified_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",@Verified_At");
                        }
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",@Verified_By");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",@Segment_Priority");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",@Customer_Segment_Group");
                    }

                    strSQL.AppendLine(")");

                }

                else if (I_Option == PelroRio_Enum.InsertUpdateOption.optUpdate)
                {
                    sAuditIudType = "U";
                    // Here Group_Name is rewritten and Group_Code is left as stored, the reverse
                    // of the Group_Id variant.
                    strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment SET Group_Name=@Group_Name,Valid_From=@Valid_From,Valid_Till=@Valid_Till");
                    strSQL.AppendLine(" ,Group_Password=@Password,Group_Location=@Location,Group_Phone_No=@Phone_No");
                    strSQL.AppendLine(",Group_Fax_No=@Fax_No,Misc1=@Parent_Group,Misc2=@Cust_Class");
                    strSQL.AppendLine(",Misc3=@Shared_Misc,Misc4=@Misc4,Misc5=@Misc5,Misc6=@Misc6");
                    strSQL.AppendLine(",Misc7=@Misc7,Misc8=@Misc8,Misc9=@Misc9,Misc10=@Misc10");
                    strSQL.AppendLine(",Misc11=@Misc11");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCollateralCalculationFlagInCustGroupSetUp", I_EntityId))

                        strSQL.AppendLine(",Collateral_CalculationYN =@Collateral");

                    // Only the Edited and Verified audit columns change on update; Created values
                    // stay as inserted.
                    if (I_Customer_Segment_Fields.Edited_At)
                    {

                        if (string.IsNullOrEmpty(I_UdtCustSeg.Edited_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",Edited_At = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",Edited_At =@Edited_At");
                        }

                    }
                    if (I_Customer_Segment_Fields.Edited_By)
                    {
                        strSQL.AppendLine(",Edited_By =@Edited_By");
                    }
                    if (I_Customer_Segment_Fields.Verified_At)
                    {
                        if (string.IsNullOrEmpty(I_UdtCustSeg.Verified_At.ToString().Trim()))
                        {
                            strSQL.AppendLine(",Verified_At = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(",Verified_At =@Verified_At");
                        }
                    }
                    if (I_Customer_Segment_Fields.Verified_By)
                    {
                        strSQL.AppendLine(",Verified_By =@Verified_By");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Segment_Priority"))
                    {
                        strSQL.AppendLine(",Segment_Priority =@Segment_Priority");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Customer_Segment_Group"))
                    {
                        strSQL.AppendLine(",Customer_Segment_Group =@Customer_Segment_Group");
                    }
                    // The row to update is matched by its code, bound as @Group_Code in slot 1.
                    strSQL.AppendLine(" WHERE Group_Code=@Group_Code");
                }
                else if (I_Option == PelroRio_Enum.InsertUpdateOption.optDelete)
                {
                    sAuditIudType = "D";
                    // Deletes by code. The space before ".." leaves the database-qualified name
                    // unchanged for SQL Server.
                    strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CustomerDbName + " ..Customer_Segment WHERE Group_Code=@Group_Code");
                }

                // The transaction opens only after all text is built, and the audit call below
                // joins it through the shared accessor.
                oConn.BeginTransaction();
                bool blnCustSegAudit;
                blnCustSegAudit = false;
                // The audit log runs before the change, so its update and delete branches still
                // see the stored row. They look it up by the Group_Name carried in I_UdtCustSeg.
                if (DB_Customer_Segment_AuditTrail(I_Customer_Segment_Fields, I_UdtCustSeg, sAuditIudType, I_EntityId, oConn))
                {
                    if (oConn.ExecuteSQL(strSQL.ToString(), oparam))
                    {
                        blnCustSegAudit = true;
                    }
                }

                // Mapping removal is attempted only when requested and after both the audit and
                // the segment change succeeded.
                if (bRemMap == true && blnCustSegAudit)
                {
                    #region Remove Mapping
                    strSQL = new StringBuilder();
                    // RM mappings are found by the group name from I_UdtCustSeg, embedded through
                    // Core_String.gFixSQLString.
                    strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK) WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                    oDT_RMMap = oConn.GetDataTable(strSQL.ToString());

                    if (oDT_RMMap.Rows.Count > 0)
                    {
                        i = 0;
                        foreach (DataRow dr in oDT_RMMap.Rows)
                        {
                            i++;
                            // Same growth pattern as the Group_Id variant: the array keeps one
                            // spare null slot after the last filled entry.
                            Array.Resize(ref oudtRM_Map, i + 1);
                            oudtRM_Map[i - 1] = new RM_Map();

                            oudtRM_Map[i - 1].RCM_Id = DB_Com_Methods.Get_Record_Value(dr, "RCM_Id");
                            oudtRM_Map[i - 1].RM_Group_Name = DB_Com_Methods.Get_Record_Value(dr, "RM_Group_Name");
                            oudtRM_Map[i - 1].RM_Manager_Name = DB_Com_Methods.Get_Record_Value(dr, "Rel_Manager_Name");
                            oudtRM_Map[i - 1].RM_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "RM_GS_Type");
                            oudtRM_Map[i - 1].Customer_GS_Type = DB_Com_Methods.Get_Record_Value(dr, "Customer_GS_Type");
                            oudtRM_Map[i - 1].Customer_Group_Name = DB_Com_Methods.Get_Record_Value(dr, "Customer_Group_Name");
                            oudtRM_Map[i - 1].Customer_Name = DB_Com_Methods.Get_Record_Value(dr, "Customer_Name");
                            oudtRM_Map[i - 1].Access_Type = DB_Com_Methods.Get_Record_Value(dr, "Access_Type");
                            oudtRM_Map[i - 1].Valid_From = Core_Date.PelroRioDate(DB_Com_Methods.Get_Record_Value(dr, "Valid_From"));
                            oudtRM_Map[i - 1].Valid_To = Core_Date.PelroRioDate(DB_Com_Methods.Get_Record_Value(dr, "Valid_To"));
                            oudtRM_Map[i - 1].Created_By = DB_Com_Methods.Get_Record_Value(dr, "Created_By");
                            oudtRM_Map[i - 1].Created_At = DB_Com_Methods.Get_Record_Value(dr, "Created_At");

                            bool bEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId);
                            bool bStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId);
                            oCustomerRMMap = new DB_CustomerRMSetup();
                            // Each RM mapping gets its own "D" audit entry on the shared accessor.
                            // The first failure stops the loop and leads to a rollback of the
                            // whole call.
                            if (oCustomerRMMap.DB_RM_Customer_Group_Map_AuditTrail(oudtRM_Map[(i - 1)], oudtRM_Map[(i - 1)].RM_Group_Name, oudtRM_Map[(i - 1)].Customer_Name, "D", I_UdtCustSeg.Created_By, "", bEnableCustomerRMMapHistory, bStoreIDFieldsInLRCMappingTables, oConn))
                            {
                                blnRemMap = true;
                            }
                            else
                            {
                                blnRemMap = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // No RM mappings counts as success, so the customer-mapping step still
                        // runs.
                        blnRemMap = true;
                    }
                    #endregion

                    #region Remove Customer Group Mapping

                    if (blnRemMap)
                    {

                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" SELECT * From " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WITH (NOLOCK)  WHERE CustomerGroup ='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                        oDT_RMMap = oConn.GetDataTable(strSQL.ToString());

                        // With no customer rows, blnRemMap keeps the true value from the RM step.
                        if (oDT_RMMap.Rows.Count != 0)
                        {
                            int j = 0;
                            foreach (DataRow dr in oDT_RMMap.Rows)
                            {
                                j++;
                                Array.Resize(ref oudtCustGroup, j + 1);
                                oudtCustGroup[j - 1] = new CustomerGroupData();

                                // A missing or non-numeric CustomerId makes int.Parse throw, and
                                // the catch block rolls everything back.
                                oudtCustGroup[j - 1].CustomerId = int.Parse(DB_Com_Methods.Get_Record_Value(dr, "CustomerId"));
                                oudtCustGroup[j - 1].CustomerName = DB_Com_Methods.Get_Record_Value(dr, "CustomerName");

                                oudtCustomerGroup = new DB_Customer_Group_Mapping();
                                // Passes the whole array and the index of the entry just filled,
                                // as in the Group_Id variant.
                                if (oudtCustomerGroup.DB_CustomerGroup_AuditTrail("D", I_UdtCustSeg.Group_Name, I_UdtCustSeg.Created_By, "", oudtCustGroup, oConfig, oConn, j - 1))
                                {
                                    blnRemMap = true;
                                }
                                else
                                {
                                    blnRemMap = false;
                                    break;
                                }
                            }
                        }
                    }
                    #endregion

                    #region Delete the Customer Group Mapping Details
                    // Both mapping tables are cleared by group name, and both deletes must succeed
                    // for the operation to commit.
                    if (blnRemMap)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                        if (oConn.ExecuteSQL(strSQL.ToString()))
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WHERE CustomerGroup='" + Core_String.gFixSQLString(I_UdtCustSeg.Group_Name) + "'");
                            if (oConn.ExecuteSQL(strSQL.ToString()))
                            {
                                blnCustSegAudit = true;
                            }
                            else
                            {
                                blnCustSegAudit = false;
                            }
                        }
                        else
                        {
                            blnCustSegAudit = false;
                        }
                    }
                    else
                    {
                        blnCustSegAudit = false;
                    }

                    #endregion
                }

                // Commits only when every step reported success; otherwise the segment change, the
                // log rows and any mapping changes are rolled back together.
                if (blnCustSegAudit)
                {
                    oConn.CommitTransaction();
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception Exp)
            {
                // Exceptions roll back the shared transaction and surface as a FaultException
                // carrying only the base exception's message.
                oConn.RollBackTransaction();
                throw new FaultException(Exp.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        #endregion
    }
    #endregion
}
