/*
 * Reads and maintains basket array column metadata and basket array function definitions, and
 * supplies lookup lists for dropdowns such as schemes, templates, sourcing links, default values,
 * frequencies, dealers, logins and accounts. It also lists procedures, functions and their
 * parameters from a database's sys catalog, and can run a chosen procedure or function as a test
 * that returns XML. Each method builds SQL text, gets an IFINIQDBAccess accessor and returns a
 * DataTable, a bool or a string. The two instance fields are shared scratch state: most methods
 * replace SQLData, and several set oConn and clear it in finally. Four read methods reuse oConn
 * when it is not null, so calls on one instance must not overlap. The two save methods gather
 * every row's statement into one text and run it inside a single transaction.
 */
#region Namespace Reference

using PelroRio.NDLib.Core.Com;
using PelroRio.Service.DataContracts.BasketEntry;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Text; 

#endregion

namespace PelroRio.Service.BasketEntry.DB_Provider
{
    #region Class Definition

    /// <summary>
    /// Each method gets its accessor from PELRORIO_DB_FACTORY.CreateFactory().GetAccessor with a
    /// DBN value and writes table names as database..table, with the database name taken from
    /// PELRORIO_DBN.Instance().
    /// </summary>
    public class DB_BasketArrayEntry
    {
        #region Initializations

        /// <summary>
        /// Query text buffer shared by the methods. Each method that uses it starts a new
        /// StringBuilder before appending, so text from an earlier call is not carried over, and
        /// many set it back to null in finally.
        /// </summary>
        StringBuilder SQLData;
        /// <summary>
        /// Accessor slot shared by the methods. Some methods null it in finally while others leave
        /// it set; Get_BA_Function_Definition, Get_BA_Function_Definition_Active,
        /// DB_Get_IntersectionFields and DB_Get_UDFDATA create a common-database accessor only when
        /// this is null and otherwise use whatever the previous call left here.
        /// </summary>
        IFINIQDBAccess oConn;

        #endregion

       #region Methods
       #region Database Server Methods

        /// <summary>
        /// Returns one template's columns as dropdown pairs: the physical column name is aliased
        /// Field_Value and the display header Field_Name, ordered by column name. On failure it
        /// throws a plain Exception that carries the template id and the innermost error message.
        /// The finally block clears both fields whether the query worked or not.
        /// </summary>
        internal DataTable DB_getBasketFields(string strBACM_Template_ID)
        {
            DataTable dt = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            SQLData = new StringBuilder();
            try
            {
                SQLData.Append("SELECT BACM_Column_Name As Field_Value, BACM_Column_Display_Header As Field_Name ");
                // The database name is spliced into the text as database..table, so the default
                // schema of that database is used; only the template id is bound as a parameter.
                SQLData.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata ");
                SQLData.Append("WHERE BACM_Template_ID = @TemplateID ORDER BY BACM_Column_Name ASC");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                // The template id travels as the @TemplateID parameter with DbType.String, so its
                // contents are not part of the SQL text.
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", strBACM_Template_ID, DbType.String));
                dt = oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());

            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the message shows the root
                // database error rather than any wrapper; the new Exception is built from the
                // message alone, with no inner exception attached.
                throw new Exception("Exception while fetching basket field details in ddl for Template id '" + strBACM_Template_ID + "' :" + ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block runs after dt has been assigned, so clearing the fields here
                // does not affect the table returned at the next step.
                SQLData = null;
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns every stored column of Basket_Array_Column_Metadata for one template, including
        /// the 25 Misc columns and the verified, created and updated audit columns, ordered by
        /// column name. Failures are wrapped in PelroRioServiceException. oConn is not cleared
        /// afterwards, so a later call to one of the reuse-if-set methods gets this common-database
        /// accessor.
        /// </summary>
        public System.Data.DataTable DB_GetRecords(string strBACM_Template_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // AppendLine ends each fragment with a newline, which SQL treats as whitespace, so
                // the column list and the FROM clause join correctly without extra spaces.
                SQLData.AppendLine("SELECT  [BACM_ID],[BACM_Column_Name],[BACM_Column_Display_Header],[BACM_Data_Type],[BACM_Sourcing_Link],[BACM_Default_Value],[BACM_Visible_YN],[BACM_ReadOnly_YN],[BACM_Mandatory_YN], ");
                SQLData.AppendLine("  [BACM_Formula],[BACM_Layout_Sequence_no],[BACM_Template_ID],[BACM_Misc1],[BACM_Misc2],[BACM_Misc3],[BACM_Misc4],[BACM_Misc5],[BACM_Misc6],[BACM_Misc7],[BACM_Misc8],[BACM_Misc9],[BACM_Misc10],");
                SQLData.AppendLine("  [BACM_Misc11],[BACM_Misc12],[BACM_Misc13],[BACM_Misc14],[BACM_Misc15],[BACM_Misc16],[BACM_Misc17],[BACM_Misc18],[BACM_Misc19],[BACM_Misc20],[BACM_Misc21],[BACM_Misc22],[BACM_Misc23],[BACM_Misc24],");
                SQLData.AppendLine("  [BACM_Misc25],[BACM_Verified_At],[BACM_Verified_By],[BACM_Created_At],[BACM_Created_By],[BACM_Updated_At],[BACM_Updated_By]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Basket_Array_Column_Metadata]");
                SQLData.AppendLine("Where BACM_Template_ID = @TemplateID order by [BACM_Column_Name] ASC");
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", strBACM_Template_ID, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Tells whether a display header is already used. The count is taken over the whole table
        /// with no template filter, so a header used in any template makes the result true. For
        /// example, if "Strike" exists once, the count is 1, which is not "0", so the method
        /// returns true; if it is absent, the count is 0 and the method returns false.
        /// </summary>
        public bool DB_DisplayNameValidate(DC_BasketArrayEntry struct_detail)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();
                // Unlike most queries here, the header is not bound as a parameter: it goes
                // through Core_String.gFixSQLString and is placed inside single quotes in the
                // text. A local builder is used, so SQLData is left untouched.
                sb.AppendLine("SELECT Count(*) From " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata Where BACM_Column_Display_Header = '" + Core_String.gFixSQLString(struct_detail.BACM_Column_Display_Header) + "'");
                // The scalar count is turned into a string and compared with "0", so any non-zero
                // count, such as "2" for a header used twice, counts as taken.
                if (oConn.ExecuteScalar(sb.ToString(),"").ToString() != "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Saves a batch of column metadata rows. Rows flagged "U" become UPDATE statements keyed
        /// by BACM_ID, rows flagged "I" become INSERT statements, and any other flag, including
        /// lowercase or null, adds nothing. All statements go into one text, run by one ExecuteSQL
        /// call inside a transaction. The method commits and returns true on success, rolls back
        /// and returns false on a false result, and rolls back and rethrows as
        /// PelroRioServiceException on an exception. An empty array sends empty text.
        /// </summary>
        public bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            int i =0;
            try
            {
                // The transaction is opened before the batch is built, so the single execution
                // below runs inside it and a failed batch can be rolled back as a whole.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQLData = new StringBuilder();
                // The loop runs from 0 to Length - 1 inclusive, visiting each element once; a null
                // array fails here and is handled by the catch block, which rolls back.
                for (i = 0; i <= struct_detail.Length - 1; i++)
                {
                    // The update overwrites every editable column, including the template id, with
                    // the row's values. Verified_At and Updated_At take the server's GETDATE(),
                    // while the Created columns are left as they are.
                    if (struct_detail[i].IUFlag == "U")
                    {
                        SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata WITH (ROWLOCK)  ");
                        SQLData.AppendLine("SET BACM_Column_Name='" + Core_String.gFixSQLString(struct_detail[i].BACM_Column_Name) + "'");
                        SQLData.AppendLine(",BACM_Column_Display_Header='" + Core_String.gFixSQLString(struct_detail[i].BACM_Column_Display_Header) + "'");
                        SQLData.AppendLine(",BACM_Data_Type='" + Core_String.gFixSQLString(struct_detail[i].BACM_Data_Type) + "'");
                        SQLData.AppendLine(",BACM_Sourcing_Link='" + Core_String.gFixSQLString(struct_detail[i].BACM_Sourcing_Link) + "'");
                        SQLData.AppendLine(",BACM_Default_Value='" + Core_String.gFixSQLString(struct_detail[i].BACM_Default_Value) + "'");
                        SQLData.AppendLine(",BACM_Visible_YN='" + Core_String.gFixSQLString(struct_detail[i].BACM_Visible_YN) + "'");
                        SQLData.AppendLine(",BACM_ReadOnly_YN='" + Core_String.gFixSQLString(struct_detail[i].BACM_ReadOnly_YN) + "'");
                        SQLData.AppendLine(",BACM_Mandatory_YN='" + Core_String.gFixSQLString(struct_detail[i].BACM_Mandatory_YN) + "'");
                        SQLData.AppendLine(",BACM_Formula='" + Core_String.gFixSQLString(struct_detail[i].BACM_Formula) + "'");
                        SQLData.AppendLine(",BACM_Layout_Sequence_no='" + Core_String.gFixSQLString(struct_detail[i].BACM_Layout_Sequence_no) + "'");
                        SQLData.AppendLine(",BACM_Template_ID='" + Core_String.gFixSQLString(struct_detail[i].BACM_Template_ID) + "'");
                        SQLData.AppendLine(",BACM_Misc1='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc1) + "'");
                        SQLData.AppendLine(",BACM_Misc2='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc2) + "'");
                        SQLData.AppendLine(",BACM_Misc3='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc3) + "'");
                        SQLData.AppendLine(",BACM_Misc4='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc4) + "'");
                        SQLData.AppendLine(",BACM_Misc5='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc5) + "'");
                        SQLData.AppendLine(",BACM_Misc6='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc6) + "'");
                        SQLData.AppendLine(",BACM_Misc7='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc7) + "'");
                        SQLData.AppendLine(",BACM_Misc8='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc8) + "'");
                        SQLData.AppendLine(",BACM_Misc9='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc9) + "'");
                        SQLData.AppendLine(",BACM_Misc10='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc10) + "'");
                        SQLData.AppendLine(",BACM_Misc11='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc11) + "'");
                        SQLData.AppendLine(",BACM_Misc12='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc12) + "'");
                        SQLData.AppendLine(",BACM_Misc13='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc13) + "'");
                        SQLData.AppendLine(",BACM_Misc14='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc14) + "'");
                        SQLData.AppendLine(",BACM_Misc15='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc15) + "'");
                        SQLData.AppendLine(",BACM_Misc16='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc16) + "'");
                        SQLData.AppendLine(",BACM_Misc17='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc17) + "'");
                        SQLData.AppendLine(",BACM_Misc18='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc18) + "'");
                        SQLData.AppendLine(",BACM_Misc19='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc19) + "'");
                        SQLData.AppendLine(",BACM_Misc20='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc20) + "'");
                        SQLData.AppendLine(",BACM_Misc21='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc21) + "'");
                        SQLData.AppendLine(",BACM_Misc22='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc22) + "'");
                        SQLData.AppendLine(",BACM_Misc23='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc23) + "'");
                        SQLData.AppendLine(",BACM_Misc24='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc24) + "'");
                        SQLData.AppendLine(",BACM_Misc25='" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc25) + "'");
                        SQLData.AppendLine(",BACM_Verified_At=  Getdate()  ");
                        SQLData.AppendLine(",BACM_Verified_By='" + Core_String.gFixSQLString(struct_detail[i].BACM_Verified_By) + "'");
                        SQLData.AppendLine(",BACM_Updated_At=  Getdate()  ");
                        SQLData.AppendLine(",BACM_Updated_By='" + Core_String.gFixSQLString(struct_detail[i].BACM_Updated_By) + "'");
                        // The key is joined into the quoted literal as is, without passing through
                        // gFixSQLString. No semicolon follows, so the next statement in the batch
                        // is separated from this one only by the newline.
                        SQLData.AppendLine("where BACM_ID='" + struct_detail[i].BACM_ID + "'");
                       


                    }
                    else if (struct_detail[i].IUFlag == "I")
                    {

                        // The INSERT names 42 columns (11 core, Misc1 to Misc25, and 6 audit
                        // columns) and leaves out BACM_ID, so that column takes whatever value the
                        // table supplies. The VALUES lines below must stay in exactly the same
                        // order as this column list.
                        SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata  ");
                        SQLData.AppendLine("([BACM_Column_Name],[BACM_Column_Display_Header],[BACM_Data_Type],[BACM_Sourcing_Link],[BACM_Default_Value],[BACM_Visible_YN],[BACM_ReadOnly_YN],[BACM_Mandatory_YN],[BACM_Formula],[BACM_Layout_Sequence_no],[BACM_Template_ID],[BACM_Misc1],[BACM_Misc2],[BACM_Misc3],[BACM_Misc4],[BACM_Misc5],[BACM_Misc6],[BACM_Misc7],[BACM_Misc8],[BACM_Misc9],[BACM_Misc10],[BACM_Misc11],[BACM_Misc12],[BACM_Misc13],[BACM_Misc14],[BACM_Misc15],[BACM_Misc16],[BACM_Misc17],[BACM_Misc18],[BACM_Misc19],[BACM_Misc20],[BACM_Misc21],[BACM_Misc22],[BACM_Misc23],[BACM_Misc24],[BACM_Misc25],[BACM_Verified_At],[BACM_Verified_By],[BACM_Created_At],[BACM_Created_By],[BACM_Updated_At],[BACM_Updated_By]) VALUES( ");
                        SQLData.AppendLine("'" + Core_String.gFixSQLString(struct_detail[i].BACM_Column_Name) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Column_Display_Header) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Data_Type) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Sourcing_Link) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Default_Value) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Visible_YN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_ReadOnly_YN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Mandatory_YN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Formula) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Layout_Sequence_no) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Template_ID) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc1) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc2) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc3) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc4) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc5) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc6) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc7) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc8) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc9) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc10) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc11) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc12) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc13) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc14) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc15) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc16) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc17) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc18) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc19) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc20) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc21) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc22) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc23) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc24) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Misc25) + "'");
                        // The three GETDATE() calls fill BACM_Verified_At, BACM_Created_At and
                        // BACM_Updated_At in turn, interleaved with the matching _By values,
                        // following the order of the column list.
                        SQLData.AppendLine(", Getdate() ");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Verified_By) + "'");
                        SQLData.AppendLine(", Getdate() ");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Created_By) + "'");
                        SQLData.AppendLine(", Getdate() ");
                        // The closing parenthesis ends the VALUES list; the next row's statement,
                        // if any, starts on the following line of the same batch.
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BACM_Updated_By) + "' )"); 
                
                    }
                }

                // The whole batch executes at once, so a failure leaves no partial save: either
                // all rows commit or the transaction is rolled back.
                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The rollback comes before the exception is wrapped, so the transaction is closed
                // before the error reaches the caller; finally then clears both fields.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Reports whether a layout sequence number is still free within one template: true when no
        /// row uses it, false when one does, which is the opposite sense from
        /// DB_DisplayNameValidate. For example, if template T1 holds sequences 1 and 2, layoutNo
        /// "3" counts 0 and returns true, while "2" counts 1 and returns false. Both values are
        /// quoted literals after gFixSQLString.
        /// </summary>
        public bool DB_Check_Layout_Sequence(String templateID,String layoutNo)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select Count(*) From " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata Where BACM_Template_ID = '" + Core_String.gFixSQLString(templateID) + "' AND BACM_Layout_Sequence_no = '" + Core_String.gFixSQLString(layoutNo) + "'");
                // The count is compared as text with "0", the same way DB_DisplayNameValidate does
                // it.
                if (oConn.ExecuteScalar(SQLData.ToString(), "").ToString() != "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one column metadata row by BACM_ID, outside any transaction, and returns
        /// whatever ExecuteSQL reports. The method does not itself check how many rows were
        /// removed, and oConn stays set afterwards.
        /// </summary>
        public bool DB_Delete_Detail(string BACM_ID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                
                SQLData.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Column_Metadata");                
                // The id is quoted after gFixSQLString, so it is compared as a string literal
                // against BACM_ID.
                SQLData.AppendLine(" Where BACM_ID = '" + Core_String.gFixSQLString(BACM_ID) + "'");

                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists product id and name for the product classes whose document type is one of the two
        /// codes in the IN list, ordered by name. It uses a local accessor, so the oConn field is
        /// left as it was.
        /// </summary>
        internal DataTable GetProductClass()
        {
            try
            {
                SQLData = new StringBuilder();
                // The text returned by DB_Com_Methods.WNLC() is appended directly after the table
                // name, so whatever it returns must be valid at that point in the FROM clause; the
                // same pattern appears throughout the lookup queries.
                SQLData.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");

                IFINIQDBAccess oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                // An empty parameter array is passed because the query has no placeholders.
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        public DataTable DB_GetScheme(string ModuleID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
               
                SQLData.Append(" Select Scheme_Code,Scheme_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC").Append(DB_Com_Methods.WNLC());
                // AppendLine puts a newline after " Inner Join", and that newline is the only
                // thing separating the keyword from the database name appended next.
                SQLData.AppendLine(" Inner Join").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" ON SC.Misc2 = CONVERT(NVARCHAR, PC.Product_Id)");
                SQLData.AppendLine(" Where Active_YN = 'Y' AND SC.Misc2 = @ModuleID   ORDER  BY Scheme_Name ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@ModuleID", ModuleID, DbType.String));               
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the templates linked to one scheme code through Scheme_Template, ordered by
        /// template name. oConn is left set, so a later reuse-if-set call gets this common-database
        /// accessor.
        /// </summary>
        public DataTable DB_GetTemplate(string strScheme_Code)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Because AppendLine comes before Append(WNLC()), the WNLC text starts on the line
                // after the table name; the two JOIN lines instead concatenate it inline.
                SQLData.AppendLine("SELECT   Template_Id, Template_Name, Template_code  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..[Scheme_Template] " + DB_Com_Methods.WNLC() + " ON Template_Id = ST_Template_ID ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..[Scheme_Codes] " + DB_Com_Methods.WNLC() + " ON Scheme_Code=ST_Scheme_Code");
                SQLData.AppendLine(" where Scheme_Code= @SchemeCode ORDER BY Template_name");
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@SchemeCode", strScheme_Code, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds the source list for a sourcing-link dropdown according to Type, which is matched
        /// case-sensitively with no upper-casing. The base query reads Field_Name and
        /// Field_Display_Name from UDF_META_DATA, and most cases add a Field_PelroRio_Type filter
        /// plus the template filter. "COMMON DATA" and "PRODUCT IDENTIFIER" discard the base text
        /// and build a different query. "WFL BUTTON", "STATIC BUTTON" and any unmatched Type add no
        /// WHERE clause, so they return the UDF rows of every template.
        /// </summary>
        internal DataTable DB_GetFillSourcingLinkCombo(string Type, string TemplateID)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();

                SQLData.Append(" Select Field_Name , Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA").Append(DB_Com_Methods.WNLC());
                // Mapping examples: "EQ VALUES" filters on UNDERLYING_EQ and "FX RATE" on
                // UNDERLYING_FX, while every UNDERLYING_* type, together with CURRENCY, filters on
                // the 'Exchange' field type.
                switch (Type)
                {

                    case "COM VALUES":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_COM' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "EQ VALUES":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_EQ' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "IX VALUES":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IX' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "INTEREST RATE":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_IR' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "FX RATE":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'UNDERLYING_FX' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "COMMON DATA":
                        // The base UDF_META_DATA text is thrown away and replaced with the
                        // distinct Data_Type values aliased Field_Display_Name. This result has
                        // only that one column, and the alias is what lets the shared ORDER BY
                        // below still work.
                        SQLData = new StringBuilder();
                        SQLData.Append(" SELECT   distinct(Data_Type) as Field_Display_Name  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());                      
                        break;
                    case "UNDERLYING_IR":
                    case "UNDERLYING_EQ":
                    case "UNDERLYING_FX":
                    case "UNDERLYING_COM":
                    case "UNDERLYING_FI":
                    case "CURRENCY":
                    case "UNDERLYING_RT":
                    case "UNDERLYING_WR":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'Exchange' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "FIXING_IR":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'Currency' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "FIXING_IR_ALL": 
                        SQLData.AppendLine("  WHERE Template_ID = @Template_ID ");
                        break;
                    case "UNDERLYING":
                        SQLData.AppendLine("  WHERE Field_PelroRio_Type = 'COMMON DATA' ");
                        SQLData.AppendLine("  AND Template_ID = @Template_ID ");
                        break;
                    case "PRODUCT IDENTIFIER":

                        // Scheme code and alias are aliased Field_Name and Field_Display_Name, so
                        // callers get the same column names as for the UDF-based cases. Only
                        // active schemes that have a Product_Class row come back.
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("Select Scheme_Code as Field_Name,  Scheme_Alias  as Field_Display_Name ");
                        SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Inner Join").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" ON SC.Misc2=PC.Product_Id  where Active_YN='Y' ");
                        break;
                    case "WFL BUTTON":
                        break;
                    case "STATIC BUTTON":
                        break;

                    default:
                        break;
                }
                // This ORDER BY is appended for every Type, so each query built above must expose
                // a Field_Display_Name column.
                SQLData.AppendLine(" ORDER BY Field_Display_Name ");

                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                // @Template_ID is bound for every Type, including the "COMMON DATA", "PRODUCT
                // IDENTIFIER" and button cases whose text does not reference it.
                objSQLParameters.Add(oCon.GetINParameter("@Template_ID", TemplateID, DbType.String));

                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Lists active workflow buttons, with their captions and workflow names, for the workflows
        /// mapped to a template, ordered by caption. A null or empty template id drops the template
        /// filter, so buttons for all templates are returned. The workflow type id and template id
        /// are converted to nvarchar so they can be compared with text values.
        /// </summary>
        internal DataTable GetFillWFLButton(string TemplateID)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append(" Select WB_ID,WB_Caption,WT_Workflow_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WB").Append(DB_Com_Methods.WNLC());
                SQLData.Append(" JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map TM ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" ON WB.WB_Workflow_Type_ID=convert(nvarchar,TM.WT_Workflow_Type_ID) ");

                if (!string.IsNullOrEmpty(TemplateID))
                {
                    SQLData.AppendLine(" Where convert(nvarchar,TM.WT_Template_ID)= @TemplateID  ");
                }
                else
                {
                    // "Where 1=1" gives the "and" clauses that follow a WHERE to attach to when
                    // there is no template filter, so those lines can be the same in both
                    // branches.
                    SQLData.AppendLine(" Where 1=1 ");
                }

                SQLData.AppendLine("and WB_Active_YN='Y' ");
                SQLData.AppendLine("and WT_Active_YN='Y' ");
                SQLData.AppendLine(" order by WB_Caption");

                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                // The parameter is bound even when it is empty and the text does not reference it.
                objSQLParameters.Add(oCon.GetINParameter("@TemplateID", TemplateID, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the UDF field names, aliased Template_Name, of the 'Deal Entry' fields belonging
        /// to templates whose Template_Code equals the argument. The argument is compared with
        /// Template_Code, not with the template's name column.
        /// </summary>
        internal DataTable GetTemplatenameforAnotherUCP(string TemplateName)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append(" Select Field_Name AS 'Template_Name' from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").Append(DB_Com_Methods.WNLC());
                SQLData.Append(" Where Template_ID IN (  ");
                SQLData.AppendLine(" SELECT Template_ID FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC());
               
                SQLData.AppendLine(" WHERE  Template_Code = @TemplateName  ) ");
                SQLData.AppendLine(" AND Index_CoOrdinates = 'Deal Entry'  ORDER  BY Field_Name");

                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@TemplateName", TemplateName, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns Code and ID pairs for a default-value dropdown. Type is upper-cased with the
        /// current culture before the switch, so "share" and "SHARE" pick the same query, and a
        /// null Type throws at ToUpper, which the catch block rethrows. Each query names its
        /// database explicitly, such as the definition, DCD or common database, so the text does
        /// not rely on which database the common accessor below points to.
        /// </summary>
        internal DataTable FillDefaultCombo(string Type, string Commondatavalue)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                // A null Commondatavalue becomes "" so that the parameter bound below always
                // receives a string.
                if (Commondatavalue == null)
                {
                    Commondatavalue = "";
                }

                switch (Type.ToUpper())
                {
                    // "INDEX" and "UNDERLYING_IR" share the same query: active IR assets.
                    case "INDEX":
                    case "UNDERLYING_IR":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'IR' and ActivationFlag = 1 ");
                        break;
                    case "UNDERLYING_EQ":
                    case "SHARE":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        // Active EQ assets are split by misc1. This case excludes 'W' and 'R',
                        // "UNDERLYING_RT" keeps 'R', and "UNDERLYING_WR" keeps 'W'. Under SQL NOT
                        // IN rules, a row with a null misc1 matches none of the three queries.
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1  not in ('W','R') ");
                        break;
                    case "UNDERLYING_RT":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='R' ");
                        break;
                    case "UNDERLYING_WR":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 and misc1 ='W' ");
                        break;
                    case "CURRENCY PAIR":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef").Append(DB_Com_Methods.WNLC());
                        // "CURRENCY PAIR" and "UNDERLYING_FX" build the same query: active FX
                        // crosses whose AssetOrder reads STANDARD regardless of case.
                        SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' and ActivationFlag = 1 and TypeAsset = 'FX' And TypeMarket = 'FX' ");
                        break;
                    case "UNDERLYING_FX":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' and ActivationFlag = 1 and TypeAsset = 'FX' And TypeMarket = 'FX' ");
                        break;
                    case "EXCHANGE":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Exchange_Name As Code, NX_ID As ID  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange").Append(DB_Com_Methods.WNLC()).Append(" where IsActiveYN='Y' ");
                        break;
                    case "BOOK":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select BookName AS Code , BookID as ID  from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BookDetails").Append(DB_Com_Methods.WNLC());
                        break;
                    case "ISSUER":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Issuer_Name AS Code ,  Issuer_ID as ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master").Append(DB_Com_Methods.WNLC());
                        break;
                    // Unlike "UNDERLYING_IR", this IR query filters on TypeMarket and has no
                    // ActivationFlag condition, so inactive assets are included.
                    case "UNDERLYING_IX":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'IR'  And TypeMarket = 'IR' ");
                        break;
                    case "COMMODITY":
                    case "UNDERLYING_COM":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'CO'  And TypeMarket = 'CO' and ActivationFlag = '1' ");
                        break;
                    case "UNDERLYING_FI":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'FI'  And TypeMarket = 'FI' ");
                        break;
                    case "CURRENCY":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Code, ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where TypeAsset = 'FX' ");
                        break;
                    // The aliases run the other way from the sourcing-link version: here the
                    // scheme code becomes ID and the alias becomes Code.
                    case "PRODUCT IDENTIFIER":
                        SQLData = new StringBuilder();
                        SQLData.Append(" Select Scheme_Code as ID,  Scheme_Alias  as Code  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" on SC.Misc2=PC.Product_Id  where Active_YN = 'Y'");
                        break;
                    case "COMMON DATA":
                        SQLData = new StringBuilder();
                        // Data_Value fills both columns and is filtered by Data_Type; this is the
                        // only case whose text uses @Commondatavalue.
                        SQLData.Append(" Select Data_Value as code ,Data_Value as id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                        SQLData.AppendLine(" Where Data_Type = @Commondatavalue ");
                        break;
                    case "WFL BUTTON":
                        // Both button types return an empty DataTable with no columns, without
                        // touching the database.
                        return new DataTable();
                    case "STATIC BUTTON":
                        return new DataTable();
                    // An unmatched Type leaves SQLData empty, so the text sent is just the ORDER
                    // BY clause appended below.
                    default:
                        break;
                }

                // Every query above exposes a column named Code or code for this ORDER BY to sort
                // on.
                SQLData.AppendLine(" order by code");

        
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@Commondatavalue", Commondatavalue, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }

        }

        /// <summary>
        /// Returns active frequencies (display name and code) for one entity id, ordered by display
        /// name, using a local accessor.
        /// </summary>
        internal DataTable GetFrequencyData(string EntityID)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append(" Select FM_DisplayName , FM_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Frequency_Master").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" Where FM_Active_YN = 'Y' AND Entity_Id = @EntityID ORDER by FM_DisplayName ");

                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@EntityID", EntityID, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns dealers for one entity whose DealerActivationFlag is '0', aliased
        /// Rel_Manager_Name and RM_ID and ordered by name. The accessor is the DCD one, matching
        /// the database named in the text.
        /// </summary>
        internal DataTable GetRMData(string EntityID)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append(" SELECT DealerName AS Rel_Manager_Name,DealerId   AS RM_ID from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealerdetails").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" Where Dealer_Entity_Id = @EntityID  AND DealerActivationFlag = '0'");
                SQLData.AppendLine(" ORDER by DealerName ");
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@EntityID", EntityID, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the L_ID values of logins that belong to the entity, have L_Status 'E' and
        /// Active 1, and are linked to a user with role 'Application', ordered by L_ID.
        /// </summary>
        internal DataTable GetLoginData(string EntityID)
        {
            IFINIQDBAccess oCon;
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append(" Select L_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login LG").Append(DB_Com_Methods.WNLC());
                SQLData.Append(" INNER JOIN   ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users US ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" ON LG.U_Id=US.U_Id ");
                SQLData.AppendLine(" Where LG.Login_Entity_Id = @EntityID  And LG.L_Status='E' And LG.Active=1  And US.role='Application'   ");
                SQLData.AppendLine(" ORDER BY L_ID");

                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@EntityID", EntityID, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns customers whose misc row has Active_YN '0', split by CustType. The value is
        /// upper-cased with the invariant culture, so "customer" becomes "CUSTOMER" and selects
        /// Single and Joint customers, while any other value, such as "Corporate", selects every
        /// other customer type. A null CustType throws at ToUpper.
        /// </summary>
        internal DataTable GetAccountData(string CustType)
        {

            try
            {

                SQLData = new StringBuilder();
                SQLData.Append(" SELECT CD.CustomerID as CustomerID,CD.CustomerName as CustomerName from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD").Append(DB_Com_Methods.WNLC());
                // The misc table is joined with a comma in the FROM clause, and the join condition
                // is the first WHERE test; the newline from AppendLine separates the comma from
                // the database name.
                SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" Where CDM.CDM_Customer_ID = CD.CustomerID    and CDM.Active_YN='0' ");

                if (CustType.ToUpper(CultureInfo.InvariantCulture) == "CUSTOMER")
                {
                    SQLData.AppendLine(" and CD.CustomerType in ('Single','Joint')");
                }
                else
                {
                    SQLData.AppendLine(" and CD.CustomerType not in ('Single','Joint')");
                }
                
                SQLData.AppendLine(" ORDER by CustomerName ");

                // The customer-database accessor is used with no parameters, because CustType only
                // chooses between two fixed texts.
                IFINIQDBAccess oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
               
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
               
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the function definitions of one template. When sActiveYN is false, only rows
        /// with BAFD_Active_YN 'Y' are returned; when it is true, the filter is left off and
        /// inactive rows appear as well. oConn is reused when set, and errors are raised as a WCF
        /// FaultException carrying the innermost message.
        /// </summary>
        public DataTable Get_BA_Function_Definition(string templateID, bool sActiveYN)
        {
            try
            {
                SQLData = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine(" SELECT BAFD_Function_Name,BAFD_Function_Output_Form,BAFD_Function_Prototype,BAFD_Function_Type,BAFD_Mode,");
                SQLData.AppendLine("BAFD_Cascade_YN,BAFD_Active_YN,BAFD_ID,BAFD_DB_Name,BAFD_Class_Name,BAFD_Event,BAFD_Tab_Type,BAFD_Tab_Name,");
                SQLData.AppendLine("BAFD_Execution,BAFD_Target_Field,BAFD_CSV_Input,BAFD_Reference_Object_CSV,BAFD_Restrict_WFL_Button");
                SQLData.AppendLine(",BAFD_Misc1  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition  WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE BAFD_Template_ID = @TemplateID");
                if (!sActiveYN)
                {
                    SQLData.AppendLine("AND BAFD_Active_YN='Y'");
                }
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", templateID, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds exactly the same text as Get_BA_Function_Definition, including the sActiveYN
        /// handling, so both return the same rows for the same arguments.
        /// </summary>
        public DataTable Get_BA_Function_Definition_Active(string templateID, bool sActiveYN)
        {
            try
            {
                SQLData = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine(" SELECT BAFD_Function_Name,BAFD_Function_Output_Form,BAFD_Function_Prototype,BAFD_Function_Type,BAFD_Mode,");
                SQLData.AppendLine("BAFD_Cascade_YN,BAFD_Active_YN,BAFD_ID,BAFD_DB_Name,BAFD_Class_Name,BAFD_Event,BAFD_Tab_Type,BAFD_Tab_Name,");
                SQLData.AppendLine("BAFD_Execution,BAFD_Target_Field,BAFD_CSV_Input,BAFD_Reference_Object_CSV,BAFD_Restrict_WFL_Button");
                SQLData.AppendLine(",BAFD_Misc1  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition  WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE BAFD_Template_ID = @TemplateID");
                if (!sActiveYN)
                {
                    SQLData.AppendLine("AND BAFD_Active_YN='Y'");
                }
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", templateID, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns every UDF field name and display name of one template, ordered by display name.
        /// oConn is reused if a previous call left it set, and errors become a FaultException with
        /// the innermost message.
        /// </summary>
        public DataTable DB_Get_IntersectionFields(string strTemplateId)
        {
            try
            {
                SQLData = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData = new StringBuilder();
                SQLData.AppendLine("select Field_Name, Field_Display_Name ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK)");
                SQLData.AppendLine("where Template_Id=@TemplateID");
                SQLData.AppendLine("order by Field_Display_Name");
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", strTemplateId, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Saves a batch of function definition rows using the same single-transaction,
        /// single-execution pattern as DB_Insert_Detail: "I" rows become INSERTs, "U" rows become
        /// UPDATEs keyed by BAFD_ID, and any other flag adds nothing. A true result commits, while
        /// a false result or an exception rolls back the whole batch.
        /// </summary>
        public bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            int i = 0;
            try
            {
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQLData = new StringBuilder();
                for (i = 0; i <= struct_detail.Length - 1; i++)
                {
                    if (struct_detail[i].IUFlag == "I")
                    {

                        SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition  ");
                        // The INSERT lists 29 columns and leaves out BAFD_ID; the 29 values below
                        // must follow this order, with GETDATE() in the Created_At and Updated_At
                        // positions.
                        SQLData.AppendLine("([BAFD_Template_ID],[BAFD_Function_Type],[BAFD_DB_Name],[BAFD_Class_Name],[BAFD_Function_Name],[BAFD_Target_Field],[BAFD_Function_Output_Form],[BAFD_Function_Prototype],[BAFD_Tab_Name],[BAFD_Tab_Type],[BAFD_Mode],[BAFD_Event],[BAFD_CSV_Input],[BAFD_Cascade_YN],[BAFD_Execution],[BAFD_Reference_Object_CSV],[BAFD_Restrict_WFL_Button],[BAFD_Remote_Acnt_LogIN],[BAFD_cacheYN],[BAFD_Misc1],[BAFD_Misc2],[BAFD_Misc3],[BAFD_Misc4],[BAFD_Misc5],[BAFD_Active_YN],[BAFD_Created_At],[BAFD_Created_By],[BAFD_Updated_At],[BAFD_Updated_By]) VALUES(");
                        // The template id is quoted as is, without gFixSQLString, unlike the text
                        // columns that follow.
                        SQLData.AppendLine("'" + struct_detail[i].BAFD_Template_ID + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Type) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_DB_Name) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Class_Name) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Name) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Target_Field) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Output_Form) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Prototype) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Tab_Name) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Tab_Type) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Mode) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Event) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_CSV_Input) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Cascade_YN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Execution) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Reference_Object_CSV) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Restrict_WFL_Button) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Remote_Acnt_LogIN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_cacheYN) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc1) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc2) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc3) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc4) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc5) + "'");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Active_YN) + "'");
                        SQLData.AppendLine(", Getdate() ");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Created_By) + "'");
                        SQLData.AppendLine(", Getdate() ");
                        SQLData.AppendLine(",'" + Core_String.gFixSQLString(struct_detail[i].BAFD_Updated_By) + "')");
                    }
                    else if (struct_detail[i].IUFlag == "U")
                    {
                        // The update rewrites every editable column, including the template id,
                        // and stamps Updated_At with GETDATE(); the Created columns are left as
                        // they are.
                        SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition WITH (ROWLOCK)  ");
                        SQLData.AppendLine("SET BAFD_Template_ID='" + struct_detail[i].BAFD_Template_ID + "'");
                        SQLData.AppendLine(",BAFD_DB_Name='" + Core_String.gFixSQLString(struct_detail[i].BAFD_DB_Name) + "'");
                        SQLData.AppendLine(",BAFD_Class_Name='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Class_Name) + "'");
                        SQLData.AppendLine(",BAFD_Function_Name='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Name) + "'");
                        SQLData.AppendLine(",BAFD_Target_Field='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Target_Field) + "'");
                        SQLData.AppendLine(",BAFD_Function_Output_Form='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Output_Form) + "'");
                        SQLData.AppendLine(",BAFD_Function_Prototype='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Prototype) + "'");
                        SQLData.AppendLine(",BAFD_Tab_Name='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Tab_Name) + "'");
                        SQLData.AppendLine(",BAFD_Tab_Type='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Tab_Type) + "'");
                        SQLData.AppendLine(",BAFD_Function_Type='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Function_Type) + "'");
                        SQLData.AppendLine(",BAFD_Active_YN='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Active_YN) + "'");
                        SQLData.AppendLine(",BAFD_Mode='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Mode) + "'");
                        SQLData.AppendLine(",BAFD_Event='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Event) + "'");
                        SQLData.AppendLine(",BAFD_CSV_Input='" + Core_String.gFixSQLString(struct_detail[i].BAFD_CSV_Input) + "'");
                        SQLData.AppendLine(",BAFD_Cascade_YN='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Cascade_YN) + "'");
                        SQLData.AppendLine(",BAFD_Execution='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Execution) + "'");
                        SQLData.AppendLine(",BAFD_Reference_Object_CSV='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Reference_Object_CSV) + "'");
                        SQLData.AppendLine(",BAFD_Restrict_WFL_Button='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Restrict_WFL_Button) + "'");
                        SQLData.AppendLine(",BAFD_Remote_Acnt_LogIN='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Remote_Acnt_LogIN) + "'");
                        SQLData.AppendLine(",BAFD_cacheYN='" + Core_String.gFixSQLString(struct_detail[i].BAFD_cacheYN) + "'");
                        SQLData.AppendLine(",BAFD_Misc1='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc1) + "'");
                        SQLData.AppendLine(",BAFD_Misc2='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc2) + "'");
                        SQLData.AppendLine(",BAFD_Misc3='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc3) + "'");
                        SQLData.AppendLine(",BAFD_Misc4='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc4) + "'");
                        SQLData.AppendLine(",BAFD_Misc5='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Misc5) + "'");
                        SQLData.AppendLine(",BAFD_Updated_By='" + Core_String.gFixSQLString(struct_detail[i].BAFD_Updated_By) + "'");
                        SQLData.AppendLine(",BAFD_Updated_At=  Getdate()  ");
                        // This statement ends with a semicolon, so statements in this batch are
                        // separated by it as well as by the newline.
                        SQLData.AppendLine("where BAFD_ID='" + struct_detail[i].BAFD_ID + "';");
                    }
                }
                // One execution runs every statement, so either all rows commit together or the
                // transaction is rolled back.
                if (oConn.ExecuteSQL(SQLData.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the 'Deal Entry' UDF fields of a template that have no tab sequence, ordered by
        /// display name. isnull(tab_Sequence,'')='' matches both NULL and empty values. oConn is
        /// reused if set.
        /// </summary>
        public DataTable DB_Get_UDFDATA(string strtemplateid)
        {
            try
            {
                SQLData = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine(" SELECT Field_Display_Name , Field_Name, Field_Visible_YN,Field_PelroRio_Type, Sr_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK)  ");
                SQLData.AppendLine(" WHERE Template_ID =@TemplateID");
                SQLData.AppendLine(" AND isnull(tab_Sequence,'')=''");
                SQLData.AppendLine("AND Index_Coordinates='Deal Entry' ");
                SQLData.AppendLine(" ORDER BY Field_Display_Name");

                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@TemplateID", strtemplateid, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists objects from the sys.objects catalog of the database chosen by DB_name, which is
        /// matched exactly and case-sensitively. "FUNCTION" in any case keeps types TF, FN, FT and
        /// IF (the SQL Server function kinds), "SP" keeps procedures (P), and any other value lists
        /// every object. An unmatched DB_name leaves oConn as it already was. The finally block
        /// clears oConn.
        /// </summary>
        public DataTable Get_Function_Name(string Function_Type, string DB_name)
        {
            
            try
            {
                SQLData = new StringBuilder();

                switch (DB_name)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        break;
                }
                // The sys.objects catalog belongs to each database, so which objects are listed
                // depends entirely on the accessor chosen above.
                SQLData.AppendLine(" select  name,object_id,principal_id,schema_id,parent_object_id,type,type_desc,create_date,modify_date,is_ms_shipped,is_published,is_schema_published FROM sys.objects ");
                if (Function_Type.ToUpper() == "FUNCTION")
                {
                    SQLData.AppendLine(" WHERE type in( 'TF' , 'FN','FT','IF')  ");
                }
                else if (Function_Type.ToUpper() == "SP")
                {
                    SQLData.AppendLine(" WHERE type = 'P' ");
                }
                SQLData.AppendLine("ORDER BY Name ");

                // This overload takes no parameters because the text has no placeholders.
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns display header and column name pairs for one template from the column metadata,
        /// using a local accessor. There is no ORDER BY, so rows come back in whatever order the
        /// database returns them.
        /// </summary>
        internal DataTable GetRowTargetField(string strTemplateId)
        {
            try
            {
                IFINIQDBAccess oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append(" Select BACM_Column_Display_Header,BACM_Column_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Column_Metadata").Append(DB_Com_Methods.WNLC());
                SQLData.Append(" WHERE BACM_Template_ID=@TemplateID");
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@TemplateID", strTemplateId, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        internal DataTable GetRuleEngineTargetField(string strTemplateId)
        {
            try
            {
                IFINIQDBAccess oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                // Inside the derived table, the metadata and UDF columns are aliased FieldName and
                // DisplayName so that their shapes match for the UNION ALL.
                SQLData.AppendLine(" Select '' as FieldName, '' as DisplayName UNION ALL Select FieldName,DisplayName from (Select BACM_Column_Name [FieldName],BACM_Column_Display_Header [DisplayName] from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Column_Metadata").Append(DB_Com_Methods.WNLC());                
                SQLData.AppendLine(" WHERE BACM_Template_ID=@TemplateID UNION ALL Select  Field_Name [FieldName],Field_Display_Name [DisplayName] from").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..UDF_META_DATA ").Append(DB_Com_Methods.WNLC()).Append(" Where Template_ID  =@TemplateID)RuleEngineTargetField ");
                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oCon.GetINParameter("@TemplateID", strTemplateId, DbType.String));
                return oCon.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }
        /// <summary>
        /// Lists the parameters (name, is_output and type name) of the database object named
        /// Fnc_Name. DBname is upper-cased and selects the accessor: unknown names fall back to the
        /// common database, and a null DBname picks the customer database. Errors become a
        /// FaultException carrying the innermost message, and oConn is left set afterwards.
        /// </summary>
        public DataTable Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            try
            {
                SQLData = new StringBuilder();
                // This common accessor is replaced in every branch below, since each branch,
                // including the null branch, assigns oConn again.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (DBname != null)
                {
                    switch (DBname.ToUpper())
                    {
                        case "CUSTOMER":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                            break;
                        case "DCD":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                            break;
                        case "DEFINITION":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                            break;
                        case "PELRORIO COMMON":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "RATES":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            break;
                        default:
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                    } 
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
               

                SQLData.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                SQLData.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                SQLData.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                SQLData.AppendLine(" WHERE obj.name = @FncName");
                // sys.parameters holds a row with an empty name for a scalar function's return
                // value; this condition drops it, so only named parameters are returned.
                SQLData.AppendLine(" AND PAR.name <> ''");

                List<IDbDataParameter> objSQLParameters = new List<IDbDataParameter>();
                objSQLParameters.Add(oConn.GetINParameter("@FncName", Fnc_Name, DbType.String));
                return oConn.GetDataTable(SQLData.ToString(), objSQLParameters.ToArray());
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs a procedure or function for testing and returns the outcome as XML text. strDBName
        /// is upper-cased and selects the accessor; here "CUSTOMER" selects the common-database
        /// accessor, and an unmatched name keeps whatever oConn held. SQLmode "SP" runs a
        /// procedure, "FUNCTION" calls a function with the first parameter only, and any other mode
        /// returns "". A null strDBName, SQLmode or retRes throws at ToUpper and is rethrown.
        /// </summary>
        public string DB_test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue)
        {
            string XMLData;
            try
            {
                // The placeholder table is named "Table", but in the "SP"/"YES" path it is
                // replaced by the table the accessor returns.
                DataTable ResultValue = new DataTable("Table");
                XMLData = "";
                switch (strDBName.ToUpper())
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        break;
                }
                switch (SQLmode.ToUpper())
                {
                    case "SP":
                        // One IN parameter is built per DTO, using its own name, value and DbType,
                        // so the names must match the procedure's parameter names.
                        IDbDataParameter[] SP_Params = new IDbDataParameter[param.Length];

                        for (int i = 0; i < param.Length; i++)
                        {
                            SP_Params[i] = oConn.GetINParameter(param[i].Param_Name, param[i].Param_Value, param[i].Param_BDType);
                        }
                        // "YES" returns the result set serialized by DataTable.WriteXml. "NO" and
                        // any other value only execute the procedure and return
                        // "<Response>True</Response>" or "<Response>False</Response>".
                        switch (retRes.ToUpper())
                        {
                            case "YES":
                                ResultValue = oConn.GetDataTableFromStProc(SpName, SP_Params);
                                StringWriter sw = new StringWriter();
                                ResultValue.WriteXml(sw);
                                XMLData = sw.ToString();
                                break;
                            case "NO":
                                if (oConn.ExecuteStoredProc(SpName, SP_Params))
                                {
                                    XMLData = "<Response>True</Response>";
                                }
                                else
                                {
                                    XMLData = "<Response>False</Response>";
                                }
                                break;
                            default:
                                if (oConn.ExecuteStoredProc(SpName, SP_Params))
                                {
                                    XMLData = "<Response>True</Response>";
                                }
                                else
                                {
                                    XMLData = "<Response>False</Response>";
                                }
                                break;
                        }
                        break;

                    case "FUNCTION":
                        StringBuilder Param_Builder = new StringBuilder();
                        // Only param[0] is used in function mode; when its value is "" nothing
                        // runs and the method returns "". An empty param array throws here.
                        if (param[0].Param_Value!="")
                        {
                            if (istablevalue==true)
                            {
                                // Closing brackets in the name are doubled so that the name stays
                                // one bracketed identifier; for example, fn]x becomes dbo.[fn]]x].
                                // With istablevalue the function is read as a table with select *;
                                // otherwise it is called as a scalar in the select list.
                                Param_Builder.AppendLine("select * from  dbo.[" + SpName.Replace("]", "]]") + "](@Param_Value)");
                            }
                            else
                            {
                                Param_Builder.AppendLine("select    dbo.[" + SpName.Replace("]", "]]") + "](@Param_Value)");
                            }
                            DataTable ResultValue_func = new DataTable("Table");
                            // The single argument is bound as @Param_Value with the DTO's DbType,
                            // and the resulting table is serialized with WriteXml.
                            ResultValue_func = oConn.GetDataTable(Param_Builder.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Param_Value", param[0].Param_Value, param[0].Param_BDType) });
                            StringWriter sw_func = new StringWriter();
                            ResultValue_func.WriteXml(sw_func);
                            XMLData = sw_func.ToString();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // XMLData starts as "" and keeps that value for any path that produced no result.
            return XMLData;
        }
        #endregion

        #endregion


    }
    #endregion
}
