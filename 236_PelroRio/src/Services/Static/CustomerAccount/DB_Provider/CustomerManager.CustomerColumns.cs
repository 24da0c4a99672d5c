/*
 * Reports which optional columns exist in three tables and runs five parameterised lookups against
 * the customer, common and DCD databases. GetColumns reads the column names of CustomerDetails,
 * CustomerDetails_Misc and SSIDefinition through the oConn accessor. It turns each expected name
 * into a true or false flag on the CustomerInfo member and returns that member. The query methods
 * each take oConn, creating an accessor from the factory when it is null, build SQL with
 * database-qualified table names, bind their arguments as string parameters and return the
 * resulting DataTable. Every query method clears oConn and SQL in its finally block, while
 * GetColumns leaves oConn assigned, so an accessor GetColumns creates is reused by the next call
 * on the same instance.
 */
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    /// <summary>
    /// FIN-7117 - Counterparty attributes
    /// </summary>
    internal partial class CustomerManager
    {
        /// <summary>
        /// Fetches three column-name lists and tests each expected name with List.Contains. That
        /// test is exact, case-sensitive string equality, so a column spelled customer_tax_status
        /// would leave Customer_Tax_Status false. Every flag whose test runs is written on each
        /// call, true or false, so a flag never keeps a true left by an earlier call against a
        /// different schema. The result is the CustomerInfo member filled in place. No try/catch
        /// wraps this method, so accessor failures reach the caller unwrapped.
        /// </summary>
        internal CustomerDetails GetColumns()
        {
            // A null oConn gets a new customer-database accessor; one left by an earlier call is
            // reused as it is, and this method never clears it afterwards.
            if (oConn == null)
            {
                //For Getting Column Fileds
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            }
            //For Getting Column Fileds
            List<string> ColumnList = oConn.GetColumnNames(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails");

            // The first list covers CustomerDetails only, so these nine flags describe that table
            // alone; a name present only in CustomerDetails_Misc would still read false here.
            if (ColumnList.Contains("Customer_Residency_YN"))
            {
                CustomerInfo.Customer_Residency_YN = true;
            }
            else
            {
                CustomerInfo.Customer_Residency_YN = false;
            }
            // Each block stands on its own: the outcome of one test has no effect on any other
            // flag, so the order of these blocks does not matter.
            if (ColumnList.Contains("Customer_Tax_Status"))
            {
                CustomerInfo.Customer_Tax_Status = true;
            }
            else
            {
                CustomerInfo.Customer_Tax_Status = false;
            }
            if (ColumnList.Contains("Verification_Status"))
            {
                CustomerInfo.Verification_Status = true;
            }
            else
            {
                CustomerInfo.Verification_Status = false;
            }
            // The JAH_ flags come in numbered pairs, 6 and 7, each tested separately, so a schema
            // with JAH_Name6 but not JAH_Name7 sets the first true and the second false.
            if (ColumnList.Contains("JAH_Name6"))
            {
                CustomerInfo.JAH_Name6 = true;
            }
            else
            {
                CustomerInfo.JAH_Name6 = false;
            }
            if (ColumnList.Contains("JAH_Name7"))
            {
                CustomerInfo.JAH_Name7 = true;
            }
            else
            {
                CustomerInfo.JAH_Name7 = false;
            }
            if (ColumnList.Contains("JAH_ID_Type6"))
            {
                CustomerInfo.JAH_ID_Type6 = true;
            }
            else
            {
                CustomerInfo.JAH_ID_Type6 = false;
            }
            if (ColumnList.Contains("JAH_ID_Type7"))
            {
                CustomerInfo.JAH_ID_Type7 = true;
            }
            else
            {
                CustomerInfo.JAH_ID_Type7 = false;
            }
            if (ColumnList.Contains("JAH_ID_No6"))
            {
                CustomerInfo.JAH_ID_No6 = true;
            }
            else
            {
                CustomerInfo.JAH_ID_No6 = false;
            }
            if (ColumnList.Contains("JAH_ID_No7"))
            {
                CustomerInfo.JAH_ID_No7 = true;
            }
            else
            {
                CustomerInfo.JAH_ID_No7 = false;
            }
            ColumnList = null;
            // From here ColumnList holds the CustomerDetails_Misc names, fetched from the same
            // customer database; the CustomerDetails list is no longer consulted by any later
            // test.
            ColumnList = oConn.GetColumnNames(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_Misc");
            // CDM_External_Id_ 1 to 5 are tested here and 6 to 8 further down; all eight read the
            // same Misc list, so the split has no effect on the result.
            if (ColumnList.Contains("CDM_External_Id_1"))
            {
                CustomerInfo.CDM_External_Id_1 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_1 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_2"))
            {
                CustomerInfo.CDM_External_Id_2 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_2 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_3"))
            {
                CustomerInfo.CDM_External_Id_3 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_3 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_4"))
            {
                CustomerInfo.CDM_External_Id_4 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_4 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_5"))
            {
                CustomerInfo.CDM_External_Id_5 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_5 = false;
            }
            // ReturnedMail_YN and SC_Code carry no CDM_ prefix, yet they are looked up in the Misc
            // list, so they turn true only when CustomerDetails_Misc has them.
            if (ColumnList.Contains("ReturnedMail_YN"))
            {
                CustomerInfo.ReturnedMail_YN = true;
            }
            else
            {
                CustomerInfo.ReturnedMail_YN = false;
            }
            if (ColumnList.Contains("SC_Code"))
            {
                CustomerInfo.SC_Code = true;
            }
            else
            {
                CustomerInfo.SC_Code = false;
            }
            // Entity id and input source are two separate columns; CDM_Input_Source here and
            // CDM_Update_Source further down are likewise independent flags.
            if (ColumnList.Contains("CDM_Customer_Entity_Id"))
            {
                CustomerInfo.CDM_Customer_Entity_Id = true;
            }
            else
            {
                CustomerInfo.CDM_Customer_Entity_Id = false;
            }
            if (ColumnList.Contains("CDM_Input_Source"))
            {
                CustomerInfo.CDM_Input_Source = true;
            }
            else
            {
                CustomerInfo.CDM_Input_Source = false;
            }
            // The MiscDate, MiscLong and MiscShort flags run in three blocks of five, each suffix
            // matched exactly by name; a column such as CDM_MiscDate6 has no flag and is simply
            // ignored.
            if (ColumnList.Contains("CDM_MiscDate1"))
            {
                CustomerInfo.CDM_MiscDate1 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscDate1 = false;
            }
            if (ColumnList.Contains("CDM_MiscDate2"))
            {
                CustomerInfo.CDM_MiscDate2 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscDate2 = false;
            }
            if (ColumnList.Contains("CDM_MiscDate3"))
            {
                CustomerInfo.CDM_MiscDate3 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscDate3 = false;
            }
            if (ColumnList.Contains("CDM_MiscDate4"))
            {
                CustomerInfo.CDM_MiscDate4 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscDate4 = false;
            }
            if (ColumnList.Contains("CDM_MiscDate5"))
            {
                CustomerInfo.CDM_MiscDate5 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscDate5 = false;
            }
            if (ColumnList.Contains("CDM_MiscLong1"))
            {
                CustomerInfo.CDM_MiscLong1 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscLong1 = false;
            }
            if (ColumnList.Contains("CDM_MiscLong2"))
            {
                CustomerInfo.CDM_MiscLong2 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscLong2 = false;
            }
            if (ColumnList.Contains("CDM_MiscLong3"))
            {
                CustomerInfo.CDM_MiscLong3 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscLong3 = false;
            }
            if (ColumnList.Contains("CDM_MiscLong4"))
            {
                CustomerInfo.CDM_MiscLong4 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscLong4 = false;
            }
            if (ColumnList.Contains("CDM_MiscLong5"))
            {
                CustomerInfo.CDM_MiscLong5 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscLong5 = false;
            }
            if (ColumnList.Contains("CDM_MiscShort1"))
            {
                CustomerInfo.CDM_MiscShort1 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscShort1 = false;
            }
            if (ColumnList.Contains("CDM_MiscShort2"))
            {
                CustomerInfo.CDM_MiscShort2 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscShort2 = false;
            }
            if (ColumnList.Contains("CDM_MiscShort3"))
            {
                CustomerInfo.CDM_MiscShort3 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscShort3 = false;
            }
            if (ColumnList.Contains("CDM_MiscShort4"))
            {
                CustomerInfo.CDM_MiscShort4 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscShort4 = false;
            }
            if (ColumnList.Contains("CDM_MiscShort5"))
            {
                CustomerInfo.CDM_MiscShort5 = true;
            }
            else
            {
                CustomerInfo.CDM_MiscShort5 = false;
            }
            if (ColumnList.Contains("CDM_Update_Source"))
            {
                CustomerInfo.CDM_Update_Source = true;
            }
            else
            {
                CustomerInfo.CDM_Update_Source = false;
            }
            // Parent bank and bank group each come as account, name and id columns, six names in
            // all, and every one is checked on its own, so a table holding only the ids reports
            // the four others false.
            if (ColumnList.Contains("CDM_Parent_Bank_AC"))
            {
                CustomerInfo.CDM_Parent_Bank_AC = true;
            }
            else
            {
                CustomerInfo.CDM_Parent_Bank_AC = false;
            }
            if (ColumnList.Contains("CDM_Bank_Group_AC"))
            {
                CustomerInfo.CDM_Bank_Group_AC = true;
            }
            else
            {
                CustomerInfo.CDM_Bank_Group_AC = false;
            }
            if (ColumnList.Contains("CDM_Internal_External_Type"))
            {
                CustomerInfo.CDM_Internal_External_Type = true;
            }
            else
            {
                CustomerInfo.CDM_Internal_External_Type = false;
            }
            if (ColumnList.Contains("CDM_Counterparty_Code"))
            {
                CustomerInfo.CDM_Counterparty_Code = true;
            }
            else
            {
                CustomerInfo.CDM_Counterparty_Code = false;
            }
            if (ColumnList.Contains("CDM_Parent_Bank_Name"))
            {
                CustomerInfo.CDM_Parent_Bank_Name = true;
            }
            else
            {
                CustomerInfo.CDM_Parent_Bank_Name = false;
            }
            if (ColumnList.Contains("CDM_Bank_Group_Name"))
            {
                CustomerInfo.CDM_Bank_Group_Name = true;
            }
            else
            {
                CustomerInfo.CDM_Bank_Group_Name = false;
            }
            if (ColumnList.Contains("CDM_Parent_Bank_Id"))
            {
                CustomerInfo.CDM_Parent_Bank_Id = true;
            }
            else
            {
                CustomerInfo.CDM_Parent_Bank_Id = false;
            }
            if (ColumnList.Contains("CDM_Bank_Group_Id"))
            {
                CustomerInfo.CDM_Bank_Group_Id = true;
            }
            else
            {
                CustomerInfo.CDM_Bank_Group_Id = false;
            }
            if (ColumnList.Contains("CDM_AIO_Account_No"))
            {
                CustomerInfo.CDM_AIO_Account_No = true;
            }
            else
            {
                CustomerInfo.CDM_AIO_Account_No = false;
            }
            if (ColumnList.Contains("CDM_Swift_Msg_YN"))
            {
                CustomerInfo.CDM_Swift_Msg_YN = true;
            }
            else
            {
                CustomerInfo.CDM_Swift_Msg_YN = false;
            }
            // Flags ending in _YN record only that the column exists; the Y or N values stored in
            // it are not read anywhere in this method.
            if (ColumnList.Contains("CDM_Professional_Investor_YN"))
            {
                CustomerInfo.CDM_Professional_Investor_YN = true;
            }
            else
            {
                CustomerInfo.CDM_Professional_Investor_YN = false;
            }
            if (ColumnList.Contains("CDM_HKMA_Cust_Type_Code"))
            {
                CustomerInfo.CDM_HKMA_Cust_Type_Code = true;
            }
            else
            {
                CustomerInfo.CDM_HKMA_Cust_Type_Code = false;
            }
            // Customer_Party_GL_Code and Limit_Status_Indicator also lack the CDM_ prefix but
            // still come from the Misc list, not from CustomerDetails.
            if (ColumnList.Contains("Customer_Party_GL_Code"))
            {
                CustomerInfo.Customer_Party_GL_Code = true;
            }
            else
            {
                CustomerInfo.Customer_Party_GL_Code = false;
            }
            if (ColumnList.Contains("Limit_Status_Indicator"))
            {
                CustomerInfo.Limit_Status_Indicator = true;
            }
            else
            {
                CustomerInfo.Limit_Status_Indicator = false;
            }
            if (ColumnList.Contains("CDM_Without_Personal_Guarantor_YN"))
            {
                CustomerInfo.CDM_Without_Personal_Guarantor_YN = true;
            }
            else
            {
                CustomerInfo.CDM_Without_Personal_Guarantor_YN = false;
            }
            if (ColumnList.Contains("CDM_Loan_Purpose"))
            {
                CustomerInfo.CDM_Loan_Purpose = true;
            }
            else
            {
                CustomerInfo.CDM_Loan_Purpose = false;
            }
            if (ColumnList.Contains("CDM_Base_Rate_Interest_Spread"))
            {
                CustomerInfo.CDM_Base_Rate_Interest_Spread = true;
            }
            else
            {
                CustomerInfo.CDM_Base_Rate_Interest_Spread = false;
            }
            if (ColumnList.Contains("CDM_Loan_scheme"))
            {
                CustomerInfo.CDM_Loan_scheme = true;
            }
            else
            {
                CustomerInfo.CDM_Loan_scheme = false;
            }
            if (ColumnList.Contains("CDM_Without_Personal_Guarantor_YN"))
            {
                CustomerInfo.CDM_Without_Personal_Guarantor_YN = true;
            }
            else
            {
                CustomerInfo.CDM_Without_Personal_Guarantor_YN = false;
            }
            if (ColumnList.Contains("CDM_Account_Approver"))
            {
                CustomerInfo.CDM_Account_Approver = true;
            }
            else
            {
                CustomerInfo.CDM_Account_Approver = false;
            }
            if (ColumnList.Contains("CDM_Verified_For_FirstTime"))
            {
                CustomerInfo.CDM_Verified_For_FirstTime = true;
            }
            else
            {
                CustomerInfo.CDM_Verified_For_FirstTime = false;
            }
            // Suitability validity period and date flag are distinct columns with distinct flags;
            // one can be present without the other.
            if (ColumnList.Contains("CDM_SD_Validity_Period"))
            {
                CustomerInfo.CDM_SD_Validity_Period = true;
            }
            else
            {
                CustomerInfo.CDM_SD_Validity_Period = false;
            }
            if (ColumnList.Contains("CDM_Suitability_Date_Flag"))
            {
                CustomerInfo.CDM_Suitability_Date_Flag = true;
            }
            else
            {
                CustomerInfo.CDM_Suitability_Date_Flag = false;
            }
            if (ColumnList.Contains("CDM_CertifiedCCP_YN"))
            {
                CustomerInfo.CDM_CertifiedCCP_YN = true;
            }
            else
            {
                CustomerInfo.CDM_CertifiedCCP_YN = false;
            }
            if (ColumnList.Contains("CDM_TR_Entity_ID"))
            {
                CustomerInfo.CDM_TR_Entity_ID = true;
            }
            else
            {
                CustomerInfo.CDM_TR_Entity_ID = false;
            }
            // The five CDM_Relationship_No_ columns are checked by full name, so each of the five
            // flags reflects exactly one column.
            if (ColumnList.Contains("CDM_Relationship_No_1"))
            {
                CustomerInfo.CDM_Relationship_No_1 = true;
            }
            else
            {
                CustomerInfo.CDM_Relationship_No_1 = false;
            }
            if (ColumnList.Contains("CDM_Relationship_No_2"))
            {
                CustomerInfo.CDM_Relationship_No_2 = true;
            }
            else
            {
                CustomerInfo.CDM_Relationship_No_2 = false;
            }
            if (ColumnList.Contains("CDM_Relationship_No_3"))
            {
                CustomerInfo.CDM_Relationship_No_3 = true;
            }
            else
            {
                CustomerInfo.CDM_Relationship_No_3 = false;
            }
            if (ColumnList.Contains("CDM_Relationship_No_4"))
            {
                CustomerInfo.CDM_Relationship_No_4 = true;
            }
            else
            {
                CustomerInfo.CDM_Relationship_No_4 = false;
            }
            if (ColumnList.Contains("CDM_Relationship_No_5"))
            {
                CustomerInfo.CDM_Relationship_No_5 = true;
            }
            else
            {
                CustomerInfo.CDM_Relationship_No_5 = false;
            }
            // CDM_Salutation and CDM_NameThai_Salutation are separate columns; the presence of one
            // says nothing about the other.
            if (ColumnList.Contains("CDM_Salutation"))
            {
                CustomerInfo.CDM_Salutation = true;
            }
            else
            {
                CustomerInfo.CDM_Salutation = false;
            }
            if (ColumnList.Contains("CDM_NameThai_Salutation"))
            {
                CustomerInfo.CDM_NameThai_Salutation = true;
            }
            else
            {
                CustomerInfo.CDM_NameThai_Salutation = false;
            }
            if (ColumnList.Contains("CDM_External_Id_6"))
            {
                CustomerInfo.CDM_External_Id_6 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_6 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_7"))
            {
                CustomerInfo.CDM_External_Id_7 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_7 = false;
            }
            if (ColumnList.Contains("CDM_External_Id_8"))
            {
                CustomerInfo.CDM_External_Id_8 = true;
            }
            else
            {
                CustomerInfo.CDM_External_Id_8 = false;
            }
            if (ColumnList.Contains("CDM_GoodGuy_Flag"))
            {
                CustomerInfo.CDM_GoodGuy_Flag = true;
            }
            else
            {
                CustomerInfo.CDM_GoodGuy_Flag = false;
            }
            // CDM_Doc_Delivery and Doc_Delivery_YN are separate columns with separate flags, and
            // either can be true while the other is false.
            if (ColumnList.Contains("CDM_Doc_Delivery"))
            {
                CustomerInfo.CDM_Doc_Delivery = true;
            }
            else
            {
                CustomerInfo.CDM_Doc_Delivery = false;
            }
            if (ColumnList.Contains("Doc_Delivery_YN"))
            {
                CustomerInfo.Doc_Delivery_YN = true;
            }
            else
            {
                CustomerInfo.Doc_Delivery_YN = false;
            }
            if (ColumnList.Contains("CDM_PIPRPT_Flag"))
            {
                CustomerInfo.CDM_PIPRPT_Flag = true;
            }
            else
            {
                CustomerInfo.CDM_PIPRPT_Flag = false;
            }
            if (ColumnList.Contains("CDM_IPIRPT_Flag"))
            {
                CustomerInfo.CDM_IPIRPT_Flag = true;
            }
            else
            {
                CustomerInfo.CDM_IPIRPT_Flag = false;
            }
            // Each identifier-style column below, from CDM_TLT_Id to CDM_SG_Code, sets only the
            // flag of the same name.
            if (ColumnList.Contains("CDM_TLT_Id"))
            {
                CustomerInfo.CDM_TLT_Id = true;
            }
            else
            {
                CustomerInfo.CDM_TLT_Id = false;
            }
            if (ColumnList.Contains("CDM_Service_Code"))
            {
                CustomerInfo.CDM_Service_Code = true;
            }
            else
            {
                CustomerInfo.CDM_Service_Code = false;
            }
            if (ColumnList.Contains("CDM_CDS_Account_No"))
            {
                CustomerInfo.CDM_CDS_Account_No = true;
            }
            else
            {
                CustomerInfo.CDM_CDS_Account_No = false;
            }
            if (ColumnList.Contains("CDM_GIA_Account_No"))
            {
                CustomerInfo.CDM_GIA_Account_No = true;
            }
            else
            {
                CustomerInfo.CDM_GIA_Account_No = false;
            }
            if (ColumnList.Contains("CDM_Client_Code"))
            {
                CustomerInfo.CDM_Client_Code = true;
            }
            else
            {
                CustomerInfo.CDM_Client_Code = false;
            }
            if (ColumnList.Contains("CDM_SG_Code"))
            {
                CustomerInfo.CDM_SG_Code = true;
            }
            else
            {
                CustomerInfo.CDM_SG_Code = false;
            }
            if (ColumnList.Contains("CDM_Suspension_Remark"))
            {
                CustomerInfo.CDM_Suspension_Remark = true;
            }
            else
            {
                CustomerInfo.CDM_Suspension_Remark = false;
            }
            if (ColumnList.Contains("CDM_CDT_YN"))
            {
                CustomerInfo.CDM_CDT_YN = true;
            }
            else
            {
                CustomerInfo.CDM_CDT_YN = false;
            }
            if (ColumnList.Contains("CDM_PEP_YN"))
            {
                CustomerInfo.CDM_PEP_YN = true;
            }
            else
            {
                CustomerInfo.CDM_PEP_YN = false;
            }
            // Here the column name and the flag name differ: the presence of CDM_FATCA_YN is
            // stored in CustomerInfo.CDM_FATCA, so searching the flags for the column's full name
            // will not find this line.
            if (ColumnList.Contains("CDM_FATCA_YN"))
            {
                CustomerInfo.CDM_FATCA = true;
            }
            else
            {
                CustomerInfo.CDM_FATCA = false;
            }
            if (ColumnList.Contains("CDM_Vulnerable"))
            {
                CustomerInfo.CDM_Vulnerable = true;
            }
            else
            {
                CustomerInfo.CDM_Vulnerable = false;
            }
            // Agreement tenure and agreement end date are the last two Misc columns tested; the
            // list is replaced right after them.
            if (ColumnList.Contains("CDM_Agreement_Tenure"))
            {
                CustomerInfo.CDM_Agreement_Tenure = true;
            }
            else
            {
                CustomerInfo.CDM_Agreement_Tenure = false;
            }
            if (ColumnList.Contains("CDM_Agreement_End_Date"))
            {
                CustomerInfo.CDM_Agreement_End_Date = true;
            }
            else
            {
                CustomerInfo.CDM_Agreement_End_Date = false;
            }
            //FIN-7117
            ColumnList = oConn.GetColumnNames(PELRORIO_DBN.Instance().DCDDBName, "SSIDefinition");
            if (ColumnList.ToString().Length > 0)
            {
                // Every flag in this block comes from the SSIDefinition list of the DCD database,
                // fetched through the same accessor with the DCD database name passed alongside
                // the table, even though the flags live on the same CustomerInfo as the
                // customer-table flags.
                if (ColumnList.Contains("Reason"))
                {
                    CustomerInfo.Reason = true;
                }
                else
                {
                    CustomerInfo.Reason = false;
                }
                if (ColumnList.Contains("Created_At"))
                {
                    CustomerInfo.Created_At = true;
                }
                else
                {
                    CustomerInfo.Created_At = false;
                }
                // The audit columns come in At and By pairs for created, deactivated, updated,
                // verified and rejected, and each half of a pair is tested on its own.
                if (ColumnList.Contains("Created_By"))
                {
                    CustomerInfo.Created_By = true;
                }
                else
                {
                    CustomerInfo.Created_By = false;
                }
                if (ColumnList.Contains("Deactivated_At"))
                {
                    CustomerInfo.Deactivated_At = true;
                }
                else
                {
                    CustomerInfo.Deactivated_At = false;
                }
                if (ColumnList.Contains("Deactivated_By"))
                {
                    CustomerInfo.Deactivated_By = true;
                }
                else
                {
                    CustomerInfo.Deactivated_By = false;
                }
                if (ColumnList.Contains("Updated_At"))
                {
                    CustomerInfo.Updated_At = true;
                }
                else
                {
                    CustomerInfo.Updated_At = false;
                }
                if (ColumnList.Contains("Updated_By"))
                {
                    CustomerInfo.Updated_By = true;
                }
                else
                {
                    CustomerInfo.Updated_By = false;
                }
                if (ColumnList.Contains("Verified_At"))
                {
                    CustomerInfo.Verified_At = true;
                }
                else
                {
                    CustomerInfo.Verified_At = false;
                }
                if (ColumnList.Contains("Verified_By"))
                {
                    CustomerInfo.Verified_By = true;
                }
                else
                {
                    CustomerInfo.Verified_By = false;
                }
                if (ColumnList.Contains("Verified_YN"))
                {
                    CustomerInfo.Verified_YN = true;
                }
                else
                {
                    CustomerInfo.Verified_YN = false;
                }
                // Intermediary bank code, name and counterparty account number are three
                // independent columns and set three independent flags.
                if (ColumnList.Contains("Intermediary_Bank_Code"))
                {
                    CustomerInfo.Intermediary_Bank_Code = true;
                }
                else
                {
                    CustomerInfo.Intermediary_Bank_Code = false;
                }
                if (ColumnList.Contains("Intermediary_Bank_Name"))
                {
                    CustomerInfo.Intermediary_Bank_Name = true;
                }
                else
                {
                    CustomerInfo.Intermediary_Bank_Name = false;
                }
                if (ColumnList.Contains("Intermediary_Bank_Cpty_AC_No"))
                {
                    CustomerInfo.Intermediary_Bank_Cpty_AC_No = true;
                }
                else
                {
                    CustomerInfo.Intermediary_Bank_Cpty_AC_No = false;
                }
                // Direct and intermediary routing codes are separate columns: CHIP_Code and
                // Intermediary_CHIP_Code, SORT_Code and Intermediary_SORT_Code each get their own
                // flag.
                if (ColumnList.Contains("CHIP_Code"))
                {
                    CustomerInfo.CHIP_Code = true;
                }
                else
                {
                    CustomerInfo.CHIP_Code = false;
                }
                if (ColumnList.Contains("SORT_Code"))
                {
                    CustomerInfo.SORT_Code = true;
                }
                else
                {
                    CustomerInfo.SORT_Code = false;
                }
                if (ColumnList.Contains("Intermediary_CHIP_Code"))
                {
                    CustomerInfo.Intermediary_CHIP_Code = true;
                }
                else
                {
                    CustomerInfo.Intermediary_CHIP_Code = false;
                }
                if (ColumnList.Contains("Intermediary_SORT_Code"))
                {
                    CustomerInfo.Intermediary_SORT_Code = true;
                }
                else
                {
                    CustomerInfo.Intermediary_SORT_Code = false;
                }
                if (ColumnList.Contains("Branch_Code"))
                {
                    CustomerInfo.Branch_Code = true;
                }
                else
                {
                    CustomerInfo.Branch_Code = false;
                }
                if (ColumnList.Contains("AccountName"))
                {
                    CustomerInfo.AccountName = true;
                }
                else
                {
                    CustomerInfo.AccountName = false;
                }
                if (ColumnList.Contains("Rejected_At"))
                {
                    CustomerInfo.Rejected_At = true;
                }
                else
                {
                    CustomerInfo.Rejected_At = false;
                }
                if (ColumnList.Contains("Rejected_By"))
                {
                    CustomerInfo.Rejected_By = true;
                }
                else
                {
                    CustomerInfo.Rejected_By = false;
                }
                if (ColumnList.Contains("Rejected_Reason"))
                {
                    CustomerInfo.Rejected_Reason = true;
                }
                else
                {
                    CustomerInfo.Rejected_Reason = false;
                }
                // FIN-3897 
                if (ColumnList.Contains("Facility_Description"))
                {
                    CustomerInfo.Facility_Description = true;
                }
                else
                {
                    CustomerInfo.Facility_Description = false;
                }
                // Matching is exact, so Facility_link_No must be spelled with a lowercase l in the
                // table; a column named Facility_Link_No would leave this flag false.
                if (ColumnList.Contains("Facility_Type"))
                {
                    CustomerInfo.Facility_Type = true;
                }
                else
                {
                    CustomerInfo.Facility_Type = false;
                }
                if (ColumnList.Contains("Facility_link_No"))
                {
                    CustomerInfo.Facility_link_No = true;
                }
                else
                {
                    CustomerInfo.Facility_link_No = false;
                }
                if (ColumnList.Contains("BIC_Code"))
                {
                    CustomerInfo.BIC_Code = true;
                }
                else
                {
                    CustomerInfo.BIC_Code = false;
                }
                // The four Code_95 flags, Q, R, S and C, are each set from their own column; none
                // implies another.
                if (ColumnList.Contains("Code_95Q"))
                {
                    CustomerInfo.Code_95Q = true;
                }
                else
                {
                    CustomerInfo.Code_95Q = false;
                }
                if (ColumnList.Contains("Code_95R"))
                {
                    CustomerInfo.Code_95R = true;
                }
                else
                {
                    CustomerInfo.Code_95R = false;
                }
                if (ColumnList.Contains("Code_95S"))
                {
                    CustomerInfo.Code_95S = true;
                }
                else
                {
                    CustomerInfo.Code_95S = false;
                }
                if (ColumnList.Contains("Code_95C"))
                {
                    CustomerInfo.Code_95C = true;
                }
                else
                {
                    CustomerInfo.Code_95C = false;
                }
                // Broker code and group come first, then the three settlement columns for bank
                // name, name and bank account, each set from its own name.
                if (ColumnList.Contains("Broker_Code"))
                {
                    CustomerInfo.Broker_Code = true;
                }
                else
                {
                    CustomerInfo.Broker_Code = false;
                }
                if (ColumnList.Contains("Broker_Group"))
                {
                    CustomerInfo.Broker_Group = true;
                }
                else
                {
                    CustomerInfo.Broker_Group = false;
                }
                if (ColumnList.Contains("Broker_Settlement_Bank_Name"))
                {
                    CustomerInfo.Broker_Settlement_Bank_Name = true;
                }
                else
                {
                    CustomerInfo.Broker_Settlement_Bank_Name = false;
                }
                if (ColumnList.Contains("Broker_Settlement_Name"))
                {
                    CustomerInfo.Broker_Settlement_Name = true;
                }
                else
                {
                    CustomerInfo.Broker_Settlement_Name = false;
                }
                if (ColumnList.Contains("Broker_Settlement_Bank_Account"))
                {
                    CustomerInfo.Broker_Settlement_Bank_Account = true;
                }
                else
                {
                    CustomerInfo.Broker_Settlement_Bank_Account = false;
                }

            }
            // The value returned is the CustomerInfo member these lines filled in, so the
            // manager's member and the result hold the same flags after the call.
            return CustomerInfo;
        }

        /// <summary>
        /// FIN-9530
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_CustomerAccountMapping(string CustomerID)
        {
            // Any failure, including a failed connection or a bad query, reaches the caller as a
            // PelroRioServiceException that wraps the original exception.
            try
            {
                // An accessor already held in oConn, such as the one GetColumns keeps, is reused;
                // only when it is null is a customer-database accessor created.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // One slot, matching the single @CustomerID placeholder in the query text.
                IDbDataParameter[] Param = new IDbDataParameter[1];

                // The table is written as database..Customer_Account_Mapping with the name from
                // PELRORIO_DBN, so the query names its database whichever accessor oConn holds;
                // the WNLC fragment is appended after the table name.
                SQL.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Account_Mapping ").Append(DB_Com_Methods.WNLC());
                // Every column of each mapping row whose CA_Customer_Id equals the argument is
                // returned.
                SQL.AppendLine(" WHERE CA_Customer_Id =@CustomerID ");

                // The ID travels as a string parameter, not as part of the text, so a value such
                // as 12'3 is sent as data and cannot end the quoted string.
                Param[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Param);
            }

            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                // With oConn cleared, the next query method creates a fresh accessor for its own
                // database instead of reusing this one.
                oConn = null;
                SQL = null;
            }
        }


        /// <summary> FIN-9530 
        /// 
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_CustomerAccountHolder(string CustomerID)
        {
            // Runs the same Customer_Account_Mapping query as DB_Get_CustomerAccountMapping with
            // the same parameter, so both return the same rows for the same ID; a change to one
            // query text does not reach the other.
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                IDbDataParameter[] Param = new IDbDataParameter[1];

                SQL.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Account_Mapping ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CA_Customer_Id =@CustomerID ");

                // The single parameter is bound under the same name as its placeholder; the name
                // must match exactly for the accessor to bind it.
                Param[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Param);
            }

            catch (Exception exp)
            {
                // The original exception is passed into PelroRioServiceException, and the finally
                // block still clears oConn and SQL on this path.
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }


        }



        /// <summary>
        /// FIN-9530
        /// </summary>
        /// <param name="I_intEntityId"></param>
        /// <param name="I_blnCloseConn"></param>
        /// <param name="i_strACType"></param>
        /// <returns></returns>
        internal DataTable DB_Read_Customer_Types(string I_intEntityId, bool I_blnCloseConn, string i_strACType)
        {
            // Returns the distinct customer types mapped to one entity in the common database,
            // optionally narrowed to one account type held in Misc1.
            try
            {
                // The text is built in a local StringBuilder rather than the SQL member, so
                // concurrent state in SQL has no part in this query, though the finally block
                // still sets SQL to null.
                StringBuilder strSQLText = new StringBuilder();
                if (oConn == null)
                {
                    // A common-database accessor is created only when oConn is null; an accessor
                    // held from elsewhere is reused, and the query still reaches the common
                    // database because both tables are qualified with CommonDBName.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Two slots, account type and entity id; both are filled on every call, even when
                // the account-type condition is left out of the text.
                IDbDataParameter[] Param = new IDbDataParameter[2];

                // The comma join pairs each Entity_Member_Map row of member type CT with the
                // Customer_Types row whose Customer_Type equals its Member_Id; Distinct collapses
                // repeats of the same Entity_Membermap_Id, Member_Id and Misc1.
                strSQLText.AppendLine(" SELECT Distinct Entity_Membermap_Id,Member_Id,CT.Misc1 FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ").Append(DB_Com_Methods.WNLC());
                strSQLText.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Types CT ").Append(DB_Com_Methods.WNLC());
                strSQLText.AppendLine(" WHERE EMM.Entity_Id= @I_intEntityId AND Member_Type='CT' AND EMM.Member_Id = CT.Customer_Type ");

                // An empty i_strACType means no account-type filter, and every customer type of
                // the entity is returned. A null value is not empty: it reaches ToUpper below and
                // fails, and the failure surfaces as a PelroRioServiceException.
                if (i_strACType != "")
                {
                    // Both sides are upper-cased, so the match ignores case: an argument of abc is
                    // sent as ABC and matches a Misc1 of Abc or ABC.
                    strSQLText.AppendLine(" AND upper(CT.Misc1)= @i_strACType ");
                }

                // One parameter filters both tables by entity, so a type is returned only when its
                // map row and its Customer_Types row carry the same entity id.
                strSQLText.AppendLine(" AND CT.Entity_Id= @I_intEntityId ");

                // ToUpper with no argument follows the current culture; when the filter is absent
                // this parameter is bound but nothing in the text refers to it.
                Param[0] = oConn.GetINParameter("@i_strACType", i_strACType.ToUpper(), System.Data.DbType.String);
                Param[1] = oConn.GetINParameter("@I_intEntityId", I_intEntityId, System.Data.DbType.String);

                return oConn.GetDataTable(strSQLText.ToString(), Param);

            }
            catch (Exception exp)
            {
                // Any failure, including the ToUpper call on the account type, is rethrown as
                // PelroRioServiceException after the finally block runs.
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                // Clears the accessor as the other query methods do, so a later call opens its
                // own.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// FIN-9530
        /// </summary>
        /// <param name="I_intEntityId"></param>
        /// <returns></returns>
        internal DataTable ReadBookName(string I_intEntityId)
        {
            // Lists books whose BookActivationFlag is '0', with id, name and code from the DCD
            // database, optionally for one entity, sorted by code.
            try
            {
                StringBuilder strSQLText = new StringBuilder();
                if (oConn == null)
                {
                    // A DCD accessor is created only when none is held; both tables below are
                    // qualified with DCDDBName, so a reused accessor still reaches them.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] Param = new IDbDataParameter[1];

                // Misc2 of BOOKMISC comes back under the alias BookCode, so callers read it by
                // that name; Distinct drops duplicates when several BOOKMISC rows for one book
                // carry the same Misc2.
                strSQLText.AppendLine(" SELECT Distinct BD.BookId,BD.BookName,BM.Misc2 as BookCode FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BOOKDETAILS BD ").Append(DB_Com_Methods.WNLC());
                strSQLText.AppendLine(" , ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BOOKMISC BM ").Append(DB_Com_Methods.WNLC());
                // The comma join is an inner join, so a book with no BOOKMISC row is left out even
                // when its flag is '0'.
                strSQLText.AppendLine(" WHERE BD.BookId = BM.BookId AND BD.BookActivationFlag = '0' ");
                // An empty entity id leaves the filter out, so books of every entity are listed;
                // any other value, including blanks, adds the filter.
                if (I_intEntityId != "")
                {
                    strSQLText.AppendLine(" AND Book_Entity_Id= @I_intEntityId ");
                }
                // Rows are ordered by book code; rows sharing a code have no fixed order among
                // themselves.
                strSQLText.AppendLine(" ORDER BY BM.Misc2 ");

                // Bound on every call, even when the entity condition is not in the text.
                Param[0] = oConn.GetINParameter("@I_intEntityId", I_intEntityId, System.Data.DbType.String);

                return oConn.GetDataTable(strSQLText.ToString(), Param);

            }
            catch (Exception exp)
            {
                // Errors from building or running the query reach the caller as
                // PelroRioServiceException, and oConn is cleared either way.
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// 2.24 FIN-2244 Group Credit Mangement (reported status as done, hence the implementation is done)
        /// </summary>
        /// <param name="DealerName"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        internal System.Data.DataTable Read_RM_Mapped_BookName(string DealerName, string EntityID)
        {
            // Reads BookName from DealerDetails for one dealer name within one entity, keeping
            // only rows whose DealerActivationFlag is '0'; several matching dealer rows give
            // several result rows.
            try
            {
                StringBuilder strSQLText = new StringBuilder();
                if (oConn == null)
                {
                    // Created for the DCD database only when oConn is null; the table below is
                    // qualified with DCDDBName, so a reused accessor reaches it too.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] Param = new IDbDataParameter[2];

                strSQLText.AppendLine(" SELECT BookName FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails ").Append(DB_Com_Methods.WNLC());
                // All three conditions must hold; the DealerName comparison follows the database's
                // own collation for case and trailing blanks.
                strSQLText.AppendLine(" WHERE DealerName= @DealerName And  DealerActivationFlag = '0' AND Dealer_Entity_Id =@DealerEntityId ");


                // Both arguments go in as string parameters, so a dealer name containing a quote
                // needs no escaping and the entity id is compared as text.
                Param[0] = oConn.GetINParameter("@DealerName", DealerName, System.Data.DbType.String);
                Param[1] = oConn.GetINParameter("@DealerEntityId", EntityID, System.Data.DbType.String);

                return oConn.GetDataTable(strSQLText.ToString(), Param);

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                // As in the other query methods, oConn and SQL are cleared whether the query
                // succeeds or throws.
                oConn = null;
                SQL = null;
            }
        }

    }
}
