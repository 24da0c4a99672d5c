/*
 * Reads and saves the customer grid column mappings kept in UCP_Customer_Grid_Mapping.
 * Customer_Grid_Mapping returns all rows for a template; Insert_Customer_GridCpty_Mapping chooses
 * between update and insert, asking Check_CustCptyField whether a row with the given id exists
 * unless the id is -1, and runs the chosen statement in a transaction. All three methods share the
 * oConn field, each assigning it from PELRORIO_DB_FACTORY and nulling it in finally, so the
 * existence check has to finish before the writer takes its own accessor.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.PelriVo { 
	class DB_Dyamic_CustGridMapping
	{
        StringBuilder strSQL;
        /// <summary>
        /// Shared by all three methods; Check_CustCptyField overwrites and then nulls it, which is
        /// why the writer acquires its accessor only after that check returns.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns every mapping row whose UCGM_Template_Id equals TemplateID; a null TemplateID
        /// throws from ToString before any query is sent, and the catch rethrows it.
        /// </summary>
        internal DataTable Customer_Grid_Mapping(string TemplateID)
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] dbPr = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL.AppendLine(" SELECT * FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping").AppendLine(DB_Com_Methods.WNLC());
                    strSQL.AppendLine("where UCGM_Template_Id=@TemplateId");

                    dbPr[0] = oConn.GetINParameter("@TemplateId", TemplateID.ToString(),System.Data.DbType.String);
                    return oConn.GetDataTable(strSQL.ToString(),dbPr);
                
            }
            catch (Exception E) { throw E; }
            finally {oConn = null;strSQL = null; }
        }

        /// <summary>
        /// Saves one mapping and returns whether ExecuteSQL succeeded. UCGM_Id -1 always inserts;
        /// any other id updates the matching row when one exists and otherwise inserts a new one.
        /// UCGM_Id is not in the insert column list, so the passed id is not stored by an insert.
        /// </summary>
        public bool Insert_Customer_GridCpty_Mapping(UCP_Customer_Grid_Mapping CustomerGridMapping)
        {           
            try
            {
                IDbDataParameter[] dbPr = new IDbDataParameter[1];

                strSQL = new StringBuilder();
                bool check_custom_cpty_field = false;
                bool bRet = false;
                // Example: UCGM_Id 12 with no row 12 in the table falls to the insert branch, the
                // same as -1.
                if (CustomerGridMapping.UCGM_Id == -1)
                {
                    check_custom_cpty_field = false;
                }
                else
                {
                    // This check must run before oConn is assigned below, since its finally nulls
                    // the shared field.
                    if (Check_CustCptyField(CustomerGridMapping.UCGM_Id.ToString()))
                        check_custom_cpty_field = true;
                    else
                        check_custom_cpty_field = false;
                }                
                {

                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    // The transaction begins after the existence check, so the check's read is not
                    // part of it.
                    oConn.BeginTransaction(OnErrorAction.RollBack);

                    if (check_custom_cpty_field)
                    {
                        // The update rewrites every editable column, including the template id,
                        // but leaves UCGM_CreatedBy and UCGM_CreatedAt unchanged.
                        strSQL.AppendLine(" UPDATE ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping ").AppendLine(DB_Com_Methods.WRLC());
                        strSQL.AppendLine("SET UCGM_Display_Name =@DisplayName ");
                        strSQL.AppendLine(",UCGM_Type=@SType");
                        strSQL.AppendLine(",UCGM_NoteDeal_Clmn=@NoteDealClmn");
                        strSQL.AppendLine(",UCGM_NoteMaster_Clmn=@NoteMasterClmn ");
                        strSQL.AppendLine(",UCGM_Template_Id=@TemplateId ");
                        strSQL.AppendLine(",UCGM_MandatoryYN=@MandatoryYN ");
                        strSQL.AppendLine(",UCGM_ReadOnlyYN=@ReadOnlyYN ");
                        strSQL.AppendLine(",UCGM_VisibleYN=@VisibleYN ");
                        strSQL.AppendLine(",UCGM_Cpy_UDF_Field=@CpyUDFField ");
                        strSQL.AppendLine(",UCG_Grid_Type=@Gridtype");
                        strSQL.AppendLine(",UCGM_Active_YN=@ActiveYN ");
                        strSQL.AppendLine(",UCGM_Sourcing_Link=@SourcingLink ");
                        strSQL.AppendLine(",UCGM_Field_Name=@FieldName ");
                        strSQL.AppendLine(",UCGM_Column_Sequence=@columnSequence");
                        strSQL.AppendLine(" WHERE UCGM_Id = @ID");

                        Array.Resize(ref dbPr, 16);
                        dbPr[0] = oConn.GetINParameter("@DisplayName", CustomerGridMapping.UCGM_Display_Name, DbType.String);
                        dbPr[1] = oConn.GetINParameter("@SType", CustomerGridMapping.UCGM_Type, DbType.String);                        
                        dbPr[2] = oConn.GetINParameter("@NoteDealClmn", CustomerGridMapping.UCGM_NoteDeal_Clmn, DbType.String);
                        dbPr[3] = oConn.GetINParameter("@NoteMasterClmn", CustomerGridMapping.UCGM_NoteMaster_Clmn, DbType.String);
                        dbPr[4] = oConn.GetINParameter("@TemplateId", CustomerGridMapping.UCGM_Template_Id, DbType.String);
                        dbPr[5] = oConn.GetINParameter("@MandatoryYN", CustomerGridMapping.UCGM_MandatoryYN, DbType.String);
                        dbPr[6] = oConn.GetINParameter("@ReadOnlyYN", CustomerGridMapping.UCGM_ReadOnlyYN, DbType.String);
                        dbPr[7] = oConn.GetINParameter("@VisibleYN", CustomerGridMapping.UCGM_VisibleYN, DbType.String);
                        dbPr[8] = oConn.GetINParameter("@CpyUDFField", CustomerGridMapping.UCGM_Cpy_UDF_Field, DbType.String);
                        dbPr[9] = oConn.GetINParameter("@Gridtype", CustomerGridMapping.UCG_Grid_Type, DbType.String);
                        dbPr[10] = oConn.GetINParameter("@ActiveYN", CustomerGridMapping.UCGM_Active_YN, DbType.String);
                        dbPr[11] = oConn.GetINParameter("@SourcingLink", CustomerGridMapping.UCGM_Sourcing_Link.ToString(), DbType.String);
                        dbPr[12] = oConn.GetINParameter("@FieldName", CustomerGridMapping.UCGM_Field_Name.ToString(), DbType.String);
                        dbPr[13] = oConn.GetINParameter("@columnSequence", CustomerGridMapping.UCGM_Column_Sequence.ToString(), DbType.String);
                        dbPr[14] = oConn.GetINParameter("@ID", CustomerGridMapping.UCGM_Id.ToString(), DbType.String); 
                    }
                    else
                    {
                        // UCGM_CreatedAt comes from the database's getdate(), so the creation time
                        // follows the database server's clock; the other fifteen values are
                        // parameters.
                        strSQL.AppendLine(" INSERT INTO ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping ").AppendLine(DB_Com_Methods.WRLC());
                        strSQL.AppendLine("(UCGM_Display_Name,");
                        strSQL.AppendLine(" UCGM_Type,UCGM_NoteDeal_Clmn,");
                        strSQL.AppendLine(" UCGM_NoteMaster_Clmn,UCGM_Template_Id,");
                        strSQL.AppendLine(" UCGM_MandatoryYN,UCGM_ReadOnlyYN, ");
                        strSQL.AppendLine(" UCGM_Cpy_UDF_Field,UCGM_Active_YN,");
                        strSQL.AppendLine(" UCGM_VisibleYN,UCGM_CreatedBy,UCG_Grid_Type,UCGM_Sourcing_Link,UCGM_Field_Name,UCGM_Column_Sequence,UCGM_CreatedAt) VALUES (");
                        strSQL.AppendLine(" @DisplayName ,@Type ,@NoteDealClmn ");
                        strSQL.AppendLine(",@NoteMasterClmn ,@TemplateId ,@MandatoryYN ,@ReadOnlyYN ,@CpyUDFField ,@ActiveYN ,@VisibleYN ,@CreatedBy,@GridTypeOf,@SourcingLink,@FieldName,@columnSequence,getdate())");

                        Array.Resize(ref dbPr, 16);
                        dbPr[0] = oConn.GetINParameter("@DisplayName", CustomerGridMapping.UCGM_Display_Name, DbType.String);
                        // Parameter names differ from the update branch (@Type against @SType,
                        // @GridTypeOf against @Gridtype); each matches the placeholders of its own
                        // statement, so renaming one side means renaming both the SQL text and the
                        // parameter.
                        dbPr[1] = oConn.GetINParameter("@Type", CustomerGridMapping.UCGM_Type, DbType.String);                        
                        dbPr[2] = oConn.GetINParameter("@NoteDealClmn", CustomerGridMapping.UCGM_NoteDeal_Clmn, DbType.String);
                        dbPr[3] = oConn.GetINParameter("@NoteMasterClmn", CustomerGridMapping.UCGM_NoteMaster_Clmn, DbType.String);
                        dbPr[4] = oConn.GetINParameter("@TemplateId", CustomerGridMapping.UCGM_Template_Id, DbType.String);
                        dbPr[5] = oConn.GetINParameter("@MandatoryYN", CustomerGridMapping.UCGM_MandatoryYN, DbType.String);
                        dbPr[6] = oConn.GetINParameter("@ReadOnlyYN", CustomerGridMapping.UCGM_ReadOnlyYN, DbType.String);
                        dbPr[7] = oConn.GetINParameter("@CpyUDFField", CustomerGridMapping.UCGM_Cpy_UDF_Field, DbType.String);
                        dbPr[8] = oConn.GetINParameter("@ActiveYN", CustomerGridMapping.UCGM_Active_YN, DbType.String);
                        dbPr[9] = oConn.GetINParameter("@VisibleYN", CustomerGridMapping.UCGM_VisibleYN, DbType.String);
                        dbPr[10] = oConn.GetINParameter("@CreatedBy", CustomerGridMapping.UCGM_CreatedBy, DbType.String);
                        dbPr[11] = oConn.GetINParameter("@GridTypeOf", CustomerGridMapping.UCG_Grid_Type, DbType.String);
                        dbPr[12] = oConn.GetINParameter("@SourcingLink", CustomerGridMapping.UCGM_Sourcing_Link, DbType.String);
                        dbPr[13] = oConn.GetINParameter("@FieldName", CustomerGridMapping.UCGM_Field_Name, DbType.String);
                        dbPr[14] = oConn.GetINParameter("@columnSequence", Convert.ToString(CustomerGridMapping.UCGM_Column_Sequence), DbType.String);                       
                    }                    

                    // On failure the transaction is rolled back here; the finally then calls
                    // CommitTransaction on every exit path, as it also does after the catch's
                    // rollback.
                    if (oConn.ExecuteSQL(strSQL.ToString(), dbPr))
                        bRet = true;
                    else
                    {
                        bRet = false;
                        oConn.RollBackTransaction(true);
                    }
                    if (bRet)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception E) { oConn.RollBackTransaction(true); throw E; }
            finally {oConn.CommitTransaction(OnErrorAction.RollBack, true);oConn = null;strSQL = null;}
        }

        /// <summary>
        /// Returns true when at least one row has UCGM_Id equal to ID. It takes its own accessor
        /// into the shared oConn field and clears it in finally, leaving oConn null for the caller.
        /// </summary>
        private bool Check_CustCptyField(string ID)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = null;
            try
            {
                sb = new StringBuilder();
                IDbDataParameter[] dbPr = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb.AppendLine(" SELECT * FROM ").AppendLine(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Customer_Grid_Mapping  ").AppendLine(DB_Com_Methods.WNLC());
                sb.AppendLine(" WHERE UCGM_Id = @ID ");
                dbPr[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                dt = oConn.GetDataTable(sb.ToString(),dbPr);

                if (dt != null & dt.Rows.Count > 0) return true;
                else return false;
            }
            catch (Exception E) { throw E; }
            finally {oConn = null;sb = null; }
        }
    }
}
