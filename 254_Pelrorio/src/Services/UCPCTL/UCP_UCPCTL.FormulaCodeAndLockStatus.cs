/*
 * Turns IF(condition,then,else) formula text into VB.NET function source, formats custom-tab
 * values to a set number of decimals, and exposes service entry points that mostly forward to the
 * oDB data layer. The lookups mostly share one pattern: call oDB, map rows to data-contract arrays
 * with ToList<T>().ToArray() or serialize them with WriteXml, and wrap failures in
 * PelroRioServiceException, though a few rethrow or raise FaultException instead. SaveSchedule and
 * GetRecipeDetails are the larger workflows. They read and set shared instance state such as
 * globalUserId, the lazily created LogExecution and Log_Bridge loggers, IsRecipeSavingMode and
 * iRecipeParentNoteMasterId, so their behaviour depends on what earlier calls on the same instance
 * left behind. generateFormulaMethod drives the recursive generateFormulaCode, which uses
 * getCloseIndex to find where a nested IF ends.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        #region Private Function

        /// <summary>
        /// Builds the text of a VB.NET Shared Function named Evaluate_ plus strMethodName, with one
        /// Object parameter per entry in strParas and a body produced from command. Example: name
        /// "Fee" with parameters {"a","b"} gives the header "public Shared Function
        /// Evaluate_Fee(ByVal a As Object,ByVal b As Object) As String". Any exception while
        /// building the text yields an empty string instead of a partial function.
        /// </summary>
        private string generateFormulaMethod(string strMethodName, string[] strParas, string command)
        {
            System.Text.StringBuilder str_Builder = new System.Text.StringBuilder();
            string strRet = "";
            try
            {
                // A null parameter array produces an empty parameter list, and the body below
                // becomes a single RETURN of the raw command.
                if (strParas == null)
                {
                    strRet = "";
                }
                else
                {
                    // Each parameter is appended with a trailing comma, so after two parameters
                    // strRet ends in "...As Object,".
                    for (int i = 0; i <= strParas.Length - 1; i++)
                    {
                        strRet = strRet + "ByVal " + strParas[i] + " As Object,";
                    }

                    // Strips the trailing comma left by the loop. With an empty (non-null) array
                    // strRet is still "", so Remove(-1, 1) throws and the catch returns "" for the
                    // whole method.
                    strRet = strRet.Remove(strRet.Length - 1, 1);
                }

                str_Builder.AppendLine("public Shared Function Evaluate_" + strMethodName + "(" + strRet + ") As String");
                // When parameters exist, the body is the output of generateFormulaCode for
                // command, appended once per parameter: two parameters give two copies of the same
                // generated block.
                if (strParas != null)
                {
                    for (int i = 0; i <= strParas.Length - 1; i++)
                    {
                        str_Builder.AppendLine(generateFormulaCode(command));
                    }
                }
                else
                {
                    // Without parameters, command is used verbatim as the returned expression and
                    // is not translated.
                    str_Builder.AppendLine("RETURN " + command);
                }
                str_Builder.AppendLine("End Function");

                return str_Builder.ToString();
            }
            catch (Exception ex)
            {
                // Returning "" lets callers test for an empty result rather than catch an
                // exception.
                return "";
            }
        }

        /// <summary>
        /// Recursively rewrites a formula of the form IF(condition,thenValue,elseValue) into a VB
        /// If/Then/Else/End If block whose leaves are RETURN statements. Nested IFs in either
        /// branch are handled by recursing on the branch text. Example: "IF(a&gt;1,5,6)" becomes
        /// "IF a&gt;1 THEN", "RETURN 5", "ELSE", "RETURN 6", then blank lines and "END IF".
        /// </summary>
        private string generateFormulaCode(string command)
        {
            System.Text.StringBuilder str_Builder = new System.Text.StringBuilder();

            string[] strArray = null;
            string str = "";
            int index = 0, lastIndex = 0, firstIndex = 0, totalLength = -1, innerendIfIndex = 0;

            try
            {
                str = command;
                // Trimming commas matters for the recursive calls. An else-branch substring can
                // start with the comma that follows a nested IF, for example ",3", and trimming
                // turns it into "3".
                str = str.Trim(',');
                strArray = str.Split(',');

                // If the function is of type IF<condition><NULL><Value>
                Regex r = new Regex("^(IF)(\\s*)(\\()[\\s\\S]+((\\s*),(\\s*))[\\w]+((\\s*),(\\s*))[\\w]+(\\s*)(\\))");
                // The pattern matches text starting with IF, optional spaces and "(", then any
                // content, a comma, a word, a comma, a word and ")". It is not anchored at the
                // end, so trailing text after the parenthesis still matches. It is tested against
                // the untrimmed command.
                bool m = r.Match(command).Success;

                // The text is treated as an IF formula when the pattern matches or when the first
                // comma-separated piece starts with "IF(" or "IF (" in any letter case.
                if ((m) || strArray[0].Trim().ToUpper().StartsWith("IF(") || strArray[0].Trim().ToUpper().StartsWith("IF ("))
                {
                    // Text that already contains THEN, in any case, is taken to be VB code and is
                    // returned unchanged through the else path below.
                    if (!command.ToUpper().Contains("THEN"))
                    {
                        // Drops the first three characters, which are "IF(" in the unspaced form.
                        // The next step drops the final character, expected to be the closing
                        // parenthesis, leaving "condition,then,else".
                        str = str.Remove(0, 3);
                        str = str.Remove(str.Length - 1, 1).Trim();
                        totalLength = str.Length;

                        // The split is redone on the stripped text, so strArray[0] is the
                        // condition and strArray[1] is the start of the then-branch.
                        strArray = str.Split(',');
                        // To get first index of ","
                        firstIndex = str.IndexOf(",");
                        // To get last index of ","
                        lastIndex = str.LastIndexOf(",");
                        // To get ending If index
                        index = str.IndexOf(",", firstIndex + 1);
                        // Missing commas give -1 from IndexOf, and these checks clamp that to 0. A
                        // condition with no comma still leaves strArray with one element, so
                        // reading strArray[1] below throws and the catch returns "".
                        if (firstIndex < 0)
                        {
                            firstIndex = 0;
                        }
                        if (lastIndex < 0)
                        {
                            lastIndex = 0;
                        }
                        if (index < 0)
                        {
                            index = 0;
                        }
                        // Only the first comma-separated piece is used as the condition, so a
                        // condition that itself contains a comma is cut at that comma.
                        str_Builder.AppendLine("IF " + strArray[0] + " THEN" + System.Environment.NewLine);
                        // If the if end present
                        if (strArray[1].ToUpper().StartsWith("IF"))
                        {
                            // Get innerLength from first index of "("
                            innerendIfIndex = getCloseIndex(str.IndexOf("("), str.Remove(0, firstIndex));
                            // For a nested then-branch, getCloseIndex scans from the first comma
                            // and counts up to the nested IF's closing parenthesis. Example: str
                            // "c,IF(x,1,2),3" has firstIndex 1, the scan of ",IF(x,1,2),3" returns
                            // 10, and Substring(2, 9) yields "IF(x,1,2)".
                            str_Builder.AppendLine(generateFormulaCode(str.Substring(firstIndex + 1, Convert.ToInt32(innerendIfIndex) - 1)));
                        }
                        else
                        {
                            // For a simple then-branch, the text between the first and last commas
                            // is passed on. For "a>1,5,6" (firstIndex 3, lastIndex 5) that is "5",
                            // which recurses to "RETURN 5".
                            str_Builder.AppendLine(generateFormulaCode(str.Substring(firstIndex + 1, lastIndex - firstIndex - 1)));
                        }

                        str_Builder.AppendLine("ELSE");

                        if (strArray[1].ToUpper().StartsWith("IF"))
                        {
                            // The else-branch starts at innerendIfIndex + firstIndex, which is the
                            // comma just after the nested IF's closing parenthesis. In the example
                            // "c,IF(x,1,2),3" that is ",3", and the comma trim at the top of the
                            // recursive call reduces it to "3".
                            str_Builder.AppendLine(generateFormulaCode(str.Substring(Convert.ToInt32(innerendIfIndex) + firstIndex, totalLength - Convert.ToInt32(innerendIfIndex) - firstIndex)));
                        }
                        else
                        {
                            // For a simple then-branch, the else text is everything after the
                            // second comma. For "a>1,5,6" (index 5) that is "6", and when the
                            // else-branch is itself an IF it is "IF(...)" up to the end.
                            str_Builder.AppendLine(generateFormulaCode(str.Substring(index + 1, totalLength - index - 1)));
                        }

                        str_Builder.AppendLine(System.Environment.NewLine);
                        str_Builder.AppendLine("END IF");
                    }
                    else
                    {
                        if (command.ToUpper().Contains("THEN"))
                        {
                            // Reached only when the IF test matched and THEN is present, so the
                            // command is passed through unchanged.
                            return command;
                        }
                    }
                }
                else
                {
                    if (command.ToUpper().Contains("THEN"))
                    {
                        return command;
                    }
                    // These are plain substring checks on the upper-cased command, so any text
                    // containing SPLIT, REPLACE, MID, MIN, MAX, LEFT or RIGHT, even inside a
                    // longer word, is returned whole as the expression.
                    if ((command.ToUpper().Contains("SPLIT") || command.ToUpper().Contains("REPLACE") || command.ToUpper().Contains("MID") || command.ToUpper().Contains("MIN"))|| (command.ToUpper().Contains("MAX") || command.ToUpper().Contains("LEFT")|| command.ToUpper().Contains("RIGHT")))
                    {
                        str_Builder.AppendLine("RETURN " + command);
                    }
                    else
                    {
                        // Otherwise only the text before the first comma is returned. A leaf such
                        // as "1,IF(d,2" that reaches here from a then-branch slice becomes "RETURN
                        // 1".
                        str_Builder.AppendLine("RETURN " + strArray[0]);
                    }
                }
                return str_Builder.ToString();
            }
            catch (Exception ex)
            {
                // Any failure in the string arithmetic, such as an index out of range, turns into
                // an empty string. An outer call then appends that empty text in place of the
                // branch.
                return "";
            }
        }

        /// <summary>
        /// Returns the 1-based count of characters in str up to and including the one at which
        /// parenthesis depth first drops back to zero after at least one "(" has been seen. It
        /// returns -1 if that never happens. The count is taken over str from its first character,
        /// whatever iIndex holds. Example: ",IF(x,1,2),3" returns 10.
        /// </summary>
        private int getCloseIndex(int iIndex, string str)
        {
            int intOpenCount = 0;
            int intCloseCount = 0;
            bool allowClose = false;

            string strTemp = str;

            for (int i = 0; i < strTemp.Length; i++)
            {

                char c = strTemp[i];
                // The count grows before the parenthesis tests, so the returned value includes the
                // closing ")" itself and works as a length for Substring.
                intCloseCount = intCloseCount + 1;
                if (c == '(')
                {
                    intOpenCount = intOpenCount + 1;
                    // Without this flag the first character, which sits at depth zero, would end
                    // the scan at once. A ")" met before any "(" only drives the depth negative
                    // and cannot end the scan.
                    allowClose = true;
                }
                else if (c == ')')
                {
                    intOpenCount = intOpenCount - 1;
                }

                if ((intOpenCount == 0 && allowClose))
                {
                    return intCloseCount;
                }
            }
            // -1 signals unbalanced or parenthesis-free text. generateFormulaCode would then
            // compute a negative Substring length and fall into its catch.
            return -1;
        }

        //CASHFLOW - 2503 To format the number based on the link in basket entry
        /// <summary>
        /// To format the number based on the link in basket entry
        /// </summary>
        /// <param name="sColumnName"></param>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private string getFormattedValueCustomTab(string sColumnName, string sValue)
        {
            // When no detail row matches, the input string is returned as given.
            string value = sValue;
            string columnName;
            try
            {
                if (this.oCustomTabDetails != null)
                {
                    // The loop bound comes from oCustomTabDetails even when basket size "7" reads
                    // names from oCustomTabDetailsNBR, so both arrays are read at the same index
                    // i.
                    for (int i = 0; i <= this.oCustomTabDetails.Length - 1; i++)
                    {
                        if(sBasketSize == "7")
                        { columnName = this.oCustomTabDetailsNBR[i].FieldName; }
                        else
                        { columnName = this.oCustomTabDetails[i].ColumnName; }
                        

                        // The SourcingLink and value checks always read oCustomTabDetails[i], even
                        // when the column name came from the NBR array. The first matching row
                        // wins, because of the break.
                        if (columnName == sColumnName && IsNumeric(oCustomTabDetails[i].SourcingLink) == true && IsNumeric(sValue))
                        {
                            int iSourcingLink = Convert.ToInt32(oCustomTabDetails[i].SourcingLink);
                            // SourcingLink is used as the decimal count of a fixed-point format.
                            // Example: SourcingLink "2" and value "3.14159" give "{0:F2}", so
                            // "3.14" (rounded, in the current culture's format).
                            value = string.Format("{0:F" + iSourcingLink + "}", Convert.ToDecimal(sValue));
                            break;
                        }
                    }
                }
                return value;
            }
            catch(Exception ex)
            {
                // The exception is rethrown as is, so callers see the original exception type
                // rather than PelroRioServiceException.
                throw ex;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// To Get schema templateId for given product id
        /// </summary>
        /// <param name="sProductID"></param>
        /// <returns></returns>
        public DataContracts.UCPCTL.ProductData[] GetSchemeAndTemplateIdForProduct(string sProductID)
        {
            string temp = string.Empty;
            StringWriter s_list = new StringWriter();
            try
            {
                // The rows from oDB are mapped onto ProductData objects by the ToList<T> extension
                // and returned as an array. Any error is wrapped in PelroRioServiceException.
                return oDB.DB_GetSchemeAndTemplateIdForProduct(sProductID).ToList<DataContracts.UCPCTL.ProductData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Check for TemplateID , if locked or unloked from LockStatus Table
        /// </summary>
        /// <param name="inttokenId"></param>
        /// <param name="sUserId"></param>
        /// <returns></returns>
        public DataContracts.UCPCTL.LockStatus[] DB_Check_Lock_Status(string inttokenId, string sUserId)
        {
            string temp = string.Empty;
            StringWriter s_list = new StringWriter();
            try
            {
                // Returns the LockStatus rows oDB reports for this token and user. Callers infer
                // locked or unlocked from what comes back.
                return oDB.DB_Check_Lock_Status(inttokenId, sUserId).ToList<DataContracts.UCPCTL.LockStatus>().ToArray();
            }

            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Insert TOken id,USER ID , HOST Information in LockStatus Table
        /// </summary>
        /// <param name="inttokenId"></param>
        /// <param name="sUserId"></param>
        /// <param name="sHostName"></param>
        /// <returns></returns>
        public bool DB_Insert_Lock_Status(string inttokenId, string sUserId, string sHostName)
        {
            try
            {
                // The boolean from the data layer is passed straight through. A failed insert that
                // throws is wrapped, not turned into false.
                return oDB.DB_Insert_Lock_Status(inttokenId, sUserId, sHostName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Delete row from LockStatus Table for tokenid and userid
        /// </summary>
        /// <param name="inttokenId"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool DB_Delete_Lock_Status(string inttokenId, string userID)
        {
            try
            {
                // Removes the lock row for this token and user pair, returning the data layer's
                // boolean unchanged.
                return oDB.DB_Delete_Lock_Status(inttokenId, userID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the all Templates
        /// </summary>
        /// <returns></returns>
        public DataContracts.UCPCTL.AllProducts[] GetAllTemplates(string usergroup, string loginId, string entityId, bool StaticList, string Application)
        {
            try
            {
               // All five filters are forwarded unchanged, and the resulting rows become an
               // AllProducts array.
               return oDB.DB_GetAllTemplates(usergroup, loginId, entityId, StaticList, Application).ToList<DataContracts.UCPCTL.AllProducts>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Passes the SQL text to the data layer as given and returns its single scalar result as a
        /// string.
        /// </summary>
        public string ExecuteScalarSQL(string sSql)
        {
            try
            {
                //only use for the select max number purpose
                return oDB.ExecuteScalarSQL(sSql);

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Runs the given SQL text through the data layer and returns the resulting DataTable
        /// directly, without mapping it to a contract.
        /// </summary>
        public DataTable ExecuteDataTableSQL(string sSql)
        {
            try
            {
                return oDB.ExecuteDataTableSQL(sSql);

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Forwards the name to the data layer and returns the ID string it resolves.
        /// </summary>
        public string getRMIDfromRMName(string sRMName)
        {
            try
            {
                return oDB.getRMIDfromRMName(sRMName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The argument named sCustID is forwarded as the book name to look up.
        /// </summary>
        public string getBookIDfromBookName(string sCustID)
        {
            try
            {
                return oDB.getBookIDfromBookName(sCustID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns null rather than an empty array when the template has no schedule rows, so
        /// callers must check for null.
        /// </summary>
        public DataContracts.UCPCTL.ScheduleCSV[] GetScheduleCSVS(string sTemplateID)
        {
            DataTable dtPara = new DataTable();
            try
            {
                dtPara = oDB.DB_GetScheduleCSVS(sTemplateID);

                if (dtPara.Rows.Count > 0)
                {
                    return dtPara.ToList<DataContracts.UCPCTL.ScheduleCSV>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Builds the rule, product, mutation and package schedule tables for a note and saves them
        /// with one DB_ScheduleCreation call. Which schedules are generated depends on the
        /// template's schedule logic flag: "NEW", "OLD", or anything else. The elapsed time of the
        /// save is written to the debug log, and the log buffer is closed in finally on every call,
        /// success or failure.
        /// </summary>
        public void SaveSchedule(DataContracts.UCPCTL.MutatingSchedule[] oMutatingSchedule, DataContracts.UCPCTL.RuleScheduleDetails[] oRuleSchedule, DataContracts.UCPCTL.PackageSchedule[] oPackageSchedule,
                                       DataContracts.UCPCTL.UCPAppTablesData[] oAppTableData, int iNoteMasterId, int iTemplateID, int iEntityId, string sUCPMode, string sIUMode,
                                       string sUserID, DataContracts.UCPCTL.ProductScheduleDetails[] oProductSchedule, DataTable dtScheduleExcel, string isScheduleChanged, string isMutationChanged)
        {
            DataTable dtMutation = null, dtPackage = null, dtRuleSchedule = null, dtAppTableData = null, dtProduct = null;
            Common.MyLog logobj = new Common.MyLog(sUserID);
            string sDebugEnable = "";
            try
            {

                // globalUserId is shared instance state, so only the first caller's user ID is
                // kept. Later calls with a different sUserID keep logging under the first one.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = sUserID;
                }
                // The logger is created once per instance, with its debug level read from the
                // UCPMGREnableDebugLog entity setting, and then reused by later calls.
                if (LogExecution == null)
                {
                    sDebugEnable = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sDebugEnable = ValidateConfig("UCPMGREnableDebugLog", sDebugEnable);
                    LogExecution = new Common.New_Log("SaveSchedule", globalUserId, sDebugEnable, iEntityId);
                }

                if (oMutatingSchedule != null)
                {
                    dtMutation = oMutatingSchedule.ToDataTable<DataContracts.UCPCTL.MutatingSchedule>();
                    // Clearing the array after conversion means the oMutatingSchedule null test in
                    // the NEW branch below is true on every call.
                    oMutatingSchedule = null;
                }
                if (oPackageSchedule != null)
                {
                    dtPackage = oPackageSchedule.ToDataTable<DataContracts.UCPCTL.PackageSchedule>();
                    oPackageSchedule = null;
                }
                if (oAppTableData != null)
                {
                    dtAppTableData = oAppTableData.ToDataTable<DataContracts.UCPCTL.UCPAppTablesData>();
                }

                // The flag is compared in upper case. Any value other than NEW or OLD takes the
                // last branch, which builds both product and rule schedules.
                string sLogicFlag = oDB.GetScheduleLogicFlag(iTemplateID);

                // NEW: a product schedule and, when Excel data is supplied, a mutation schedule.
                // No rule schedule is built, so dtRuleSchedule stays null.
                if (sLogicFlag.ToUpper() == "NEW")
                {
                    if (oProductSchedule == null)
                    {
                        // A product schedule is generated only when the caller did not send one.
                        // If generation returns null, dtProduct stays null and is saved as such.
                        oProductSchedule = GetProductSchedule(iTemplateID, "", dtAppTableData, false, oProductSchedule, false, "", iEntityId, sUCPMode, iNoteMasterId, sUserID, dtScheduleExcel);
                        if (oProductSchedule != null)
                        {
                            dtProduct = oProductSchedule.ToDataTable<DataContracts.UCPCTL.ProductScheduleDetails>();
                        }
                    }
                    else
                    {
                        dtProduct = oProductSchedule.ToDataTable<DataContracts.UCPCTL.ProductScheduleDetails>();
                    }

                    if (oMutatingSchedule == null)
                    {
                        // When dtScheduleExcel has rows, the mutation table converted from the
                        // caller's array above is replaced by one built from the Excel data.
                        if (dtScheduleExcel != null && dtScheduleExcel.Rows.Count > 0)
                        {

                            oMutatingSchedule = CreateMutationScheduleContract(dtScheduleExcel);
                            if (oMutatingSchedule != null)
                            {
                                dtMutation = oMutatingSchedule.ToDataTable<DataContracts.UCPCTL.MutatingSchedule>();
                            }

                        }

                    }
                }
                else if (sLogicFlag.ToUpper() == "OLD")
                {
                    // OLD: the rule schedule is always regenerated, with the caller's
                    // oRuleSchedule passed in, and no product or mutation-from-Excel step runs.
                    oRuleSchedule = GetRuleSchedule(iTemplateID, "", dtAppTableData, false, oRuleSchedule, false, "", iEntityId, sUCPMode, iNoteMasterId, sUserID);
                    if (oRuleSchedule != null)
                    {
                        dtRuleSchedule = oRuleSchedule.ToDataTable<DataContracts.UCPCTL.RuleScheduleDetails>();
                    }
                }
                //CASHFLOW- - Previously not able to generate schedule when first time opening template using "Old Way"
                //Condition to differentiate whether new or old way, if new way create product and Rule schedule if there are sources defined in cashflow mapping
                else
                {
                    // Default: the same product-schedule step as NEW, followed by the same
                    // rule-schedule step as OLD.
                    if (oProductSchedule == null)
                    {
                        oProductSchedule = GetProductSchedule(iTemplateID, "", dtAppTableData, false, oProductSchedule, false, "", iEntityId, sUCPMode, iNoteMasterId, sUserID, dtScheduleExcel);
                        if (oProductSchedule != null)
                        {
                            dtProduct = oProductSchedule.ToDataTable<DataContracts.UCPCTL.ProductScheduleDetails>();
                        }

                    }
                    else
                    {
                        dtProduct = oProductSchedule.ToDataTable<DataContracts.UCPCTL.ProductScheduleDetails>();
                    }
                    oRuleSchedule = GetRuleSchedule(iTemplateID, "", dtAppTableData, false, oRuleSchedule, false, "", iEntityId, sUCPMode, iNoteMasterId, sUserID);
                    if (oRuleSchedule != null)
                    {
                        dtRuleSchedule = oRuleSchedule.ToDataTable<DataContracts.UCPCTL.RuleScheduleDetails>();
                    }
                }
                DateTime dtScheduleCreationStartTime = DateTime.Now;
                // Every table that was not produced is passed as null. dtPackage depends only on
                // the caller's oPackageSchedule.
                oDB.DB_ScheduleCreation(dtRuleSchedule, dtProduct, dtMutation, dtPackage, iNoteMasterId, sIUMode, isScheduleChanged, isMutationChanged,sUCPMode);
                double time1 = DateTime.Now.Subtract(dtScheduleCreationStartTime).TotalMilliseconds;
                LogExecution.debugMessage("Saving Schedule Execution Time: " + time1.ToString() + " ms" + Environment.NewLine);

            }
            catch (Exception ex)
            {
                // The error is logged with its full text before being wrapped, so the log records
                // the stack trace the caller will not see unwrapped.
                LogExecution.errorMessage("Error while saving schedule: " + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (LogExecution != null)
                {
                    // Runs on success and on failure. The LogExecution field is left set, so a
                    // later call reuses the same logger object.
                    LogExecution.CloseBufferLogFile();
                }
            }
        }
        /// <summary>
        /// To get basket entry function mapping
        /// </summary>
        public DataContracts.UCPCTL.FunctionData[] GetBasketArrayFunctionDetails(long iTemplateId)
        {
            DataTable dtBasketArrFunTable = new DataTable();
            try
            {
                // An empty result returns null below rather than an empty array.
                dtBasketArrFunTable = oDB.DB_getBasketEntryFunctionDetails(iTemplateId);
                if (dtBasketArrFunTable.Rows.Count > 0)
                {
                    return dtBasketArrFunTable.ToList<DataContracts.UCPCTL.FunctionData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// CASHFLOW-1386 - Fetching all the information about columns from UDF_CONFIG_STRING where CUSTOM_TAB is true
        /// </summary>
        /// <param name="intTemplateId"></param>
        /// <returns></returns>
        public DataContracts.UCPCTL.CustomTabDetails[] GetCustomTabDetails(int intTemplateId)
        {
            try
            {
                // The custom-tab column details for the template are mapped to CustomTabDetails.
                // These are the kind of records getFormattedValueCustomTab reads through
                // oCustomTabDetails.
                return oDB.DB_GetCustomTabDetails(intTemplateId).ToList<DataContracts.UCPCTL.CustomTabDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        //CASHFLOW - 2622 Function to get support rule for currency
        /// <summary>
        /// Function to get support rule for currency
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        public int GetCurrencyRounding_RateDecimalPlaces(string Currency)
        {
            try
            {
                // Returns the data layer's decimal count for rates in this currency. Exceptions
                // are rethrown unwrapped.
                return oDB.GetCurrencyRounding_RateDecimalPlacesFromDbQuery(Currency);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //CASHFLOW - 2622 Function to get support rule for currency pair
        /// <summary>
        /// Function to get support rule for currency pair
        /// </summary>
        /// <param name="CurrencyPair"></param>
        /// <returns></returns>
        public int GetCurrencyPairRounding_RateDecimalPlaces(string CurrencyPair)
        {
            try
            {
                // Same as the single-currency version, but keyed by a currency pair, and likewise
                // rethrows unwrapped.
                return oDB.GetCurrencyPairRounding_RateDecimalPlacesFromDbQuery(CurrencyPair);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //CASHFLOW -2622 Function to get currency support rule
        /// <summary>
        /// Function to get currency support rule
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        public int GetCurrencyRounding_AmountDecimalPlaces(string Currency)
        {
            try
            {
                // Returns the amount decimal places for the currency, the counterpart of the rate
                // lookup above.
                return oDB.GetCurrencyRounding_AmountDecimalPlacesFromDbQuery(Currency);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// CASHFLOW-1372 - Get Notemasterid of the UCP from RFQID
        /// </summary>
        /// <param name="sRFQID"></param>
        /// <returns></returns>
        public string GetNoteMasterIDFromRFQID(string sRFQID)
        {
            try
            {
                // Returns the note master ID string the data layer finds for the RFQ ID.
                return oDB.DB_GetNoteMasterIDFromRFQID(sRFQID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get workflow id based on workflow name
        /// </summary>
        /// <param name="sWorkFlowName"></param>
        /// <returns></returns>
        public string GetWorkFlowID(string sWorkFlowName)
        {
            try
            {
                // Resolves the workflow name to its ID through the data layer.
                return oDB.DB_GetWorkFlowIDFromName(sWorkFlowName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get sequence based on template code
        /// </summary>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public string GetTemplateSequence(string templateName)
        {
            try
            {
                // Returns the data layer's sequence string for the given template name.
                return oDB.DB_GetTemplateSequence(templateName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the parent values for one customer and schedule as DataTable XML, or null when
        /// the data layer returns no table. A table with zero rows is still serialized.
        /// GetRecipeDetails reads the first row of this XML for each customer.
        /// </summary>
        public string GetParentValuesFromROH(int iNoteMasterId, int iCustId, string RuleLevel, string ActionClass, int RSId)
        {
           DataTable dtCustData = new DataTable();

            try
            {

                dtCustData = oDB.DB_GetParentValuesFromROH(iNoteMasterId, iCustId, RuleLevel, ActionClass, RSId);

                if (dtCustData != null)
                {
                    System.IO.StringWriter sw = new System.IO.StringWriter();
                    // WriteXml is called without the schema, so the reader in GetRecipeDetails
                    // infers column types when it loads the string back.
                    dtCustData.WriteXml(sw);
                    return sw.ToString();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the per-customer rows for the note, rule level and action class as DataTable
        /// XML, or null when there are none. GetRecipeDetails reads CustId and RH_Schedule_ID from
        /// each row.
        /// </summary>
        public string GetCustomerCountFromROH(int iNoteMasterId, string sRuleLevel, string sActionClass)
        {
            string temp = string.Empty;
            DataTable dtCustData = null;
            StringWriter sw = new StringWriter();

            try
            {
                dtCustData = oDB.DB_GetCustomerCountFromROH(iNoteMasterId, sRuleLevel, sActionClass);

                // If Table has rows, return same
                if (dtCustData.Rows.Count > 0)
                {
                    dtCustData.WriteXml(sw);
                    return sw.ToString();

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// For ROH to UDF copy
        /// </summary>
        /// <param name="sUCPMode"></param>
        /// <param name="TemplateID"></param>
        /// <param name="PelroRioUserID"></param>
        /// <param name="TemplateSrNo"></param>
        /// <param name="sTemplateCode"></param>
        /// <param name="iPreviousNoteMasterId"></param>
        /// <param name="logobj"></param>
        /// <returns></returns>
        private bool GetRecipeDetails(string sUCPMode, string TemplateID, string PelroRioUserID, string TemplateSrNo, string sTemplateCode, string iPreviousNoteMasterId, Common.MyLog logobj)
        {
            // Copies data from a parent note into its child templates according to their recipe
            // mappings. Children in DEAL ENTRY mode are imported as new deals. For EVTFIX
            // children, the parent values are loaded per customer. It returns true when the loop
            // finishes and throws PelroRioServiceException on any failure.
            Common.MyLog logobj1 = new Common.MyLog(PelroRioUserID + "_BridgeLog");

            int iCustId = -1;
            DataTable dtAppTable;
            string AppTableData = string.Empty;
            DataTable dtCustData = null;
            DataRow dataRowAppTable = null;

            int iParentTemplateId = 0;
            int iSchemaSrNo = 0;
            int iTemplateCounter = 0;

            string childProdID = string.Empty;
            DataTable dtBridgeRecipeDetails = null;
            DataSet MgrOut = new DataSet("FunctionOutput");
            string sLoopCounter = string.Empty;
            DataContracts.UCPCTL.ProductDetailsResponse[] oChildProductResponse = null;

            try
            {

                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = PelroRioUserID;
                }
                // Log_Bridge is created once per instance, with its level taken from the
                // UCPMGREnableBridgeLog setting in upper case. It uses the iEntityId field, not a
                // parameter.
                if (Log_Bridge == null)
                {
                    string BridgeDebugMode = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableBridgeLog", iEntityId, "");
                    BridgeDebugMode = ValidateConfig("UCPMGREnableBridgeLog", BridgeDebugMode);
                    Log_Bridge = new UCPCTL.Common.New_Log("_MGRBridgeLog", globalUserId, BridgeDebugMode.ToUpper(), iEntityId);
                }

                string Parent_Template_code = sTemplateCode;

                //RECOD-1871,CFLOW-3721-update
                
                iRecipeParentNoteMasterId = int.Parse(iPreviousNoteMasterId);
                // All three branches parse the same two values, so the mode does not change the
                // parent template or schema number.
                switch (sUCPMode)
                {
                    case "FEDCHIL":
                        iParentTemplateId = int.Parse(TemplateID);
                        iSchemaSrNo = int.Parse(TemplateSrNo);
                        break;

                    case "UCPCHIL":
                        iParentTemplateId = int.Parse(TemplateID);
                        iSchemaSrNo = int.Parse(TemplateSrNo);
                        break;
                    default:
                        iParentTemplateId = int.Parse(TemplateID);
                        iSchemaSrNo = int.Parse(TemplateSrNo);
                        break;
                }

                //get application data in xml format
                AppTableData = GetAppTableDatainXMLFormat(iSchemaSrNo, Parent_Template_code, -1);

                if (!string.IsNullOrEmpty(AppTableData))
                {
                    MgrOut = new DataSet();
                    XmlTextReader XMLTableReader = null;

                    XMLTableReader = new XmlTextReader(new StringReader(AppTableData.ToString()));
                    // Clearing XmlResolver keeps the reader from resolving external resources
                    // named in the XML.
                    XMLTableReader.XmlResolver = null;
                    MgrOut.ReadXml(XMLTableReader);
                    if (MgrOut.Tables.Count > 0)
                    {
                        dtAppTable = MgrOut.Tables[0];
                        if (dtAppTable.Rows.Count > 0)
                        {
                            dataRowAppTable = dtAppTable.Rows[0];
                        }
                    }
                }

                Log_Bridge.infoMessage(" Parent Note master id - " + iRecipeParentNoteMasterId);
                // Only children of type GROUP are fetched. An empty or null result goes to the
                // else branch at the end.
                DataContracts.UCPCTL.ProductRecipeInstance[] ChildProducts = GetChildTemplates(iParentTemplateId, "GROUP", "", "", "", "");
               
                if (ChildProducts != null && ChildProducts.Length > 0)
                {

                        for (int iSchemaLoop = 0; iSchemaLoop <= ChildProducts.Length - 1; iSchemaLoop++)
                        {
                            // The shared blnHardBlockError flag is reset before each child, so a
                            // block raised for one child does not carry over to the next.
                            blnHardBlockError = false;
                            sTemplateCode = ChildProducts[iSchemaLoop].Template_code;
                            Log_Bridge.infoMessage("Recipe mapping started for child template-" + sTemplateCode);
                            iTemplateCounter = iTemplateCounter + 1;

                            //CASHFLOW-2108 RULESET WIDEN - Inputs to this will be the New Templates tables.
                            DataContracts.UCPCTL.ProductRecipeDetails[] ProductRecipeMapping = GetRecipeMapping(iParentTemplateId, int.Parse(ChildProducts[iSchemaLoop].UBB_BB_Template_Id), int.Parse(ChildProducts[iSchemaLoop].UBB_Child_Template_Count), (ChildProducts[iSchemaLoop].UBB_Recipe_Type));

                            if (ProductRecipeMapping != null && ProductRecipeMapping.Length > 0)
                            {
                                dtBridgeRecipeDetails = (ProductRecipeMapping).ToDataTable<DataContracts.UCPCTL.ProductRecipeDetails>();
                            }
                            else
                            {
                                Log_Bridge.infoMessage("No UDF/ROH fields mapping found for child template-" + sTemplateCode);
                                // A child without mapping rows is logged and skipped, and no
                                // import is attempted for it.
                                continue;  // Moves over to next child product
                            }

                       

                            // Only DEAL ENTRY and EVTFIX are handled. Any other ROH mode leaves
                            // the child untouched, with nothing logged.
                            switch (ChildProducts[iSchemaLoop].UBB_ROH_Mode.ToUpper())
                            {
                                case "DEAL ENTRY":
                                    switch (sUCPMode)
                                    {
                                        //CASHFLOW-2431 0 fee should be saved along with on tree post from Bridge for 0 fee - MISMO Schemes
                                        //If UCP mode is from FEDCHIL or UCPQEN, set recipe save flag as true and save the child deal
                                        case "FEDCHIL":
                                        //CASHFLOW-2394 - Chained Mapping UCPQEN
                                        case "UCPQEN":
                                            // Setting IsRecipeSavingMode before the import lets
                                            // the import run in recipe-saving mode for this child.
                                            IsRecipeSavingMode = true;
                                            oChildProductResponse = ImportUCPDealData(sTemplateCode, "0", PelroRioUserID, dataRowAppTable, "Product", "", logobj, "INSERT", iRecipeParentNoteMasterId.ToString(), dtBridgeRecipeDetails, "RECIPE", "", null, null, null);
                                            // A null response throws a NullReferenceException that
                                            // the outer catch wraps. An empty array is silently
                                            // ignored.
                                            if (oChildProductResponse.Length > 0)
                                            {
                                                // An empty warning counts as success. On a warning,
                                                // the shared sWarningText field is logged, not the
                                                // response's own WarningMessage.
                                                if (oChildProductResponse[0].WarningMessage.Trim() == "")
                                                {
                                                    childProdID = oChildProductResponse[0].NoteMasterID.ToString();
                                                    Log_Bridge.infoMessage(" Child product- " + childProdID + " created successfully");
                                                }
                                                else
                                                {
                                                    Log_Bridge.infoMessage("Error while saving child template : " + sTemplateCode);
                                                    Log_Bridge.infoMessage(sWarningText);
                                                }
                                            }
                                            break;

                                        //If UCP mode is from UCPCHIL, call UCP in UCPQEN mode
                                        case "UCPCHIL":
                                            // Changing sUCPMode here lasts for the rest of the
                                            // loop, so every later DEAL ENTRY child in this call
                                            // takes the FEDCHIL/UCPQEN path above, sets
                                            // IsRecipeSavingMode and checks the response.
                                            sUCPMode = "UCPQEN";
                                            // The response is not inspected in this path, so
                                            // success or warnings are not logged here.
                                            ImportUCPDealData(sTemplateCode, "0", PelroRioUserID, dataRowAppTable, "Product", "", logobj, "INSERT", iRecipeParentNoteMasterId.ToString(), dtBridgeRecipeDetails, "RECIPE", "", null, null, null);
                                            break;
                                        default:
                                            break;
                                    }

                                    break;
                                case "EVTFIX":

                                    // The customer list is keyed by the parent note and the
                                    // child's rule level and action class. A null or empty result
                                    // skips this child.
                                    string sCustCountXml = GetCustomerCountFromROH(int.Parse(iPreviousNoteMasterId), ChildProducts[iSchemaLoop].UBB_Rule_Level.ToString(), ChildProducts[iSchemaLoop].UBB_Action_Class.ToString());
                                    if (!string.IsNullOrEmpty(sCustCountXml))
                                    {
                                        MgrOut = new DataSet();
                                        XmlTextReader XMLTableReader = null;

                                        XMLTableReader = new XmlTextReader(new StringReader(sCustCountXml));
                                        XMLTableReader.XmlResolver = null;
                                        MgrOut.ReadXml(XMLTableReader);
                                        if (MgrOut.Tables.Count > 0)
                                        {
                                            dtCustData = MgrOut.Tables[0];
                                        }

                                        // If the XML held no table, dtCustData is still null or
                                        // holds a previous table, and reading Rows here can throw.
                                        for (int iCustLoop = 0; iCustLoop < dtCustData.Rows.Count; iCustLoop++)
                                        {
                                         
                                                iCustId= int.Parse(dtCustData.Rows[iCustLoop]["CustId"].ToString());
                                                // Each customer row supplies its CustId and
                                                // RH_Schedule_ID, both parsed as integers, to fetch
                                                // that customer's parent values.
                                                AppTableData = GetParentValuesFromROH(int.Parse(iPreviousNoteMasterId), iCustId, ChildProducts[iSchemaLoop].UBB_Rule_Level, ChildProducts[iSchemaLoop].UBB_Action_Class, int.Parse(dtCustData.Rows[iCustLoop]["RH_Schedule_ID"].ToString()));

                                           

                                            if (!string.IsNullOrEmpty(AppTableData))
                                            {
                                                MgrOut = new DataSet();
                                                XmlTextReader XMLRCustReader = null;

                                                XMLRCustReader = new XmlTextReader(new StringReader(AppTableData.ToString()));
                                                XMLRCustReader.XmlResolver = null;
                                                MgrOut.ReadXml(XMLRCustReader);
                                                if (MgrOut.Tables.Count > 0)
                                                {
                                                    dtAppTable = MgrOut.Tables[0];
                                                    if (dtAppTable.Rows.Count > 0)
                                                    {
                                                        dataRowAppTable = dtAppTable.Rows[0];
                                                    }
                                                    else
                                                    {
                                                        // A customer with an empty parent-value table is
                                                        // skipped, and dataRowAppTable keeps the row from
                                                        // the previous customer or the parent.
                                                        continue;
                                                    }
                                                }

                                                // Only FEDCHIL and UCPQEN set the recipe-saving flag
                                                // for EVTFIX customers. The flag is not reset
                                                // afterwards.
                                                if (sUCPMode == "FEDCHIL" || sUCPMode == "UCPQEN")// Machine Generated Recipe
                                                {
                                                    IsRecipeSavingMode = true;
                                                }

                                              } // Data table with Customer id loop

                                        } // ROH Data table Loop
                                    }
                                    break;

                            }
                        } // Child products loop
                }
                else
                {
                    Log_Bridge.infoMessage("child mapping not found for parent template-" + sTemplateCode);
                    // With no child templates, the flag is still set, so the caller proceeds as if
                    // the recipe step had been done.
                    IsRecipeSavingMode = true;
                }

              
                // The bridge log is flushed on success here and in the catch on failure.
                // Log_Bridge stays assigned for later calls.
                Log_Bridge.CloseBufferLogFile();
                return true;

            }

            catch (Exception ex)
            {
                if (Log_Bridge != null)
                {
                    Log_Bridge.errorMessage("Exception in GetRecipeDetails " + ex.Message.ToString());
                    Log_Bridge.CloseBufferLogFile();
                }

                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// To get product schedule from db
        /// </summary>
        /// <param name="note_master_id"></param>
        /// <param name="UCPMODE"></param>
        /// <returns></returns>
        public DataContracts.UCPCTL.ProductScheduleDetails[] GetProductSchedulefromDB(long note_master_id, string UCPMODE)
        {
            try
            {
                DataTable ProdSchedDetail = new DataTable();           
                // Errors are turned into a FaultException carrying only the innermost exception's
                // message, not into PelroRioServiceException as elsewhere.
                return oDB.DB_GetProductSchedulefromDB(note_master_id, UCPMODE).ToList<DataContracts.UCPCTL.ProductScheduleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// To Insert Product Schedule
        /// </summary>
        public bool InsertProdSchedule(long iNoteMasterId, DataContracts.UCPCTL.ProductScheduleDetails[] oProdSchedule, string sUserName, string sInsertUpdateMode, string sGenerateAmendedTradeConfo, DataContracts.UCPCTL.MutatingSchedule[] oMutation, string isScheduleChanged, string isMutationChanged)
        {
            DataTable dtProdSchedule = null;
            DataTable dtMutation = null;
            try
            {
                // Null arrays become null tables, which are passed to the data layer as they are.
                if (oProdSchedule != null)
                {
                    dtProdSchedule = oProdSchedule.ToDataTable<DataContracts.UCPCTL.ProductScheduleDetails>();
                }
                if (oMutation != null)
                {
                    dtMutation = oMutation.ToDataTable<DataContracts.UCPCTL.MutatingSchedule>();
                }
                // The data layer's boolean result is returned unchanged. Exceptions are wrapped.
                return oDB.DB_InsertProdSchedule(iNoteMasterId, dtProdSchedule, sUserName, sInsertUpdateMode, sGenerateAmendedTradeConfo, dtMutation, isScheduleChanged, isMutationChanged);

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// To Get Product Name By NMID..
        /// </summary>
        /// <param name="NMID"></param>
        /// <returns></returns>
        public string GetProductNamebyNMID(string NMID)
        {
            try
            {
                // Returns the product name the data layer finds for the given note master ID.
                return oDB.DB_GetProductNamebyNMID(NMID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Like GetProductSchedulefromDB but with the wiki contract and no mode argument. Failures
        /// are likewise reduced to the innermost exception message inside a FaultException.
        /// </summary>
        public DataContracts.UCPCTL.ProductScheduleDetails_for_Wiki[] GetProductSchedulefromDB_for_wiki(long note_master_id)
        {
            try
            {
                DataTable ProdSchedDetail = new DataTable();
                return oDB.DB_GetProductSchedulefromDB_for_wiki(note_master_id).ToList<DataContracts.UCPCTL.ProductScheduleDetails_for_Wiki>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends the converted input rows to the data layer and maps the returned rows to response
        /// contracts. It returns null when the data layer gives back a null or empty table.
        /// </summary>
        public DataContracts.UCPCTL.Note_Master_MultiUCP_Response[] UpdateMiscDataFromMultiUCP(DataContracts.UCPCTL.Note_Master_MultiUCP[] note_master_csv)
        {
            DataTable dt_NM = null;
            DataTable dt_note_master = null;
            try
            {
                dt_NM = note_master_csv.ToDataTable<DataContracts.UCPCTL.Note_Master_MultiUCP>();
                dt_note_master = oDB.DB_UpdateMiscDataFromMultiUCP(dt_NM);
                if (dt_note_master != null)
                {
                    if (dt_note_master.Rows.Count > 0)
                    {
                        return dt_note_master.ToList<DataContracts.UCPCTL.Note_Master_MultiUCP_Response>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// To generate rule schedule in preview mode
        /// </summary>
        /// <param name="sTemplateID"></param>
        /// <param name="sNoteMasterID"></param>
        /// <returns></returns>
        private string RegenerateRuleScheduleInPreviewMode(string sTemplateID, string sNoteMasterID, string sUserID)
        {
            // Rebuilds the rule schedule for a note in UCPQEN mode and returns it as DataTable XML
            // for a grid. It also stores that XML in the shared RuleSchedule_xml field. It returns
            // null, leaving the field unchanged, when no rule rows are produced.
            string strReturn = string.Empty;
            string strTemplateCode = string.Empty;
            StringWriter sw = new StringWriter();
            DataTable dtRuleSchedule = new DataTable();
            DataContracts.UCPCTL.RuleScheduleDetails[] RuleScheduleList = null;
            DataTable dtDataContarctAppTable = new DataTable();
            try
            {

                // The template code is looked up with the iTemplateID field, while the sTemplateID
                // parameter is only passed to CreateDataContractAppTable.
                strTemplateCode = oDB.DB_GetTemplateCodeFromID(iTemplateID);
                CreateDataContractAppTable(strTemplateCode, sTemplateID, false);
                // Converts whatever oUCPAppTablesData holds after the call above into the
                // app-table input for GetRuleSchedule.
                dtDataContarctAppTable = oUCPAppTablesData.ToDataTable<DataContracts.UCPCTL.UCPAppTablesData>();

                // Both IDs are parsed with long.Parse, so a non-numeric sNoteMasterID or
                // iTemplateID throws FormatException, which is wrapped below. The existing
                // oRuleSchedule field is passed in as the prior schedule.
                RuleScheduleList = GetRuleSchedule(long.Parse(iTemplateID), "", dtDataContarctAppTable, false, oRuleSchedule, false, "", iEntityId, "UCPQEN", long.Parse(sNoteMasterID), sUserID);
                if (RuleScheduleList != null)
                {
                    dtRuleSchedule = RuleScheduleList.ToDataTable<DataContracts.UCPCTL.RuleScheduleDetails>();
                }


                // Convert list into XML string to bind in grid
                if (dtRuleSchedule.Rows.Count > 0)
                {
                    dtRuleSchedule.WriteXml(sw);
                    strReturn = sw.ToString();
                    // Caching the XML lets later code read the preview schedule from
                    // RuleSchedule_xml without regenerating it.
                    RuleSchedule_xml = strReturn;
                    return strReturn;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
    }
}
