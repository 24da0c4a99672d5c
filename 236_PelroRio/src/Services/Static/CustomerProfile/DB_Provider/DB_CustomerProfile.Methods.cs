/*
 * Renames an account holder across every customer record it belongs to, inside a single database
 * transaction. Two queries come first: one lists the customers linked to the holder, and one lists
 * every holder of those customers in sequence order. For each customer, the code builds joint
 * names from those holders and updates CustomerDetails. It then carries the name into settlement,
 * customer-group, RM-mapping and deal tables, and optionally into misc-detail, audit-trail and
 * note tables. Any failed statement stops the loop and rolls the whole batch back. An exception is
 * rethrown as PelroRioServiceException after the rollback.
 */
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.CustomerAccount.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    partial class DB_CustomerProfile
    {
        /// <summary>
        /// Rebuilds the name columns of every customer record that this account holder belongs to,
        /// then carries the new name into settlement, deal, group-mapping and note tables. All
        /// statements run inside one transaction on the CICTOnline accessor. Returns true only
        /// after a commit and false after a rollback, and rethrows any exception as
        /// PelroRioServiceException once it has rolled back.
        /// </summary>
        internal bool Update_Accounts_When_AH_Name_Changed(long I_lng_AH_ID, string I_str_AH_New_Name, string I_str_AH_Old_Name, string I_strSalutation, string Global_Server_Date, string LoginID, string IPAddress, string I_strLicensee = "", string I_strUseDefaultPrintnameGenerationLogic = "", string I_strCustomerLayoutType = "", long I_lngEntityID = 0)
        {
            // ret collects the outcome text. On success ErrorMessage carries the summary of update
            // counts, not an error, so its name does not tell which case happened.
            InsertEditAHResponse ret = new InsertEditAHResponse();
            DataTable objDB = null;
            // strJoinSep is chosen per customer from its status. The other three hold the joined
            // names built from the holders in the second query.
            string strCustomerName = "", strPrintName_Line1 = "", strJoinSep = "";
            // strPrintName keeps salutations and every holder. The Line1 pair and the Line2FSD
            // value split the same names into a first-holder line and an others line.
            string strPrintName = "", strPrintName_Line2 = "", strPrintName_Line1FSD = "", strPrintName_Line2FSD = ""; ;
            IFINIQDBAccess objDataBase = null;
            // IsOpenedTransaction gates every commit and rollback call. bIsOK turns false on the
            // first failed statement and decides between commit and rollback after the loop.
            bool IsOpenedTransaction = false, bIsOK = true, bDirExists = false;
            StringBuilder sbSQL = null, sbSQL2 = null, sbSQL3 = null, sbSQL4 = null, sbSQL5 = null;
            DataTable dtc = null;
            StringBuilder sbSQL6 = null;
            // NUDT accumulates update counts across all customers in the loop. They are zeroed
            // once before the loop, not per customer, so the final summary reports totals.
            udt_AHName_Update_Count NUDT;
            NUDT = default(udt_AHName_Update_Count);
            string P_Data = "", P_ERROR_LOG = "";
            DataRow r;
            DataRow[] dr;

            // objCustomerManager writes the audit-trail rows, and objCustomerManager1 only loads
            // the current customer record for each loop pass.
            CustomerManager objCustomerManager = new CustomerManager();
            CustomerManager objCustomerManager1 = new CustomerManager();

            IDbCommand objSQLCom = null;
            int iCtr = 0;
            string logFile = P_ERROR_LOG;

            // Holds the single loaded customer record for the current loop pass. Element 0 is read
            // and changed for the audit trail and for the final CustomerName and PrintName_Line2
            // values.
            CustomerManagerData[] AllCustomerManagerRecords = null;
            string AHNameFSDFormat = null;
            string Y1 = null;
            try
            {
                sbSQL = new StringBuilder();
                sbSQL2 = new StringBuilder();
                sbSQL3 = new StringBuilder();
                sbSQL4 = new StringBuilder();
                sbSQL5 = new StringBuilder();
                sbSQL6 = new StringBuilder();
                // Only three counters are reset explicitly here; the rest start from
                // default(udt_AHName_Update_Count) set above.
                NUDT.O_cntCustomer = 0;
                NUDT.O_cntDeals = 0;
                NUDT.O_cntFR = 0;
                bIsOK = true;

                // Every statement in the method, reads included, goes through this one accessor,
                // so all of them share the transaction opened below.
                objDataBase = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IsOpenedTransaction = true;

                // With OnErrorAction.RollBack, the transaction is undone if the accessor reports
                // an error. The code below also rolls back explicitly on every failure path.
                if (IsOpenedTransaction)
                    objDataBase.BeginTransaction(OnErrorAction.RollBack);

                // First query: one row per customer this account holder is linked to, with the
                // holder's sequence position on that customer. Each row drives one pass of the
                // main loop.
                sbSQL.AppendLine(@"SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder ").Append(DB_Com_Methods.WNLC());
                sbSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());

                objDB = objDataBase.GetDataTable(sbSQL.ToString());

                // Second query: every holder of any customer that this holder belongs to, joined
                // to Account_Holder for name and salutation. It is used to rebuild the joint
                // names, so co-holders' names appear alongside this one.
                sbSQL2.AppendLine("SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id,AH_Name,AH_Salutation");
                sbSQL2.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_HOlder CAH WITH(NOLOCK)," +
                                             PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK)");

                sbSQL2.AppendLine(" Where CAH_Account_Holder_Id = AH.AH_ID");
                // Filters holders by the entity passed in. With the default I_lngEntityID of 0,
                // only holders whose AH_Entity_Id is 0 are returned.
                sbSQL2.AppendLine(" AND AH_ENtity_Id = " + I_lngEntityID.ToString());
                sbSQL2.AppendLine(" AND AH.AH_ID <> 0 ");
                sbSQL2.AppendLine(" AND CAH.CAH_Customer_Id IN (");
                sbSQL2.AppendLine(" SELECT CAH_Customer_Id  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder WITH(NOLOCK) ");
                sbSQL2.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString() + ")");


                // The sequence ordering matters. The name builder below expects sequence 1 to come
                // first for each customer, because case "1" starts the strings and later cases
                // append to them.
                sbSQL2.AppendLine(" ORDER By CAH_Customer_Id,CAH_Sequence_Id");

                dtc = objDataBase.GetDataTable(sbSQL2.ToString());

                // Both the main loop and the final commit sit inside this check. Without the first
                // table, the else branch rolls back and returns false without touching anything.
                if (objDB != null)
                {
                    // bDirExists gates every File.WriteAllText call in the method. WriteAllText
                    // replaces the file contents, so each call keeps only the latest message.
                    if (Convert.ToBoolean(System.IO.Directory.Exists(P_ERROR_LOG)))
                        bDirExists = true;
                    else
                        bDirExists = false;


                    // A non-empty salutation is put in front of the new name once, before the
                    // loop. For example, "Mr" and "John Doe" give "Mr John Doe", which is written
                    // to LongName or a joint-name column below.
                    if (I_strSalutation.ToString().Trim().Length > 0)
                        I_str_AH_New_Name = I_strSalutation + " " + I_str_AH_New_Name;


                    // One pass per customer linked to the holder. A failure anywhere inside uses
                    // break to leave this loop, so later customers are not touched and the
                    // rollback after the loop undoes earlier ones.
                    for (iCtr = 0; iCtr <= objDB.Rows.Count - 1; iCtr++)
                    {

                        r = objDB.Rows[iCtr];
                        Array.Resize(ref AllCustomerManagerRecords, 1);

                        // sbSQL and sbSQL6 are made new per customer. sbSQL3, sbSQL4 and sbSQL5
                        // are created once before the loop and only appended to.
                        sbSQL = new StringBuilder();
                        sbSQL6 = new StringBuilder();
                        // Of the name strings, only this one is reset here. The others are
                        // overwritten when the sequence-1 holder row is reached in the builder
                        // below.
                        strPrintName_Line1FSD = "";
                        AllCustomerManagerRecords = new CustomerManagerData[1];

                        DataTable AllCustomerRecords = null;
                        // The cast to long unboxes the column value directly, so CAH_Customer_ID
                        // must come back as a 64-bit integer or this throws InvalidCastException.
                        AllCustomerRecords = objCustomerManager1.LoadCustomer(I_lngEntityID.ToString(), "", (long)r["CAH_Customer_ID"], "", "", true, "");
                        if (AllCustomerRecords != null && AllCustomerRecords.Rows.Count > 0)
                        {
                            AllCustomerManagerRecords = AllCustomerRecords.ToList<CustomerManagerData>().ToArray();
                        }

                        // Picks the joint-name separator from the entity config and the customer
                        // status. The status is compared in upper case after trimming, so
                        // "Alternate " counts as ALTERNATE.
                        if (AllCustomerManagerRecords != null)
                        {
                            // The config flag reads inverted. When it is off the separator is
                            // always " / ". When it is on, the customer status picks it:
                            // "ALTERNATE", or "EITHER" found anywhere in it, gives "
                            // &/OR ", and anything else gives " & ".
                            if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseDefaultJointAccountNameSeparator", I_lngEntityID, ""))
                            {
                                strJoinSep = " / ";
                            }
                            else
                            {
                                if (AllCustomerManagerRecords[0].CustomerStatus.ToString().ToUpper().Trim() == "ALTERNATE"
                                    | AllCustomerManagerRecords[0].CustomerStatus.ToString().Trim().ToUpper().IndexOf("EITHER") >= 0)
                                {
                                    strJoinSep = " &/OR ";
                                }
                                else
                                {


                                    strJoinSep = " & ";
                                }
                            }

                            // Placeholders only. The sequence-1 holder row overwrites
                            // strCustomerName, and strPrintName_Line2 is set from strCustomerName
                            // after the names are built.
                            strCustomerName = " ";

                            strPrintName_Line2 = " ";
                        }

                        // When audit trail is on, the loaded record is stamped with the login and
                        // server date, and several text fields are run through
                        // Core_String.gFixSQLString. This prepares the record for the audit-trail
                        // writes further down.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                        {
                            AllCustomerManagerRecords[0].CustomerMisc5 = LoginID;
                            AllCustomerManagerRecords[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_Server_Date));
                            AllCustomerManagerRecords[0].Edited_By = LoginID;
                            AllCustomerManagerRecords[0].RelManager = Core_String.gFixSQLString(AllCustomerManagerRecords[0].RelManager);
                            AllCustomerManagerRecords[0].BranchNo = Core_String.gFixSQLString(AllCustomerManagerRecords[0].BranchNo);
                            AllCustomerManagerRecords[0].BookName = Core_String.gFixSQLString(AllCustomerManagerRecords[0].BookName);
                            AllCustomerManagerRecords[0].ShortName = Core_String.gFixSQLString(AllCustomerManagerRecords[0].ShortName);
                            AllCustomerManagerRecords[0].ReadAccess = Core_String.gFixSQLString(AllCustomerManagerRecords[0].ReadAccess);
                        }

                        // The holder's sequence on this customer picks the single CustomerDetails
                        // column that gets the new name. Sequence 1 is LongName, 2 and 3 are
                        // JointAccountName1 and 2, and 4 and 5 are JAH_Name3 and 4. No other
                        // sequence has a column here.
                        switch (r["CAH_Sequence_Id"].ToString().Trim())
                        {
                            case "1":
                                    sbSQL6.AppendLine(" LongName = '" + Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim()) + "'");
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                        AllCustomerManagerRecords[0].LongName = Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim());
                                    break;

                            case "2":
                                    sbSQL6.AppendLine(" JointAccountName1 = '" + Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim()) + "'");
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                        AllCustomerManagerRecords[0].JointAccountName1 = Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim());
                                    break;

                            case "3":
                                    sbSQL6.AppendLine(" JointAccountName2 = '" + Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim()) + "'");
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                        AllCustomerManagerRecords[0].JointAccountName2 = Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim());
                                    break;

                            case "4":
                                    sbSQL6.AppendLine(" JAH_Name3 = '" + Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim()) + "'");
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                        AllCustomerManagerRecords[0].JAH_Name3 = Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim());
                                    break;

                            case "5":
                                    sbSQL6.AppendLine(" JAH_Name4 = '" + Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim()) + "'");
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                        AllCustomerManagerRecords[0].JAH_Name4 = Core_String.gFixSQLString(I_str_AH_New_Name.ToString().Trim());
                                    break;
                        }

                        // Adds the count held in O_intTemp to the customer total, then builds the
                        // progress message that is written to the log file when the directory
                        // check passed.
                        NUDT.O_cntCustomer += NUDT.O_intTemp;
                        P_Data = NUDT.O_cntCustomer.ToString() + "Customer(s) updated for Account Holder name change.";
                        if (bDirExists)
                            System.IO.File.WriteAllText(logFile, P_Data);

                        // Rebuilds the joined names for this customer from every holder row in the
                        // second query. The names come from the stored AH_Name and AH_Salutation
                        // values, not from I_str_AH_New_Name.
                        if ((dtc != null && dtc.Rows.Count > 0))
                        {
                            // The filter picks the current customer's holder rows from the second
                            // query's table. The loop below treats them one sequence at a time.
                            dr = dtc.Select("CAH_Customer_Id=" + System.Convert.ToString(r["CAH_Customer_Id"].ToString().Trim()));
                            if ((dr != null))
                            {
                                for (int I = 0; I <= dr.Length - 1; I++)
                                {
                                    if ((dr[I]["CAH_Customer_ID"].ToString() == System.Convert.ToString(r["CAH_Customer_Id"].ToString().Trim())))
                                    {
                                        switch (dr[I]["CAH_Sequence_ID"].ToString())
                                        {
                                            // Sequence 1 starts every name string. For example,
                                            // salutation "Ms" and name "Ann" give strPrintName and
                                            // strPrintName_Line1 "Ms Ann", while strCustomerName
                                            // is just "Ann" because it never carries salutations.
                                            case "1":
                                                    if (DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation").Length > 0)
                                                    {
                                                        strPrintName = DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        strPrintName_Line1 = DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    else
                                                    {
                                                        strPrintName = DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        strPrintName_Line1 = DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    strCustomerName = DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                break;
                                            // Sequence 2 appends to the combined strings and
                                            // starts the second-line strings. For example, with
                                            // separator " & " and holder "Bob", strPrintName
                                            // becomes "Ms Ann & Bob", strPrintName_Line1FSD
                                            // becomes " & Bob", and strCustomerName becomes "Ann &
                                            // Bob".
                                            case "2":
                                                    if (DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation").Length > 0)
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        strPrintName_Line1FSD = strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    else
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        strPrintName_Line1FSD = strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    strCustomerName = strCustomerName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    strPrintName_Line2FSD = strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                break;

                                            case "3":
                                                    if (DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation").Length > 0)
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        // PadLeft(1) turns an empty flag into a single
                                                        // space, so only the exact value "N" keeps building
                                                        // the split lines. The default empty string and any
                                                        // other value take the else branch.
                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {

                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            // Outside "N" mode, a third holder clears both print
                                                            // lines. For a non-DBS layout with three or more
                                                            // holders, PrintName and PrintName_Line2 are then
                                                            // written as empty strings, while CustomerName still
                                                            // gets the full joined name.
                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {
                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }

                                                    strCustomerName = strCustomerName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                    // strPrintName_Line2FSD follows the same rule: in
                                                    // "N" mode it gains this holder's name without
                                                    // salutation, and otherwise it is cleared.
                                                    if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                    {
                                                        strPrintName_Line2FSD = strPrintName_Line2FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    else
                                                    {
                                                        strPrintName_Line2FSD = "";
                                                    }
                                                break;

                                            // Sequences 4 and 5 repeat the sequence-3 logic, each
                                            // appending one more holder with the separator, or
                                            // clearing the split lines when the flag is not "N".
                                            case "4":
                                                    if (DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation").Length > 0)
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {

                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {
                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }


                                                    strCustomerName = strCustomerName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                    if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                    {
                                                        strPrintName_Line2FSD = strPrintName_Line2FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    else
                                                    {

                                                        strPrintName_Line2FSD = "";
                                                    }

                                                break;

                                            case "5":
                                                    if (DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation").Length > 0)
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {

                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Salutation") + " " + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        strPrintName = strPrintName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                        if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                        {
                                                            strPrintName_Line1FSD = strPrintName_Line1FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                        }
                                                        else
                                                        {

                                                            strPrintName_Line1 = "";
                                                            strPrintName_Line1FSD = "";
                                                        }
                                                    }


                                                    strCustomerName = strCustomerName + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");

                                                    if (I_strUseDefaultPrintnameGenerationLogic.PadLeft(1) == "N")
                                                    {
                                                        strPrintName_Line2FSD = strPrintName_Line2FSD + strJoinSep + DB_Com_Methods.Get_Record_Value(dr[I], "AH_Name");
                                                    }
                                                    else
                                                    {

                                                        strPrintName_Line2FSD = "";
                                                    }
                                                break;
                                        }
                                    }
                                    else
                                        break;
                                }
                            }
                        }

                        // The DBS and TWOSTEP layouts store the full joined name without
                        // salutations as PrintName and leave PrintName_Line2 alone. Other layouts
                        // store the first-holder line as PrintName and the other holders as
                        // PrintName_Line2.
                        if (I_strCustomerLayoutType == "DBS" | I_strCustomerLayoutType == "TWOSTEP")
                        {
                            // sbSQL6 holds the one "column = 'new name'" assignment chosen by the
                            // sequence switch, so the name column is set first and the print
                            // columns follow.
                            sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET " + sbSQL6 + " , PrintName = '" + Core_String.gFixSQLString(strCustomerName) + "'");

                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                AllCustomerManagerRecords[0].PrintName = Core_String.gFixSQLString(strCustomerName);

                        }
                        else
                        {
                            sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET " + sbSQL6 + "  ");
                            sbSQL.AppendLine(" , PrintName = '" + Core_String.gFixSQLString(strPrintName_Line1) + "', PrintName_Line2 = '" + Core_String.gFixSQLString(strPrintName_Line1FSD) + "'");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                AllCustomerManagerRecords[0].PrintName = Core_String.gFixSQLString(strPrintName_Line1);
                        }
                        // Saved before the optional customer-id suffix below, so the Note_Deals
                        // cash account name gets the plain joined name without the suffix.
                        strPrintName_Line2 = strCustomerName;

                        // When this entity flag is on, "|" and the customer id are appended to
                        // both names. For example, "Ann & Bob" for customer 1234 becomes "Ann &
                        // Bob|1234". Every later table update uses these suffixed values.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ConcatPANToCustomerName", I_lngEntityID, ""))
                        {
                            strCustomerName = strCustomerName + "|" + r["CAH_Customer_Id"];
                            strPrintName = strPrintName + "|" + r["CAH_Customer_Id"];
                        }

                        // CustomerName in the customer database takes strPrintName, which includes
                        // salutations. The settlement, group, deal and note tables below take
                        // strCustomerName, which does not.
                        sbSQL.AppendLine(",CustomerName = '" + Core_String.gFixSQLString(strPrintName) + "'");
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                        {
                            sbSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(AllCustomerManagerRecords[0].CustomerMisc5 ?? "") + "'");
                            // Edited_At is set from the database server clock through getdate().
                            // The Global_Server_Date value stamped on the in-memory record above
                            // is used only for the audit trail.
                            sbSQL.AppendLine(",Edited_At= getdate()");
                            sbSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(AllCustomerManagerRecords[0].Edited_By ?? "") + "'");
                        }
                        sbSQL.AppendLine(" WHERE CustomerId = " + r["CAH_Customer_Id"]);

                        // These in-memory values are set after the UPDATE text is built and before
                        // the audit-trail calls that use this record, so the audit rows show the
                        // new names.
                        AllCustomerManagerRecords[0].CustomerName = Core_String.gFixSQLString(strPrintName);
                        AllCustomerManagerRecords[0].PrintName_Line2 = Core_String.gFixSQLString(strPrintName_Line1FSD);

                        // The customer audit-trail row is written before the CustomerDetails
                        // UPDATE runs. It is passed the record already changed above, together
                        // with login, date and IP.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                            objCustomerManager.DB_Insert_Update_CustomerAuditTrail(AllCustomerManagerRecords[0], "U", true, false, LoginID, Global_Server_Date, IPAddress, null);

                        // Only a result of 1 lets the chain of dependent updates go ahead; any
                        // other value records the CustomerDetails error and leaves the loop.
                        if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                        {
                            // This part has been enhanced to handle additional tables in PELRORIO
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", I_lngEntityID, "").ToUpper().ToString().StartsWith("Y", StringComparison.Ordinal))
                            {
                                sbSQL5.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc");
                                sbSQL5.AppendLine(" SET CDM_CustomerName='" + Core_String.gFixSQLString(strCustomerName) + "'");
                                sbSQL5.AppendLine(" WHERE CDM_Customer_Id='" + r["CAH_Customer_Id"] + "'");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                {
                                    // The misc audit trail is written through the open accessor,
                                    // so it belongs to the same transaction and is rolled back
                                    // with everything else if a later step fails.
                                    if (!objCustomerManager.DB_Insert_Update_Customer_Misc_AuditTrail(AllCustomerManagerRecords[0], "U", LoginID, IPAddress, objDataBase))
                                    {

                                        ret.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : AH Name change";
                                        ret.Response = false;
                                        bIsOK = false;
                                        break;
                                    }

                                }
                                if (!objDataBase.ExecuteSQL(sbSQL5.ToString()))
                                {

                                    ret.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : AH Name change";
                                    ret.Response = false;
                                    bIsOK = false;
                                    break;
                                }
                            }
                            // Settlement definitions for this customer get the new joined name,
                            // stamped with the server time and the Edited_By value taken from the
                            // loaded record.
                            sbSQL3.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition ");
                            sbSQL3.AppendLine(" SET CustomerName='" + Core_String.gFixSQLString(strCustomerName) + "'");
                            sbSQL3.AppendLine(",Updated_At= getdate()");
                            sbSQL3.AppendLine(",Updated_By='" + Core_String.gFixSQLString(AllCustomerManagerRecords[0].Edited_By ?? "") + "'");
                            sbSQL3.AppendLine(" WHERE CustomerId='" + r["CAH_Customer_Id"] + "'");

                            if (!objDataBase.ExecuteSQL(sbSQL3.ToString()))
                            {

                                ret.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : AH Name change";
                                ret.Response = false;
                                bIsOK = false;
                                break;
                            }



                            sbSQL4.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..CUSTOMERDETAILS ");
                            sbSQL4.AppendLine(" SET CustomerName='" + Core_String.gFixSQLString(strCustomerName) + "'");
                            sbSQL4.AppendLine(" WHERE CustomerId='" + r["CAH_Customer_Id"] + "'");

                            // This flag is read with entity 0, not I_lngEntityID. When it is on,
                            // the separate DCD CUSTOMERDETAILS update is skipped.
                            if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0, ""))
                            {
                                if (!objDataBase.ExecuteSQL(sbSQL4.ToString()))
                                {
                                    ret.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : AH Name change";
                                    ret.Response = false;
                                    bIsOK = false;
                                    break;
                                }
                            }

                            // The mapping row is found by joining on the customer group's current
                            // name. This must run before CustomerGroup is renamed below, or the
                            // join would match the new name and miss the old mapping rows.
                            sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ");
                            sbSQL.AppendLine(" SET Customer_Name = '" + Core_String.gFixSQLString(strCustomerName) + "'");
                            sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM");
                            sbSQL.AppendLine(" WHERE CG.CustomerId=" + r["CAH_Customer_Id"]);
                            sbSQL.AppendLine(" AND CG.CustomerName = RCGM.Customer_Name");

                            // O_intTemp is zeroed before each counted statement, and each success
                            // adds it to its own counter: O_cntCR here, then O_cntCGroup,
                            // O_cntDcdDeals, O_cntDeals and O_cntFR further down.
                            NUDT.O_intTemp = 0;
                            if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                            {
                                NUDT.O_cntCR += NUDT.O_intTemp;
                                P_Data = "RM Customer mapping : Customer name in RM mapping changed for PAN : " + r["CAH_Customer_Id"];
                                if (bDirExists)
                                    System.IO.File.WriteAllText(logFile, "I|" + P_Data);

                                // Runs only after the RM mapping step reported 1. If it fails, the
                                // else branch below ends the loop with the CustomerGroup error.
                                sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup");
                                sbSQL.AppendLine("SET CustomerName = '" + Core_String.gFixSQLString(strCustomerName) + "'");
                                sbSQL.AppendLine("WHERE CustomerId = " + r["CAH_Customer_Id"]);

                                NUDT.O_intTemp = 0;
                                if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                                {
                                    NUDT.O_cntCGroup += NUDT.O_intTemp;
                                    P_Data = "Customer Group mapping : " + NUDT.O_cntCGroup + " Customer group(s) updated for Customer name change of PAN : " + r["CAH_Customer_Id"];
                                    if (bDirExists)
                                        System.IO.File.WriteAllText(logFile, "I|" + P_Data);
                                    StringBuilder sbTemp = default(StringBuilder);
                                    sbTemp = new StringBuilder();
                                    // When audit trail is on, one data_edit_log row per deal of
                                    // this customer is copied from Deals joined to DealsMisc.
                                    // Old_CustomerName comes from Deals.Customer, so this insert
                                    // must run before the Deals UPDATE below changes it.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAuditTrailOnAHNameChange", I_lngEntityID, ""))
                                    {
                                        sbTemp.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..data_edit_log  ");
                                        sbTemp.AppendLine("(Login,OptionID,Updated_At,Updated_By,Old_CustomerName,");
                                        sbTemp.AppendLine("New_CustomerName, Old_Business_Unit,New_Business_Unit,");
                                        sbTemp.AppendLine("Old_PI_Account1,Old_PI_Account2, Old_PI_Account3,");
                                        sbTemp.AppendLine("Old_PI_Account4, New_PI_Account1, New_PI_Account2, New_PI_Account3,");
                                        sbTemp.AppendLine("New_PI_Account4, Old_dealername, New_dealername,");
                                        sbTemp.AppendLine("Old_Book, New_Book)");
                                        sbTemp.AppendLine("SELECT '" + Core_String.gFixSQLString(LoginID ?? "") + "' as Login,D.OptionID,GetDate(), ");
                                        sbTemp.AppendLine("'" + Core_String.gFixSQLString(LoginID ?? "") + "' as Updated_By,Customer as Old_CustomerName,");
                                        // Business unit, PI accounts, dealer and book are copied
                                        // into both the Old_ and New_ columns, because only the
                                        // customer name changes in this operation.
                                        sbTemp.AppendLine("'" + Core_String.gFixSQLString(strCustomerName) + "' as New_CustomerName, Business_Unit as Old_Business_Unit,Business_Unit as New_Business_Unit,");
                                        sbTemp.AppendLine("PI_Account1 as Old_PI_Account1,PI_Account2 as Old_PI_Account2,PI_Account3 as Old_PI_Account3,");
                                        sbTemp.AppendLine("PI_Account4 as Old_PI_Account4,PI_Account1 as New_PI_Account1,PI_Account2 as New_PI_Account2,PI_Account3 as New_PI_Account3,");
                                        sbTemp.AppendLine("PI_Account4 as New_PI_Account4,DealerName as Old_dealername,DealerName as New_dealername");
                                        sbTemp.AppendLine(",BookName as Old_Book,BookName as New_Book ");
                                        sbTemp.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals D WITH(NOLOCK),");
                                        sbTemp.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc DM WITH(NOLOCK) ");
                                        sbTemp.AppendLine(" WHERE D.CustomerID = " + r["CAH_Customer_Id"]);
                                        sbTemp.AppendLine(" AND D.OptionID = DM.OptionID ");

                                        if (!objDataBase.ExecuteSQL(sbTemp.ToString()))
                                        {
                                            ret.Response = false;
                                            ret.ErrorMessage = "Error : Update data_edit_log Deals (UPDATE ACCOUNTS)  : AH Name change";
                                            bIsOK = false;
                                            break;
                                        }
                                    }
                                    // Renames the customer on every deal row for this customer ID.
                                    // Failure here, or in the log insert just above, ends the loop
                                    // before the note tables are reached.
                                    sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals");
                                    sbSQL.AppendLine(" SET Customer='" + Core_String.gFixSQLString(strCustomerName) + "'");
                                    sbSQL.AppendLine(" WHERE CustomerID = " + r["CAH_Customer_Id"]);
                                    NUDT.O_intTemp = 0;
                                    if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                                    {
                                        NUDT.O_cntDcdDeals = NUDT.O_cntDcdDeals + NUDT.O_intTemp;

                                        P_Data = NUDT.O_cntDcdDeals.ToString() + " Deal(s) updated for Customer name change of PAN : " + r["CAH_Customer_Id"];
                                        if (bDirExists)
                                            System.IO.File.WriteAllText(logFile, "I|" + P_Data);
                                    }
                                    else
                                    {
                                        ret.Response = false;
                                        ret.ErrorMessage = "Error : Update DCD Deals (UPDATE ACCOUNTS)  : AH Name change";
                                        bIsOK = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // Failure of the CustomerGroup rename skips the deal and note
                                    // updates for this customer and triggers the rollback after
                                    // the loop.
                                    ret.Response = false;
                                    ret.ErrorMessage = "Error : Update CustomerGroup (UPDATE ACCOUNTS) : AH Name change";
                                    bIsOK = false;
                                    break;
                                }
                                // The note tables are updated only when this entity flag is on,
                                // and only after the group and deal steps for this customer
                                // succeeded.
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UpdateELNTablesWhenAHNameChangedInCustomerProfile", I_lngEntityID, ""))
                                {
                                    //ELN
                                    sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals");
                                    sbSQL.AppendLine(" SET Customer_Name = '" + Core_String.gFixSQLString(strCustomerName.ToString().Trim()) + "'");
                                    // Customer_Cash_AC_Name takes strPrintName_Line2, the joined
                                    // name saved before any customer-id suffix was added, while
                                    // Customer_Name takes the possibly suffixed name.
                                    sbSQL.AppendLine(",Customer_Cash_AC_Name = '" + Core_String.gFixSQLString(strPrintName_Line2.ToString().Trim()) + "'");
                                    sbSQL.AppendLine(" WHERE Customer_Id = '" + r["CAH_Customer_Id"] + "'");

                                    NUDT.O_intTemp = 0;
                                    if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                                    {
                                        NUDT.O_cntDeals += NUDT.O_intTemp;

                                        P_Data = NUDT.O_cntDeals.ToString() + " ELN Deal(s) updated for Customer name change of PAN : " + r["CAH_Customer_Id"];
                                        if (bDirExists)
                                            System.IO.File.WriteAllText(logFile, "I|" + P_Data);

                                        // Fixing results for the customer are renamed only after
                                        // Note_Deals reported success. Failure of either step ends
                                        // the loop with its own error message.
                                        sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Notes_Fixing_Results SET NFR_Customer_Name = '" + Core_String.gFixSQLString(strCustomerName.ToString().Trim()) + "'");
                                        sbSQL.AppendLine(" WHERE NFR_Customer_Id = '" + r["CAH_Customer_Id"] + "'");
                                        NUDT.O_intTemp = 0;
                                        if (ExecuteSQLWithRecordCount(objDataBase, objSQLCom, sbSQL.ToString(), NUDT.O_intTemp) == 1)
                                        {
                                            NUDT.O_cntFR += NUDT.O_intTemp;
                                            P_Data = NUDT.O_cntFR + " ELN Note Fixing Result updated for Customer name change of PAN : " + r["CAH_Customer_Id"];
                                            if (bDirExists)
                                                System.IO.File.WriteAllText(logFile, "I|" + P_Data);

                                            //'Update tranche ordering related tables with if the set up is Y
                                            if (Y1 == "Y")
                                            {
                                                // Tranche-order tables are updated only under the Y1
                                                // setting. A false result ends the loop with bIsOK
                                                // false, but ret.ErrorMessage is left as it was.
                                                if (!DB_Update_Tranche_Order_Tables_For_Name(r["CAH_Customer_ID"].ToString(), strCustomerName.ToString(), NUDT, bDirExists, objDataBase))
                                                {
                                                    bIsOK = false;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ret.Response = false;
                                            ret.ErrorMessage = "Error : Update Notes_Fixing_Results (UPDATE ACCOUNTS) : AH Name change";
                                            bIsOK = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ret.ErrorMessage = "Error : Update Note_Deals : AH Name change";
                                        ret.Response = false;
                                        bIsOK = false;
                                        break;
                                    }

                                }

                            }
                            else
                            {
                                // Reached when the RM mapping statement does not report 1. The
                                // settlement and DCD customer updates have already run for this
                                // customer and are undone by the rollback below.
                                ret.Response = false;
                                ret.ErrorMessage = "Error : Update Customer RM map (UPDATE ACCOUNTS) : AH Name change";
                                bIsOK = false;
                                break;
                            }
                        }
                        else
                        {
                            // Reached when the main CustomerDetails UPDATE does not report 1,
                            // before any dependent table is touched for this customer.
                            ret.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : AH Name change";
                            ret.Response = false;
                            bIsOK = false;
                            break;

                        }
                    }
                    // bIsOK stays true only if every customer passed every step. The commit then
                    // covers all customers at once, and any failure rolls back all of them
                    // together.
                    if (bIsOK)
                    {
                        // The short summary lists customer, group, RM mapping and DCD deal counts.
                        // The long one adds the note deal and fixing result counts, plus tranche
                        // order counts under the Y1 setting.
                        if ((AHNameFSDFormat == "N") | (AHNameFSDFormat == "NO"))
                        {
                            ret.ErrorMessage = NUDT.O_cntCustomer.ToString() + " Customer(s), " + NUDT.O_cntCGroup.ToString() + " Customer group(s), " + NUDT.O_cntCR.ToString() + " RM Mapping(s), ";
                            ret.ErrorMessage = ret.ErrorMessage + NUDT.O_cntDcdDeals.ToString() + " DCD Deal(s) updated ! for AH Name change";
                        }
                        else
                        {
                            ret.ErrorMessage = NUDT.O_cntCustomer.ToString() + " Customer(s), " + NUDT.O_cntCGroup.ToString() + " Customer group(s), " + NUDT.O_cntCR.ToString() + " RM Mapping(s), ";
                            ret.ErrorMessage = ret.ErrorMessage + NUDT.O_cntDcdDeals.ToString() + " DCD Deal(s), " + NUDT.O_cntDeals.ToString() + " ELN Deal(s)," + NUDT.O_cntFR.ToString() + " ELN Fixing result(s) ";

                            if (Y1 == "Y")
                            {
                                ret.ErrorMessage = ret.ErrorMessage + NUDT.O_cntNOC.ToString() + " Customer Order(s), " + NUDT.O_cntNOR.ToString() + " RM Order(s), AND " + NUDT.O_cntNA.ToString() + " Note Account(s) ";
                            }
                            ret.ErrorMessage = ret.ErrorMessage + "updated ! for AH Name change";
                        }

                        // The commit is issued with OnErrorAction.RollBack, so an error during
                        // commit goes through the accessor's rollback handling.
                        ret.Response = true;
                        //'Commit the transaction
                        if (IsOpenedTransaction)
                            objDataBase.CommitTransaction(OnErrorAction.RollBack, true);

                        return true;
                    }
                    else
                    {
                        //Rollback the transaction
                        if (bDirExists)
                            System.IO.File.WriteAllText(logFile, "E|" + ret.ErrorMessage);

                        // Undoes every statement from every customer in this call, including audit
                        // rows written through the accessor, then reports false.
                        if (IsOpenedTransaction)
                            objDataBase.RollBackTransaction(true);

                        return false;

                    }
                }
                else
                {
                    // Reached when the first query gives no table. Nothing has been written yet,
                    // so the rollback only closes the open transaction.
                    ret.ErrorMessage = "No dependent records found (UPDATE ACCOUNTS) : AH Name change";

                    if (IsOpenedTransaction)
                        objDataBase.RollBackTransaction(true);

                    ret.Response = false;
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the accessor or the customer manager,
                // lands here. The open transaction is rolled back before the error goes up.
                ret.Response = false;
                if (bDirExists)
                    System.IO.File.WriteAllText(logFile, "E| Error : (Update Accounts) :");

                // The rollback is attempted only if the accessor was created, so an exception from
                // the factory call itself skips it.
                if ((objDataBase != null) & IsOpenedTransaction)
                    objDataBase.RollBackTransaction(true);


                // The original exception is wrapped, so callers see PelroRioServiceException
                // rather than the underlying type.
                throw new PelroRioServiceException(ex);
            }


        }
    }
}
