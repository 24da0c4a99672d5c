/*
 * Writes one audit row per call into the insert, update or delete audit table, building each
 * INSERT as a literal SQL string. Each method uses the accessor it is given or creates one from
 * the factory. It then splits the audited SQL across two 200-character columns, asks the accessor
 * whether ID is an identity column and whether the entity column exists, and builds matching
 * column and value lists before executing them. After execution it writes a login-statistics line
 * with the user, object, key, time, host and IP. Exceptions from any step are rethrown to the
 * caller.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;


using PelroRio.SVCLib.Core.DB;
using System.Transactions;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Holds only static methods with no shared state, so every call re-reads identity and column
    /// metadata from the database.
    /// </summary>
    internal class PELRORIO_Audit_Manager
    {
        /// <summary>
        /// Records an insert audit in auditInsert of the common database and returns Db_Successful
        /// or DB_Unsuccessful, depending on whether ExecuteSQL succeeds. eAuditDBName is used only
        /// when oDBAccessor is null. Object and Key are stored in ObjectName and KeyValue, and
        /// SessionUserHomeEntityID is written only when multi-entity mode applies.
        /// </summary>
        internal static Database_Transaction_Response DB_AddInsertAudit(
            PelroRio.SVCLib.Core.DB.DBN eAuditDBName,
            string Object, string Key, string CurrentHostName, string CurrentHostIPAddress,
            string CurrentHostOSName, string SessionUserID, int SessionUserHomeEntityID,
            DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath,
            string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess oDBAccessor = null)
        {
            Database_Transaction_Response returnValue;
            StringBuilder sbSQLStatement;

            try
            {
                sbSQLStatement = new StringBuilder();
                // An accessor passed in by the caller is used as it is; otherwise one is created
                // for eAuditDBName.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(eAuditDBName);
                }
                // Splits long audited SQL over two 200-character columns. For example, a
                // 450-character statement puts characters 1–200 in SQLStatement and characters
                // 201–400 in SQLStatement2, and characters 401–450 are not stored. Any
                // SQLStatement2 the caller passed is replaced. Strings.Len counts a null string as
                // 0, so a null statement takes the else branch.
                if (Strings.Len(SQLStatement) > 200)
                {
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(Strings.Mid(SQLStatement, 201, Strings.Len(SQLStatement) - 200), 200));
                    SQLStatement = Core_String.gFixSQLString(Strings.Left(SQLStatement, 200));
                }
                else
                    SQLStatement = Core_String.gFixSQLString(SQLStatement);
                // Caps SQLStatement2 at 200 characters; this matters mainly when the value came
                // from the caller rather than from the split above.
                if (Strings.Len(SQLStatement2) > 200)
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(SQLStatement2, 200));
                else
                    SQLStatement2 = Core_String.gFixSQLString(SQLStatement2);

                // When ID is an identity column the database fills it. Otherwise the next value is
                // fetched below and written explicitly, so the ID column name and its value must
                // be added or skipped together.
                bool bIdentityIsActive = oDBAccessor.IsIdentitySet("AuditInsert", "ID");
                // AI_EntityID is written only when multi-entity mode is on and the table actually
                // has that column, so the same code works on schemas with or without it.
                bool blnMultiEntityEnabled = PelroRio_LoginHandler.IsMultiEntityEnabled() && oDBAccessor.ColumnExists("auditInsert", "AI_EntityID");

                string strDBTypeUpper = PELRORIO_DBN.Instance().DBType.ToUpper();
                // The statement is built only when the configured DB type, upper-cased, is
                // SQLSERVER; the CommonDBName..auditInsert form names the table in that database's
                // default schema.
                if (strDBTypeUpper == "SQLSERVER")
                {
                    sbSQLStatement.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..auditInsert (");
                    if (!bIdentityIsActive)
                        sbSQLStatement.Append("ID, ");
                    sbSQLStatement.Append("DBUser");
                    sbSQLStatement.Append(", DBType");
                    sbSQLStatement.Append(", APUser");
                    sbSQLStatement.Append(", APMode");
                    sbSQLStatement.Append(", APPath");
                    // SSTime and its value are guarded by the same IsDate test so the column and
                    // value lists stay in step; for a DateTime argument IsDate reports true.
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        sbSQLStatement.Append(", SSTime");
                    }
                    sbSQLStatement.Append(", SSIP");
                    sbSQLStatement.Append(", SSOS");
                    sbSQLStatement.Append(", ID1");
                    sbSQLStatement.Append(", ID2");
                    sbSQLStatement.Append(", ID3");
                    sbSQLStatement.Append(", ObjectName");
                    sbSQLStatement.Append(", KeyValue");
                    sbSQLStatement.Append(", SQLStatement");
                    sbSQLStatement.Append(", SQLStatement2");
                    sbSQLStatement.Append(", CreatedAt");
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", AI_EntityID");
                    // From here on, each value must sit in the same position as its column above,
                    // and each optional value uses the same condition as its column.
                    sbSQLStatement.Append(") VALUES (");
                    // Conversion.Val turns the fetched next ID into a number, which is 0 when the
                    // text has no leading number, and it is appended unquoted.
                    if (!bIdentityIsActive)
                        sbSQLStatement.Append(Conversions.ToString(Conversion.Val(DB_Com_Methods.GetNextValue(oDBAccessor, "auditInsert", "ID"))) + ", ");
                    // DBUser is filled by SQL Server's SYSTEM_USER, the login name of the
                    // connection, rather than by any argument.
                    sbSQLStatement.Append(" SYSTEM_USER");
                    sbSQLStatement.Append(", " + QS(PELRORIO_DBN.Instance().DBType));
                    sbSQLStatement.Append(", " + QS(SessionUserID));
                    sbSQLStatement.Append(", " + QS(ApplicationMode));
                    sbSQLStatement.Append(", " + QS(ApplicationStartupPath));
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        sbSQLStatement.Append(", " + QS(Core_Date.PelroRioDateTime(UserSessionStartedAt)));
                    }
                    sbSQLStatement.Append(", " + QS(CurrentHostIPAddress));
                    sbSQLStatement.Append(", " + QS(CurrentHostOSName));
                    // ID1 and ID3 are written as empty strings, and ID2 holds the host name.
                    sbSQLStatement.Append(", " + QS(String.Empty));
                    sbSQLStatement.Append(", " + QS(CurrentHostName));
                    sbSQLStatement.Append(", " + QS(String.Empty));
                    sbSQLStatement.Append(", " + QS(Object));
                    sbSQLStatement.Append(", " + QS(Key));
                    // The two SQL fragments are wrapped in single quotes by hand after
                    // gFixSQLString instead of going through QS.
                    sbSQLStatement.Append(", '" + Core_String.gFixSQLString(SQLStatement) + "'");
                    sbSQLStatement.Append(", '" + Core_String.gFixSQLString(SQLStatement2) + "'");
                    sbSQLStatement.Append(", " + QS(Core_Date.PelroRioCurrentDateTime()));
                    // The entity ID is appended as a bare number.
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", " + Conversions.ToString(SessionUserHomeEntityID));
                    sbSQLStatement.Append(")");
                }

                // The boolean from ExecuteSQL decides the return value; a failed execution still
                // goes on to the statistics line below.
                if (oDBAccessor.ExecuteSQL(sbSQLStatement.ToString()))
                    returnValue = Database_Transaction_Response.Db_Successful;
                else
                    returnValue = Database_Transaction_Response.DB_Unsuccessful;

                // Runs after every execution that does not throw, whether it succeeded or not, and
                // logs the user, object, key, current time, host and IP.
                modLSSCommon.WriteLoginStatistics("Login User - '" + SessionUserID + "', " + Object + " - Key " + Key + " Date & Time - " + Core_Date.PelroRioCurrentDateTime()
                                                + ", Host - " + CurrentHostName + ", IP Address - " + CurrentHostIPAddress, SessionUserID, true);
            }
            catch (Exception exception1)
            {
                Exception e = exception1;
                returnValue = default(Database_Transaction_Response);
                throw;
            }
            finally
            {
                sbSQLStatement = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Follows the same flow as DB_AddInsertAudit but targets auditUpdate and AU_EntityID and
        /// stores the DB type upper-cased. When ExecuteSQL returns false it returns
        /// default(Database_Transaction_Response) rather than DB_Unsuccessful, so a success check
        /// has to compare against Db_Successful.
        /// </summary>
        internal static Database_Transaction_Response DB_AddUpdateAudit(
                                PelroRio.SVCLib.Core.DB.DBN eAuditDBName,
                                string Object, string Key, string CurrentHostName,
                                string CurrentHostIPAddress, string CurrentHostOSName, string SessionUserID, int SessionUserHomeEntityID,
                                DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath,
                                string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess oDBAccessor = null)
        {
            Database_Transaction_Response returnValue;
            StringBuilder sbSQLStatement;


            try
            {
                // Characters from position 201 on are taken whole into SQLStatement2, and the
                // check below cuts them to 200. For example, 450 characters still give 1–200 and
                // 201–400, as in the insert audit.
                if (Strings.Len(SQLStatement) > 200)
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Mid(SQLStatement, 201, Strings.Len(SQLStatement) - 200));

                // Left is applied unconditionally; for a string of 200 characters or fewer it
                // returns the whole string.
                SQLStatement = Core_String.gFixSQLString(Strings.Left(SQLStatement, 200));

                if (Strings.Len(SQLStatement2) > 200)
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(SQLStatement2, 200));
                else
                    SQLStatement2 = Core_String.gFixSQLString(SQLStatement2);


                // The accessor is resolved after the split here; the order has no effect because
                // the split makes no database call.
                if (Information.IsNothing(oDBAccessor))
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(eAuditDBName);

                // The identity and entity-column checks are made against auditUpdate, the table
                // named in the INSERT below.
                bool bIdentityIsActive = oDBAccessor.IsIdentitySet("AuditUpdate", "ID");
                bool blnMultiEntityEnabled = PelroRio_LoginHandler.IsMultiEntityEnabled() && oDBAccessor.ColumnExists("auditUpdate", "AU_EntityID");

                sbSQLStatement = new StringBuilder();
                string strDBTypeUpper = PELRORIO_DBN.Instance().DBType.ToUpper();

                if (strDBTypeUpper == "SQLSERVER")
                {
                    sbSQLStatement.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..auditUpdate (");
                    if (!bIdentityIsActive)
                        sbSQLStatement.Append("ID, ");
                    sbSQLStatement.Append("DBUser");
                    sbSQLStatement.Append(", DBType");
                    sbSQLStatement.Append(", APUser");
                    sbSQLStatement.Append(", APMode");
                    sbSQLStatement.Append(", APPath");
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        sbSQLStatement.Append(", SSTime");
                    }
                    sbSQLStatement.Append(", SSIP");
                    sbSQLStatement.Append(", SSOS");
                    sbSQLStatement.Append(", ID1");
                    sbSQLStatement.Append(", ID2");
                    sbSQLStatement.Append(", ID3");
                    sbSQLStatement.Append(", ObjectName");
                    sbSQLStatement.Append(", KeyValue");
                    sbSQLStatement.Append(", SQLStatement");
                    sbSQLStatement.Append(", SQLStatement2");
                    sbSQLStatement.Append(", CreatedAt");
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", AU_EntityID");
                    sbSQLStatement.Append(") VALUES (");
                    if (!bIdentityIsActive)
                        sbSQLStatement.Append(Conversions.ToString(Conversion.Val(DB_Com_Methods.GetNextValue(oDBAccessor, "auditUpdate", "ID"))) + ", ");
                    sbSQLStatement.Append(" SYSTEM_USER ");
                    // Unlike the insert audit, the DB type value stored here is upper-cased.
                    sbSQLStatement.Append(", " + QS(PELRORIO_DBN.Instance().DBType.ToUpper()));
                    sbSQLStatement.Append(", " + QS(SessionUserID));
                    sbSQLStatement.Append(", " + QS(ApplicationMode));
                    sbSQLStatement.Append(", " + QS(ApplicationStartupPath));
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        sbSQLStatement.Append(", " + QS(Core_Date.PelroRioDateTime(UserSessionStartedAt)));
                    }
                    sbSQLStatement.Append(", " + QS(CurrentHostIPAddress));
                    sbSQLStatement.Append(", " + QS(CurrentHostOSName));
                    sbSQLStatement.Append(", " + QS(String.Empty));
                    sbSQLStatement.Append(", " + QS(CurrentHostName));
                    sbSQLStatement.Append(", " + QS(String.Empty));
                    sbSQLStatement.Append(", " + QS(Object));
                    sbSQLStatement.Append(", " + QS(Key));
                    sbSQLStatement.Append(", '" + Core_String.gFixSQLString(SQLStatement) + "'");
                    sbSQLStatement.Append(", '" + Core_String.gFixSQLString(SQLStatement2) + "'");
                    sbSQLStatement.Append(", " + QS(Core_Date.PelroRioCurrentDateTime()));
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", " + Conversions.ToString(SessionUserHomeEntityID));
                    sbSQLStatement.Append(")");
                }

                if (oDBAccessor.ExecuteSQL(sbSQLStatement.ToString()))
                    returnValue = Database_Transaction_Response.Db_Successful;
                else
                    returnValue = default(Database_Transaction_Response);

                modLSSCommon.WriteLoginStatistics("Login User - '" + SessionUserID + "', " + Object + " - Key " + Key + " Date & Time - " + Core_Date.PelroRioCurrentDateTime()
                                                + ", Host - " + CurrentHostName + ", IP Address - " + CurrentHostIPAddress, SessionUserID, true);
            }
            catch (Exception exception1)
            {
                Exception e = exception1;
                throw;
            }
            finally
            {
                sbSQLStatement = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Delete-audit counterpart that returns an int: 1 when ExecuteSQL succeeds and 3 when it
        /// returns false, while exceptions propagate. It takes the session start as a string,
        /// identifies the acting user through AuditActionBy and AuditActionerHomeEntityID, and has
        /// no database-name parameter.
        /// </summary>
        internal static int DB_AddDeleteAudit(
                                     string Objects, string Key, string strDate, string strTime, string CurrentHostName, string CurrentHostIPAddress,
                                     string CurrentHostOSName, string UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath,
                                     string AuditActionBy, int AuditActionerHomeEntityID,
                                     string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess oDBAcess = null)
        {
            int returnValue = 0;

            StringBuilder sbSQLStatement = new StringBuilder();

            try
            {
                // Without a supplied accessor, the common database is always used.
                if (oDBAcess == null)
                {
                    oDBAcess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                if (Strings.Len(SQLStatement) > 200)
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Mid(SQLStatement, 201, Strings.Len(SQLStatement) - 200));

                SQLStatement = Core_String.gFixSQLString(Strings.Left(SQLStatement, 200));

                if (Strings.Len(SQLStatement2) > 200)
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(SQLStatement2, 200));
                else
                    SQLStatement2 = Core_String.gFixSQLString(SQLStatement2);

                bool bIdentityIsActive = oDBAcess.IsIdentitySet("AuditDelete", "ID");
                bool blnMultiEntityEnabled = PelroRio_LoginHandler.IsMultiEntityEnabled() && oDBAcess.ColumnExists("auditDelete", "AD_EntityID");

                // Strings.UCase gives the same upper-cased DB type that ToUpper gives in the other
                // two methods.
                string strDBTypeUpper = Strings.UCase(PELRORIO_DBN.Instance().DBType);

                //SQLSERVER And Sybase
                if (strDBTypeUpper == "SQLSERVER" | strDBTypeUpper == "SYBASE")
                {
                    // This branch also accepts SYBASE. The table name has no CommonDBName prefix,
                    // so it resolves in whichever database the accessor is connected to.
                    if (!bIdentityIsActive)
                    {
                        sbSQLStatement.Append(" INSERT INTO auditDelete (");
                        sbSQLStatement.Append(" ID, ");
                    }
                    else
                    {
                        sbSQLStatement.Append(" INSERT INTO auditDelete (");
                    }
                    sbSQLStatement.Append(" DBUser ");
                    sbSQLStatement.Append(" , DBType");
                    sbSQLStatement.Append(" , APUser");
                    sbSQLStatement.Append(" , APMode");
                    sbSQLStatement.Append(" , APPath");
                    // Here UserSessionStartedAt is a string, so IsDate really tests whether it
                    // parses as a date. If it does not, SSTime and its value are both left out.
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        sbSQLStatement.Append(" , SSTime");
                    }
                    sbSQLStatement.Append(" , SSIP");
                    sbSQLStatement.Append(" , SSOS");
                    sbSQLStatement.Append(" , ID1");
                    sbSQLStatement.Append(" , ID2");
                    sbSQLStatement.Append(" , ID3");
                    sbSQLStatement.Append(" , ObjectName");
                    sbSQLStatement.Append(" , KeyValue");
                    sbSQLStatement.Append(" , SQLStatement");
                    sbSQLStatement.Append(" , SQLStatement2");
                    sbSQLStatement.Append(" , CreatedAt");
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", AD_EntityID");
                    sbSQLStatement.Append(" ) VALUES (");
                    if (!bIdentityIsActive)
                    {
                        // The result of GetNextValueString goes through Conversion.Val and is
                        // appended as a number, so text with no leading number becomes 0.
                        sbSQLStatement.Append(Conversion.Val(DB_Com_Methods.GetNextValueString(oDBAcess, "auditdelete", "ID"))).Append(", ");
                    }
                    sbSQLStatement.Append(" SYSTEM_USER");
                    sbSQLStatement.Append(" , " + QS(PELRORIO_DBN.Instance().DBType) ?? "");
                    sbSQLStatement.Append(" , " + QS(AuditActionBy) ?? "");
                    sbSQLStatement.Append(" , " + QS(ApplicationMode) ?? "");
                    sbSQLStatement.Append(" , " + QS(ApplicationStartupPath) ?? "");
                    if (Information.IsDate(UserSessionStartedAt))
                    {
                        // The session-start string is converted with Conversions.ToDate before
                        // formatting; this line is reached only when IsDate accepted the string.
                        sbSQLStatement.Append(" , " + QS(Core_Date.PelroRioDateTime(Conversions.ToDate(UserSessionStartedAt))) ?? "");
                    }
                    sbSQLStatement.Append(" , " + QS(CurrentHostIPAddress) ?? "");
                    sbSQLStatement.Append(" , " + QS(CurrentHostOSName) ?? "");
                    sbSQLStatement.Append(" , " + QS(String.Empty) ?? "");
                    sbSQLStatement.Append(" , " + QS(CurrentHostName) ?? "");
                    sbSQLStatement.Append(" , " + QS(String.Empty) ?? "");
                    sbSQLStatement.Append(" , " + QS(Objects) ?? "");
                    sbSQLStatement.Append(" , " + QS(Key) ?? "");
                    sbSQLStatement.Append(" , '" + Core_String.gFixSQLString(SQLStatement) + "'");
                    sbSQLStatement.Append(" , '" + Core_String.gFixSQLString(SQLStatement2) + "'");
                    sbSQLStatement.Append(" , " + QS(Core_Date.PelroRioCurrentDateTime()) ?? "");
                    // The entity ID here is the acting user's home entity and is written unquoted.
                    if (blnMultiEntityEnabled)
                        sbSQLStatement.Append(", " + Conversions.ToString(AuditActionerHomeEntityID));
                    sbSQLStatement.Append(" )");
                }

                // Returns the fixed codes 1 for success and 3 when ExecuteSQL reports false.
                if (oDBAcess.ExecuteSQL(sbSQLStatement.ToString()))
                {
                    returnValue = 1;
                }
                else
                {
                    returnValue = 3;
                }

                // AuditActionBy is used both as the logged user and as the user argument to the
                // statistics writer.
                modLSSCommon.WriteLoginStatistics("Login User - '" + AuditActionBy + "', " + Objects + " - Key " + Key + " Date & Time - " + Core_Date.PelroRioCurrentDateTime()
                                                + ", Host - " + CurrentHostName + ", IP Address - " + CurrentHostIPAddress, AuditActionBy, true);
            }

            catch (Exception exception1)
            {
                Exception e = exception1;
                throw;
            }
            finally
            {
                sbSQLStatement = null;
            }
            return returnValue;
        }


        /// <summary>
        /// Quotes text values for the literal SQL. Every value goes through it except the ID,
        /// SYSTEM_USER, the entity ID and the two SQL fragments, which are quoted by hand.
        /// </summary>
        private static string QS(string sText)
        {
            return Core_String.QuotedString(sText);
        }
    }
}
