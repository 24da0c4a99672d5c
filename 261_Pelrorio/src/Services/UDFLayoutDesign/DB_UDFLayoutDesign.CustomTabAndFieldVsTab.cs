/*
 * Reads and saves UDF layout design data for custom tabs, field-to-tab mappings, tab buttons and
 * customer grid mappings in the common database. Each save method loops over an array of DTOs. For
 * each one it checks whether the id already exists, treating "-1" or -1 as new, and then builds an
 * UPDATE or an INSERT. The methods share the class fields oConn and SQL, and each clears them in
 * its finally block; the existence checks replace oConn with a fresh accessor while a save loop is
 * running. The three save methods commit differently: one transaction for the whole batch, one
 * transaction per row that stops at the first failure, or per-row execution with no transaction.
 * Read methods return DataTables and wrap any failure in a FaultException.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Data;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// DB_Insert_into_CustomTabField
        /// </summary>
        /// <param name="oCustomTab"></param>
        /// <returns></returns>
        internal bool DB_Insert_into_CustomTabField(PelroRio.DataContracts.UDFLayoutDesign.CustomTabFieldDTO[] oCustomTab)
        {
            // oConn is a class field that the helper methods called in the loop also reassign.
            // Every accessor here is built the same way, against DBN.CommonDBName.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // Builds one SQL batch that holds an UPDATE or an INSERT for every custom tab DTO,
            // then runs the whole batch in a single transaction. All rows are saved together or
            // none are, and the result is true only when the batch commits.
            IDbDataParameter[] parameters = new IDbDataParameter[1];

            try
            {
                // A null array returns false before any SQL is built, although the accessor above
                // has already been created.
                if (oCustomTab == null)
                {
                    return false;
                }

                // A single builder collects the statements for every row, so ExecuteSQL below
                // receives them as one multi-statement text. With an empty array the text is empty
                // and is still executed.
                SQL = new StringBuilder();
                for (int i = 0; i <= oCustomTab.Length - 1; i++)
                {
                    // An id of "-1" marks a new tab and skips the database lookup. A null CT_ID
                    // fails this comparison, then throws at ToString(), and the catch below turns
                    // that into false.
                    if (oCustomTab[i].CT_ID == "-1")
                    {
                        bExists = false;
                    }
                    else if (Check_CustomTabField(oCustomTab[i].CT_ID.ToString()))
                    {
                        bExists = true;
                    }
                    else
                    {
                        bExists = false;
                    }
                    if (bExists)
                    {

                        // The UPDATE matches on both CT_ID and CT_Template_Id, while
                        // Check_CustomTabField matches on CT_ID alone. A DTO whose id exists only
                        // under another template therefore takes this branch, and its UPDATE
                        // changes no rows.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET CT_TabName= '" + EscapeSql(oCustomTab[i].CT_TabName) + "'");
                        SQL.AppendLine(",CT_ActiveYN= '" + EscapeSql(oCustomTab[i].CT_ActiveYN) + "'");
                        SQL.AppendLine(",CT_UCP_CloneOutward= '" + EscapeSql(oCustomTab[i].CT_UCP_CloneOutward) + "'");
                        SQL.AppendLine(",CT_UCP_CloneInward= '" + EscapeSql(oCustomTab[i].CT_UCP_CloneInward) + "'");
                        SQL.AppendLine(",CT_TabId= '" + EscapeSql(oCustomTab[i].CT_TabId) + "'");
                        SQL.AppendLine(",tab_type= '" + EscapeSql(oCustomTab[i].tab_type) + "'");
                        SQL.AppendLine(", CT_Tab_Field_Name='" + EscapeSql(oCustomTab[i].CT_Tab_Field_Name) + "'");
                        SQL.AppendLine(", CT_WebServicePath='" + EscapeSql(oCustomTab[i].CT_WebServicePath) + "'");
                        SQL.AppendLine(", CT_MaxRowCount='" + EscapeSql(oCustomTab[i].CT_MaxRowCount) + "'");
                        // The DTO's CT_CreatedBy value is written as the updater, because the DTO
                        // carries no separate updated-by value in this code.
                        SQL.AppendLine(", CT_UpdatedBy='" + EscapeSql(oCustomTab[i].CT_CreatedBy) + "'");
                        SQL.AppendLine(", CT_UpdatedAt = getDate()");
                        SQL.AppendLine(" WHERE CT_ID='" + EscapeSql(oCustomTab[i].CT_ID) + "'");
                        SQL.AppendLine(" AND CT_Template_Id='" + EscapeSql(oCustomTab[i].CT_Template_Id) + "'");

                    }
                    else
                    {
                        // CT_ID is not in the column list, so a new row gets whatever id the table
                        // assigns. The VALUES below follow the column list in the same order, and
                        // CT_CreatedAt comes from getdate().
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab WITH (ROWLOCK)  ");
                        SQL.AppendLine("(CT_TabName,CT_ActiveYN,CT_UCP_CloneOutward,CT_UCP_CloneInward,CT_CreatedBy,CT_CreatedAt,CT_TabId,tab_type,CT_Tab_Field_Name,CT_WebServicePath,CT_MaxRowCount,CT_Template_Id) VALUES (");
                        SQL.AppendLine("'" + EscapeSql(oCustomTab[i].CT_TabName) + "','" + EscapeSql(oCustomTab[i].CT_ActiveYN) + "'");
                        SQL.AppendLine(",'" + EscapeSql(oCustomTab[i].CT_UCP_CloneOutward) + "','" + EscapeSql(oCustomTab[i].CT_UCP_CloneInward) + "'");
                        SQL.AppendLine(",'" + EscapeSql(oCustomTab[i].CT_CreatedBy) + "',getdate(),'" + EscapeSql(oCustomTab[i].CT_TabId) + "','" + EscapeSql(oCustomTab[i].tab_type) + "'");
                        SQL.AppendLine(",'" + EscapeSql(oCustomTab[i].CT_Tab_Field_Name) + "','" + EscapeSql(oCustomTab[i].CT_WebServicePath) + "','" + EscapeSql(oCustomTab[i].CT_MaxRowCount) + "','" + EscapeSql(oCustomTab[i].CT_Template_Id) + "')");

                    }
                }

                // The transaction starts only after every existence check has run, so those
                // lookups happen outside it. One ExecuteSQL call then either commits all rows or
                // rolls all of them back.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception)
            {
                // Any FaultException thrown by Check_CustomTabField during the loop also lands
                // here, so a failed lookup is reported as false rather than rethrown.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally
            {
                // The shared fields are cleared on every exit path, so the next method that runs
                // has to create its own accessor and builder.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Check_CustomTabField
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        internal bool Check_CustomTabField(string Id)
        {
            // Returns true when at least one UCP_CustomTab row has the given CT_ID, whatever its
            // template. It uses a separate local builder so that it does not disturb the SQL batch
            // the caller is still building.
            DataTable DT_list = new DataTable();
            IDataParameter[] parameters = new IDataParameter[1];
            StringBuilder SQL1;
            try
            {
                // This overwrites the shared oConn. When it is called from the save loop, the
                // caller's later BeginTransaction and ExecuteSQL run on the accessor created here.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL1 = new StringBuilder();
                SQL1.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab  WITH (NOLOCK) ");
                SQL1.AppendLine(" WHERE CT_ID = '" + EscapeSql(Id) + "'");
               
                DT_list = oConn.GetDataTable(SQL1.ToString());
                if (DT_list != null && DT_list.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is passed on, wrapped in a FaultException
                // so a service caller can receive it.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL1 = null;
            }
        }
        /// <summary>
        /// DB_Get_fieldVsTab_Fields
        /// </summary>
        /// <param name="strTemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_fieldVsTab_Fields(string strTemplateID)
        {
            // Returns every UCP_Field_Tab_Mapping row for one template id, with all columns and
            // with no active-flag filter.
            DataTable DT_list = new DataTable();
            IDataParameter[] parameters = new IDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (NOLOCK) ");
                SQL.AppendLine("where UFTM_Template_Id = '" + EscapeSql(strTemplateID) + "'");
                

                // The finally block still runs after the table is returned and clears oConn and
                // SQL.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            
        }
        /// <summary>
        /// Returns the UCP_Intersection_Field_Master rows whose UCIF_Misc1 is the literal 'button'
        /// and whose UCIF_Misc2 equals the given tab name.
        /// </summary>
        internal DataTable DB_Get_button(string Tabname)
        {
            DataTable DT_list = new DataTable();
            string sRetStatus = string.Empty;
            IDataParameter[] parameters = new IDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                
                SQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master with(nolock)");
                SQL.AppendLine("where UCIF_Misc1 = 'button'");
                // AppendLine puts a line break between "=" and the quoted value, and SQL treats
                // that break as ordinary whitespace.
                SQL.AppendLine("and UCIF_Misc2 =");
                SQL.AppendLine("'" + EscapeSql(Tabname) + "'");
                return oConn.GetDataTable(SQL.ToString());
                

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
           
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            
        }


        /// <summary>
        /// Returns true when a field-to-tab mapping row exists with both this UFTM_Id and this
        /// template id.
        /// </summary>
        internal bool Check_FieldvsTab(string Id, string templateID)
        {
            DataTable DT_list = new DataTable();
            
            StringBuilder SQL1;
            try
            {
                // A null Id skips the query and drops through to the final return false.
                if (Id!=null)
                {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL1 = new StringBuilder();
                SQL1.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping  WITH (NOLOCK) ");
                SQL1.AppendLine(" WHERE UFTM_Id = '" + EscapeSql(Id) + "'");
                SQL1.AppendLine(" and UFTM_Template_Id = '" + EscapeSql(templateID) + "'");
                DT_list = oConn.GetDataTable(SQL1.ToString());
                if (DT_list != null && DT_list.Rows.Count > 0)
                {
                    return true;
                }

                return false;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL1 = null;
            }
            return false;
        }
        /// <summary>
        /// DB_Insert_Field_vs_Tab
        /// </summary>
        /// <param name="insertDto"></param>
        /// <returns></returns>
        internal bool DB_Insert_Field_vs_Tab(PelroRio.DataContracts.UDFLayoutDesign.FieldvsTabdtoResponse[] insertDto,string sMsg)
        {
            // Saves field-to-tab mappings one row at a time, using parameters and a separate
            // transaction for each row. The first row that fails to execute stops the loop and
            // returns false, and rows committed before it stay committed.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            bool bExists = false;

            try
            {
                bExists = false;
                // A null array returns false. An empty array skips the loop and reaches the final
                // return true.
                if (insertDto == null)
                {
                    sMsg = "Nothnig to inserted";
                    return false;
                }
                foreach (PelroRio.DataContracts.UDFLayoutDesign.FieldvsTabdtoResponse UCP_lfi in insertDto)
                {
                    bExists = false;
                    // "-1" always means insert. Any other id is looked up together with its
                    // template id, and the row is updated only when that lookup finds a match.
                    if (UCP_lfi.UFTM_Id == "-1")
                    {
                        bExists = false;
                    }
                    else if (Check_FieldvsTab(UCP_lfi.UFTM_Id, UCP_lfi.UFTM_Template_Id))
                    {
                        bExists = true;
                    }
                    else
                    {
                        bExists = false;
                    }
                    if (bExists)
                    {
                        SQL = new StringBuilder();
                        // The UPDATE is keyed on UFTM_ID alone. It also overwrites UFTM_Created_By
                        // and sets UFTM_Created_At to the current time.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("SET UFTM_Field_Name = @FieldName");
                        SQL.AppendLine(",UFTM_Tab_Display_Name= @DisplayName");
                        SQL.AppendLine(",UFTM_Tab_Name= @TabName");
                        SQL.AppendLine(",UFTM_Button_Id= @ButtonId ");
                        SQL.AppendLine(",UFTM_Buttons= @Buttons ");
                        SQL.AppendLine(",UFTM_action= @action");
                        SQL.AppendLine(", UFTM_Message_Text= @MessageText");
                        SQL.AppendLine(", UFTM_Template_Id= @TemplateId");
                        SQL.AppendLine(", UFTM_Created_By= @CreatedBy");
                        SQL.AppendLine(", UFTM_Created_At = getDate()");
                        SQL.AppendLine(", UFTM_Active_YN= @ActiveYN");
                        SQL.AppendLine(" WHERE UFTM_ID =  @ID");

                        // Array.Resize keeps the existing elements, so this grows the array from 1
                        // or 10 slots to 11, and every slot is then reassigned, with the last one
                        // holding @ID.
                        Array.Resize(ref parameters, 11);
                        // For the first five values, null or empty strings are passed as "" so
                        // those columns receive an empty string.
                        if (UCP_lfi.UFTM_Field_Name == null || UCP_lfi.UFTM_Field_Name == string.Empty)
                        {
                            parameters[0] = oConn.GetINParameter("@FieldName", "", DbType.String);
                        }
                        else
                        {
                            parameters[0] = oConn.GetINParameter("@FieldName", UCP_lfi.UFTM_Field_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Display_Name == null || UCP_lfi.UFTM_Display_Name == string.Empty)
                        {
                            parameters[1] = oConn.GetINParameter("@DisplayName", "", DbType.String);
                        }
                        else
                        {
                            parameters[1] = oConn.GetINParameter("@DisplayName", UCP_lfi.UFTM_Display_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Tab_Name == null || UCP_lfi.UFTM_Tab_Name == string.Empty)
                        {
                            parameters[2] = oConn.GetINParameter("@TabName", "", DbType.String);
                        }
                        else
                        {
                            parameters[2] = oConn.GetINParameter("@TabName", UCP_lfi.UFTM_Tab_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Button_id == null || UCP_lfi.UFTM_Button_id == string.Empty)
                        {
                            parameters[3] = oConn.GetINParameter("@ButtonId","", DbType.String);
                        }
                        else
                        {
                            parameters[3] = oConn.GetINParameter("@ButtonId", UCP_lfi.UFTM_Button_id, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Buttons == null || UCP_lfi.UFTM_Buttons == string.Empty)
                        {
                            parameters[4] = oConn.GetINParameter("@Buttons", "", DbType.String);
                        }
                        else
                        {
                            parameters[4] = oConn.GetINParameter("@Buttons", UCP_lfi.UFTM_Buttons , DbType.String);
                        }
                        // The remaining values are passed exactly as the DTO holds them, without
                        // the empty-string handling used for the first five.
                        parameters[5] = oConn.GetINParameter("@action", UCP_lfi.UFTM_action, DbType.String);
                        parameters[6] = oConn.GetINParameter("@MessageText", UCP_lfi.UFTM_Message_Text, DbType.String);
                        parameters[7] = oConn.GetINParameter("@TemplateId", UCP_lfi.UFTM_Template_Id, DbType.String);
                        parameters[8] = oConn.GetINParameter("@CreatedBy", UCP_lfi.UFTM_Created_By, DbType.String);
                        parameters[9] = oConn.GetINParameter("@ActiveYN", UCP_lfi.UFTM_Active_YN, DbType.String);
                        parameters[10] = oConn.GetINParameter("@ID", UCP_lfi.UFTM_Id, DbType.String);
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (ROWLOCK)  ");
                        SQL.AppendLine("(UFTM_Field_Name,UFTM_Tab_Display_Name,UFTM_Tab_Name,UFTM_Button_Id,UFTM_Buttons,UFTM_action,UFTM_Message_Text,UFTM_Created_At,UFTM_Template_Id,UFTM_Created_By,UFTM_Active_YN) VALUES (");
                        SQL.AppendLine("@FieldName,@DisplayName,@TabName");
                        SQL.AppendLine(",@ButtonId,@Buttons,@action,@MessageText,getdate(),@TemplateId,@CreatedBy,@ActiveYN)");
                        // The INSERT needs exactly 10 parameters. After an update row the array
                        // has 11 slots, and resizing to 10 drops the leftover @ID slot so it is
                        // not sent with the INSERT.
                        Array.Resize(ref parameters, 10);
                        if (UCP_lfi.UFTM_Field_Name == null || UCP_lfi.UFTM_Field_Name == string.Empty)
                        {
                            parameters[0] = oConn.GetINParameter("@FieldName", "", DbType.String);
                        }
                        else
                        {
                            parameters[0] = oConn.GetINParameter("@FieldName", UCP_lfi.UFTM_Field_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Display_Name == null || UCP_lfi.UFTM_Display_Name == string.Empty)
                        {
                            parameters[1] = oConn.GetINParameter("@DisplayName", "", DbType.String);
                        }
                        else
                        {
                            parameters[1] = oConn.GetINParameter("@DisplayName", UCP_lfi.UFTM_Display_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Tab_Name == null || UCP_lfi.UFTM_Tab_Name == string.Empty)
                        {
                            parameters[2] = oConn.GetINParameter("@TabName", "", DbType.String);
                        }
                        else
                        {
                            parameters[2] = oConn.GetINParameter("@TabName", UCP_lfi.UFTM_Tab_Name, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Button_id == null || UCP_lfi.UFTM_Button_id == string.Empty)
                        {
                            parameters[3] = oConn.GetINParameter("@ButtonId", "", DbType.String);
                        }
                        else
                        {
                            parameters[3] = oConn.GetINParameter("@ButtonId", UCP_lfi.UFTM_Button_id, DbType.String);
                        }
                        if (UCP_lfi.UFTM_Buttons == null || UCP_lfi.UFTM_Buttons == string.Empty)
                        {
                            parameters[4] = oConn.GetINParameter("@Buttons", "", DbType.String);
                        }
                        else
                        {
                            parameters[4] = oConn.GetINParameter("@Buttons", UCP_lfi.UFTM_Buttons, DbType.String);
                        }
                        parameters[5] = oConn.GetINParameter("@action", UCP_lfi.UFTM_action, DbType.String);
                        parameters[6] = oConn.GetINParameter("@MessageText", UCP_lfi.UFTM_Message_Text, DbType.String);
                        parameters[7] = oConn.GetINParameter("@TemplateId", UCP_lfi.UFTM_Template_Id, DbType.String);
                        parameters[8] = oConn.GetINParameter("@CreatedBy", UCP_lfi.UFTM_Created_By, DbType.String);
                        parameters[9] = oConn.GetINParameter("@ActiveYN", UCP_lfi.UFTM_Active_YN, DbType.String);

                    }

                    // Each row gets its own transaction on whatever accessor oConn holds after
                    // Check_FieldvsTab has run.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        sMsg = "Record inserted !";
                        // This row is committed before the next one is processed, so a later
                        // failure does not undo it.
                        continue;
                    }
                    oConn.RollBackTransaction(true);
                    sMsg = "Record not inserted !";
                    // The loop stops at the first failed row. For example, with rows A, B and C
                    // where B fails, A stays committed, B is rolled back and C is never attempted.
                    return false;
                }
                 
            }
            catch (Exception)
            {
                // Exceptions, including a FaultException from Check_FieldvsTab, roll back the
                // current row's transaction. Rows committed earlier remain saved.
                if (oConn != null)
                {
                    oConn.RollBackTransaction(true);
                }
                sMsg = "Exception occurred while inserting !";
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            // This line is reached only when every row committed or the array was empty.
            return true;
        }
        /// <summary>
        /// Customer_Grid_Mapping
        /// </summary>
        /// <param name="sTemplateID"></param>
        /// <param name="sActiveYN"></param>
        /// <returns></returns>
        internal DataTable Customer_Grid_Mapping(string sTemplateID, bool sActiveYN)
        {
            // Returns a template's customer grid mapping rows, each preceded by six computed
            // columns that turn Y/N flags into 'True'/'false' strings.
            SQL = new StringBuilder();
            IDataParameter[] parameters = new IDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The first, second and third characters of UCGM_DealDetailsFieldProperties become
                // DDVisibility, DDMandatory and DDReadOnly. For example, "YNY" gives True, false,
                // True. Any other character, a NULL value or a string that is too short gives
                // 'false'.
                SQL.AppendLine(" SELECT case SUBSTRING(UCGM_DealDetailsFieldProperties,1,1) when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'DDVisibility' ");
                SQL.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,2,1) when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'DDMandatory' ");
                SQL.AppendLine(",case SUBSTRING(UCGM_DealDetailsFieldProperties,3,1) when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'DDReadOnly'");
                SQL.AppendLine(",case UCGM_ReadOnlyYN when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'UCGM_ReadOnlyYN'");
                SQL.AppendLine(",case UCGM_MandatoryYN when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'UCGM_MandatoryYN'");
                SQL.AppendLine(",case UCGM_VisibleYN when 'Y' then 'True' when 'N' then 'false' Else 'false' End as 'UCGM_VisibleYN'");
                // The * after the computed columns also returns the raw UCGM_ReadOnlyYN,
                // UCGM_MandatoryYN and UCGM_VisibleYN columns, so each of those names appears
                // twice in the result.
                SQL.AppendLine(",* FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping with(nolock) ");
                SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(sTemplateID) + "' ");
                // When sActiveYN is false, only rows with UCGM_Active_YN = 'Y' are returned. When
                // it is true, inactive rows are included as well.
                if (!sActiveYN)
                {
                    SQL.AppendLine(" AND UCGM_Active_YN='Y'");
                }
                // Rows are ordered by column type, then field name, then display name.
                SQL.AppendLine("order by UCGM_ColumnType,UCGM_Field_Name,UCGM_Display_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the next free column sequence for a template, one more than the current maximum.
        /// </summary>
        internal string DB_GetMaxColumnSequence(string sTemplateID)
        {
            SQL = new StringBuilder();
            string sColumnSequence = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // For example, existing sequences 1, 2 and 5 give 6. A template with no rows gives
                // a MAX of NULL, and NULL + 1 stays NULL.
                SQL.AppendLine("select max(ucgm_column_sequence)+1 FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping with(nolock) ");
                SQL.AppendLine("where UCGM_Template_Id='" + EscapeSql(sTemplateID) + "' ");
                return oConn.ExecuteStringScalar(SQL.ToString(),"");
            }
            catch (Exception ex )
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves customer grid mapping rows by updating existing ids and inserting new ones. It
        /// returns true only when every row executed successfully; rows that succeed stay saved
        /// even if another row fails.
        /// </summary>
        public bool Insert_Customer_GridCpty_Mapping(PelroRio.DataContracts.UDFLayoutDesign.UCP_Customer_Grid_Mapping[] CustomerGridMapping, string sUser)
        {
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                bool bExists = false;
                bool bTransCompleted = false;
                bool bRowFailed = false;
                // An empty array returns true without touching the database. A null array throws
                // here, and the catch rethrows that as a FaultException.
                if (CustomerGridMapping.Length == 0)
                {
                    return true;
                }

                for (int i = 0; i <= CustomerGridMapping.Length - 1 ; i++)
                {
                    // A fresh builder for each row means each ExecuteSQL call carries only that
                    // row's statement.
                    SQL = new StringBuilder();
                    // An id of -1 always inserts. Any other id is looked up, and the row is
                    // updated only if that id exists.
                    if (CustomerGridMapping[i].UCGM_Id ==-1)
                    {
                        bExists = false;
                    }
                    else if (Check_CustCptyField(CustomerGridMapping[i].UCGM_Id.ToString()))
                    {
                        bExists = true;
                    }
                    else
                    {
                        bExists = false;
                    }
                    if (bExists)
                    {
                        // The UPDATE is keyed on UCGM_Id alone, and the Updated columns record
                        // sUser rather than a value from the DTO.
                        SQL.AppendLine(" UPDATE ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping ").AppendLine(DB_Com_Methods.WRLC());
                        // The N prefix makes the display name, field name and default value
                        // Unicode literals, so characters outside the database's code page are
                        // kept.
                        SQL.AppendLine("SET UCGM_Display_Name =N'" + EscapeSql(CustomerGridMapping[i].UCGM_Display_Name) + "' ");
                        SQL.AppendLine(",UCGM_Type='" + EscapeSql(CustomerGridMapping[i].UCGM_Type) + "'");
                        SQL.AppendLine(",UCG_Grid_Type='" + EscapeSql(CustomerGridMapping[i].UCG_Grid_Type) + "'");
                        SQL.AppendLine(",UCGM_NoteDeal_Clmn='" + EscapeSql(CustomerGridMapping[i].UCGM_NoteDeal_Clmn) + "'");
                        SQL.AppendLine(",UCGM_NoteMaster_Clmn='" + EscapeSql(CustomerGridMapping[i].UCGM_NoteMaster_Clmn) + "' ");
                        SQL.AppendLine(",UCGM_Template_Id='" + EscapeSql(CustomerGridMapping[i].UCGM_Template_ID) + "' ");
                        SQL.AppendLine(",UCGM_MandatoryYN='" + EscapeSql(CustomerGridMapping[i].UCGM_MandatoryYN) + "' ");
                        SQL.AppendLine(",UCGM_ReadOnlyYN='" + EscapeSql(CustomerGridMapping[i].UCGM_ReadOnlyYN) + "' ");
                        SQL.AppendLine(",UCGM_VisibleYN='" + EscapeSql(CustomerGridMapping[i].UCGM_VisibleYN) + "' ");
                        SQL.AppendLine(",UCGM_Cpy_UDF_Field='" + EscapeSql(CustomerGridMapping[i].UCGM_Cpy_UDF_Field) + "' ");
                        SQL.AppendLine(",UCGM_ColumnType='" + EscapeSql(CustomerGridMapping[i].UCGM_ColumnType) + "' ");
                        SQL.AppendLine(",UCGM_Active_YN='" + EscapeSql(CustomerGridMapping[i].UCGM_Active_YN) + "' ");
                        SQL.AppendLine(",UCGM_Sourcing_Link='" + EscapeSql(CustomerGridMapping[i].UCGM_Sourcing_Link) + "' ");
                        SQL.AppendLine(",UCGM_Field_Name= N'" + EscapeSql(CustomerGridMapping[i].UCGM_Field_Name) + "' ");
                        // Column sequence and width are turned into strings and written as quoted
                        // literals.
                        SQL.AppendLine(",UCGM_Column_Sequence='" + EscapeSql(CustomerGridMapping[i].UCGM_Column_Sequence.ToString()) + "'");
                        SQL.AppendLine(",UCGM_Column_Width='" + EscapeSql(CustomerGridMapping[i].UCGM_Column_Width.ToString()) + "'");
                        SQL.AppendLine(",UCGM_Default_value=N'" + EscapeSql(CustomerGridMapping[i].UCGM_Default_value) + "'");
                        SQL.AppendLine(",UCGM_Format='" + EscapeSql(CustomerGridMapping[i].UCGM_Format) + "'");
                        SQL.AppendLine(",UCGM_NoteOrders_Clmn='" + EscapeSql(CustomerGridMapping[i].UCGM_NoteOrders_Clmn) + "'");
                        SQL.AppendLine(",UCGM_NoteAccount_Clmn='" + EscapeSql(CustomerGridMapping[i].UCGM_NoteAccount_Clmn) + "'");
                        SQL.AppendLine(",UCGM_NoteDealsMisc_Clmn ='" + EscapeSql(CustomerGridMapping[i].UCGM_NoteDealsMisc_Clmn) + "'");
                        SQL.AppendLine(",UCGM_Feature1  ='" + EscapeSql(CustomerGridMapping[i].UCGM_Feature1) + "'");
                        SQL.AppendLine(",UCGM_Feature2  ='" + EscapeSql(CustomerGridMapping[i].UCGM_Feature2) + "'");
                        SQL.AppendLine(",UCGM_Free_Format_Tag  ='" + EscapeSql(CustomerGridMapping[i].UCGM_Free_Format_Tag) + "'");
                        SQL.AppendLine(",UCGM_DealDetailsFieldProperties='" + EscapeSql(CustomerGridMapping[i].UCGM_DealDetailsFieldProperties) + "'");
                        SQL.AppendLine(",UCGM_Misc5='" + EscapeSql(CustomerGridMapping[i].UCGM_Misc5) + "'");
                        SQL.AppendLine(",UCGM_UpdatedBy='" + EscapeSql(sUser) + "'");
                        SQL.AppendLine(",UCGM_FLAG_CSV='" + EscapeSql(CustomerGridMapping[i].UCGM_FLAG_CSV) + "'");
                        SQL.AppendLine(",UCGM_UpdatedAt=getdate()");
                        SQL.AppendLine(" WHERE UCGM_Id = '" + CustomerGridMapping[i].UCGM_Id.ToString() + "'");

                    }

                    else
                    {
                        // The VALUES below follow this column list in the same order. The creator
                        // comes from the DTO's UCGM_CreatedBy, and UCGM_CreatedAt comes from
                        // getdate().
                        SQL.AppendLine(" INSERT INTO ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping ").AppendLine(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(UCGM_Display_Name,");
                        SQL.AppendLine(" UCGM_Type,UCGM_NoteDeal_Clmn,");
                        SQL.AppendLine(" UCGM_NoteMaster_Clmn,UCGM_Template_Id,");
                        SQL.AppendLine(" UCGM_MandatoryYN,UCGM_ReadOnlyYN, ");
                        SQL.AppendLine(" UCGM_Cpy_UDF_Field,UCGM_Active_YN,");
                        SQL.AppendLine(" UCGM_VisibleYN,UCGM_CreatedBy,UCG_Grid_Type,UCGM_Sourcing_Link,UCGM_Field_Name,UCGM_Column_Sequence,UCGM_Column_Width,UCGM_Default_value,UCGM_CreatedAt,UCGM_NoteOrders_Clmn, ");
                        SQL.AppendLine("   UCGM_NoteAccount_Clmn,UCGM_NoteDealsMisc_Clmn,UCGM_ColumnType,UCGM_Feature1,UCGM_Feature2,UCGM_Free_Format_Tag,UCGM_DealDetailsFieldProperties,UCGM_Misc5,UCGM_Format,UCGM_FLAG_CSV) VALUES (");
                        SQL.AppendLine(" N'" + EscapeSql(CustomerGridMapping[i].UCGM_Display_Name) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_Type) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_NoteDeal_Clmn) + "' ");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_NoteMaster_Clmn) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_Template_ID) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_MandatoryYN) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_ReadOnlyYN) + "'");
                        SQL.AppendLine(" ,'" + EscapeSql(CustomerGridMapping[i].UCGM_Cpy_UDF_Field) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_Active_YN) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_VisibleYN) + "' ,'" + EscapeSql(CustomerGridMapping[i].UCGM_CreatedBy) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCG_Grid_Type) + "','" + EscapeSql(CustomerGridMapping[i].UCGM_Sourcing_Link) + "',N'" + EscapeSql(CustomerGridMapping[i].UCGM_Field_Name) + "','" + EscapeSql(CustomerGridMapping[i].UCGM_Column_Sequence.ToString()) + "','" + EscapeSql(CustomerGridMapping[i].UCGM_Column_Width.ToString()) + "',N'" + EscapeSql(CustomerGridMapping[i].UCGM_Default_value) + "',getdate()");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_NoteOrders_Clmn) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_NoteAccount_Clmn) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_NoteDealsMisc_Clmn) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_ColumnType) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_Feature1) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_Feature2) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_Free_Format_Tag) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_DealDetailsFieldProperties) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_Misc5) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_Format) + "'");
                        SQL.AppendLine(",'" + EscapeSql(CustomerGridMapping[i].UCGM_FLAG_CSV) + "'");
                        SQL.AppendLine(")");
                    }

                    // Each row is executed on its own without a transaction. A failure on any row
                    // makes the result false, and the rows saved around a failure stay saved.
                    if (SQL.Length > 0)
                    {
                        if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                        {
                            bTransCompleted = true;
                            continue;

                        }
                        bTransCompleted = false;
                        bRowFailed = true;
                        continue;
                        
                    }
                 }

                // bTransCompleted reflects only the last row, while bRowFailed records any
                // failure. For example, rows that succeed, fail, then succeed leave true and true,
                // which returns false.
                if (bTransCompleted && !bRowFailed)
                {
                    return true;
                }
                return false;

             }            
            catch (Exception ex)
            {
                // Both database failures and failures rethrown by Check_CustCptyField reach the
                // caller as a FaultException that carries only the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns true when a UCP_Customer_Grid_Mapping row exists with the given UCGM_Id. Like
        /// the other checks, it replaces the shared oConn.
        /// </summary>
        private bool Check_CustCptyField(string ID)
        {
            StringBuilder SQL = new StringBuilder();
            IDataParameter[] parameters = new IDataParameter[1];
            DataTable DT_list = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT * FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping with(nolock) ");
                SQL.AppendLine(" WHERE UCGM_Id = '" + EscapeSql(ID) + "' ");
                DT_list = oConn.GetDataTable(SQL.ToString());
                // Any matching row counts, so duplicate ids still give true.
                if (DT_list != null & DT_list.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                // The exception is passed back to Insert_Customer_GridCpty_Mapping, which wraps it
                // in a FaultException.
                throw ex ;
            }
            finally
            {
                SQL = null;
            }
        }
        /// <summary>
        /// Turns any value into text for a quoted SQL literal by doubling each single quote, so
        /// "it's" becomes "it''s". A null value becomes an empty string, so null fields are saved
        /// as ''.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
