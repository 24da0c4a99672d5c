/*
 * Reads and checks FX deal-entry data in SQL Server. The lookups cover holiday calendars, the
 * products a login may use, queues, customers, templates, books, dealers, officers and users, a
 * customer's open deals and cancellation reasons, alongside duplicate, verification and threshold
 * checks and one RFQ save through a stored procedure. Each method gets an accessor from the
 * factory for one database and builds SQL in the shared SQL builder. Tables are named with
 * database-qualified names from PELRORIO_DBN, so a query can read or join tables outside the
 * database the accessor was opened for. Values go in as parameters, and results come back as a
 * DataTable, a scalar or a flag. The shared oConn and SQL fields are replaced at the start of each
 * call and set to null in its finally block, so calls on one instance must not overlap.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.DealEntry.FX;



namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    partial class DealEntry
    {
        #region Type and Product As Of 22/11/2021 IN USED

        /// <summary>
        /// Returns holiday rows for both currencies of a pair plus USD and THB, which the WHERE
        /// clause always adds. For EUR and JPY the IN list is EUR, JPY, USD, THB, so four calendars
        /// come back in one table. There is no ORDER BY, so row order is whatever the server
        /// returns. The accessor is opened on the rates database while the calendar is read from
        /// the definition database through its qualified name.
        /// </summary>
        internal DataTable GetHoildaysForPair(string LeftCurrency, string RightCurrency)
        {

            IDbDataParameter[] prmCollection = new IDbDataParameter[2];
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Select HolidayCcy,\tHolidayDate, HolidayName,HolidayType From ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName)
                    .Append("..HolidayCalendar")
                    .AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("Where HolidayCcy IN ( @Ccy1,@Ccy2,'USD','THB')");

                prmCollection[0] = oConn.GetINParameter("@Ccy1", LeftCurrency, DbType.String);
                prmCollection[1] = oConn.GetINParameter("@Ccy2", RightCurrency, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), prmCollection);

                int iRowCount = dt.Rows.Count;


                return dt;

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists distinct channel products for a login. A mapping row matches on either the login
        /// ID or the user group, so products granted to a group appear for every member of it.
        /// ActiveYN picks exactly one status: true asks for 'Y' products and false for 'N' products
        /// only, never both.
        /// </summary>
        internal DataTable GetProductDetails(string LoginID,string UserGroup, bool ActiveYN = true)
        {

            IDbDataParameter[] prmCollection = new IDbDataParameter[3];
            string _ActiveStatus = "Y";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                
                SQL.Append("SELECT DISTINCT CPR.Product_acrynm, CPR.PRODUCT, CPR.DESCRIPTION, CPR.SIDE, CPR.CODE, CPR.SUB_PRODUCT, CPR.RATE_TYPE, CPR.CHANNEL_ACRYNM FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Channel_Product_rel CPR ")
                    .Append(DB_Com_Methods.WNLC())
                    .Append(" INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName)
                    .Append("..Login_ChannelProduct_Map LCM ")
                    .Append(DB_Com_Methods.WNLC());
                    // The login, group and active filters sit in the join condition rather than a
                    // WHERE clause; with an inner join the effect is the same, and rows failing
                    // them are dropped.
                    SQL.AppendLine(" ON CPRCode = Code AND (LCM.LoginID =@LoginID OR LCM.U_Id=@UserGroup) AND CPR.Active_y_n = @ActiveYN ");


                if (!ActiveYN)
                {
                    _ActiveStatus = "N";
                }
                
                prmCollection[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                prmCollection[1] = oConn.GetINParameter("@ActiveYN", _ActiveStatus, DbType.String);
                prmCollection[2] = oConn.GetINParameter("@UserGroup", UserGroup, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Looks up the name of the queue a deal's token is currently in, by joining the token
        /// instance's current queue ID to the queue master for that deal and workflow type.
        /// WorkFlow_Type defaults to TRADE, so callers for any other workflow must pass it.
        /// </summary>
        internal string DB_Get_Queue_Status(string Deal_No, string WorkFlow_Type="TRADE")
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" select QM_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI ")
                    .Append(DB_Com_Methods.WNLC()).Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..QueueMaster QM ")
                    .AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" on TI.QI_ID_Current = QM.QM_ID where TI_DealNo = @Deal_No and TI_Workflow_type = @WorkFlow_Type ");


                prmCollection[0] = oConn.GetINParameter("@Deal_No", Deal_No, DbType.String);
                prmCollection[1] = oConn.GetINParameter("@WorkFlow_Type", WorkFlow_Type, DbType.String);

                return oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, "");

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Builds a customer profile from customer details, account holder data and misc data. All
        /// three joins are inner, so a customer lacking an account holder link or a misc row yields
        /// no rows. The method then returns null rather than an empty table, and callers must check
        /// for null.
        /// </summary>
        internal DataTable CustomerData(long CustomerID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            DataTable dt = null;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                SQL = new StringBuilder();
                SQL.AppendLine(" select AH.AH_Customer_Segment,ISNULL(AH.AH_Tax_3,'') AS AH_Tax_3,AH.AH_RESIDENT_YN, CD.LongName ,CD.Building ,CD.Street ,CD.Address As [Full_Address] ,CD.Address2 ,CD.Address3 ,CD.City ,CD.STATE ,CD.Zipcode ,CD.Country ");
                // A single space stands in for each null phone field before the three are joined.
                // PhoneNumber '021' with both others null gives '021' followed by two spaces. The
                // combined column has no alias.
                SQL.AppendLine(",CASE WHEN CD.PhoneNumber IS NULL THEN ' ' ELSE CD.PhoneNumber END ");
                SQL.AppendLine("+ CASE WHEN CD.Phone1 IS NULL THEN ' ' ELSE CD.Phone1 END ");
                SQL.AppendLine("+ CASE  WHEN CD.Phone2 IS NULL THEN ' ' ELSE CD.Phone2 END ");
                // These empty-string columns give the result the named columns TC, Business_Type,
                // Allocation, Branch, ID and Tax ID without reading any data; RelManager is the
                // only one among them taken from a table.
                SQL.AppendLine(",'' [TC]");
                SQL.AppendLine(",'' [Business_Type]");
                SQL.AppendLine(",'' [Allocation]");
                SQL.AppendLine(",RelManager [RO/RM]");
                SQL.AppendLine(",'' [Branch]");
                SQL.AppendLine(",'' [ID]");
                SQL.AppendLine(",'' [Tax ID]");
                SQL.AppendLine(",CD.CustomerType");
                SQL.AppendLine(",AH.AH_Industry_Code");
                SQL.AppendLine(",AH.AH_Allocation_Code");
                SQL.AppendLine(",AH.AH_Risk_Profile_Level");
                SQL.AppendLine(",AH.AH_Risk_Reason , CDM.CDM_TLT_Id");
                SQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ")
                    .Append(DB_Com_Methods.WNLC()).Append(" inner join ").
                    Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ")
                    .Append(DB_Com_Methods.WNLC()).Append(" on CAH.CAH_Customer_ID = CD.CustomerID inner join ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ")
                    .Append(DB_Com_Methods.WNLC()).Append(" on CAH.CAH_Account_Holder_Id = AH.AH_ID inner join ")
                    .Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ")
                    .Append(DB_Com_Methods.WNLC()).Append(" ON CD.CustomerID = CDM.CDM_Customer_ID ");
                SQL.AppendLine(" where CD.CustomerID = @CustomerID");

                // The numeric ID is sent as a string parameter, leaving the comparison with
                // CustomerID to the server's type conversion; other long IDs in this class are
                // passed the same way.
                prmCollection[0] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), prmCollection);

                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }                

                
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the FX_Spot_Factor of the CrossDef row whose Code equals the pair code, as text,
        /// so any parsing into a number is left to the caller.
        /// </summary>
        internal string DB_Get_Spot_Factor(string Pair)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQL = new StringBuilder();

                SQL.AppendLine("SELECT FX_Spot_Factor FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName)
                    .Append("..CrossDef ")
                    .Append(DB_Com_Methods.WNLC()).
                    Append(" WHERE Code = @Pair");


                prmCollection[0] = oConn.GetINParameter("@Pair", Pair, DbType.String);


                return oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, "");

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Maps a template ID to its name in Template_Master; DB_Get_Template_ID below does the
        /// reverse lookup, from code to ID.
        /// </summary>
        internal string DB_Get_Template_Name(long Template_ID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();

                SQL.AppendLine(" Select Template_Name from ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Template_Master ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Template_ID = @Template_ID");


                prmCollection[0] = oConn.GetINParameter("@Template_ID", Template_ID.ToString(), DbType.String);


                return oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, "");

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the Template_ID for a template code, read through the accessor's integer scalar
        /// call and returned as a long.
        /// </summary>
        internal long DB_Get_Template_ID(string Template_Code)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();


                SQL.AppendLine(" Select Template_ID from ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Template_Master ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Template_Code = @Template_Code");


                prmCollection[0] = oConn.GetINParameter("@Template_Code", Template_Code, DbType.String);


                return oConn.ExecuteIntegerScalar(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Finds the book for a customer by joining customer details to book details on BookName,
        /// across the customer and DCD databases. Because the match is by name, a BookName with no
        /// BookDetails row gives an empty table, and a name shared by several books gives several
        /// rows.
        /// </summary>
        internal DataTable Get_Book_ID(long Customer_ID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL = new StringBuilder();

                SQL.AppendLine(" Select B.BookID, B.BookName FROM ")
                    .Append(PELRORIO_DBN.Instance().CustomerDbName)
                    .Append("..Customerdetails C ")
                    .Append(DB_Com_Methods.WNLC()).Append(" inner join ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..BookDetails B ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" on B.BookName = C.BookName WHERE C.CustomerID = @Customer_ID");


                prmCollection[0] = oConn.GetINParameter("@Customer_ID", Customer_ID.ToString(), DbType.String);


                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Reads DealerName from DealerDetails for the given ID, so the RM ID passed here must be a
        /// DealerID.
        /// </summary>
        internal string DB_Get_RM_Name(long RM_ID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" Select DealerName from ")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..DealerDetails ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE DealerID = @RM_ID");


                prmCollection[0] = oConn.GetINParameter("@RM_ID", RM_ID.ToString(), DbType.String);


                return oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, "");

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the Host column of the Login row whose L_Id matches. ToString is called on the
        /// string argument, so a null Login_ID throws a NullReferenceException before any query
        /// runs, and the catch passes it on.
        /// </summary>
        internal string DB_Get_Login_Name(string Login_ID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();

                SQL.AppendLine(" Select Host from ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Login ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE L_Id = @Login_ID");


                prmCollection[0] = oConn.GetINParameter("@Login_ID", Login_ID.ToString(), DbType.String);


                return oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, "");

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists an entity's credit officers whose Officer_Code starts with the industry code:
        /// '12345' matches '12345' and '12345A'. A null code becomes an empty string, the pattern
        /// reduces to '%', and every officer of the entity is returned. A % or _ inside the code
        /// acts as a LIKE wildcard.
        /// </summary>
        internal DataTable DB_GetRMOfficerDetails(string IndustryCode, long EntityID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                prmCollection[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                prmCollection[1] = oConn.GetINParameter("@IndustryCode", IndustryCode ?? string.Empty, DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine(" Select Officer_Code,Officer_Employee_Id,Th_Name,Eng_Name,Email_Id,Phone_No  from  ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..credit_officer")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE EntityID = @EntityID");
                SQL.AppendLine(" And  Officer_Code like @IndustryCode + '%'");


                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists all credit officers of an entity together with a display name built from the Thai
        /// name, ' | ' and the English industry description.
        /// </summary>
        internal DataTable DB_GetRMOfficerWithIndustryCode(long EntityID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                prmCollection[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT CO.Officer_Code\t");
                SQL.AppendLine(",CO.Officer_Employee_Id");
                SQL.AppendLine(",CO.Th_Name");
                SQL.AppendLine(",Eng_Name");
                SQL.AppendLine(",CO.Email_Id");
                SQL.AppendLine(",CO.Phone_No");
                SQL.AppendLine(",CO.Th_Name + ' | ' + ID.Description_ENG [OfficerDisplayName]");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Credit_Officer CO ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Industry_Description ID ").AppendLine(DB_Com_Methods.WNLC());
                // The industry code is the first five characters of the trimmed officer code, so '
                // 12345A ' maps to '12345'. The inner join drops any officer whose prefix has no
                // Industry_Description row. A null Th_Name or description makes OfficerDisplayName
                // null, because + with a null string yields null in SQL Server.
                SQL.AppendLine("ON ID.Code = LEFT(LTRIM(RTRIM(CO.Officer_Code)), 5)");
                SQL.AppendLine("WHERE CO.EntityID = @EntityID");


                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the logins of one entity that belong to one user group, with their two email
        /// addresses; L_ID and U_Id are renamed UserID and UserGroup for the caller.
        /// </summary>
        internal DataTable DB_GetUserFromGroup(string UserGroupName,long EntityID)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                prmCollection[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                prmCollection[1] = oConn.GetINParameter("@Group", UserGroupName, DbType.String);
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT L_ID [UserID], Primary_Email_Address, Secondary_Email_Address, U_Id [UserGroup] FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..login")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Login_Entity_Id = @EntityID");
                SQL.AppendLine(" And  U_Id = @Group");


                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns a customer's deals in one pair that are still live: direction B or S, product
        /// other than TOD, verified by back office, not rejected, active and not settled. Results
        /// are ordered by Deal_No ascending.
        /// </summary>
        internal DataTable GetCustDealsInfoDetails(long CustId, string Deal_Pair)
        {

            IDbDataParameter[] prmCollection = new IDbDataParameter[2];
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                SQL.Append(" SELECT DF.ActiveYN_Flag,DF.Deal_Status,DF.Cust_name,DF.Deal_Pair [CCY Pair],DF.Deal_No,'' [Tenor],DF.Deal_Type_Code [Type],DFM.RemainingAmtCCY1, DF.FWD_Contract_No ");
                // Maturity_Date is cast to Date, so its time part is dropped.
                SQL.Append(" ,Convert(Date,Maturity_Date) [Maturity_Date],'' [FWC Rate],DF.Ccy1_Amt,DF.Ccy2_Amt ");
                // Flexi_YN calls the scalar function CHECK_FLEXI_YN once per row, and anything
                // other than 'Y', null included, is reported as 'N'. The empty Tenor, FWC Rate and
                // Today's Take-up rate columns only reserve those names in the result.
                SQL.AppendLine(" ,'' [Today's Take-up rate],DF.Deal_Dir,DF.Time_Option_YN,FX_product_Code,Deal_Product,CASE WHEN (select dbo.CHECK_FLEXI_YN(DF.Deal_No)) = 'Y' then 'Y' else 'N' END AS Flexi_YN From ")
                   .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append("..dealsfx DF ")
                    .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" inner join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Dealsfx_misc DFM ").Append(DB_Com_Methods.WNLC());
                // COALESCE decides how missing flags count. A null BO_Verified_YN counts as 'N'
                // and excludes the deal. A null BO_Rejected_YN or DFM_SettledYN also counts as
                // 'N', which keeps the deal.
                SQL.AppendLine(" on DF.Deal_No = DFM.DFM_Deal_No where DF.Cust_Pan = @CustId AND DF.Deal_Dir IN ('B','S') AND DF.Deal_Pair = @Deal_Pair and Deal_Product <> 'TOD' and COALESCE(DF.BO_Verified_YN,'N') = 'Y' and COALESCE(DF.BO_Rejected_YN,'N') <> 'Y' and DF.ActiveYN_Flag = 'Y' and  COALESCE(DFM.DFM_SettledYN,'N') <> 'Y' ");
                SQL.AppendLine(" Order by DF.Deal_No asc ");



                prmCollection[0] = oConn.GetINParameter("@CustId", CustId.ToString(), DbType.String);
                prmCollection[1] = oConn.GetINParameter("@Deal_Pair", Deal_Pair, DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), prmCollection);

                int iRowCount = dt.Rows.Count;


                return dt;

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns active cancel or amend reasons for a mode, with spaces trimmed from the text.
        /// The table name is unqualified, so it resolves in the definition database the accessor
        /// was opened for.
        /// </summary>
        public DataTable DB_Get_Cancel_Amend_Reason(string Mode)
        {
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" Select ID,Rtrim(Ltrim(Cancel_Reason)) [Cancel_Reason] from Cancellation_Reason where Applicable = @Mode and ActiveYN = 'Y' ");

                prmCollection[0] = oConn.GetINParameter("@Mode", Mode, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), prmCollection);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public string DB_InsertUpdateFXRFQ(DataTable dtUDT_FX_RFQ)
        {
            try
            {
                SQL = new StringBuilder();
                // An accessor is created only when oConn is null. Every method here sets oConn to
                // null in its finally block, so a new one is normally built, and this method
                // clears it the same way.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] prmCollection = null;
                prmCollection = new IDbDataParameter[2];


                prmCollection[0] = new SqlParameter("@UDT_FX_RFQ", dtUDT_FX_RFQ);
                prmCollection[1] = oConn.GetOUTParameter("@RFQID", 100, DbType.String);

                oConn.GetDataTableFromStProc("usp_FXRFQ_Insert_Update", prmCollection);

                // Value is checked against null only. A database NULL arrives as DBNull, whose
                // ToString gives an empty string, so a missing ID can reach the caller as either
                // null or an empty string.
                if (prmCollection[1].Value != null)
                {
                    return prmCollection[1].Value.ToString();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Asks USP_CheckThresholdForAmendCancel whether an amend or cancel may go ahead. It passes
        /// the action, product, department, login, deal number and changed amount, along with
        /// market, standard and customer costs in USD and THB. Numbers are turned into strings with
        /// ToString and typed as Double or Int64, leaving the conversion back to the accessor or
        /// the server.
        /// </summary>
        public ThreshHoldCheck DB_Check_Threshold(ThresholdCheckRequest ThresholdCheckReq)
        {
            DataTable dt = null;
            IDbDataParameter[] prmCollection = new IDbDataParameter[15];
            ThreshHoldCheck Result_Val = new ThreshHoldCheck();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                prmCollection[0] = oConn.GetINParameter("@ACTIONTYPE", ThresholdCheckReq.ACTIONTYPE, DbType.String);
                prmCollection[1] = oConn.GetINParameter("@PRODUCT", ThresholdCheckReq.PRODUCT, DbType.String);
                prmCollection[2] = oConn.GetINParameter("@Department ", ThresholdCheckReq.Department, DbType.String);
                prmCollection[3] = oConn.GetINParameter("@LOGINID", ThresholdCheckReq.LOGINID, DbType.String);
                prmCollection[4] = oConn.GetINParameter("@DEALNO", ThresholdCheckReq.DEALNO.ToString(), DbType.Int64);
                prmCollection[5] = oConn.GetINParameter("@MarketCostUSD", ThresholdCheckReq.MarketCostUSD.ToString(), DbType.Double);
                prmCollection[6] = oConn.GetINParameter("@MarketCostTHB ", ThresholdCheckReq.MarketCostTHB.ToString(), DbType.Double);
                prmCollection[7] = oConn.GetINParameter("@ChangedAmount ", ThresholdCheckReq.ChangedAmount.ToString(), DbType.Double);
                prmCollection[8] = oConn.GetINParameter("@NotionalCCY", ThresholdCheckReq.NotionalCCY, DbType.String);
                prmCollection[9] = oConn.GetINParameter("@StandardCostUSD", ThresholdCheckReq.StandardCostUSD.ToString(), DbType.Double);
                prmCollection[10] = oConn.GetINParameter("@StandardCostTHB ", ThresholdCheckReq.StandardCostTHB.ToString(), DbType.Double);
                prmCollection[11] = oConn.GetINParameter("@CustomerCostUSD", ThresholdCheckReq.CustomerCostUSD.ToString(), DbType.Double);
                prmCollection[12] = oConn.GetINParameter("@CustomerCostTHB ", ThresholdCheckReq.CustomerCostTHB.ToString(), DbType.Double);


                // The output is a flag of up to five characters, read back once the procedure has
                // run.
                prmCollection[13] = oConn.GetOUTParameter("@_ALLOW_THIS_ACTION", 5, DbType.String);

                dt = oConn.GetDataTableFromStProc("USP_CheckThresholdForAmendCancel", prmCollection);


                // The comparison ignores case through ToUpper. TRUE sets the status and leaves
                // reason and sequence at their defaults. FALSE reads the reason from column 0 and
                // the sequence from column 1 of the first result row, so the procedure must return
                // at least one row with an int in column 1 or an exception is thrown. Any other
                // flag returns the object as it was constructed.
                if (prmCollection[13].Value.ToString().ToUpper() == "TRUE")
                {
                    Result_Val.ThreshHoldStatus = true;
                }
                else if (prmCollection[13].Value.ToString().ToUpper() == "FALSE")
                {
                    Result_Val.ThreshHoldStatus = false;
                    Result_Val.ThreshHoldReason = dt.Rows[0][0].ToString();
                    Result_Val.SequenceID = (int)dt.Rows[0][1];
                }

                return Result_Val;


            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Only oConn is cleared here, since this method never uses the SQL builder.
                oConn = null;
            }

        }

        #endregion

        /// <summary>
        /// Reports whether an open deal already exists with the same amount, pair, trade date,
        /// customer, direction and soft tenor; true means at least one row matched.
        /// </summary>
        public  bool DB_Check_Duplicate_Deals(DuplucateCheckRequest Inputs)
        {
           
            IDbDataParameter[] prmCollection = new IDbDataParameter[6];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                DataTable oRslt = new DataTable("dt");

                // The table name has an empty database part, so it resolves in the DCD database
                // the accessor was opened for.
                SQL.Append("SELECT * FROM ..DealsFX ").AppendLine(DB_Com_Methods.WNLC());
                // Both sides of the amount are converted to FLOAT, so different text forms of one
                // number match: 1000000 sent as '1000000' equals a stored '1000000.00'. Trade
                // dates are compared by date only, so a deal booked at any time that day counts.
                SQL.AppendLine("WHERE Convert(FLOAT, Ccy1_Amt) = Convert(FLOAT, @Amt)");
                SQL.AppendLine("AND Deal_Pair = @Pair");
                SQL.AppendLine("AND Convert(Date, Trade_Date) = Convert(Date, @Trade_Date)");
                SQL.AppendLine("AND Cust_Pan = @Cust_Pan");
                // The requested direction is compared with Misc_Short1, not with Deal_Dir.
                SQL.AppendLine("AND Misc_Short1 = @Deal_Dir");
                SQL.AppendLine("AND Deal_Status = 'Open'");
                SQL.AppendLine("AND FX_Opt_Soft_Tenor = @Tenor");

                prmCollection[0] = oConn.GetINParameter("@Amt", Inputs.Amount.ToString(), DbType.String);
                prmCollection[1] = oConn.GetINParameter("@Pair", Inputs.CcyPair, DbType.String);
                // The trade date is formatted by Core_Date.PelroRioDate before the server converts
                // it to Date for the comparison.
                prmCollection[2] = oConn.GetINParameter("@Trade_Date", Core_Date.PelroRioDate(Inputs.TradeDate.Date), DbType.String);
                prmCollection[3] = oConn.GetINParameter("@Cust_Pan", Inputs.CustomerPan.ToString(), DbType.String);
                prmCollection[4] = oConn.GetINParameter("@Deal_Dir", Inputs.DealDirection.ToString(), DbType.String);
                prmCollection[5] = oConn.GetINParameter("@Tenor", Inputs.SoftTenor, DbType.String);

                oRslt = oConn.GetDataTable(SQL.ToString(), prmCollection);

                if (oRslt.Rows.Count > 0) { return true; } else return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }


        }


        /// <summary>
        /// Returns true only when the deal's BO_Verified_YN is exactly 'Y'. 'N', a lowercase 'y',
        /// an empty value or an unknown deal number all give false.
        /// </summary>
        public bool DB_Check_Verify(string I_Deal_No)
        {
            bool B_Flag = false;
            string Rslt = string.Empty;
            IDbDataParameter[] prmCollection = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                SQL.AppendLine(" select BO_Verified_YN from ..DealsFX WITH(NOLOCK)  where Deal_No = @I_Deal_No");
                prmCollection[0] = oConn.GetINParameter("@I_Deal_No", I_Deal_No, DbType.String);
                Rslt = oConn.ExecuteStringScalar(SQL.ToString(), prmCollection, string.Empty);

                if(Rslt == "Y")
                {
                    B_Flag = true;
                }
                else
                {
                    B_Flag = false;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

            // The flag is returned after the finally block has run, so the shared fields are
            // already null when the caller gets it.
            return B_Flag;

        }

    }


}
