/*
 * Builds SqlClient parameter arrays for two stored procedure calls, each carrying table-valued
 * data as a DataTable. InitializeSpParameters sends one DocGenParameter row built from the
 * request, the database names from the PELRORIO_DBN singleton and
 * OCommonVariables.TemplateTagsDatabseColumns. InitializeInsetUsedTagSpParameters sends the event
 * and template ids plus one row for each typed row of OCommonVariables.DtTemplateTagDetails. Both
 * read that shared state, so it must be filled in before the call. SQL Server maps table-valued
 * parameter columns by position, so the column order in the Create methods must match the server's
 * table types.
 */
using System;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class StoredProcedureParameters
    {
        LogMessages OLogMessages;
        CommonVariables OCommonVariables;

        internal StoredProcedureParameters(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// This function is to initialize SP parameters.
        /// </summary>
        /// <param name="OUsedTagRequest"></param>
        /// <returns></returns>
        internal System.Data.IDbDataParameter[] InitializeSpParameters(DC_UsedTagRequest OUsedTagRequest)
        {
            // The procedure receives exactly one parameter, the single-row table below.
            System.Data.IDbDataParameter[] param = new System.Data.IDbDataParameter[1];
            try
            {
                // SqlParameter infers a structured type from the DataTable value; no TypeName is
                // set here.
                param[0] = new System.Data.SqlClient.SqlParameter("@DocGenParameterUDT", Get_DocGenParameterUDT_Values(OUsedTagRequest));
                return param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private System.Data.DataTable Get_DocGenParameterUDT_Values(DC_UsedTagRequest OUsedTagRequest)
        {
            String date = String.Empty;
            try
            {
                System.Data.DataTable dtValues = CreateTableValuedTypeDocGenParameter();
                System.Data.DataRow dtRow = dtValues.NewRow();
                dtRow["TransactionEntityID"] = OUsedTagRequest.HomeEntityId;
                // Language id is fixed at "1" whatever the request says.
                dtRow["TransactionCustomerLanguageID"] = "1";
                dtRow["TransactionProductCode"] = OUsedTagRequest.TransactionProductCode;
                dtRow["TransactionType"] = "";
                dtRow["TransactionEventCode"] = OUsedTagRequest.TransactionEventCode;
                dtRow["PelroRio_CommonDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName;
                dtRow["DCDDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName;
                dtRow["CustomerDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName;
                dtRow["DefinitionDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName;
                dtRow["RatesDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName;
                dtRow["DocgenDbName"] = PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName;
               
                dtRow["TemplateTagsDatabseColumns"] = OCommonVariables.TemplateTagsDatabseColumns;
                // An entity id of 0 uses this machine's local time; any other id asks
                // GetBusinessDate to write that entity's business date into date by ref.
                if (OUsedTagRequest.HomeEntityId == 0)
                {
                    date = System.DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff");
                }
                else
                {
                    PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate((long)OUsedTagRequest.HomeEntityId, ref date);
                }
                // The text is parsed with the current culture and reformatted as yyyy-MMM-dd
                // HH:mm:ss.fff; if date is still empty here, Convert.ToDateTime throws
                // FormatException. MMM gives a culture-dependent month abbreviation.
                dtRow["ServerDateTime"] = System.Convert.ToDateTime(date).ToString("yyyy-MMM-dd HH:mm:ss.fff");
                dtRow["ClientDateTime"] = System.DateTime.Now.ToString("yyyy-MMM-dd HH:mm:ss.fff");
                // Bookmark and Misc fields are sent as empty strings, while the three
                // transaction-number columns are never set and go as DBNull.
                dtRow["BookMarkType"] = "";
                dtRow["BookMarkName"] = "";
                dtRow["BookMarkCode"] = "";
                dtRow["Misc1"] = "";
                dtRow["Misc2"] = "";
                dtRow["Misc3"] = "";
                dtRow["Misc4"] = "";
                dtRow["Misc5"] = "";
                dtValues.Rows.Add(dtRow);
                return dtValues;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Columns are added without a type, so each is a string column and values such as
        /// HomeEntityId are stored as text.
        /// </summary>
        private System.Data.DataTable CreateTableValuedTypeDocGenParameter()
        {
            try
            {
                System.Data.DataTable tblParameter = new System.Data.DataTable("DocGenParameter");
                tblParameter.Columns.Add("TransactionEntityID");
                tblParameter.Columns.Add("TransactionCustomerLanguageID");
                tblParameter.Columns.Add("TransactionProductCode");
                tblParameter.Columns.Add("TransactionType");
                tblParameter.Columns.Add("TransactionEventCode");
                tblParameter.Columns.Add("PrimaryTransactionNumber");
                tblParameter.Columns.Add("SecondaryTransactionNumber");
                tblParameter.Columns.Add("TertiaryTransactionNumber");
                tblParameter.Columns.Add("PelroRio_CommonDbName");
                tblParameter.Columns.Add("DCDDbName");
                tblParameter.Columns.Add("CustomerDbName");
                tblParameter.Columns.Add("DefinitionDbName");
                tblParameter.Columns.Add("RatesDbName");
                tblParameter.Columns.Add("DocgenDbName");
                tblParameter.Columns.Add("TemplateTagsDatabseColumns");
                tblParameter.Columns.Add("ServerDateTime");
                tblParameter.Columns.Add("ClientDateTime");
                tblParameter.Columns.Add("BookMarkType");
                tblParameter.Columns.Add("BookMarkName");
                tblParameter.Columns.Add("BookMarkCode");
                tblParameter.Columns.Add("Misc1");
                tblParameter.Columns.Add("Misc2");
                tblParameter.Columns.Add("Misc3");
                tblParameter.Columns.Add("Misc4");
                tblParameter.Columns.Add("Misc5");
                return tblParameter;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        internal System.Data.IDbDataParameter[] InitializeInsetUsedTagSpParameters(DC_UsedTagRequest OUsedTagRequest)
        {
            System.Data.IDbDataParameter[] param = new System.Data.IDbDataParameter[3];
            try
            {
                param[0] = new System.Data.SqlClient.SqlParameter("@Event_ID", OUsedTagRequest.TransactionEventId);
                param[1] = new System.Data.SqlClient.SqlParameter("@Template_ID", OUsedTagRequest.TemplateId);
                // The third parameter carries the used-tag table; it can have zero rows if no
                // source row has a tag type.
                param[2] = new System.Data.SqlClient.SqlParameter("@UDTSaveTag", GetUsedTagTable());
                return param;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private System.Data.DataTable GetUsedTagTable()
        {
            System.Data.DataTable TableInfo = null;
            try
            {
                TableInfo = CreateUsedTagTable();
                // Source rows with a null, DBNull, empty or whitespace TAG_TYPE are skipped, since
                // Convert.ToString turns DBNull into "". A source table lacking any named column
                // makes the indexer throw.
                foreach (System.Data.DataRow dr in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(dr["TAG_TYPE"])) && !string.IsNullOrWhiteSpace(Convert.ToString(dr["TAG_TYPE"])))
                    {
                        System.Data.DataRow dtRow = TableInfo.NewRow();
                        dtRow["Template_Id"] = dr["TEMPLATEID"];
                        dtRow["Event_Id"] = dr["EVENTID"];
                        // The target column keeps the spelling DTA_Aias_Id, which is also the
                        // column the used-tag details query reads back.
                        dtRow["DTA_Aias_Id"] = dr["DTAALIASID"];
                        dtRow["DTI_Tag_Id"] = dr["DTITAGID"];
                        dtRow["TagType"] = dr["TAG_TYPE"];
                        dtRow["BookmarkType"] = dr["BOOKMARKTYPE"];
                        dtRow["Database"] = dr["DATABASENAME"];
                        dtRow["Schema"] = dr["SCHEMANAME"];
                        dtRow["TableName"] = dr["TABLENAME"];
                        dtRow["ColumnName"] = dr["COLUMNNAME"];
                        dtRow["TemplateTag"] = dr["TEMPLATECOLUMN"];
                        // Each saved row is marked active and attributed to SYSTEM.
                        dtRow["ActiveYN"] = "Y";
                        dtRow["CreatedBy"] = "SYSTEM";
                        // CreatedAt is local time written as text in dd-MMM-yyyy HH:mm:ss form.
                        dtRow["CreatedAt"] = System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
                        TableInfo.Rows.Add(dtRow);
                        // AcceptChanges after each add marks the rows Unchanged; the table is only
                        // passed as a parameter value, not saved through an adapter.
                        TableInfo.AcceptChanges();
                    }
                }
                return TableInfo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private System.Data.DataTable CreateUsedTagTable()
        {
            try
            {
                System.Data.DataTable Dt = new System.Data.DataTable("UsedTagTable");
                Dt.Columns.Add("Template_Id");
                Dt.Columns.Add("Event_Id");
                Dt.Columns.Add("DTA_Aias_Id");
                Dt.Columns.Add("DTI_Tag_Id");
                Dt.Columns.Add("TagType");
                Dt.Columns.Add("BookmarkType");
                Dt.Columns.Add("Database");
                Dt.Columns.Add("Schema");
                Dt.Columns.Add("TableName");
                Dt.Columns.Add("ColumnName");
                Dt.Columns.Add("TemplateTag");
                Dt.Columns.Add("ActiveYN");
                Dt.Columns.Add("CreatedBy");
                Dt.Columns.Add("CreatedAt");
                return Dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
