/*
 * Builds SQL text for the note exchange tables and runs it through an accessor from
 * PELRORIO_DB_FACTORY, returning a DataTable for reads and a bool for writes. Each public method
 * follows the same sequence. It creates a fresh StringBuilder and accessor in the shared fields
 * strSQL and Con, appends the statement using database names from PELRORIO_DBN, executes it, and
 * sets both fields to null in finally. Caller strings placed inside quotes pass through EscapeSql
 * first, while numeric inputs are appended as their ToString text. Any exception is rethrown as a
 * FaultException carrying the innermost exception's message.
 */
using System;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data;
using PelroRio.Services.NoteExchange.DataContract;
using System.ServiceModel;
namespace PelroRio.Services.NoteExchange.DB_DataProvider
{
    /// <summary>
    /// DP_NoteExchange 
    /// </summary>
    public class DP_NoteExchange
    {
        /// <summary>
        /// Holds the statement being built. All methods share it; each call, or each loop pass,
        /// replaces it at the start, and finally sets it to null, so it holds nothing between
        /// calls.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Holds the accessor for the current call, obtained from the factory with a DBN value and
        /// cleared in finally together with strSQL.
        /// </summary>
        private IFINIQDBAccess Con;
        /// <summary>
        /// Only DB_Find_Duplicate reads this field, as its array index. Nothing in this class
        /// assigns it, so it keeps its default of 0. The loops in the other methods declare a local
        /// i that hides it.
        /// </summary>
        int i;

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a SQL string literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value stays null, and C# concatenation turns null into an empty string, so a
            // null field ends up as '' in the SQL. Example: O'Neil becomes O''Neil, which the
            // database reads back as O'Neil inside the literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Gets the Assetdef
        /// </summary>
        /// <returns>Assetdef</returns>
        public DataTable DB_Read_AssetDef(string strCompatiblityCfg)
        {
            try
            {
                strSQL = new StringBuilder();
                // Uses DBN value 4, whereas every other method in this class uses 5.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)4);
                // Append the SQL query for Read_AssetDef.
                strSQL.Append("select  CODE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + @"..AssetDef " + DB_Com_Methods.WNLC());
                // The comparison is exact and case-sensitive. Only "NO" limits the list to rows
                // with TypeMarket 'FX'; "no", null or any other value returns every active code.
                if (strCompatiblityCfg == "NO")
                {
                   strSQL.Append(@" where TypeMarket='FX' AND ActivationFlag=1 ORDER BY CODE ASC ");
               
                }
                else
                { 
                strSQL.Append(@" where ActivationFlag=1 ORDER BY CODE ASC ");
                }
                return Con.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so the fault
                // carries the root message (for example, the database error) rather than a
                // wrapper's text.
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                Con = null; strSQL = null;
            }
        }

        /// <summary>
        /// Gets the Fill_Exchange_SN
        /// </summary>
        /// <returns>Fill_Exchange_SN</returns>
        public DataTable DB_Fill_Exchange_SN(string I_ExName,string I_ExCCy)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
                // Append the SQL query for Fill_Exchange_SN.
                strSQL.Append(" SELECT NE.Exchange_Name, NE.Long_Name , NE.Ccy, NE.TransactionFee , TM.Template_Name, NE.Template_Id, NE.Asset_Extension ");
                strSQL.Append(" ,NE.Product_Line_Code, NE.Misc1, NE.Misc2, NE.Misc3 , NE.Misc4 , NE.Misc5 ,NE.SettlementDays ,NE.IsActiveYN ");
                // The left outer join keeps exchanges whose Template_Id has no Template_Master
                // row; Template_Name is NULL for those rows.
                strSQL.Append(" FROM ")
                      .Append(PELRORIO_DBN.Instance().CommonDBName)
                      .Append(@"..Note_Exchange NE")
                      .Append(DB_Com_Methods.WNLC())
                      .Append(@"left outer join ")
                      .Append(PELRORIO_DBN.Instance().CommonDBName)
                      .Append(@"..Template_Master TM ")
                      .Append(DB_Com_Methods.WNLC())
                      .Append(@" on NE.Template_Id = TM.Template_Id");
                // This condition is always present so that each optional filter below can start
                // with AND.
                strSQL.Append("  where NE.Exchange_Name IS NOT NULL");
                // Null and empty both count as absent. Example: name "SGX" with currency "" adds
                // only the name filter, and both empty returns every exchange that has a name.
                if (!string.IsNullOrEmpty(I_ExName) && !string.IsNullOrEmpty(I_ExCCy))
                {
                    strSQL.Append(@" AND NE.Exchange_Name='" + EscapeSql(I_ExName) + @"' AND NE.ccy = '" + EscapeSql(I_ExCCy) + "'");
                }
                else if (!string.IsNullOrEmpty(I_ExName))
                {
                    strSQL.Append(@" AND NE.Exchange_Name='" + EscapeSql(I_ExName) + @"'");
                }
                else if (!string.IsNullOrEmpty(I_ExCCy))
                {
                    strSQL.Append(@" AND NE.ccy='" + EscapeSql(I_ExCCy) +@"'");
                }
                strSQL.Append(@" ORDER BY NE.Exchange_Name");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null; strSQL = null;
            }
        }






        /// <summary>
        /// Gets the Insert_Default_Exchange
        /// </summary>
        /// <returns>Insert_Default_Exchange</returns>
        public bool DB_Insert_Default_Exchange()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
                // Append the SQL query for Insert_Default_Exchange.
                strSQL.Append(@"INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange(Exchange_Name,Long_Name,Ccy)");
                // Inserts one fixed row that sets only the name, long name and currency columns.
                // The method returns true or false exactly as ExecuteSQL reports.
                strSQL.Append(@" VALUES('SGX','Singapore Stock Exchange','SGD')");
                // Executes the SQL query for Insert_Default_Exchange.
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                // End Execution of SQL query for Insert_Default_Exchange.
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null; strSQL = null;
            }
        }


        /// <summary>
        /// Gets the Read_DocTemplate
        /// </summary>
        /// <returns>Read_DocTemplate</returns>
       public DataTable DB_Read_DocTemplate(int I_Template_Id)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
                // Append the SQL query for Read_DocTemplate.
                if (I_Template_Id == 0)
                {
                    // Zero means no filter: every Template_Master row is returned, sorted by name.
                    strSQL.Append(@"SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                    strSQL.Append(" ORDER BY Template_Name ");
                }
                else
                {
                    strSQL.Append(@"SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                    // The id is an int, so it is appended unquoted and unescaped; for example, 7
                    // gives WHERE Template_Id=7.
                    strSQL.Append(" WHERE Template_Id=" + I_Template_Id.ToString() + " ORDER BY Template_Name");
                }
                return Con.GetDataTable(strSQL.ToString());
               
                // End Execution of SQL query for Read_DocTemplate.
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                Con = null; strSQL = null;
            }
        }

       /// <summary>
       /// Delete Exchange
       /// </summary>
/// <returns>DB_Delete_Exchange</returns>
       public bool DB_Delete_Exchange(DC_Delete_Exchange[] I_DC_Delete_Exchange)
       {
           try
           {
               // Each element issues its own DELETE on a fresh accessor, and an empty array runs
               // nothing and returns true. The loop stops at the first statement ExecuteSQL
               // reports as failed and returns false. This method does not restore rows deleted
               // for earlier elements.
               for (int i = 0; i < I_DC_Delete_Exchange.Length; i++)
               {
               strSQL = new StringBuilder();
               Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
               // A row must match all three values after trimming. Calling ToString on a null
               // property throws, and the catch turns that into a FaultException.
               strSQL.Append(@" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Exchange " + 
                              @" WHERE Exchange_Name='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Name.ToString().Trim()) + @"'");
               strSQL.Append(@" AND Long_Name='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Long_Name.ToString().Trim()) + @"'");
               strSQL.Append(@" AND Ccy='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Ccy.ToString().Trim()) + @"'");
    
               if (!Con.ExecuteSQL(strSQL.ToString()))
               {
                   return false;
               }
               }
               return true;
               // End Execution of SQL query for Delete_Exchange.
           }
           catch (Exception ex)
           {
               throw new FaultException(ex.GetBaseException().Message);
           }
           finally
           {
               Con = null; strSQL = null;
           }
       }

       /// <summary>
       /// Returns Find_Duplicate
       /// </summary>
       /// <returns>DB_Find_Duplicate</returns>
       public DataTable DB_Find_Duplicate(DC_Delete_Exchange[] I_DC_Delete_Exchange)
       {
           try
           {
               strSQL = new StringBuilder();
               Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
               strSQL.Append(@"SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + @".. Note_Exchange" + DB_Com_Methods.WNLC() + " WHERE ");
               // The element is picked by the field i, which stays 0, so only the first array
               // element is searched; an empty array throws IndexOutOfRangeException, which
               // surfaces as a FaultException. Values are uppercased and trimmed, so "sgx " is
               // searched as 'SGX'.
               strSQL.Append(@"Exchange_Name='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Name.ToString().ToUpper().Trim()) + @"' AND ");
               strSQL.Append(@"Long_Name='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Long_Name.ToString().ToString().ToUpper().Trim()) + @"'");
               strSQL.Append(@" AND Ccy='" + EscapeSql(I_DC_Delete_Exchange[i].I_Exchange_Ccy.ToString().ToUpper().Trim()) + @"'");
               return Con.GetDataTable(strSQL.ToString());
            }

             catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null; strSQL = null;
            }
        }

        /// <summary>
        /// Insert _Update_Note_Exchange
        /// </summary>
        /// <returns>DB_Insert_Update_Note_Exchange</returns>
    public bool DB_Insert_Update_Note_Exchange(DC_Insert_Update_Note_Exchange[] I_DC_Insert_Update_Note_Exchange)
    {
        // Result starts false, so an empty array, or one whose flags are neither "I" nor "U",
        // returns false. Otherwise the method returns the result of the last statement run,
        // because any failure returns false at once.
        bool Result = false;
        try
        {
            for (int i = 0; i < I_DC_Insert_Update_Note_Exchange.Length; i++)
            {
            strSQL = new StringBuilder();
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)5);
            // The flag is compared case-sensitively: only "I" inserts and only "U" updates, and
            // any other value skips the element.
            if (I_DC_Insert_Update_Note_Exchange[i].I_InsUpdFlag == "I")
            {
                strSQL.Append(@"INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".. Note_Exchange (Exchange_Name,Long_Name,Template_Id,TransactionFee,Ccy, Asset_Extension");
                strSQL.Append(" ,Product_Line_Code, Misc1, Misc2, Misc3, Misc4, Misc5 , SettlementDays, IsActiveYN )");
                // Name and long name are trimmed here. Template_Id and fee are appended unquoted
                // as numbers, while SettlementDays and IsActiveYN are written as quoted strings.
                strSQL.Append(@" VALUES( '" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_SI.ToString().Trim()) + @"','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_LI.ToString().Trim()) + @"'");
                strSQL.Append(@"," + I_DC_Insert_Update_Note_Exchange[i].I_Template_Id.ToString() + @"," + I_DC_Insert_Update_Note_Exchange[i].I_Fee.ToString() + @",'" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_CCY) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_Asset_Extension) + "'");
                strSQL.Append(" ,'" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Product_Line_Code) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc1) + "','");
                strSQL.Append(EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc2) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc3) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc4) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc5) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].SettlementDays) + "','" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].IsActiveYN) + "'");
                strSQL.Append(" ) ");
                
                // Executes the SQL query for DB_Insert_Note_Exchange.
                Result = Con.ExecuteSQL(strSQL.ToString());

                // Stops at the first failed insert; statements already run for earlier elements
                // stay applied.
                if (!Result)
                {
                    return false;
                }
                // End Execution of SQL query for DB_Insert_Note_Exchange.
            }
            else if (I_DC_Insert_Update_Note_Exchange[i].I_InsUpdFlag == "U")
            {
                // Rewrites every column except Exchange_Name for all rows whose Exchange_Name
                // equals I_SI. Ccy is part of the SET, not the key, so a name shared by rows in
                // several currencies updates all of them to the same values.
                strSQL.Append(@" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Exchange " + DB_Com_Methods.WRLC() + " SET ");
                strSQL.Append(@" Long_Name='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_LI) + @"', ");
                strSQL.Append(@" Template_Id=" + I_DC_Insert_Update_Note_Exchange[i].I_Template_Id.ToString() + @", ");

                strSQL.Append(@" TransactionFee=" + I_DC_Insert_Update_Note_Exchange[i].I_Fee.ToString() + @", ");

                strSQL.Append(@" CCY='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_CCY) + @"', ");
                strSQL.Append(@" Asset_Extension='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_Asset_Extension) + @"', ");

                strSQL.Append(@" Product_Line_Code='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Product_Line_Code) + @"', ");
                strSQL.Append(@" Misc1 ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc1) + @"', ");
                strSQL.Append(@" Misc2 ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc2) + @"', ");
                strSQL.Append(@" Misc3 ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc3) + @"', ");
                strSQL.Append(@" Misc4 ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc4) + @"', ");
                strSQL.Append(@"Misc5 ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].Misc5) + @"', ");
                strSQL.Append(@" SettlementDays ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].SettlementDays) + @"', ");
                strSQL.Append(@" IsActiveYN ='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].IsActiveYN) + @"' ");

                // Unlike in the insert branch, I_SI and I_LI are used here without trimming.
                strSQL.Append(@" WHERE Exchange_Name='" + EscapeSql(I_DC_Insert_Update_Note_Exchange[i].I_SI) + "' ");

                Result = Con.ExecuteSQL(strSQL.ToString());

                if (!Result)
                {
                    return false;
                }
                // End Execution of SQL query for DB_Update_Note_Exchange.
            }
            }
            return Result;
        }
        catch (Exception ex)
        {
            throw new FaultException(ex.GetBaseException().Message);
        }
        finally
        {
            Con = null; strSQL = null;
        }
    }

    }
}
