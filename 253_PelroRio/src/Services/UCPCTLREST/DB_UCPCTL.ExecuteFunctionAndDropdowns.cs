/*
 * Builds T-SQL text for dropdown lists, rule and template lookups, dynamic database function calls
 * and workflow token moves, runs it through accessors from PELRORIO_DB_FACTORY and returns
 * DataTables or single values. Every method stores its connection in the shared oConn field and
 * clears it in finally, and most also build their query in the shared SQLData field and clear that
 * too. A method here that calls another one must therefore get its own connection after that call
 * returns. DB_pushToken chains the others: it reads a queue's buttons through
 * DB_GetQueueButtonDetails, runs the push procedure, then reads the token's queue through
 * DB_GetLatestQueueId. Database errors are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Web;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.UCPREST;


namespace PelroRio.Services.UCPCTLREST
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Returns one combined list for all user-defined-field dropdowns. Each UNION branch
        /// selects Code, ID, a fixed Type label and DocId, so the caller can split rows by Type.
        /// Because UNION rather than UNION ALL is used, identical rows collapse into one. iEntityId
        /// narrows the frequency branch only when it is nonzero, while the dealer branch always
        /// compares Dealer_Entity_Id with it, so 0 returns only dealers stored with entity 0.
        /// </summary>
        internal DataTable DB_GetUDFFieldDropdownValues(long iEntityId, long iNoteMasterId)
        {
            #region "Main Process"
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);

                SQLData = new StringBuilder();
                // Database names come from PELRORIO_DBN and each table is addressed as Db..Table,
                // so one query run on the common-database accessor reads from the DCD, customer,
                // definition and common databases.
                SQLData.AppendLine(" Select BookName AS Code , BookID as ID ,'BOOK' as Type ,'' AS DocId from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..BookDetails WITH (NOLOCK) where BookActivationFlag=1 ");
                SQLData.AppendLine("UNION");
                // This blank row tagged COUNTERPARTY gives that list an empty first choice; the
                // CUSTOMER list gets one the same way further down.
                SQLData.AppendLine("SELECT '' AS Code,'' AS ID,'COUNTERPARTY' as Type,'' AS DocId");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID,'COUNTERPARTY' as Type, CD.ExternalId AS DocId FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK) ");
                SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID  ");
                SQLData.AppendLine(" and CDM.Active_YN='0' ");
                // Counterparties and customers come from the same join and are split only by
                // CustomerType: types other than Single and Joint go to COUNTERPARTY, while Single
                // and Joint go to CUSTOMER.
                SQLData.AppendLine(" and CD.CustomerType not  in('Single','Joint') ");
               
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'CURRENCY' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1  ");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'CURRENCY PAIR' as Type,'' AS DocId from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD' ");
                SQLData.AppendLine(" And ActivationFlag = '1' ");
                SQLData.AppendLine(" And TypeAsset = 'FX' ");
                SQLData.AppendLine(" And TypeMarket = 'FX'");
                
                SQLData.AppendLine("UNION");
                SQLData.AppendLine("SELECT '' AS Code,'' AS ID,'CUSTOMER' as Type,'' AS DocId");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID ,'CUSTOMER' as Type,CD.ExternalId AS DocId FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails CD WITH (NOLOCK)");
                SQLData.AppendLine("," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                SQLData.AppendLine(" and CDM.Active_YN='0'");
                
                SQLData.AppendLine(" and CD.CustomerType in('Single','Joint')");
                SQLData.AppendLine("UNION");
                
                // Every exchange row carries ID '0', so only Code tells exchanges apart.
                SQLData.AppendLine(" Select Exchange_Name As Code, '0' As ID ,'EXCHANGE' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange WITH (NOLOCK) where IsActiveYN='Y' ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine("select FM_Code as Code,FM_Id as ID ,'FREQUENCY' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Frequency_Master WITH (NOLOCK) where FM_Active_YN='Y'");
                // The Entity_Id condition is appended right after the Frequency_Master WHERE
                // clause, so it filters that branch alone; e.g. iEntityId 5 yields "... where
                // FM_Active_YN='Y' AND Entity_Id =5".
                if (iEntityId != 0)
                {
                    SQLData.AppendLine("AND Entity_Id =" + iEntityId);
                }
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID ,'INDEX' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset like  '%IR%'");
                SQLData.AppendLine(" AND TypeMarket like '%IR%' and ActivationFlag = 1 ");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Issuer_Name AS Code ,  Issuer_ID as ID,'ISSUER' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Issuer_Master WITH (NOLOCK) where Active_YN='Y'  ");

                SQLData.AppendLine("UNION");
                SQLData.AppendLine("select DealerName as Code, DealerId as ID,'DEALER' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..dealerdetails WITH (NOLOCK) where Dealer_Entity_Id= " + iEntityId);
                SQLData.AppendLine(" and DealerActivationFlag = '0'");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'SHARE' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                // Misc1 splits active equity assets: SHARE takes those whose Misc1 is null or
                // anything other than W and R, UNDERLYING_RT takes R and UNDERLYING_WR takes W, so
                // each one lands in exactly one of the three lists.
                SQLData.AppendLine(" and (Misc1 is null or  misc1 NOT IN ('W','R')) ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select  Code, ID ,'UNDERLYING_RT' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                SQLData.AppendLine(" and Misc1='R' ");
                SQLData.AppendLine("UNION");
                // UNDERLYING_IR uses the same filter as CURRENCY, so the same active FX assets
                // appear under both labels.
                SQLData.AppendLine(" Select Code, ID ,'UNDERLYING_IR' as Type ,'' AS DocId from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'UNDERLYING_FI' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset like  '%FI%' ");
                SQLData.AppendLine(" AND TypeMarket like '%EQ%' and ActivationFlag = 1  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'COMMODITY' as Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset='CO' ");
                SQLData.AppendLine(" AND TypeMarket ='CO' and ActivationFlag = 1  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select Code, ID,'UNDERLYING_IX' as Type ,'' AS DocId from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                // UNDERLYING_IX repeats the INDEX filter, so the same assets appear under both
                // labels.
                SQLData.AppendLine(" Where TypeAsset like  '%IR%' ");
                SQLData.AppendLine(" AND TypeMarket like '%IR%' and ActivationFlag = 1  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine(" Select  Code, ID,'UNDERLYING_WR' as Type ,'' AS DocId from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
                SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                SQLData.AppendLine(" and Misc1='W' ");
                SQLData.AppendLine("UNION");
                // The fixed YES/NO and Y/N lists map the first choice to ID 0 and the second to ID
                // 1.
                SQLData.AppendLine("select 'Yes' as Code,'0' as ID ,'YES/NO' as Type,'' AS DocId  ");
                SQLData.AppendLine("union");
                SQLData.AppendLine("select 'No' as Code,'1' as ID ,'YES/NO' as Type,'' AS DocId  ");
                SQLData.AppendLine("UNION");
                SQLData.AppendLine("select 'Y' as Code,'0' as ID ,'Y/N' as Type,'' AS DocId  ");
                SQLData.AppendLine("union");
                SQLData.AppendLine("select 'N' as Code,'1' as ID ,'Y/N' as Type,'' AS DocId  ");
                SQLData.AppendLine("UNION");


                // The UNDERLYING branch appends DB_Com_Methods.WNLC() after the table name, has no
                // ActivationFlag condition, and takes every AssetDef row whose market and asset
                // type are both other than FX.
                SQLData.Append(" Select Code, ID , 'UNDERLYING' AS Type,'' AS DocId  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" where TypeMarket <> 'FX' and TypeAsset <> 'FX' ");


                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                // Clearing the shared fields here means the next method starts from its own
                // accessor and builder.
                oConn = null;
                SQLData = null;
            }

            #endregion
        }

        /// <summary>
        ///  Description : To Get Common Data Dropdown Value
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetCommonDataDropdownValues()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);

                SQLData = new StringBuilder();
                // The select is wrapped in a derived table so the CASE in ORDER BY can refer to
                // Code as a real column; SQL Server does not let a select-list alias be used
                // inside an ORDER BY expression.
                SQLData.AppendLine("Select * from(");
                SQLData.AppendLine("select  Data_Value AS CODE,Data_Type AS Type  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH (NOLOCK))a");
                SQLData.AppendLine(" Order By ");
                // Numeric codes are left-padded with zeros to 20 characters so they sort by value:
                // '42' becomes eighteen zeros followed by 42 and sorts before '100' padded the
                // same way. Non-numeric codes that start with a digit are padded the same way.
                SQLData.AppendLine(" case When IsNumeric(Code) = 1 then Right(Replicate('0',21) + Code, 20)");
                SQLData.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=0 then Left(Code + Replicate('',21), 20)");
                SQLData.AppendLine(" When IsNumeric(Code) = 0 and isnumeric(substring(Code,1,1))=1 then Right(Replicate('0',21) + Code, 20)");
                SQLData.AppendLine(" Else  Code");
                SQLData.AppendLine(" End");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs a named dbo function in the database chosen by strDBName and returns its output as
        /// a table. strParam is placed verbatim between the parentheses, so it must already be a
        /// SQL argument list such as 1,'ABC'. The replacement runs before the try block, so a null
        /// strParam fails there with NullReferenceException.
        /// </summary>
        internal DataTable DB_ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            //  Clean 'NULLDATETIMEVALUE-12' from strParam
            strParam = strParam.Replace("'NULLDATETIMEVALUE-12'", "NULL");
            try
            {

                // This local builder hides the shared SQLData field, which is why the finally
                // block clears only oConn.
                StringBuilder SQLData = new StringBuilder();
                #region "Identify DB"

                // Labels map to accessors by exact, case-sensitive match. CUSTOMER opens the trade
                // database, and any unlisted label, including null, falls back to the common
                // database.
                switch (strDBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.TRADE_DB);
                        break;
                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCD_DB);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DEFINITION_DB);
                        break;
                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RATES_DB);
                        break;
                    default:
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                        break;
                }
                #endregion"Identify DB"

                #region "Build SQL String based on function type"

                // DATASET in any letter case treats the function as table-valued and selects all
                // its columns. Any other form calls it as a scalar and returns a one-row,
                // one-column table; a null form throws here.
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    SQLData.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    // ArithAbort is switched on only around the scalar call and switched off after
                    // it.
                    SQLData.AppendLine("SET ArithAbort ON");
                    SQLData.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");
                    SQLData.AppendLine("SET ArithAbort OFF");
                }
                return oConn.GetDataTable(SQLData.ToString());
                #endregion"Build SQL String based on function type"
            }

            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
            }
        }



        /// <summary>
        /// Returns a template's active rules. An empty sActionType selects all rules except
        /// 'Mutating Schedule' and CORPACTION-level ones, narrowed further when IsPackagedSchedule
        /// or IsUserFacingEvent is set; IsPackagedSchedule wins when both are true. Any other
        /// sActionType, including null, selects only 'Mutating Schedule' rules.
        /// </summary>
        internal DataTable DB_GetRuleMasterDetails(long iTemplateId, string sActionType, bool IsUserFacingEvent, bool IsPackagedSchedule, string sSchedulePackagedCSV)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select RM_Id,RM_Frequency, RM_Frequency_Source ,Override_StartDate,Override_EndDate, User_Facing_event  ,");
                // RM_Misc2 gets a '.0' suffix when it has no dot, so '3' becomes '3.0' and '2.5'
                // is unchanged; a NULL RM_Misc2 stays NULL because NULL plus text is NULL.
                SQLData.AppendLine(" case CHARINDEX('.',isnull(rm_misc2,0))  when 0 then RM_Misc2 + '.0' else RM_Misc2 end as RM_Misc2,RM_Description,RM_Action_Class");
                SQLData.AppendLine(",RM_Seq_No,RM_FixingCurrency ,RM_SettlementCurrency ,RM_IntermediateCurrency,RM_ResetLag ,RM_ScheduleConfig ,RM_DayBasis,RM_Pre_Days   ");
                SQLData.AppendLine(",RM_Message_Format ");
                SQLData.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master_source with(nolock)");
                SQLData.AppendLine("where RM_Template_ID=" + iTemplateId);
                SQLData.AppendLine("AND RM_Active_YN='Y'");

                if (sActionType == "")
                {
                    SQLData.AppendLine("AND RM_Action_Class<>'Mutating Schedule'");
                    SQLData.AppendLine("AND rm_rule_level<>'CORPACTION'");
                    if (IsPackagedSchedule)
                    {
                        // sSchedulePackagedCSV is placed inside a single pair of quotes, so
                        // several sources must be passed already joined by quote-comma-quote:
                        // "A','B" produces in('A','B '). Both this branch and the next also keep
                        // only rules whose User_Facing_Event starts with Y.
                        SQLData.AppendLine("and RM_Frequency_Source in('" + sSchedulePackagedCSV + " ')");
                        SQLData.AppendLine("And (LEFT(User_Facing_Event,1))='Y'");
                    }
                    else if (IsUserFacingEvent)
                    {
                        SQLData.AppendLine("And (LEFT(User_Facing_Event,1))='Y'");
                    }
                }
                else
                {
                    SQLData.AppendLine("AND RM_Action_Class='Mutating Schedule'");
                }
                SQLData.AppendLine(" order by RM_Misc2 ");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Reads one row by Sr_No from the table named by sTemplateCode, addressed as
        /// database.schema.table with the entity's UCPAppUserName setting as the schema. An empty
        /// setting falls back to the PelroRioApp schema. The class-level Username field keeps this
        /// value after the call, because the finally block clears only SQLData and oConn.
        /// </summary>
        internal DataTable DB_GetAppTableData(string sTemplateCode, long iSrNo, long EntityID)
        {
            try
            {

                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", EntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                SQLData = new StringBuilder();
                // sTemplateCode is used as the table name itself, not as a value; e.g. schema
                // PelroRioApp and code T1 give the common database name followed by
                // .PelroRioApp.T1.
                SQLData.AppendLine("select  * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Username).Append(".").AppendLine(sTemplateCode);
                SQLData.AppendLine("where Sr_No=" + iSrNo);

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Loads a note's template, scheme and product details by following Note_Master to
        /// Template_Master, Scheme_Template, Scheme_Codes and product_class with inner joins. A
        /// note missing any link returns no rows, and a template mapped to several schemes returns
        /// one row per scheme. Link_No is returned as SubTemplateId.
        /// </summary>
        internal DataTable DB_GetStaticData(long iNoteMasterId)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT NM.Template_ID,NM.Hedging_Type,tm.Template_Name,tm.Template_Code,sc.Scheme_Alias\t,sc.Scheme_code\t,pc.Product_Name,pc.Product_Id");
                SQLData.AppendLine(",sc.Scheme_Name ,NM.Link_No AS 'SubTemplateId',NM.Template_Sr_No");
                SQLData.AppendLine("from ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK)");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK) ON NM.Template_ID = tm.Template_Id");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH (NOLOCK) on NM.Template_ID =st.ST_Template_ID");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH (NOLOCK) on SC.Scheme_Code=st.ST_Scheme_Code");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..product_class PC WITH (NOLOCK) on sc.Misc2=pc.Product_Id");
                SQLData.Append("where NM.Note_Master_Id =" + iNoteMasterId);

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Follows the same chain as DB_GetStaticData but starts from a template code instead of a
        /// note, and keeps only scheme mappings whose ActiveYN_Flag is Y. A null code is sent as an
        /// empty string, and single quotes are doubled so the value stays one literal.
        /// </summary>
        internal DataTable DB_GetStaticDetailsFromTemplate(string sTemplateCode)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT TM.Template_ID,TM.Template_Name\t,TM.Template_Code\t,SC.Scheme_Alias\t,SC.Scheme_code\t,PC.Product_Name\t,PC.Product_Id,SC.Scheme_Name  from ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK)");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH (NOLOCK) on TM.Template_ID =ST.ST_Template_ID");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH (NOLOCK) on SC.Scheme_Code=st.ST_Scheme_Code");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..product_class PC WITH (NOLOCK) on SC.Misc2=PC.Product_Id");
                SQLData.AppendLine("WHERE TM.Template_Code ='" + (sTemplateCode ?? "").Replace("'", "''") + "'");
                SQLData.Append("AND ST.ActiveYN_Flag='Y'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }

        }



        #region "Selected Trade Method - Start"

        /// <summary>
        /// Returns TokenID Associated with the selected Trade
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <returns> </returns>
        internal string DB_GetLatestTokenId(string NoteMasterID, string UserID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();

            try
            {

                // Selecting a scalar function returns one row, so a SQL NULL result reaches the
                // caller as an empty string, because DBNull.ToString() gives "", rather than as
                // null. The third argument is always sent as an empty string.
                SQLData.AppendLine("select  dbo.Get_LatestTradeTokenID( '" + (NoteMasterID ?? "").Replace("'", "''") + "','" + (UserID ?? "").Replace("'", "''") + "','')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                dt = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {

                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns WorkFlowID Associated with the selected TradeToken
        /// </summary>
        /// <param name="NoteMasterID"></param>
        /// <returns> </returns>
        internal string DB_GetLatestQueueId(string NoteMasterID, string UserID, string TokenID)
        {
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();

            try
            {

                // Follows the DB_GetLatestTokenId pattern with note, user and token. DB_pushToken
                // converts the result with Convert.ToInt32, where null becomes 0 and an empty
                // string throws FormatException.
                SQLData.AppendLine("select  dbo.Get_TradeWorkflowId_ForTrade( '" + (NoteMasterID ?? "").Replace("'", "''") + "','" + (UserID ?? "").Replace("'", "''") + "','" + (TokenID ?? "").Replace("'", "''") + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                dt = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {

                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// DB_GetLastModifiedBy
        /// Description : To Get Latest Modified By from Token Status History
        /// </summary>
        /// <returns></returns>
        internal string DB_GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId, string ButtonId)
        {
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // The function receives note, token, login and button in that order, which differs
                // from this method's parameter order, so keep the mapping when editing. Unlike the
                // two methods above, the row check runs inside the try block.
                SQLData.AppendLine("select  dbo.Get_LatestTokenModifier_TradeToken( '" + (NoteMasterID ?? "").Replace("'", "''") + "','" + (TokenId ?? "").Replace("'", "''") + "','" + (LoginId ?? "").Replace("'", "''") + "','" + (ButtonId ?? "").Replace("'", "''") + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }


        /// <summary>
        /// Method for Pushing Next Token
        /// </summary>
        /// <param name="iPushTokenRequest"></param>
        /// <returns></returns>
        internal PushTokenResponse DB_pushToken(PushTokenRequest iPushTokenRequest)
        {
            string sSql = string.Empty;
            string sButtonType = string.Empty;
            string sQueueID = string.Empty;
            IDbDataParameter[] oParam;
            oParam = new IDbDataParameter[6];
            DataTable dtQueueButtonDetails = new DataTable();
            try
            {
                // The button lookup runs before oConn is assigned because DB_GetQueueButtonDetails
                // clears the shared oConn in its finally block.
                dtQueueButtonDetails = DB_GetQueueButtonDetails(iPushTokenRequest.QueueId, iPushTokenRequest.UserGroup);

                PushTokenResponse result = new PushTokenResponse();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);
                // The caption is matched with DataTable.Select, with single quotes doubled so a
                // caption such as Don't Push stays one filter literal; a null ButtonName throws
                // here. When no button matches, the button type and id parameters are sent as
                // empty strings.
                if (dtQueueButtonDetails.Select("Caption ='" + iPushTokenRequest.ButtonName.ToString().Replace("'", "''") + "'").Count() > 0)
                {
                    DataRow[] dtPushStored = dtQueueButtonDetails.Select(" Caption ='" + iPushTokenRequest.ButtonName.Replace("'", "''") + "'");
                    sSql = dtPushStored[0]["WB_Process_SP_Name"].ToString();
                    // WB_ID is the button's id and is passed to the procedure as @button_id.
                    sQueueID = dtPushStored[0]["WB_ID"].ToString();

                    sSql = String.IsNullOrEmpty(sSql) ? "USP_PUSH_NEXT" : sSql;
                    sButtonType = "PROCESS";
                }
                oParam[0] = oConn.GetINParameter("@TokenID", iPushTokenRequest.TokenId.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@login_ID", iPushTokenRequest.UserID.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@button_name", sButtonType, DbType.String);
                oParam[3] = oConn.GetINParameter("@button_id", sQueueID, DbType.String);
                oParam[4] = oConn.GetINParameter("@Remark", iPushTokenRequest.Remark, DbType.String);
                // The output parameter holds up to 100 characters, and its text decides which
                // message is returned after the call.
                oParam[5] = oConn.GetOUTParameter("@return_queue_name", 100, DbType.String);
                sSql = "USP_PUSH_NEXT_Wrapper_WFL";
                if (oConn.ExecuteStoredProc(sSql, oParam))
                {
                    // DB_GetLatestQueueId also clears oConn, so no code after this call may use
                    // the connection.
                    result.QueueId = Convert.ToInt32(DB_GetLatestQueueId(iPushTokenRequest.NoteMasterID.ToString(), iPushTokenRequest.UserID, iPushTokenRequest.TokenId.ToString()));
                    // If the procedure reports failure or DB_GetQueueName finds no row, null is
                    // returned instead of a response.
                    if (DB_GetQueueName(result.QueueId, iPushTokenRequest.NoteMasterID, iPushTokenRequest.TokenId).Rows.Count > 0)
                    {
                        // The output text is checked in this order: text containing mcfailed
                        // becomes the message with that marker removed, e.g. 'mcfailedLimit hit'
                        // becomes 'Limit hit'; empty text or DBNull gives the amended message;
                        // anything else is treated as the queue name.
                        if (oParam[5].Value.ToString().Contains("mcfailed"))
                        {
                            result.Message = oParam[5].Value.ToString().Replace("mcfailed", "");
                            return result;
                        }
                        else if (oParam[5].Value.ToString() == "")
                        {
                            result.Message = "Deal Amended Successfully";
                            return result;
                        }
                        else //Assigning or Pushing to Queue Case
                        {
                            result.Message = "Product sent to - " + oParam[5].Value?.ToString() + ".";
                            result.QueueName = oParam[5].Value.ToString();
                            return result;
                        }
                    }
                    else
                    { return null; }
                }
                else { return null; }

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                sSql = null;
                sButtonType = null;
                sQueueID = null;
                oParam = null;
                dtQueueButtonDetails = null;
            }
        }

        /// <summary>
        /// Lists the active buttons of a queue that the given user group may use, ordered by
        /// WB_Display_Priority. DB_pushToken reads the Caption, WB_ID and WB_Process_SP_Name
        /// columns, so renaming or dropping them breaks pushing. A null group is sent as an empty
        /// string.
        /// </summary>
        internal DataTable DB_GetQueueButtonDetails(long iQueueId, string sUserGroup)
        {
            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.PELRORIO_COMMON_DB);


                SQLData.AppendLine(" SELECT WB.WB_ID");
                SQLData.AppendLine(" ,WB.WB_Caption AS Caption");
                SQLData.AppendLine(" ,WB.WB_execution_object_type As Mode ");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype [ModeValue]");
                SQLData.AppendLine(" ,WB.WB_Process_SP_Name");
                SQLData.AppendLine(" ,WB.WB_execution_object_type_sec");
                SQLData.AppendLine(" ,WB.WB_execution_object_subtype_sec");
                SQLData.AppendLine(" ,WB.WB_Display_Priority");
                SQLData.AppendLine(" ,QBM.QBM_WB_ID");
                SQLData.AppendLine(" ,QBM.QBM_Enabled_YN,WB.WB_Color_YN,WB.WB_Visible_YN,WB_Process_Success_Queue_ID");
                SQLData.AppendLine("\t,WB.WB_Enable_YN");
                SQLData.AppendLine(",WB.WB_Remark1");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_buttons WB WITH (NOLOCK)");
                // The user-group filter sits in the JOIN condition, while the button, mapping and
                // queue tables are tied together in the WHERE clause.
                SQLData.AppendLine("  join " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map WBUGM with(nolock) on  WBUGM.BUG_Button_ID=WB.WB_ID and WBUGM.BUG_Group_ID ='" + (sUserGroup ?? "").Replace("'", "''") + "'");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping QBM WITH (NOLOCK)");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER QM WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE WB.WB_ID = QBM.QBM_WB_ID");
                SQLData.AppendLine(" AND QBM.QBM_QM_ID = QM.QM_ID and WB.WB_Active_YN='Y'");
                SQLData.AppendLine(" AND QBM.QBM_QM_ID =" + iQueueId);
                SQLData.AppendLine(" ORDER BY WB.WB_Display_Priority");
                
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        #endregion "Selected Trade Method - End"

    }
}
