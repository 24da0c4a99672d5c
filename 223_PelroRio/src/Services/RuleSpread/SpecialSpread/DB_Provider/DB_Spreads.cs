/*
 * Reads special spread rules and the lookup lists around them from several databases, and returns
 * each result as a DataTable. DB_Get_SplSpread_Data first turns a product name into its product
 * code on the common database. It then builds one SELECT over SpecialSpread combined with
 * Product_Class and runs it on the DCD accessor. In that query, feature flags and column-existence
 * checks choose the columns, and the input codes choose the filters. The three entity-id readers
 * and DB_ProductCode_Mode_based each run a single parameterized lookup, and
 * DB_GetSpreadData_ModeBased_CommonData forwards to DB_Get_SplSpread_Data unchanged.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    internal partial class DB_Spreads
    {
        /// <summary>
        /// To Get SplSpread Data
        /// </summary>
        internal DataTable DB_Get_SplSpread_Data(string I_strEnableAdvancedSpreadRulesFeature, 
            string strSpecialSpreadBasedOnType,
            string strValidateAccreditedInvestorStatusDuringDealBooking, 
            string strUseSpecialSpreadForBankStaff,
            string I_EntityId, string I_ProductCode, string I_DealerCode, string I_DepCcy,
            string I_BkCode, string I_CustCode,
            string strRULSPR_ShowAdditionalColumn, 
            string strRULSPR_ShowCustDirection,
            string strRULSPR_HideBidAskSpread)
        {
            // Holds exactly the seven parameters bound before the main query runs, so a new @name
            // filter needs a larger array and a new slot.
            IDbDataParameter[] Params = new IDbDataParameter[7];
            // The two one-slot arrays serve only the product lookup and the dealer lookup that run
            // before the main query is built.
            IDbDataParameter[] _Params_Product = new IDbDataParameter[1];
            IDbDataParameter[] _Params_DealerCode = new IDbDataParameter[1];
            DataTable _DATA = new DataTable();
            IFINIQDBAccess _DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                StringBuilder strSQL = new StringBuilder();
                StringBuilder strSQL1 = new StringBuilder();
                StringBuilder strSQL2 = new StringBuilder();
                DataTable _Dt;
                string strProdCode = "";

                // The product lookup runs for any value except ALL, compared after trimming and
                // upper-casing, so "all " skips it. If several Product_Class rows share the name,
                // the first row's code wins. If none match, strProdCode stays empty and is still
                // bound as @I_ProdCode.
                _Params_Product[0] = _DBAccess.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);
                if (I_ProductCode.ToString().ToUpper().Trim() != "ALL")
                {                    
                    strSQL1.AppendLine("Select product_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with(Nolock)");
                    strSQL1.AppendLine("where Product_Name = @I_ProductCode ");
                    _Dt = _DBAccess.GetDataTable(strSQL1.ToString(), _Params_Product);
                    if (_Dt.Rows.Count > 0)
                    {
                        strProdCode = _Dt.Rows[0]["product_code"].ToString();
                    }
                }

                _Params_DealerCode[0] = _DBAccess.GetINParameter("@I_DealerCode", I_DealerCode, DbType.String);
                if (I_DealerCode.ToString().ToUpper().Trim() != "ALL")
                {
                    strSQL2.AppendLine("Select CM_City_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master with(Nolock)");
                    strSQL2.AppendLine("Where CM_ID IN ");
                    strSQL2.AppendLine(" ( ");
                    strSQL2.AppendLine("Select BookLocation from " + PELRORIO_DBN.Instance().DCDDBName + "..Bookmisc with(Nolock) where BookId IN ( ");
                    strSQL2.AppendLine("Select BookId from " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails with(Nolock) where BookName IN (");
                    strSQL2.AppendLine("Select BookName from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails with(Nolock) where DealerName=@I_DealerCode");
                    strSQL2.AppendLine(" ) ) ) ");

                    DataTable dtDealerCity = _DBAccess.GetDataTable(strSQL2.ToString(), _Params_DealerCode);
                    if (dtDealerCity.Rows.Count > 0)
                    {
                        dtDealerCity.Rows[0]["CM_City_Code"].ToString();
                    }

                }


                #region DB_Get_SplSpread_Data

                // ManualPriority is kept only when positive, so a stored 3 shows as 3, and 0 or -1
                // show as NULL. Product shows "Default" when SS.Product upper-cases to DEFAULT,
                // and otherwise the joined product name.
                strSQL.AppendLine("SELECT distinct SS.SpreadID as [SSEId],'' as [chkAll],SS.SystemPriority as [SysPrty],[ManualPriority] =CASE  ");
                strSQL.AppendLine(" WHEN SS.ManualPriority >0 THEN SS.ManualPriority ELSE NULL END,case when upper(SS.Product) ='DEFAULT' then 'Default' else  PC.Product_Name END as Product, SS.RateSet, SS.CustomerKey as [CKey],");
                strSQL.AppendLine(" SS.CustomerCode as [CustomerCode],SS.DealerKey as [DKey],SS.DealerCode as [DealerCode],");
                strSQL.AppendLine(" SS.BookKey as [BKey],SS.BookCode as [BookCode],SS.LocationName as [LocationName],SS.DepositCurrency as [Currency],CurrencyPair as [CurrencyPair],");
                strSQL.AppendLine(" SS.MaturityBand as [Maturity_Band],SS.NotionalBand as [Notional_Band],SS.DeltaBand as [Delta_Band]");
                // Every flag is judged by its first letter after trimming and upper-casing, so
                // "yes" and "Y" both count. An empty flag makes Substring throw, and the catch
                // below turns that into the wrapped exception.
                if (I_strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    strSQL.AppendLine(",CurrencyKey as [CurrencyKey]");
                    strSQL.AppendLine(",TimeBand as [TimeBand]");
                }
                else
                {
                    // Empty placeholders keep the CurrencyKey and TimeBand columns in the result
                    // whether or not the feature is on, so callers can read them unconditionally.
                    strSQL.AppendLine(",'' as [CurrencyKey]");
                    strSQL.AppendLine(",'' as [TimeBand]");
                }
                // Here the test is for N, and no placeholder is added, so BidSpread and AskSpread
                // appear only when the flag starts with N. Any other value leaves them out of the
                // table.
                if (strRULSPR_HideBidAskSpread.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    strSQL.AppendLine(",Bid_Spread as [BidSpread]");
                    strSQL.AppendLine(",Ask_Spread as [AskSpread]");
                }
                strSQL.AppendLine(",BidType as [BidType]");
                strSQL.AppendLine(",BidValue as [BidValue]");
                strSQL.AppendLine(",OfferType as [OfferType]");
                strSQL.AppendLine(",OfferValue as [OfferValue]");
                strSQL.AppendLine(",BidType_OLD as [BidType_Old]");
                strSQL.AppendLine(",BidValue_OLD as [BidValue_Old]");
                strSQL.AppendLine(",OfferType_Old as [OfferType_Old]");
                strSQL.AppendLine(",OfferValue_Old as [OfferValue_Old]");
                strSQL.AppendLine(",SalesSpread_Old as [SalesSpread_Old]");
                // As with CurrencyKey, the SpreadType column is always present, and it is filled
                // only when the flag starts with Y.
                if (strSpecialSpreadBasedOnType.Trim().ToUpper().Substring(0,1) == "Y")
                {
                    strSQL.AppendLine(",Spread_Type as [SpreadType]");
                }
                else
                {
                    strSQL.AppendLine(",'' as [SpreadType]");
                }
                
                strSQL.AppendLine(",SS.SalesSpread as [SpecialSpread],SS.Remarks as [RuleMessage]");
                // AccreditedInvestorYN follows the same pattern: the real column when the flag
                // starts with Y, otherwise an empty string in the same position.
                if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper().Substring(0, 1) == "Y")
                { strSQL.AppendLine(",Accredited_Investor_YN as [AccreditedInvestorYN]"); }
                else
                {
                    strSQL.AppendLine(",'' as [AccreditedInvestorYN]");
                }
                strSQL.AppendLine(",Customer_Type as CustomerType");
                strSQL.AppendLine(",SS.ValidFrom as [StartDate],SS.ValidTo as [EndDate]");
                // Each optional column is added only if SpecialSpread in the DCD database has it,
                // so the returned column set follows that schema. Each check requests a fresh
                // accessor from the factory.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Exchange_Name"))
                {
                    strSQL.AppendLine(", SS.Exchange_Name ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadDefault"))
                {
                    strSQL.AppendLine(", SS.SpreadDefault ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Fundclass"))
                {
                    strSQL.AppendLine(", SS.Fundclass ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Blocktype"))
                {
                    strSQL.AppendLine(", SS.Blocktype ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Pricethreshold"))
                {
                    strSQL.AppendLine(", SS.Pricethreshold ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadCcy"))
                {
                    strSQL.AppendLine(", SS.SpreadCcy ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "PayOff"))
                {
                    strSQL.AppendLine(", SS.PayOff ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Isin_List"))
                {
                    strSQL.AppendLine(", SS.Isin_List ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Channel_List"))
                {
                    strSQL.AppendLine(", SS.Channel_List ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Location_List"))
                {
                    strSQL.AppendLine(", SS.Location_List ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Cut_Off_Time_YN"))
                {
                    strSQL.AppendLine(", SS.Cut_Off_Time_YN ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Holiday_YN"))
                {
                    strSQL.AppendLine(", SS.Holiday_YN ");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Deal_Notional"))
                {
                    // Min_Deal_Notional is renamed MinDealNotional, while the optional columns
                    // before it keep their stored names.
                    strSQL.AppendLine(", SS.Min_Deal_Notional as [MinDealNotional]");
                }
                // The min and max spread amounts need both the ShowAdditionalColumn flag starting
                // with Y and the column existing. If either is missing, the columns are absent
                // rather than empty.
                if (strRULSPR_ShowAdditionalColumn.Trim().ToUpper().Substring(0,1)=="Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Min_Spread_Amount"))
                    {
                        strSQL.AppendLine(", SS.Min_Spread_Amount as [MinimumSpreadAmount]");
                    }
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Max_Spread_Amount"))
                    {
                        strSQL.AppendLine(", SS.Max_Spread_Amount as [MaximumSpreadAmount]");
                    }
                    
                }
                
                // Direction is added only when the customer-direction flag starts with Y and
                // SpecialSpread has the column.
                if(strRULSPR_ShowCustDirection.Trim().ToUpper().Substring(0,1)=="Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Direction"))
                    {
                        strSQL.AppendLine(", SS.Direction as [Direction]");
                    }
                }
                // BankStaffYN appears only when the bank-staff flag starts with Y and the
                // Bank_Staff_YN column exists.
                if (strUseSpecialSpreadForBankStaff.Trim().ToUpper().Substring(0, 1) == "Y")
                {
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Bank_Staff_YN"))
                    {
                        strSQL.AppendLine(", SS.Bank_Staff_YN as [BankStaffYN]");
                    }
                }


                // This test looks for N, unlike the earlier Y test on the same flag. A value
                // starting with neither letter therefore gets the empty CurrencyKey and TimeBand
                // and also the real CustomerIDType, DealerGroup and package-code columns from the
                // else branch.
                if (I_strEnableAdvancedSpreadRulesFeature.Trim().ToUpper().Substring(0, 1) == "N")
                {
                    // With the advanced feature off, CustomerIDType, DealerGroup and
                    // RelationshipPackageCode come back empty but still present. Def and Disable
                    // are empty in both branches.
                    strSQL.AppendLine(", '' AS [Def], '' AS [Disable], '' as [CustomerIDType],'' as [DealerGroup],'' as [RelationshipPackageCode],");
                    strSQL.AppendLine(" SS.Min_Spread_Percentage as [MinimumSpreadPercentage],SS.Max_Spread_Percentage as [MaximumSpreadPercentage],SS.Max_Deal_Notional as [MaximumDealNotional] ");
                    strSQL.AppendLine(" ,SS.EnteredAt as [CreatedAt],SS.EnteredBy as [CreatedBy],SS.CheckedAt as [UpdatedAt],SS.CheckedBy as [UpdatedBy] ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread SS With (NOLOCK) ");
                    // Product_Class is cross-joined here and filtered only by the WHERE clause.
                    // When I_ProductCode is "DEFAULT", nothing ties PC to SS, so each default rule
                    // repeats once per product class before DISTINCT collapses the copies. Product
                    // then shows "Default" for any stored value that upper-cases to "DEFAULT",
                    // so the copies are identical.
                    strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                }
                else
                {
                    // Both branches end with the same FROM list, so they differ only in the three
                    // advanced columns.
                    strSQL.AppendLine(", '' AS [Def], '' AS [Disable], SS.CustomerID_Type as [CustomerIDType],SS.DealerGroup as [DealerGroup],SS.Relationship_Package_Code as [RelationshipPackageCode],SS.Min_Spread_Percentage as [MinimumSpreadPercentage],SS.Max_Spread_Percentage as [MaximumSpreadPercentage],SS.Max_Deal_Notional as [MaximumDealNotional]");
                    strSQL.AppendLine(" ,SS.EnteredAt as [CreatedAt],SS.EnteredBy as [CreatedBy],SS.CheckedAt as [UpdatedAt],SS.CheckedBy as [UpdatedBy] ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread SS With (NOLOCK) ");
                    strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC());
                }

               
                // The always-true condition lets every later filter start with AND, whichever of
                // them are added.
                strSQL.AppendLine(" WHERE 1 = 1");

                // For ALL, a rule matches when its product is a known product code or the literal
                // Default. Rows that differ only in the joined product class are merged by
                // DISTINCT when their selected values are equal.
                if (I_ProductCode.Trim().ToUpper() == "ALL")
                {
                    strSQL.AppendLine(" AND  (SS.Product= PC.Product_Code OR SS.Product= 'Default' )");
                }

                // DEFAULT selects only default rules and does not use the looked-up product code.
                if (I_ProductCode.Trim().ToUpper() == "DEFAULT")
                {
                    strSQL.AppendLine(" AND Product ='Default' ");
                }

                // For any other product, the rule must match a Product_Class row and equal the
                // code found by the name lookup at the start of the method.
                if (I_ProductCode.Trim().ToUpper() != "ALL" && I_ProductCode.Trim().ToUpper() != "DEFAULT")
                {
                    strSQL.AppendLine(" AND  SS.Product= PC.Product_Code ");
                    strSQL.AppendLine(" AND Product =@I_ProdCode ");
                }
               
                // Unlike the product test, this check is case-sensitive and untrimmed. "D01" adds
                // the filter, "ALL" and "AB" do not, and "all" would filter on the literal value
                // all.
                if (I_DealerCode != "ALL" && I_DealerCode.Length >=3)
                {
                    strSQL.AppendLine(" AND DealerCode =@I_DealerCode ");
                }

                // Inputs of one character or less add no filter. "USD" filters on that currency,
                // while "" or "X" returns every currency.
                if (I_DepCcy.Length > 1)
                {
                    strSQL.AppendLine(" AND DepositCurrency =@I_DepCcy ");
                }

                // The book and customer filters use the same rule: a value longer than one
                // character restricts the rows, and a shorter one is ignored.
                if (I_BkCode.Length > 1)
                {
                    strSQL.AppendLine(" AND BookCode =@I_BkCode ");
                }

                if (I_CustCode.Length > 1)
                {
                    strSQL.AppendLine(" AND CustomerCode =@I_CustCode ");
                }

                // The entity filter is always applied, so every row returned belongs to
                // I_EntityId. Rows are ordered by SpreadID.
                strSQL.AppendLine("  AND (SS.Spread_Entity_Id  = @I_EntityId) ");
                strSQL.AppendLine(" ORDER By SpreadID ");


                // All seven parameters are bound on every call, and the SQL text decides which of
                // them it refers to.
                Params[0] = _DBAccess.GetINParameter("@I_EntityId", I_EntityId, System.Data.DbType.String);
                Params[1] = _DBAccess.GetINParameter("@I_ProductCode", I_ProductCode, System.Data.DbType.String);
                Params[2] = _DBAccess.GetINParameter("@I_DealerCode", I_DealerCode, System.Data.DbType.String);
                Params[3] = _DBAccess.GetINParameter("@I_DepCcy", I_DepCcy, System.Data.DbType.String);
                Params[4] = _DBAccess.GetINParameter("@I_BkCode", I_BkCode, System.Data.DbType.String);
                Params[5] = _DBAccess.GetINParameter("@I_CustCode", I_CustCode, System.Data.DbType.String);
                // @I_ProdCode carries the product code found by the name lookup, not the name the
                // caller passed in.
                Params[6] = _DBAccess.GetINParameter("@I_ProdCode", strProdCode, System.Data.DbType.String);


                // The lookups above run against the common database, but the main query runs on a
                // separate deal-common accessor. The database names are added as prefixes from
                // PELRORIO_DBN.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).GetDataTable(strSQL.ToString(), Params);


                #endregion
            }
            catch (Exception Ex)
            {
                // Only the message of the original exception is kept. Its type and stack trace are
                // not attached, so callers see a plain Exception prefixed with the method name.
                throw new Exception("Error in function DB_Get_SplSpread_Data!.." + Ex.Message.ToString());
            }
        }

        /// <summary>
        /// To get member id from common db
        /// </summary>
        internal DataTable DB_Get_CustomerIDType(long I_lngEntityId)
        {
            string strSQL = "";
            DataTable dt1 = new DataTable();
            IDbDataParameter[] Params = new IDbDataParameter[1];
            IFINIQDBAccess _DBAccess = null;

            try
            {
                if (_DBAccess == null)
                {
                    _DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Returns the distinct Member_Id values mapped to the entity with Member_Type
                // 'DT', one column with one row per id. The entity id is sent as a string
                // parameter.
                strSQL = "SELECT Distinct Member_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map with (NOLOCK) WHERE Member_Type ='DT' AND Entity_Id=@I_lngEntityId ";
                Params[0] = _DBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(),DbType.String);
                return _DBAccess.GetDataTable(strSQL, Params);
            }
            catch (System.Exception Ex)
            {
                // As in DB_Get_SplSpread_Data, the rethrow keeps only the message text.
                throw new Exception("Error in function DB_Get_CustomerIDType!.." + Ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// To get dealer groups from definition db
        /// </summary>
        internal DataTable DB_Get_DealerGroup(long I_lngEntityId)
        {
            string strSQL = "";
            DataTable dt1 = new DataTable();
            IDbDataParameter[] Params = new IDbDataParameter[1];
            IFINIQDBAccess _DBAccess = null;

            try
            {
                if (_DBAccess == null)
                {
                    _DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // Reads the distinct RM group names for the entity from the definition database,
                // with one row per group name.
                strSQL = "SELECT Distinct RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master with (NOLOCK) WHERE RM_Entity_Id=@I_lngEntityId ";
                Params[0] = _DBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(),DbType.String);
                return _DBAccess.GetDataTable(strSQL, Params);
            }
            catch (System.Exception Ex)
            {
                throw new Exception("Error in function DB_Get_DealerGroup!.." + Ex.Message.ToString());
            }
        }
       
        /// <summary>
        /// To get relationship package codes from customer db
        /// </summary>
        internal DataTable DB_Get_RelPackageCode(long I_lngEntityId)
        {
            string strSQL = "";
            DataTable dt1 = new DataTable();
            IDbDataParameter[] Params = new IDbDataParameter[1];
            IFINIQDBAccess _DBAccess = null;

            try
            {
                if (_DBAccess == null)
                {
                    _DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // Only active rows, those with CRM_Active_YN equal to 'Y', are returned. Each row
                // gives a customer code and its customer type for the entity.
                strSQL = "SELECT CRM_Customer_Code,CRM_Customer_Type FROM "+ PELRORIO_DBN.Instance().CustomerDbName +  ".." + 
                "Customer_Relationship_Master With (NOLOCK) WHERE CRM_Entity_Id =@I_lngEntityId AND CRM_Active_YN = 'Y'";

                Params[0] = _DBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(),DbType.String);
                return _DBAccess.GetDataTable(strSQL, Params);
            }
            catch (System.Exception Ex)
            {
                throw new Exception("Error in function DB_Get_RelPackageCode!.." + Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Product codes and names of the products whose internal product class is the given mode
        /// (written from its caller Spreads.DB_ProductCode_Mode_based and the Product_code_name rows).
        /// </summary>
        internal DataTable DB_ProductCode_Mode_based(string mode)
        {
            IFINIQDBAccess _DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strSQL = "SELECT Product_Name, Product_Code, Internal_Product_Class FROM " + PELRORIO_DBN.Instance().CommonDBName
                + "..Product_Class " + DB_Com_Methods.WNLC() + " WHERE Internal_Product_Class = @Mode";
            // There is no try/catch here, so a database error reaches the caller unwrapped, unlike
            // the other readers. The mode is matched exactly against Internal_Product_Class.
            return _DBAccess.GetDataTable(strSQL, new IDbDataParameter[] { _DBAccess.GetINParameter("@Mode", mode, DbType.String) });
        }

        /// <summary>
        /// The special spread rules with the same arguments and rows as DB_Get_SplSpread_Data (written from its
        /// caller Spreads.DB_GetSpreadData_ModeBased_CommonData; the mode-based query was not among the files).
        /// </summary>
        internal DataTable DB_GetSpreadData_ModeBased_CommonData(string I_strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string I_EntityId, string I_ProductCode, string I_DealerCode, string I_DepCcy, string I_BkCode, string I_CustCode, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // All thirteen arguments pass through unchanged and in the same order, so the flags,
            // filters and column rules of DB_Get_SplSpread_Data apply here as written.
            return DB_Get_SplSpread_Data(I_strEnableAdvancedSpreadRulesFeature, strSpecialSpreadBasedOnType, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, I_EntityId, I_ProductCode, I_DealerCode, I_DepCcy, I_BkCode, I_CustCode, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread);
        }
    }
}
