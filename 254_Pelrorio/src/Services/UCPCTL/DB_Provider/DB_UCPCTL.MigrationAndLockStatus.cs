/*
 * Reads template, field-metadata, layout-mapping and product-scheme rows for template migration.
 * It also wraps stored procedures that deactivate imported records, create products in bulk, and
 * check, take and release record locks. Most query methods build T-SQL text in the class-level
 * SQLData builder, prefix each table with the common database name, and run the text through an
 * accessor for the common database, which returns a DataTable. Text values are embedded with
 * single quotes doubled. The procedure methods send named parameters instead of text. The three
 * lock methods call one procedure and differ only in the operation type they pass.
 */
#region Namespace Imports

using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;
#endregion

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        #region Document Generation - aliases.

        /// <summary>
        /// Maps document-generation tags to field metadata for one template code. It returns the
        /// same four column aliases as GetMetadataForMigration (ExcelColumnName, UDFFieldName,
        /// Datatype, SourcingLink), so callers can read either table the same way.
        /// </summary>
        public DataTable GetDocgenTagAliasMigration(string Template_Code)
        {
            try
            {
                // A fresh builder for each call keeps text from an earlier query out of this one.
                SQLData = new StringBuilder();

                SQLData.AppendLine(" SELECT templatecolumn as [ExcelColumnName],DTI_TAG_VALUE as [UDFFieldName],UDF.Field_PelroRio_Type as 'Datatype',udf.Reference as SourcingLink ");
                // A tag row reaches its field only through its alias row, whose TABLE_NAME must
                // equal a template code; the field must also belong to that same template.
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO " + DB_Com_Methods.WNLC() + " JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS " + DB_Com_Methods.WNLC() + " ON ALIAS_ID = DTI_ALIAS_ID ");
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..template_master TM with(NOLOCK) on tm.template_code=TABLE_NAME");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF with(NOLOCK) on DTI_TAG_VALUE=UDF.Field_Name and udf.Template_ID=tm.Template_Id");
                // Doubling quotes keeps the value inside the literal: O'Hara becomes 'O''Hara'. A
                // null code concatenates as an empty string, giving TABLE_NAME ='' and, most
                // likely, no rows.
                SQLData.AppendLine(" WHERE TABLE_NAME ='" + Template_Code?.Replace("'", "''") + "' ");
                SQLData.AppendLine(" and udf.Index_Coordinates='Deal Entry'");
                // ISNULL treats a NULL flag as active, so only an explicit non-'Y' value excludes
                // a field or template.
                SQLData.AppendLine(" AND ISNULL(UDF.Active_YN, 'Y')='Y' ");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
            }
            catch (Exception eX)
            {
                throw eX;
            }
            finally
            {
                // Clearing the shared builder after every return or throw leaves no query text on
                // the instance.
                SQLData = null;
            }

        }

        /// <summary>
        /// Returns the Deal Entry fields of a template, with each base field replaced by its active
        /// sub-template override when a sub-template is given.
        /// </summary>
        public DataTable GetMetadataForMigration(string Template_Code, string SubTemplate_ID)
        {
            try
            {
                SQLData = new StringBuilder();
                // Only an exact empty string picks the base-only query. A null SubTemplate_ID goes
                // to the override branch, where it is embedded as SubTemplate_Id = ''.
                if (SubTemplate_ID == "")
                {
                    SQLData.AppendLine(" SELECT InterFace_Link as [ExcelColumnName],Field_Name as [UDFFieldName],Field_PelroRio_Type as 'Datatype', Reference as SourcingLink ");
                    SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(NOLOCK)");
                    // The scalar subquery must yield at most one Template_ID. With no matching
                    // code it yields NULL and no rows compare equal; with two or more, SQL Server
                    // raises an error, which propagates out of this method.
                    SQLData.AppendLine(" WHERE template_id =(select Template_ID from  " + PELRORIO_DBN.Instance().CommonDBName + ".. Template_master with(NOLOCK) where template_code = '" + Template_Code?.Replace("'", "''") + "')");
                    SQLData.AppendLine(" and Index_Coordinates='Deal Entry'");

                }
                else
                {
                    SQLData.AppendLine("SELECT UDF.Field_Name as [UDFFieldName]");
                    SQLData.AppendLine(",udf.Field_PelroRio_Type as 'Datatype'");
                    SQLData.AppendLine(",udf.Reference as SourcingLink ");
                    SQLData.AppendLine(",UDF.InterFace_Link as [ExcelColumnName] ");
                    SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine(" WHERE template_id =(select Template_ID from  " + PELRORIO_DBN.Instance().CommonDBName + ".. Template_master with(NOLOCK) where template_code = '" + Template_Code?.Replace("'", "''") + "')");
                    SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                    // Drops every base field that has an active override for this sub-template.
                    // Example: base Sr_No 10 and 11 with an active override for 11 returns base 10
                    // plus override 11.
                    SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                    SQLData.AppendLine("SELECT UDF1.Sr_No");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                    SQLData.AppendLine("AND UDF.Template_ID =(select Template_ID from  " + PELRORIO_DBN.Instance().CommonDBName + ".. Template_master with(NOLOCK) where template_code = '" + Template_Code?.Replace("'", "''") + "')");
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID?.Replace("'", "''") + "'");
                    SQLData.AppendLine("AND ISNULL(UDF1.Active_YN, 'Y')='Y'");
                    SQLData.AppendLine(")");
                    // UNION also removes rows that are identical in all four columns. The result
                    // takes its column names from the first SELECT.
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT Field_Name as [UDFFieldName]");
                    SQLData.AppendLine(",udf.Field_PelroRio_Type as 'Datatype'");
                    SQLData.AppendLine(",udf.Reference as SourcingLink ");
                    SQLData.AppendLine(",InterFace_Link as [ExcelColumnName] ");
                    SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF WITH (NOLOCK)");
                    SQLData.AppendLine(" where Template_ID =(select Template_ID from  " + PELRORIO_DBN.Instance().CommonDBName + ".. Template_master with(NOLOCK) where template_code = '" + Template_Code?.Replace("'", "''") + "')");
                    SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                    SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                    SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID?.Replace("'", "''") + "'");

                }


                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
            }
            catch (Exception eX)
            {
                throw eX;
            }
            finally
            {
                SQLData = null;
            }

        }


        /// <summary>
        /// Returns the active customer-grid field mappings of a template, with the free-format tag
        /// exposed as ExcelColumnName.
        /// </summary>
        public DataTable GetCustomerGridMappingMigration(string Template_Code)
        {
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT UCGM_Field_Name AS Field_Name");
                SQLData.AppendLine(" ,UCGM_Display_Name AS Display_Name");
                SQLData.AppendLine(",UCGM_Free_Format_Tag AS ExcelColumnName");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Customer_Grid_Mapping WITH (NOLOCK)");
                // Only rows whose UCGM_Active_YN is exactly 'Y' pass; NULL counts as inactive
                // here, unlike the ISNULL checks elsewhere.
                SQLData.AppendLine(" where UCGM_Template_Id=(select template_id from  " + PELRORIO_DBN.Instance().CommonDBName + "..template_master WITH (NOLOCK) where template_code ='" + Template_Code?.Replace("'", "''") + "') and UCGM_Active_YN='Y'");

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());
            }
            catch (Exception eX)
            {
                throw eX;
            }
            finally
            {
                SQLData = null;
            }

        }

        #endregion

        /// <summary>
        /// Returns full field metadata for one template, sub-template and layout style, merging
        /// base fields and active overrides in the same way as GetMetadataForMigration. It also
        /// restricts both halves to fields mapped in UCP_LayoutMapping.
        /// </summary>
        public DataTable GetMetadataForTemplateMigration(int Template_ID, int SubTemplate_ID, string sUserGroup, string LoginId, long EntityID, string LayoutCode)
        {
            DataTable dtdata = new DataTable();
            DataTable dtSubTemplateID = new DataTable();
            DataTable dtUDFSubTemplate = new DataTable();
            DataTable dtSubTemplateWise = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();

                SQLData.AppendLine("SELECT UDF.Field_Name");
                SQLData.AppendLine(",UDF.Field_Display_Name");
                SQLData.AppendLine(",UDF.Field_PelroRio_Type");
                SQLData.AppendLine(",UDF.Sr_No");
                SQLData.AppendLine(",UDF.Field_Default_Value");
                SQLData.AppendLine(",UDF.Report_Sequence");
                SQLData.AppendLine(",UDF.UDF_HelpText");
                SQLData.AppendLine(",UDF.tab_sequence");
                SQLData.AppendLine(",UDF.UMD_Log_Display_YN");
                SQLData.AppendLine(",UDF.Field_Visible_YN");
                SQLData.AppendLine(",UDF.misc1");
                SQLData.AppendLine(",UDF.misc2");
                SQLData.AppendLine(",UDF.misc3");
                SQLData.AppendLine(",UDF.misc4");
                SQLData.AppendLine(",UDF.misc5");
                SQLData.AppendLine(",UDF.Share_Ref");
                SQLData.AppendLine(",UDF.Template_ID");
                SQLData.AppendLine(",UDF.FPML_Identifier");
                SQLData.AppendLine(",UDF.Index_CoOrdinates");
                SQLData.AppendLine(",UDF.Reference");
                SQLData.AppendLine(",UDF.Copy_Direction");
                SQLData.AppendLine(",UDF.LHS_Shadow_Field");
                SQLData.AppendLine(",UDF.InterFace_Link");
                SQLData.AppendLine(",UDF.Report_Sequence_RFQ");
                SQLData.AppendLine(",UDF.Report_Column_Width");
                SQLData.AppendLine(",UDF.Merge_YN");
                SQLData.AppendLine(",UDF.Report_Header_Filter");
                SQLData.AppendLine(",UDF.UDF_Color");
                // Field_Visible_YN holds one flag per character. Positions 1, 2, 4, 6 and 7 become
                // ScheduleChk, Mandatory, DealEntry, ReadOnly and Mutation. Example: 'YNYYNYY'
                // yields Y, N, Y, Y, Y. A string shorter than a position yields an empty string
                // for that flag.
                SQLData.AppendLine(",SUBSTRING(UDF.Field_Visible_YN,2,1)as Mandatory,SUBSTRING(UDF.Field_Visible_YN,4,1)as DealEntry,SUBSTRING(UDF.Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(UDF.Field_Visible_YN,1,1)as ScheduleChk, SUBSTRING(UDF.Field_Visible_YN,7,1)as Mutation, udf_customtab_reference as CustomTabReference,isnull(UDF_Feature1,'') as UDF_Feature1 ");
                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                // An inner join, so a field without a mapping row for this template and Sr_No is
                // left out.
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No ");
                SQLData.AppendLine("WHERE Template_ID = ' " + Template_ID + "'");
                SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                // LayoutCode is quoted and escaped; the two integer IDs are embedded as their
                // decimal text.
                SQLData.AppendLine("AND ULM_LayoutStyle='" + LayoutCode?.Replace("'", "''") + "'");
                SQLData.AppendLine("AND ULM_Application='Deal Entry'");

                // Same override exclusion as the metadata query: an override row whose
                // UDF1.Active_YN is 'Y' or NULL hides its base row.
                SQLData.AppendLine("AND UDF.SR_NO NOT IN (");
                SQLData.AppendLine("SELECT UDF1.Sr_No");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UDF WITH (NOLOCK)");
                SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF1 WITH (NOLOCK) ON UDF.Sr_No = UDF1.Sr_No");
                SQLData.AppendLine("AND UDF.Template_ID =" + Template_ID);
                SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID + "'");
                SQLData.AppendLine("AND ISNULL(UDF1.Active_YN, 'Y')='Y'");
                SQLData.AppendLine(")");

                // The override half applies the same layout, application and Deal Entry filters,
                // so both halves return the same column list in the same order.
                SQLData.AppendLine("UNION");
                SQLData.AppendLine("SELECT Field_Name");
                SQLData.AppendLine(",Field_Display_Name");
                SQLData.AppendLine(",Field_PelroRio_Type");
                SQLData.AppendLine(",Sr_No");
                SQLData.AppendLine(",Field_Default_Value");
                SQLData.AppendLine(",Report_Sequence");
                SQLData.AppendLine(",UDF_HelpText");
                SQLData.AppendLine(",tab_sequence");
                SQLData.AppendLine(",UMD_Log_Display_YN");
                SQLData.AppendLine(",Field_Visible_YN");
                SQLData.AppendLine(",misc1");
                SQLData.AppendLine(",misc2");
                SQLData.AppendLine(",misc3");
                SQLData.AppendLine(",misc4");
                SQLData.AppendLine(",misc5");
                SQLData.AppendLine(",Share_Ref");
                SQLData.AppendLine(",Template_ID");
                SQLData.AppendLine(",FPML_Identifier");
                SQLData.AppendLine(",Index_CoOrdinates");
                SQLData.AppendLine(",Reference");
                SQLData.AppendLine(",Copy_Direction");
                SQLData.AppendLine(",LHS_Shadow_Field");
                SQLData.AppendLine(",InterFace_Link");
                SQLData.AppendLine(",Report_Sequence_RFQ");
                SQLData.AppendLine(",Report_Column_Width");
                SQLData.AppendLine(",Merge_YN");
                SQLData.AppendLine(",Report_Header_Filter");
                SQLData.AppendLine(",UDF_Color");
                SQLData.AppendLine(",SUBSTRING(Field_Visible_YN,2,1)as Mandatory,SUBSTRING(Field_Visible_YN,4,1)as DealEntry,SUBSTRING(Field_Visible_YN,6,1)as ReadOnly,SUBSTRING(Field_Visible_YN,1,1)as ScheduleChk, SUBSTRING(UDF.Field_Visible_YN,7,1)as Mutation, udf_customtab_reference as CustomTabReference,isnull(UDF_Feature1,'') as UDF_Feature1");
                SQLData.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Override_META_DATA UDF WITH (NOLOCK)");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No ");
                SQLData.AppendLine("WHERE Template_ID = ' " + Template_ID + "'");
                SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                SQLData.AppendLine("AND ULM_LayoutStyle='" + LayoutCode?.Replace("'", "''") + "'");
                SQLData.AppendLine("AND ULM_Application='Deal Entry'");
                // The override half treats a NULL Active_YN as active, as the exclusion
                // subquery above does.
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQLData.AppendLine("AND SubTemplate_Id = '" + SubTemplate_ID + "'");


                // The query runs on a fresh accessor; the oConn field set above is not used for
                // it.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());

            }
            catch (Exception eX)
            {
                throw eX;
            }
        }


        /// <summary>
        /// Finds the products, scheme codes and template URLs linked to a note's template. It
        /// follows Note_Master to Template_Master, then Scheme_Template to Scheme_Codes, then
        /// Product_Class through Scheme_Codes.Misc2.
        /// </summary>
        public DataTable GetUCPConditionData(string sNoteMasterID)
        {
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT PC.Product_Id,SC.Scheme_Code,TM.Template_Id , TM.WFLURL,TM.PRDURL  ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK) ");
                SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON pc.Product_Id = sc.Misc2");
                SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) on st.ST_Scheme_Code=sc.Scheme_Code");
                SQLData.AppendLine("join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) on TM.Template_id=st.ST_Template_ID");
                // The note ID is converted to int inside SQL. Non-numeric text makes SQL Server
                // raise a conversion error, which is rethrown. A note with no row leaves
                // template_id NULL and returns no rows.
                SQLData.AppendLine("Where template_id =( select template_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH (NOLOCK) where Note_Master_Id =  convert(int,'" + sNoteMasterID?.Replace("'", "''") + "')) ");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString());

            }
            catch (Exception eX)
            {
                throw eX;
            }
            finally
            {
                SQLData = null;
            }

        }

        /// <summary>
        /// Reports whether a template code names at least one template whose flag is 'Y' or NULL.
        /// </summary>
        internal bool CheckIfValidTemplate(string sTemplateCode)
        {

            DataTable dtdata = new DataTable();
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT template_id ");

                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  WITH (NOLOCK)");
                SQLData.AppendLine("where  template_code='" + sTemplateCode?.Replace("'", "''") + "'");
                SQLData.AppendLine(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                // Only the row count is read, so duplicate template codes still give true.
                if (oConn.GetDataTable(SQLData.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else return false;
            }
            catch (Exception eX)
            {
                throw eX;
            }
            finally
            {
                SQLData = null;
                // Both shared members are cleared on every exit, including after an exception.
                oConn = null;
            }


        }

        /// <summary>
        /// Runs UCP_DeactivateImportedRecords for the given note master text and user, and returns
        /// whatever table the procedure produces.
        /// </summary>
        internal DataTable DB_DeactiveImported_Records(string sImportedNoteMasterString, string sUserID)
        {
            Logger oLogger = null;
            IFINIQDBAccess oFINIQDBAccess = null;
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                if (oFINIQDBAccess == null)
                {
                    oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //Create Database Parameters
                IDbDataParameter[] iSPParams = new IDbDataParameter[2];
                // The note master argument is passed through unchanged as a single string
                // parameter.
                iSPParams[0] = new SqlParameter("@NoteMasterId", sImportedNoteMasterString);
                iSPParams[1] = new SqlParameter("@User", sUserID);


                return oFINIQDBAccess.GetDataTableFromStProc("UCP_DeactivateImportedRecords", iSPParams);
            }
            catch (Exception oException)
            {
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("deactive Imported_Records: Error  :" + oException.ToString());
                }

                // Failures reach the caller wrapped in PelroRioServiceException, with the original
                // exception passed to it.
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                //Release resources
                oFINIQDBAccess = null;
                oLogger = null;
            }
        }

        /// <summary>
        /// Calls usp_ProductCreation_Lite with the chunk count, template, entity, modes, user and
        /// hedging type, and returns the procedure's result table.
        /// </summary>
        internal DataTable DB_UCP_BULKProductCreation(int iChunkCount, string sTemplateCode, string sHedging_Type, int sEntityID, string sUserID, string sIUMode,string sEntryMode)
        {
            Logger oLogger = null;
            IFINIQDBAccess oFINIQDBAccess = null;
            DataTable dtbl = new DataTable("Dummy");
            try
            {
                if (oFINIQDBAccess == null)
                {
                    oFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Create Database Parameters
                IDbDataParameter[] iSPParams = new IDbDataParameter[7];
                // The parameters are named, and the array order differs from the argument order:
                // sIUMode goes to @InsertUpdate, sEntryMode to @EntryMode, and the int sEntityID
                // to @EntityID.
                iSPParams[0] = new SqlParameter("@SnapshotChunkCount", iChunkCount);
                iSPParams[1] = new SqlParameter("@TemplateCode", sTemplateCode);
                iSPParams[2] = new SqlParameter("@EntityID", sEntityID);
                iSPParams[3] = new SqlParameter("@EntryMode", sEntryMode);
                iSPParams[4] = new SqlParameter("@InsertUpdate", sIUMode);
                iSPParams[5] = new SqlParameter("@Created_By", sUserID);
                iSPParams[6] = new SqlParameter("@Hedging_Type", sHedging_Type);
                return oFINIQDBAccess.GetDataTableFromStProc("usp_ProductCreation_Lite", iSPParams);
            }
            catch (Exception oException)
            {
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("deactive Imported_Records: Error  :" + oException.ToString());
                }

                throw new PelroRioServiceException(oException);
            }
            finally
            {
                //Release resources
                oFINIQDBAccess = null;
                oLogger = null;
            }
        }
        /// <summary>
        /// Looks up the scheme, template and layout sequence linked to a product ID through
        /// Scheme_Codes.Misc2. Only active or NULL-flag templates are included.
        /// </summary>
        public DataTable DB_GetSchemeAndTemplateIdForProduct(string sProductID)
        {
            StringBuilder sSQLStr = null;
            try
            {
                sSQLStr = new StringBuilder();
                // COALESCE replaces a NULL column with '0' or ''. The inner joins already drop
                // unmatched rows, so these defaults apply only to NULL values in rows that do
                // match.
                sSQLStr.AppendLine("SELECT COALESCE(SC.Scheme_Code, '0') AS Scheme_Code, COALESCE(SC.Scheme_Name, '') AS Scheme_Name, COALESCE(ST.ST_Template_ID, '0') AS ST_Template_ID");
                sSQLStr.AppendLine(",COALESCE(TM.LayoutSequence, '0') AS LayoutSequence");
                // These tables carry no database prefix, so they resolve in the database the
                // accessor connects to.
                sSQLStr.AppendLine("  FROM Scheme_Codes SC WITH (NOLOCK) ");
                sSQLStr.AppendLine("  INNER JOIN Scheme_Template ST WITH (NOLOCK) ");
                sSQLStr.AppendLine(" ON SC.Scheme_Code = ST.ST_Scheme_Code");
                sSQLStr.AppendLine(" INNER JOIN Template_Master TM WITH(NOLOCK) ON TM.TEMPLATE_ID = ST.ST_TEMPLATE_ID");
                // The ID is parsed rather than quoted. Example: " 0042 " parses to 42 and gives
                // Misc2 = 42. Null, non-numeric or out-of-range text throws before any SQL runs,
                // and that exception is rethrown.
                sSQLStr.AppendLine(" WHERE SC.Misc2 = " + long.Parse(sProductID, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                sSQLStr.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sSQLStr.ToString());
            }
            catch (Exception oException)
            {
                throw oException;
            }
        }

        /// <summary>
        /// Asks UCP_check_and_unlock_lock_status, in Select mode, about the lock on one object for
        /// one login, and returns the procedure's table unchanged.
        /// </summary>
        public DataTable DB_Check_Lock_Status(string inttokenID, string sUserId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] param = new IDbDataParameter[4];
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This overload builds parameters through the accessor with an explicit string
                // DbType. The insert and delete methods construct SqlParameter objects directly.
                param[0] = oConn.GetINParameter("@ObjectID", inttokenID, DbType.String);
                param[1] = oConn.GetINParameter("@OperationType", "Select", DbType.String);
                param[2] = oConn.GetINParameter("@LoginId", sUserId, DbType.String);
                // @HostId is an empty string in all three lock calls.
                param[3] = oConn.GetINParameter("@HostId", "", DbType.String);

                return oConn.GetDataTableFromStProc("UCP_check_and_unlock_lock_status", param);
            }
            catch (Exception oException)
            {
                throw oException;
            }
        }
        /// <summary>
        /// Takes a lock on the object for the user by calling the shared lock procedure in Insert
        /// mode.
        /// </summary>
        public bool DB_Insert_Lock_Status(string inttokenID, string sUserId, string sHostName)
        {
            IDbDataParameter[] param = new IDbDataParameter[4];
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = new SqlParameter("@ObjectID", inttokenID);
                param[1] = new SqlParameter("@OperationType", "Insert");
                param[2] = new SqlParameter("@LoginId", sUserId);
                param[3] = new SqlParameter("@HostId", "");

                DataTable dtResDT = oConn.GetDataTableFromStProc("UCP_check_and_unlock_lock_status", param);

                // Success is judged only by whether the procedure returned any row; an empty
                // result gives false.
                if (dtResDT.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception err)
            {
                // Any failure becomes a FaultException that carries only the innermost exception's
                // message.
                throw new System.ServiceModel.FaultException(err.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Releases the user's lock on the object through the same procedure in Delete mode, with
        /// the same row-count result and fault handling as the insert method.
        /// </summary>
        public bool DB_Delete_Lock_Status(string inttokenId, string userID)
        {
            IDbDataParameter[] param = new IDbDataParameter[4];
            try
            {
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                param[0] = new SqlParameter("@ObjectID", inttokenId);
                param[1] = new SqlParameter("@OperationType", "Delete");
                param[2] = new SqlParameter("@LoginId", userID);
                param[3] = new SqlParameter("@HostId", "");

                DataTable dtResDT = oConn.GetDataTableFromStProc("UCP_check_and_unlock_lock_status", param);
                // true when the procedure returns at least one row, false when it returns none.
                if (dtResDT.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception err)
            {
                throw new System.ServiceModel.FaultException(err.GetBaseException().Message);
            }
        }
    }
  }
