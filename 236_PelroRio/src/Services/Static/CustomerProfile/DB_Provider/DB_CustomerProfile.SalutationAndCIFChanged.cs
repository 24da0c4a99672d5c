/*
 * Reads lookup data for customer profile screens and pushes account-holder changes into the
 * customer tables. The four DB_Get methods each open an accessor on the common database and return
 * a DataTable from a single SELECT. When a holder's salutation or CIF changes, the two
 * Update_Accounts methods find every customer linked to that holder through
 * Customer_Account_Holder. For each one they rewrite the column that matches the holder's sequence
 * number, running every UPDATE through ExecuteSQLWithRecordCount.
 * DB_Insert_Into_Q_AH_Inserted_Or_Updated refreshes document fields on whichever queue table holds
 * the holder. The writing methods join a caller's transaction when given an accessor and otherwise
 * open, commit and roll back their own; all methods build SQL in the shared strSQL member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using FinIQDBMeths = PelroRio.SVCLib.Core.DB;
using PelroRioConfigs = PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Static.CustomerProfile;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    partial class DB_CustomerProfile
    {

        #region Functions
        /// <summary>
        /// Returns one row per schedule code of the entity, ordered by code. The display column is
        /// code, hyphen and description, so code S01 with description Savings gives S01-Savings;
        /// the raw code comes alongside it for use as the value. Under SQL Server's default
        /// concatenation settings, a NULL description makes the whole display column NULL.
        /// </summary>
        internal DataTable DB_Get_ScheduleCode(long I_lngEntityId)
        {
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            System.Data.IDbDataParameter[] paramValue = new System.Data.IDbDataParameter[1];
            try
            {
                // A new accessor is requested from the factory on each call, and no transaction is
                // begun for this read.
                oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                //Filters

                paramValue[0] = oDBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), System.Data.DbType.Int64);

                // strSQL is a member of the class rather than a local, so every method replaces it
                // with a new builder before building a statement; otherwise the text would be
                // appended to whatever an earlier call left there.
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT (SCM_Schedule_Code + '-' + SCM_Schedule_description) as code,SCM_Schedule_Code ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName
                    + "..Schedule_Codes_Master " + DB_Com_Methods.WNLC());
                // The entity ID reaches this query only through the bound @I_lngEntityId
                // parameter, not spliced into the text.
                strSQL.AppendLine(" WHERE Entity_ID = @I_lngEntityId Order By SCM_Schedule_Code ");
                return oDBAccess.GetDataTable(strSQL.ToString(), paramValue);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception that carries only the innermost exception's
                // message, so callers see neither the original exception type nor its stack trace.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns ID and name of each counterparty whose CM_Active_YN flag is 'Y'. The WHERE
        /// clause tests only that flag.
        /// </summary>
        internal DataTable DB_Get_Counterparty_Codes(long I_lngEntityId)
        {
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            System.Data.IDbDataParameter[] paramValue = new System.Data.IDbDataParameter[1];

            try
            {
                oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                //Filters

                paramValue[0] = oDBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), System.Data.DbType.Int64);

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT CM_ID,CM_Name ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE CM_Active_YN = 'Y' ");

                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Same wrapping as the other lookups: only the base exception's message reaches
                // the caller.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists each distinct salutation already stored on account holders, sorted ascending, so
        /// it can serve as a pick list.
        /// </summary>
        internal DataTable DB_GeT_salutation_Data(long I_lngEntityId)
        {
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            System.Data.IDbDataParameter[] paramValue = new System.Data.IDbDataParameter[1];

            try
            {
                oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                //Filters
                paramValue[0] = oDBAccess.GetINParameter("@I_lngEntityId", I_lngEntityId.ToString(), System.Data.DbType.Int64);

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT Distinct AH_Salutation ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder " + DB_Com_Methods.WNLC());

                // ISNULL maps NULL to an empty string, so one comparison drops both NULL and blank
                // salutations; with DISTINCT, a salutation shared by many holders appears once.
                strSQL.AppendLine(" WHERE ISNULL(AH_Salutation ,'') <> ''  order by AH_Salutation Asc ");
                return oDBAccess.GetDataTable(strSQL.ToString(), paramValue);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the ten document type ID and number pairs stored for one account holder; the
        /// table is empty when that holder has no Profile_Optional_Fields row.
        /// </summary>
        internal DataTable DB_Get_Profile_Optional_field_Details(string I_strAHId)
        {
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            System.Data.IDbDataParameter[] paramValue = new System.Data.IDbDataParameter[1];
            List<DC_Get_Profile_Optional_field_Details> Get_Profile_Optional_field_Details = new List<DC_Get_Profile_Optional_field_Details>();
            try
            {
                oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                //Filters
                paramValue[0] = oDBAccess.GetINParameter("@I_strAHId", I_strAHId.Trim(), System.Data.DbType.String);

                strSQL = new StringBuilder();
                // Columns come in pairs for n from 1 to 10: Doc_Type_Id_n followed by its
                // Doc_Type_No_n.
                strSQL.AppendLine(" SELECT Doc_Type_Id_1	,Doc_Type_No_1	,Doc_Type_Id_2	,Doc_Type_No_2	,Doc_Type_Id_3	,Doc_Type_No_3	,Doc_Type_Id_4	,Doc_Type_No_4 ");
                strSQL.AppendLine(" ,Doc_Type_Id_5	,Doc_Type_No_5	,Doc_Type_Id_6	,Doc_Type_No_6 ,Doc_Type_Id_7	,Doc_Type_No_7	,Doc_Type_Id_8	,Doc_Type_No_8	,Doc_Type_Id_9	,Doc_Type_No_9	,Doc_Type_Id_10	,Doc_Type_No_10");
                // Unlike the other lookups, the table name has no database prefix, so it resolves
                // against the database of the accessor's connection.
                strSQL.AppendLine(" FROM Profile_Optional_Fields " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE AH_ID = @I_strAHId");

                return oDBAccess.GetDataTable(strSQL.ToString(), paramValue);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Turns null into an empty string before Core_String.gFixSQLString, so callers can pass
        /// null fields and still get a string to place between the quotes of a SQL literal.
        /// </summary>
        private static string FixSQLValue(string I_strValue)
        {
            return Core_String.gFixSQLString(I_strValue ?? "");
        }

        #region Update Accounts when Salutation Changed
        /// <summary>
        /// Update Accounts when Salutation Changed
        /// </summary>
        /// <param name="I_lng_AH_ID"></param>
        /// <param name="I_str_AH_New_Salutation"></param>
        /// <param name="I_str_AH_Name"></param>
        /// <param name="I_str_AH_Entity_ID"></param>
        /// <param name="I_dbAccess"></param>
        /// <returns></returns>
        internal bool Update_Accounts_When_Salutation_Changed(long I_lng_AH_ID, string I_str_AH_New_Salutation, string I_str_AH_Name, long I_str_AH_Entity_ID, FinIQDBMeths.IFINIQDBAccess I_dbAccess = null)
        {
            // For each customer that holder I_lng_AH_ID belongs to, rewrites that holder's name
            // column in CustomerDetails with the new salutation. When the entity config asks for
            // it, it also rebuilds the combined customer and print names from all of the
            // customer's holders. Returns false when the holder has no Customer_Account_Holder
            // rows and true after every update has run; exceptions are rethrown after rolling back
            // a transaction this method opened.
            DataTable rsRecordSet = null;
            DataTable rsRS = null;

            DataRow oRecordSet;
            DataRow[] arrTemp = null;
            int iLcntr = 0;
            string strName = "";
            string strPrintName = "";
            string strPrintName_Line2 = "";
            string strJointAccountSeparator = "";

            int intTemp = 0;
            int iLcntr2 = 0;

            // Holds either the caller's accessor or a new one; blnIsNewConn records which, and
            // every commit or rollback below checks it so a caller-supplied transaction is never
            // ended here.
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;

            bool blnIsNewConn = false;

            long lngTotalRecordsAffected = 0;


            strSQL = new StringBuilder();
            StringBuilder oSQLBuilder = null;
            oSQLBuilder = new StringBuilder();

            IDbCommand oDBCommand = null;
            PelroRio.DataContracts.Static.CustomerProfile.InsertEditAHResponse response = new PelroRio.DataContracts.Static.CustomerProfile.InsertEditAHResponse();
            DataContracts.Static.CustomerAccount.CustomerManagerData[] oCustomer = null;
            // Seeded as a one-element array whose element is null, which is why the separator
            // logic checks oCustomer[0] for null before reading CustomerStatus.
            oCustomer = new DataContracts.Static.CustomerAccount.CustomerManagerData[1];

            PelroRio.Services.Static.CustomerAccount.DB_Provider.CustomerManager CustomerManager = new PelroRio.Services.Static.CustomerAccount.DB_Provider.CustomerManager();
            try
            {
                lngTotalRecordsAffected = 0;
                if (I_dbAccess != null)
                {
                    oDBAccess = I_dbAccess;
                    blnIsNewConn = false;
                }
                else
                {
                    // No accessor was passed in, so this method owns the connection and the
                    // transaction opened just below.
                    oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                    blnIsNewConn = true;
                }

                if (blnIsNewConn)
                {
                    // Begins a transaction only for an accessor created here, with RollBack as the
                    // on-error action; a caller that passes I_dbAccess keeps control of its own
                    // transaction.
                    oDBAccess.BeginTransaction(FinIQDBMeths.OnErrorAction.RollBack);
                }

                //Step1 Update Customer Details for Salutation
                strSQL.AppendLine("SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder ");
                // The holder ID is a long, so splicing it yields a plain numeric literal. These
                // rows give each customer linked to the holder and the holder's position, sequence
                // 1 to 5, on that customer.
                strSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());
                rsRecordSet = oDBAccess.GetDataTable(strSQL.ToString());

                // Second query: every holder, with name and current salutation, of every customer
                // that includes I_lng_AH_ID, limited to the entity and excluding AH_ID 0. It is
                // ordered by customer and then sequence, so the sequence 1 holder of a customer
                // comes before its joint holders.
                oSQLBuilder.AppendLine("SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id,AH_Name,AH_Salutation");
                oSQLBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_HOlder CAH WITH(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK)");
                oSQLBuilder.AppendLine(" Where CAH_Account_Holder_Id = AH.AH_ID");
                oSQLBuilder.AppendLine(" AND AH_ENtity_Id = " + I_str_AH_Entity_ID.ToString());
                oSQLBuilder.AppendLine(" AND AH.AH_ID <> 0 ");
                oSQLBuilder.AppendLine(" AND CAH.CAH_Customer_Id IN (");
                oSQLBuilder.AppendLine(" SELECT CAH_Customer_Id  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder WITH(NOLOCK) ");
                oSQLBuilder.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString() + ")");
                oSQLBuilder.AppendLine(" ORDER By CAH_Customer_Id,CAH_Sequence_Id");
                // rsRS is loaded once, before the loop, and reused for every customer, so the name
                // building reads holder data as it stood before any UPDATE below.
                rsRS = oDBAccess.GetDataTable(oSQLBuilder.ToString());

                // With no linked customers nothing is written: the else branch rolls back an owned
                // transaction and returns false.
                if (rsRecordSet.Rows.Count > 0)
                {
                    for (iLcntr = 0; iLcntr <= rsRecordSet.Rows.Count - 1; iLcntr += 1)
                    {
                        oRecordSet = rsRecordSet.Rows[iLcntr];

                        strSQL = new StringBuilder();
                        strPrintName = "";
                        strPrintName_Line2 = "";

                        // The customer record is loaded here only for its CustomerStatus, which
                        // chooses the joint-name separator below.
                        var res = CustomerManager.LoadCustomer(I_str_AH_Entity_ID.ToString(), "", Convert.ToInt64(oRecordSet["CAH_Customer_Id"]), "", "", true, "");

                        if (res != null && res.Rows.Count > 0)
                        {
                            // Rows are mapped to CustomerManagerData; only element 0 is read
                            // afterwards.
                            oCustomer = res.ToList<DataContracts.Static.CustomerAccount.CustomerManagerData>().ToArray();
                        }


                        if (oCustomer != null)
                        {
                            // Separator rule: with UseDefaultJointAccountNameSeparator off,
                            // holders are joined by ' / '. With it on, a status of ALTERNATE or
                            // one containing EITHER (trimmed, case-insensitive) gives ' &/OR ',
                            // and any other status gives ' & '.
                            if (!PelroRioConfigs.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseDefaultJointAccountNameSeparator", I_str_AH_Entity_ID))
                            {
                                strJointAccountSeparator = " / ";
                            }
                            else
                            {
                                if (oCustomer[0] != null && ((oCustomer[0].CustomerStatus.ToString().ToUpper().Trim() == "ALTERNATE") | (oCustomer[0].CustomerStatus.ToString().Trim().ToUpper().IndexOf("EITHER") >= 0)))
                                    strJointAccountSeparator = " &/OR ";
                                else
                                    strJointAccountSeparator = " & ";
                            }

                            // strName starts as a single space and the sequence 1 holder replaces
                            // it, so a customer with no sequence 1 row gets a name that begins
                            // with a space followed by the separator.
                            strName = " ";
                        }

                        // One UPDATE per linked customer. Its SET list starts with the single name
                        // column for the holder's sequence; the concatenation block below may add
                        // further columns after a leading comma.
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails SET ");
                        // The sequence picks the column: 1 LongName, 2 JointAccountName1, 3
                        // JointAccountName2, 4 JAH_Name3, 5 JAH_Name4. A blank new salutation
                        // writes the trimmed name alone; otherwise salutation, a space and name,
                        // so Dr with Alpha gives 'Dr Alpha'. Both parts pass through gFixSQLString
                        // because they sit inside quoted literals.
                        switch ((Convert.ToString(oRecordSet["CAH_Sequence_Id"])).Trim())
                        {
                            case "1":
                                // Trim is called directly on the salutation and the name, so
                                // neither may be null; a salutation of only spaces counts as none.
                                if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))//No salutation
                                    strSQL.AppendLine("LongName = '" + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");
                                else//Salutation Avlbl
                                    strSQL.AppendLine("LongName = '" + Core_String.gFixSQLString(I_str_AH_New_Salutation.Trim()) + " " + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");

                                break;
                            case "2":
                                if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))//No salutation
                                    strSQL.AppendLine("JointAccountName1 = '" + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");
                                else//Salutation Avlbl
                                    strSQL.AppendLine("JointAccountName1 = '" + Core_String.gFixSQLString(I_str_AH_New_Salutation.Trim()) + " " + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");

                                break;
                            case "3":
                                if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))//No salutation
                                    strSQL.AppendLine("JointAccountName2 = '" + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");
                                else//Salutation Avlbl
                                    strSQL.AppendLine("JointAccountName2 = '" + Core_String.gFixSQLString(I_str_AH_New_Salutation.Trim()) + " " + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");

                                break;
                            case "4":
                                if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))//No salutation
                                    strSQL.AppendLine("JAH_Name3 = '" + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");
                                else//Salutation Avlbl
                                    strSQL.AppendLine("JAH_Name3 = '" + Core_String.gFixSQLString(I_str_AH_New_Salutation.Trim()) + " " + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");

                                break;
                            case "5":
                                if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))//No salutation
                                    strSQL.AppendLine("JAH_Name4 = '" + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");
                                else//Salutation Avlbl
                                    strSQL.AppendLine("JAH_Name4 = '" + Core_String.gFixSQLString(I_str_AH_New_Salutation.Trim()) + " " + Core_String.gFixSQLString(I_str_AH_Name.Trim()) + "'");

                                break;
                        }

                        //Concatenate Salutation Start

                        if (PelroRioConfigs.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ConcatenateSalutationInCustomerName", I_str_AH_Entity_ID))
                        {
                            // Runs only when ConcatenateSalutationInCustomerName is set for the
                            // entity, rebuilding CustomerName, PrintName and PrintName_Line2 from
                            // every holder of the current customer.
                            if (rsRS != null && rsRS.Rows.Count > 0)
                            {
                                // DataTable.Select filters the already loaded rsRS in memory down
                                // to this customer's holders, with the ID placed in the filter
                                // expression as a number, so no extra database query runs per
                                // customer.
                                arrTemp = rsRS.Select("CAH_Customer_Id=" + Convert.ToString(oRecordSet["CAH_Customer_Id"].ToString().Trim()));

                                if (arrTemp != null)
                                {
                                    for (iLcntr2 = 0; iLcntr2 <= arrTemp.Length - 1; iLcntr2 += 1)
                                    {
                                        string strExclusive_AH_Name = null;

                                        // The holder being changed takes the new salutation with
                                        // its stored AH_Name, while other holders keep their own
                                        // stored AH_Salutation. A blank new salutation drops the
                                        // salutation from every holder's part, not just the
                                        // changed one. A holder with an empty stored salutation
                                        // then starts with a space.
                                        if ((arrTemp[iLcntr2]["CAH_Account_Holder_Id"].ToString()) == (oRecordSet["CAH_Account_Holder_Id"].ToString()))
                                        {
                                            if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))
                                                strExclusive_AH_Name = DB_Com_Methods.Get_Record_Value(arrTemp[iLcntr2], "AH_Name");
                                            else
                                                strExclusive_AH_Name = I_str_AH_New_Salutation.Trim() + " " + DB_Com_Methods.Get_Record_Value(arrTemp[iLcntr2], "AH_Name");
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(I_str_AH_New_Salutation.Trim()))
                                                strExclusive_AH_Name = DB_Com_Methods.Get_Record_Value(arrTemp[iLcntr2], "AH_Name");
                                            else
                                                strExclusive_AH_Name = DB_Com_Methods.Get_Record_Value(arrTemp[iLcntr2], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(arrTemp[iLcntr2], "AH_Name");
                                        }

                                        // The Select above already matched this customer, so this
                                        // text comparison normally holds; the first row whose ID
                                        // text differs ends the loop.
                                        if ((arrTemp[iLcntr2]["CAH_Customer_ID"].ToString()) == (Convert.ToString(oRecordSet["CAH_Customer_Id"].ToString().Trim())))
                                        {
                                            // Sequence 1 starts CustomerName and is the whole of
                                            // PrintName; sequence 2 starts PrintName_Line2, and 2
                                            // to 5 each add separator plus name to CustomerName,
                                            // with 3 to 5 also appending to PrintName_Line2. With
                                            // ' &': 'Dr Alpha' (1) and 'Ms Beta' (2) give
                                            // CustomerName 'Dr Alpha & Ms Beta', PrintName 'Dr
                                            // Alpha', PrintName_Line2 ' & Ms Beta'.
                                            switch (arrTemp[iLcntr2]["CAH_Sequence_ID"].ToString())
                                            {
                                                case "1":
                                                    strName = strExclusive_AH_Name;
                                                    strPrintName = strExclusive_AH_Name;
                                                    break;
                                                case "2":
                                                    strName = strName + strJointAccountSeparator + strExclusive_AH_Name;
                                                    strPrintName_Line2 = strJointAccountSeparator + strExclusive_AH_Name;
                                                    break;
                                                case "3":
                                                    strName = strName + strJointAccountSeparator + strExclusive_AH_Name;
                                                    strPrintName_Line2 = strPrintName_Line2 + strJointAccountSeparator + strExclusive_AH_Name;
                                                    break;
                                                case "4":
                                                    strName = strName + strJointAccountSeparator + strExclusive_AH_Name;
                                                    strPrintName_Line2 = strPrintName_Line2 + strJointAccountSeparator + strExclusive_AH_Name;
                                                    break;
                                                case "5":
                                                    strName = strName + strJointAccountSeparator + strExclusive_AH_Name;
                                                    strPrintName_Line2 = strPrintName_Line2 + strJointAccountSeparator + strExclusive_AH_Name;
                                                    break;
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }

                            // With ConcatPANToCustomerName on, a pipe and the customer ID are
                            // appended, so customer 101 gives 'Dr Alpha & Ms Beta|101'. This check
                            // sits inside the concatenation block and has no effect when that
                            // setting is off.
                            if (PelroRioConfigs.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ConcatPANToCustomerName", I_str_AH_Entity_ID))
                            {
                                strName = strName + "|" + oRecordSet["CAH_Customer_Id"]?.ToString();
                            }

                            // All three built names pass through FixSQLValue because they are
                            // written as quoted literals.
                            strSQL.AppendLine(" , CustomerName = '" + FixSQLValue(strName) + "', PrintName = '" + FixSQLValue(strPrintName) + "', PrintName_Line2 = '" + FixSQLValue(strPrintName_Line2) + "' ");
                        }

                        // The customer ID from the data row is spliced in directly, so each UPDATE
                        // touches the CustomerDetails rows of that one customer only.
                        strSQL.AppendLine(" WHERE CustomerId = " + oRecordSet["CAH_Customer_Id"]?.ToString());

                        // Parsed as (1 == result) == true, so this succeeds when the helper
                        // returns 1. The helper rethrows any database error, which reaches the
                        // catch below and rolls back an owned transaction.
                        if (1 == ExecuteSQLWithRecordCount(oDBAccess, oDBCommand, strSQL.ToString(), intTemp) == true)
                        {
                            lngTotalRecordsAffected += intTemp;
                        }
                        else
                        {
                            // response is a local object that is never returned; the caller sees
                            // only the bool.
                            response.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS)";
                            response.Response = false;
                            if (blnIsNewConn)
                            {
                                oDBAccess.RollBackTransaction(true);
                            }
                            return false;
                        }
                    }

                    // The commit happens only after every linked customer's UPDATE has run, so
                    // with an owned transaction the customers change together or not at all.
                    response.ErrorMessage = lngTotalRecordsAffected + " Customer(s) updated !";

                    if (blnIsNewConn)
                    {
                        oDBAccess.CommitTransaction(FinIQDBMeths.OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {
                    //Error
                    response.ErrorMessage = "No dependent records found (UPDATE ACCOUNTS)";
                    if (blnIsNewConn)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }
                    response.Response = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                response.Response = false;
                // Both operands are plain booleans; the rollback runs only for a transaction this
                // method began, and the exception then propagates to the caller.
                if ((oDBAccess != null) & blnIsNewConn)
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw e;
            }
        }
        #endregion Update_Accounts_When_Salutation_Changed

        #region Update Accounts when CIF Changed
        /// <summary>
        /// Update Accounts when CIF Changed
        /// </summary>
        /// <param name="I_lng_AH_ID"></param>
        /// <param name="I_str_AH_New_CIF"></param>
        /// <param name="I_dbAccess"></param>
        /// <returns></returns>
        internal bool Update_Accounts_When_CIF_Changed(long I_lng_AH_ID, string I_str_AH_New_CIF, FinIQDBMeths.IFINIQDBAccess I_dbAccess = null)
        {
            // For each customer the holder belongs to, writes the new CIF into the
            // CustomerDetails_Misc external ID column for the holder's sequence, so a holder at
            // sequence 3 sets CDM_External_ID_3. Returns true after all updates and also when the
            // holder has no linked customers; unlike the salutation update, an empty result is not
            // a failure.
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            bool blnIsNewConn = false;
            strSQL = new StringBuilder();
            DataTable rsRecordSet = null;
            DataRow oRecordSet;
            IDbCommand oDBCommand = null;
            long intTemp = 0;
            long lngTotalRecordsAffected = 0;
            PelroRio.DataContracts.Static.CustomerProfile.InsertEditAHResponse response = new PelroRio.DataContracts.Static.CustomerProfile.InsertEditAHResponse();


            try
            {
                // Same ownership rule as the salutation update: only an accessor created here gets
                // its own transaction, commit and rollback.
                if (I_dbAccess != null)
                {
                    oDBAccess = I_dbAccess;
                    blnIsNewConn = false;
                }
                else
                {
                    oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                    blnIsNewConn = true;
                }

                if (blnIsNewConn)
                {
                    oDBAccess.BeginTransaction(FinIQDBMeths.OnErrorAction.RollBack);
                }

                //Get CIF Compare and Connected parties

                strSQL.AppendLine("SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder ");

                // Each row gives one linked customer and the holder's sequence on it; the sequence
                // decides which of the five external ID columns changes.
                strSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());
                rsRecordSet = oDBAccess.GetDataTable(strSQL.ToString());
                //get all Customer records

                if (rsRecordSet != null && rsRecordSet.Rows.Count > 0)
                {

                    foreach (DataRow oItem in rsRecordSet.Rows)
                    {
                        oRecordSet = (DataRow)oItem;
                        strSQL = new StringBuilder();

                        // The CIF passes through FixSQLValue, so a null CIF is written as an empty
                        // string.
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc " + DB_Com_Methods.WRLC() + " SET ");
                        switch ((Convert.ToString(oRecordSet["CAH_Sequence_Id"])).Trim())
                        {
                            //Update CIF 1-5
                            case "1":
                                strSQL.AppendLine("CDM_External_ID_1 = '" + FixSQLValue(I_str_AH_New_CIF) + "'");
                                break;
                            case "2":
                                strSQL.AppendLine("CDM_External_ID_2 = '" + FixSQLValue(I_str_AH_New_CIF) + "'");
                                break;
                            case "3":
                                strSQL.AppendLine("CDM_External_ID_3 = '" + FixSQLValue(I_str_AH_New_CIF) + "'");
                                break;
                            case "4":
                                strSQL.AppendLine("CDM_External_ID_4 = '" + FixSQLValue(I_str_AH_New_CIF) + "'");
                                break;
                            case "5":
                                strSQL.AppendLine("CDM_External_ID_5 = '" + FixSQLValue(I_str_AH_New_CIF) + "'");
                                break;
                        }

                        // Targets CustomerDetails_Misc by CDM_Customer_Id, one customer per
                        // statement.
                        strSQL.AppendLine(" WHERE CDM_Customer_Id = " + oRecordSet["CAH_Customer_Id"]?.ToString());

                        // Same success test as the salutation update: the statement counts as done
                        // when the helper returns 1.
                        if (1 == ExecuteSQLWithRecordCount(oDBAccess, oDBCommand, strSQL.ToString(), intTemp) == true)
                        {
                            lngTotalRecordsAffected += intTemp;
                        }
                        else
                        {
                            response.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS)";
                            response.Response = false;
                            if (blnIsNewConn)
                            {
                                oDBAccess.RollBackTransaction(true);
                            }
                            return false;
                        }
                    }

                    response.ErrorMessage = lngTotalRecordsAffected + " Customer account(s) updated for CIF !";
                    if (blnIsNewConn)
                    {
                        // Commits only a transaction opened here, after every customer's statement
                        // has run.
                        oDBAccess.CommitTransaction(FinIQDBMeths.OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {
                    //Error
                    response.ErrorMessage = "No dependent records found (UPDATE ACCOUNTS)";
                    if (blnIsNewConn)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }
                    // No linked customers still ends in a true result for the caller, after an
                    // owned transaction is rolled back.
                    response.Response = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                rsRecordSet = null;
            }
            return true;
        }
        #endregion Update_Accounts_When_CIF_Changed

        #region Helper for Update Accounts
        /// <summary>
        /// Gets a command for the SQL text p from the given accessor, runs it with ExecuteNonQuery
        /// and returns 1. Any exception is rethrown after the 0 assignment, so the method returns 1
        /// or throws. The oDBCommand argument is overwritten locally by the new command.
        /// </summary>
        internal int ExecuteSQLWithRecordCount(FinIQDBMeths.IFINIQDBAccess oDBAccess, IDbCommand oDBCommand, string p, long O_intTemp)
        {
            int functionReturnValue = 0;
            try
            {
                oDBCommand = oDBAccess.GetDBCommand(p);
                O_intTemp = oDBCommand.ExecuteNonQuery();
                functionReturnValue = 1;
            }
            catch (Exception e)
            {
                functionReturnValue = 0;
                throw e;
            }
            return functionReturnValue;

        }
        #endregion Helper for Update Accounts

        /// <summary>
        /// Refreshes the document type and ID held for an account holder in the Q_AH_Inserted,
        /// Q_AH_Updated or Q_AH_Deleted queue table, choosing the table from the holder's
        /// Q_AH_Inserted row. Returns true when the UPDATE succeeds or when nothing needs updating,
        /// and false when ExecuteSQL reports failure.
        /// </summary>
        internal bool DB_Insert_Into_Q_AH_Inserted_Or_Updated(DataContracts.Static.CustomerProfile.Account_Holder I_udt_AH, bool I_blnActivate, string UserID, FinIQDBMeths.IFINIQDBAccess I_dbAccess = null)
        {
            string strChkRecords = null;
            string strChkRecordsD = null;
            string strRecords = null;
            DataTable rsRecordSet = null;
            FinIQDBMeths.IFINIQDBAccess oDBAccess = null;
            bool blnIsNewConn = false;

            try
            {
                // Sets the flag on the caller's object before any query runs, so it stays changed
                // even if the method later fails; AH_Data must not be null.
                I_udt_AH.AH_Data.AHI_Processed_YN = "N";

                if (I_dbAccess != null)
                {
                    oDBAccess = I_dbAccess;
                    blnIsNewConn = false;
                }
                else
                {
                    oDBAccess = FinIQDBMeths.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(FinIQDBMeths.DBN.CommonDBName);
                    blnIsNewConn = true;
                }

                // An owned transaction is begun only when no accessor was passed in.
                if (blnIsNewConn)
                {
                    oDBAccess.BeginTransaction(FinIQDBMeths.OnErrorAction.RollBack);
                }


                // Only the first returned row is consulted below, and only the values N and Y lead
                // to an UPDATE; no row, or any other flag value, leaves strSQL empty.
                strRecords = "SELECT AHI_Processed_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRPC() + " WHERE AHI_AH_Id = " + I_udt_AH.AH_Data.AH_ID.ToString();
                rsRecordSet = oDBAccess.GetDataTable(strRecords);
                strSQL = new StringBuilder();

                // Flag N updates the pending Q_AH_Inserted row. Flag Y looks for the holder in
                // Q_AH_Updated, then in Q_AH_Deleted, and falls back to Q_AH_Inserted when it is
                // found in neither.
                if (rsRecordSet.Rows.Count > 0)
                {
                    if (rsRecordSet.Rows[0]["AHI_Processed_YN"].ToString() == "N")
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRLC() + " SET AHI_Doc_Type='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Type) + "',AHI_Doc_Id='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Id) + "'");

                        // The relationship number is written only when the entity's
                        // CaptureEBBSRelationshipNo value starts with Y after upper-casing, so
                        // 'y', 'Y' and 'Yes' all enable it; the default empty string leaves it
                        // off.
                        if (PelroRioConfigs.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                        {
                            strSQL.AppendLine( ", AHI_Relationship_No = '" + FixSQLValue(I_udt_AH.AH_Data.AH_Relationship_No) + "'");
                        }
                        strSQL.AppendLine(" WHERE AHI_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                    }
                    else if (rsRecordSet.Rows[0]["AHI_Processed_YN"].ToString() == "Y")
                    {
                        strChkRecords = " SELECT AHU_AH_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Updated " + DB_Com_Methods.WRPC() + " WHERE AHU_AH_Id = " + I_udt_AH.AH_Data.AH_ID.ToString();
                        if (oDBAccess.GetDataTable(strChkRecords).Rows.Count > 0)
                        {
                            strSQL = new StringBuilder();
                            // Besides the document fields, the Updated queue row is restamped with
                            // the server's current time from GetDate and with the given UserID.
                            strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Updated " + DB_Com_Methods.WRLC() + " SET "
                                             + "  AHU_Doc_Type ='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Type) + "' " +
                                               ",AHU_Doc_ID ='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Id) + "' " +
                                               ",AHU_Created_At=GetDate() " +
                                               ",AHU_Created_By='" + FixSQLValue(UserID) + "'");
                            strSQL.AppendLine(" WHERE AHU_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                        }
                        else
                        {
                            strChkRecordsD = "SELECT AHD_AH_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted " + DB_Com_Methods.WRPC() + " WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID.ToString();
                            if (oDBAccess.GetDataTable(strChkRecordsD).Rows.Count > 0)
                            {
                                strSQL = new StringBuilder();
                                // Same restamping of time and user for a holder found in the
                                // Deleted queue.
                                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted" + DB_Com_Methods.WRLC() + " SET "
                                    + "  AHD_Doc_Type ='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Type) + "' " +
                                      ",AHD_Doc_ID ='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Id) + "' " +
                                      ",AHD_Created_At=GetDate() " +
                                      ",AHD_Created_By='" + FixSQLValue(UserID) + "'");
                                strSQL.AppendLine(" WHERE AHD_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                            }
                            else
                            {
                                strSQL = new StringBuilder();
                                // A processed holder found in neither Updated nor Deleted gets its
                                // Inserted row updated as in the N case, relationship number rule
                                // included.
                                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRLC() + " SET AHI_Doc_Type='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Type) + "',AHI_Doc_Id='" + FixSQLValue(I_udt_AH.AH_Data.AH_Doc_Id) + "'");

                                if (PelroRioConfigs.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                                {
                                    strSQL.AppendLine( ", AHI_Relationship_No = '" + FixSQLValue(I_udt_AH.AH_Data.AH_Relationship_No) + "'");
                                }
                                strSQL.AppendLine(" WHERE AHI_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                            }
                        }
                    }
                }

                // An empty strSQL means nothing needed updating and counts as success, so an owned
                // transaction is still committed; the short-circuit || keeps ExecuteSQL from
                // running on empty text.
                if (strSQL.Length == 0 || oDBAccess.ExecuteSQL(strSQL.ToString()))
                {
                    if (blnIsNewConn)
                    {
                        oDBAccess.CommitTransaction(FinIQDBMeths.OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {
                    // ExecuteSQL returned false: an owned transaction is rolled back and the
                    // caller gets false, while a caller-supplied transaction is left for the
                    // caller to end.
                    if (blnIsNewConn)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Rolls back only a transaction opened here, then passes the exception on to the
                // caller.
                if ((oDBAccess != null) & blnIsNewConn)
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw ex;
            }
        }
        #endregion Functions
    }
}
