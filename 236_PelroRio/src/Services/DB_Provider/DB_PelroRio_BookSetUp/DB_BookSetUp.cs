/*
 * Builds SQL SELECT text for book setup lookups, runs it through an accessor taken from the
 * database factory, and returns the rows as a DataTable. Each method starts a fresh StringBuilder
 * in the shared SQL field and stores a new accessor in oConn, so the two fields hold only the
 * current call's state. Any exception is rethrown as a FaultException that carries just the
 * innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{   
    internal partial class DB_BookSetUp
    {
        /// <summary>
        /// Reassigned at the start of every method, so query text never carries over from one call
        /// to the next.
        /// </summary>
        private StringBuilder SQL;
        IFINIQDBAccess oConn;

        /// <summary>
        /// Lists active FX assets from Assetdef as CurrencyMnemonic/CurrencyId pairs, sorted by
        /// code.
        /// </summary>
        internal DataTable DB_Set_Currency_Control()
        {
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Whatever clause WNLC returns sits directly after the table name and before
                // WHERE, so it must be text that is valid in that position.
                SQL.AppendLine("SELECT Code [CurrencyMnemonic],ID [CurrencyId] FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef " + DB_Com_Methods.WNLC() + " WHERE TypeAsset ='FX' AND ActivationFlag = 1 ORDER BY Code");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault message is that
                // root cause's text, not the message of any wrapping exception.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs after the return value has already been computed, so clearing the fields
                // here does not affect the DataTable handed back.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the distinct values of one column, sorted by that column. Column_Name appears in
        /// both SELECT and ORDER BY, so it must be valid in both. I_blnWhere is raw condition text,
        /// and the empty default adds no WHERE. Example: ("BookType", "BookMisc") gives SELECT
        /// Distinct BookType FROM BookMisc &lt;WNLC&gt; ORDER BY BookType. A null I_blnWhere throws
        /// on .Length inside the try and comes back as a FaultException.
        /// </summary>
        internal DataTable DB_Read_All_Names(string Column_Name, string TableName, string I_blnWhere = "")
        {

            IDbDataParameter[] pParams = new IDbDataParameter[3];        

            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Distinct " + Column_Name + " FROM " + TableName + " " + DB_Com_Methods.WNLC());

                if (I_blnWhere.Length > 0)
                {
                    SQL.AppendLine(" WHERE " + I_blnWhere);
                }
                SQL.AppendLine(" ORDER BY  " + Column_Name + " ");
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
        /// Returns one row per book from BOOKMISC joined to BOOKDETAILS. The columns in the result
        /// depend on the two flags, on entity configuration and on the live schema, so callers must
        /// check whether a column is present before reading it.
        /// </summary>
        internal DataTable DB_Read_Book_Details(bool blnTargetFqVal, long EntityId = 0,Boolean blnMICRCode =false)
        {

            SQL = new StringBuilder();
            IDbDataParameter[] pParams = new IDbDataParameter[5];
            bool isCptyLinkTypeBook=false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The parameter is always bound, even when EntityId is 0 and the SQL text never
                // refers to @EntityId.
                pParams[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);

                // Upper-casing makes the match against "BOOK" case-insensitive.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OptionCounterpartyLinkType", EntityId, "").ToUpper() == "BOOK")
                {
                    isCptyLinkTypeBook= true;
                }
                else
                {
                    isCptyLinkTypeBook = false;
                } 


                SQL.AppendLine("SELECT Distinct BD.BookId AS [Id],BD.BookName AS [Name],BD.PhoneNumber  AS [Phone_No],CASE WHEN BD.BookActivationFlag = 0 THEN 'Y' ELSE 'N' END AS [Active]");
                SQL.AppendLine(",BM.BookType AS [Type],BM.BaseCurrency AS [Base_Ccy],BM.AccountCurrency AS [Account_Ccy],BM.CuttOffTime AS [Cut_Off_Time],BM.BookOwner as [Owner]");
                SQL.AppendLine(",BM.B2BOptionBook AS [Option],BM.B2BMMBook AS [MM],BM.B2BMarginBook AS [B2B_Margin] ,BM.B2BResidualBook AS [Residual],BM.GLNotionalAccount AS [Notional]");
                SQL.AppendLine(",BM.GLInterestAccount AS [Interest],BM.GLPremAccount AS [Premium],BM.GLYieldAccount AS [Yeild],BM.GLContingentAccount,BM.GLMTMAccount AS [MTM]");
                SQL.AppendLine(",BM.GLAccrualAccount AS [Accural],BM.GLMarginAccount AS [Margin],BM.GLResidualAccount AS [GL_Residual]");
                
                // In book-link mode, counterparty names take the place of raw Misc1. The following
                // lines still return Misc1, Misc3 and Misc4 as CPTY_ID, CPTY_ID1 and CPTY_ID2, so
                // the IDs are available in both modes.
                if(isCptyLinkTypeBook)
                {
                    SQL.AppendLine(",CM.CM_Name as [Counterparty]");
                    SQL.AppendLine(",CM1.CM_Name as [Counterparty1]");
                    SQL.AppendLine(",CM2.CM_Name as [Counterparty2]");

                }else{
                    SQL.AppendLine(",BM.Misc1");

                }
                SQL.AppendLine(",BM.Misc2,BM.Misc3,BM.Misc4,BM.Misc5,BM.Misc1 as CPTY_ID");
                SQL.AppendLine(",BM.Misc3 as CPTY_ID1,BM.Misc4 as CPTY_ID2");

                // The same config key is read again before the joins. Both reads must agree,
                // because the CTM alias selected here is only defined by that later LEFT JOIN.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCityAsLocationInBookSetup", EntityId, ""))
                {
                    SQL.AppendLine(",CTM.CM_City_Name as [Location]");

                }else
                {
                    SQL.AppendLine(",BM.BookLocation AS [Location]");
               
                }
                // CTM_ID always carries the raw BookLocation value, whichever form the Location
                // column takes.
                SQL.AppendLine(",BM.BookLocation AS CTM_ID");
               
                if(blnTargetFqVal)
                {
                    SQL.AppendLine(" , BD.BD_Target_Profit_Frequency [Target_Freq], BD.BD_Target_Profit_Value [Target_Value]");
                }
               
                if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureMainBICCode", EntityId, ""))
                {
                    SQL.AppendLine(" , BM.Main_BIC_Code [Main_BIC_Code]");
                }
                if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBankWideExposureFlag", EntityId, ""))
                {
                    SQL.AppendLine(" , BM.BWE_Applicable_YN [BWE_Applicable_YN]");
                }
                if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CapturePrimaryBookFlagAtBookSetup", EntityId, ""))
                {
                  SQL.AppendLine(" , BD.Primary_Book_YN [Primary_Book_YN]");
                }
                if(blnMICRCode)
                {
                     SQL.AppendLine(", BD.Book_MICR_Code [MICR_Code]");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureExternalBranchCode", EntityId, ""))
                {
                    SQL.AppendLine(",BD.External_Branch_Code [External_Branch_Code]");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDivisionCodeOnBookSetup", EntityId, ""))
                {
                    SQL.AppendLine(",BD.BookDivCode [Division_Code]");
                    SQL.AppendLine(",BD.PrintStaticIP [Print_Static_IP]");
                }
                // Checks the schema at runtime, so the column is selected only when the database
                // has it.
                if (oConn.ColumnExists("BookDetails", "Book_Email_Id"))
                {
                    SQL.AppendLine(",BD.Book_Email_Id ");
                }
                if (oConn.ColumnExists("BookDetails", "Cost_Center"))
                {
                    SQL.AppendLine(",BD.Cost_Center ");
                }

                // The INNER JOIN leaves out any book that lacks either a BOOKMISC or a BOOKDETAILS
                // row.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BOOKMISC BM " + DB_Com_Methods.WNLC() + " INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..BOOKDETAILS BD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON BM.BOOKID = BD.BOOKID");

                if (isCptyLinkTypeBook)
                {
                // These are LEFT joins, so a book with no matching counterparty still appears with
                // a null name. CM_ID is converted to NVarchar so it can be compared with the text
                // Misc columns. The entity check is placed in ON rather than WHERE, so a
                // counterparty from another entity gives a null name instead of removing the book.
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master CM " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause() );
                SQL.AppendLine(" ON BM.Misc1 = CONVERT(NVarchar,CM.CM_ID) ");
                if (EntityId != 0)
                {
                    SQL.AppendLine(" AND CM.CM_Entity_Id = @EntityId ");
                }
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master CM1 " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" ON BM.Misc3 = CONVERT(NVarchar,CM1.CM_ID) ");
                if (EntityId != 0)
                {
                    SQL.AppendLine(" AND CM1.CM_Entity_Id = @EntityId ");
                }
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master CM2 " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" ON BM.Misc4 = CONVERT(NVarchar,CM2.CM_ID) ");
                if (EntityId != 0)
                {
                    SQL.AppendLine(" AND CM2.CM_Entity_Id = @EntityId ");
                }


                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCityAsLocationInBookSetup", EntityId, ""))
                {
                    SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master CTM " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON BM.BookLocation = CONVERT(NVARCHAR,CTM.CM_ID)");
                }
                // An EntityId of 0 skips this filter and returns books for every entity.
                if (EntityId != 0)
                {
                    SQL.AppendLine(" WHERE Book_Entity_Id = @EntityId ");
                }

           

                // ORDER BY is appended last, after every optional join and the optional WHERE.
                SQL.AppendLine(" ORDER BY BD.BookName");
       
                return oConn.GetDataTable(SQL.ToString(), pParams);
            }
            catch (Exception ex)
            {
                // Unlike the other two methods, there is no finally block here, so oConn and SQL
                // keep this call's values after it finishes.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
