/*
 * Handles account holder deactivation and several lookups for the customer profile service, inside
 * the DB_CustomerProfile partial class. The two name readers join account-holder links in the
 * common database with customer details in the customer database. The lookups read credit
 * officers, industry codes, templates and scheme codes through bound parameters. DB_DeActivate_AH
 * sends the full account holder record to usp_Account_Holder inside a transaction it opens itself,
 * and may queue the holder for export on the same accessor before committing. Each query method
 * gets a fresh accessor from PELRORIO_DB_FACTORY and resets the class-level strSQL builder before
 * building its text.
 */
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    partial class DB_CustomerProfile
    {

        /// <summary>
        /// Returns one row per customer linked to the given account holder, with customer id, name,
        /// holder id and sequence id. A holder with no matching links gives an empty table rather
        /// than an error.
        /// </summary>
        internal DataTable DB_Get_Account_Names(long I_lng_AH_ID)
        {
            IFINIQDBAccess dbAccess = null;
            // strSQL is a class-level builder, so it is replaced here and not appended to; text
            // left from an earlier query never reaches this one.
            strSQL = new StringBuilder();
            try
            {
                List<DC_Get_Account_Names> lstGetAccountNames = new List<DC_Get_Account_Names>();
                // The accessor is opened on the common database. Both tables are prefixed with a
                // database name and "..", so one connection reads across both databases in a
                // single statement.
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Check Customer Details table customeractivationflag for whether it is activated
                strSQL.AppendLine("SELECT CAH_Customer_Id,CustomerName,CAH_Account_Holder_Id,CAH_Sequence_Id  FROM "
                    + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder, "
                    + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD");
                // Only customers whose CustomeractivationFlag is '0' are returned. The holder id
                // is a long, so its text is always digits and can be placed in the SQL directly.
                // Customer_Account_Holder and CustomerDetails sit in different databases, and each
                // name is read from PELRORIO_DBN on every call.
                strSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString() + " AND CAH_Customer_Id = CD.CustomerId " + " AND CustomeractivationFlag = '0'");

                // For holder id 1001 the filter reads "CAH_Account_Holder_Id = 1001 AND
                // CAH_Customer_Id = CD.CustomerId AND CustomeractivationFlag = '0'", so a linked
                // customer whose flag holds any other value is left out.
                return dbAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            {               
                if (dbAccess != null)
                {
                    dbAccess = null;
                }
                
                // Only the innermost exception's message is kept; the new exception is a plain
                // Exception, so callers cannot tell a SQL error from other failures by type and do
                // not get the original stack.
                throw new Exception(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs the same join as DB_Get_Account_Names but has no activation filter, so every
        /// customer linked to the holder is returned whatever its CustomeractivationFlag holds.
        /// </summary>
        internal DataTable DB_Get_Account_NamesALL(long I_lng_AH_ID)
        {
            IFINIQDBAccess dbAccess = null;
            strSQL = new StringBuilder();
            try
            {
                List<DC_Get_Account_Names> lstGetAccountNames = new List<DC_Get_Account_Names>();
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT CAH_Customer_Id,CustomerName,CAH_Account_Holder_Id,CAH_Sequence_Id  FROM "
                    + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder, "
                    + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD");
                // For holder id 1001 the filter reads "CAH_Account_Holder_Id = 1001 AND
                // CAH_Customer_Id = CD.CustomerId", and the join alone decides which rows come
                // back.
                strSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString() + " AND CAH_Customer_Id = CD.CustomerId " + " ");

                return dbAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            {
                if (dbAccess != null)
                {
                    dbAccess = null;
                }

                // Errors are rethrown with the base exception's message only, the same way as in
                // DB_Get_Account_Names.
                throw new Exception(Ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Updates one account holder through usp_Account_Holder in deactivation mode and returns
        /// true only when the procedure succeeds and any export queue step also succeeds. A false
        /// return means the work was rolled back. Exceptions are rethrown after a rollback.
        /// </summary>
        internal bool DB_DeActivate_AH(Account_Holder I_udt_AH,
                                                Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields,
                                                int I_intActivation_Flag,
                                                String I_strAutoExportAccountHolders,
                                               long I_EntityId, string UserID, string IPAddress)
        {
            IFINIQDBAccess dbAccess = null;
            IDataParameter[] GetParameter = null;
            bool status = false;
            try
            {

                if (dbAccess == null)
                {
                    dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] GetParameterInfo = new IDbDataParameter[1];
                // The parameter array size depends on whether the AH_Customer_Type field is
                // visible. The visible branch below fills slots 83 to 92 with nine extra fields
                // and the error output. The other branch fills 83 and 84, and also 85 for one
                // licensee.
                if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility)
                {
                    Array.Resize(ref GetParameter, 94);
                }
                else
                {
                    Array.Resize(ref GetParameter, 86);
                }
                // Every string field goes through Core_String.gFixSQLString before it is bound,
                // and numeric fields such as AH_ID and AH_Entity_Id are turned to text first, so
                // the procedure receives all of them as DbType.String.
                GetParameter[0] = dbAccess.GetINParameter("@IUDType", "U", DbType.String);
                GetParameter[1] = dbAccess.GetINParameter("@IPAddress", Core_String.gFixSQLString(IPAddress), DbType.String);
                GetParameter[2] = dbAccess.GetINParameter("@AP_User", Core_String.gFixSQLString(UserID), DbType.String);
                GetParameter[3] = dbAccess.GetINParameter("@AH_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_ID.ToString()), DbType.String); //AH_ID
                GetParameter[4] = dbAccess.GetINParameter("@AH_Doc_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Type), DbType.String); //AH_Doc_Type
                GetParameter[5] = dbAccess.GetINParameter("@AH_Doc_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Id), DbType.String); //AH_Doc_Id
                GetParameter[6] = dbAccess.GetINParameter("@AH_Name", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Name), DbType.String); //AH_Name
                GetParameter[7] = dbAccess.GetINParameter("@AH_Type_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_1), DbType.String); //AH_Type_1
                GetParameter[8] = dbAccess.GetINParameter("@AH_Type_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_2), DbType.String); //AH_Type_2
                GetParameter[9] = dbAccess.GetINParameter("@AH_Address_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_1), DbType.String); //AH_Address_1
                GetParameter[10] = dbAccess.GetINParameter("@AH_Address_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_2), DbType.String); //AH_Address_2
                GetParameter[11] = dbAccess.GetINParameter("@AH_Address_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_3), DbType.String); //AH_Address_3
                GetParameter[12] = dbAccess.GetINParameter("@AH_Address_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_4), DbType.String); //AH_Address_4
                GetParameter[13] = dbAccess.GetINParameter("@AH_Contact_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_1), DbType.String); //AH_Contact_1
                GetParameter[14] = dbAccess.GetINParameter("@AH_Contact_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_2), DbType.String); //AH_Contact_2
                GetParameter[15] = dbAccess.GetINParameter("@AH_Contact_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_3), DbType.String); //AH_Contact_3
                GetParameter[16] = dbAccess.GetINParameter("@AH_Contact_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_4), DbType.String); //AH_Contact_4
                GetParameter[17] = dbAccess.GetINParameter("@AH_Contact_5", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_5), DbType.String); //AH_Contact_5
                GetParameter[18] = dbAccess.GetINParameter("@AH_Contact_6", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_6), DbType.String); //AH_Contact_6
                GetParameter[19] = dbAccess.GetINParameter("@AH_Email", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Email), DbType.String); //AH_Email
                GetParameter[20] = dbAccess.GetINParameter("@AH_Tax_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_1), DbType.String); //AH_Tax_1
                GetParameter[21] = dbAccess.GetINParameter("@AH_Tax_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_2), DbType.String); //AH_Tax_2
                GetParameter[22] = dbAccess.GetINParameter("@AH_Tax_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_3), DbType.String); //AH_Tax_3
                // Date fields go through Core_Date.PelroRioDateTime and are sent as strings. They
                // are not sent as DbType.DateTime, so the procedure receives whatever text format
                // that helper produces.
                GetParameter[23] = dbAccess.GetINParameter("@AH_Birth_Date", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Birth_Date.ToString()), DbType.String); //AH_Birth_Date
                GetParameter[24] = dbAccess.GetINParameter("@AH_Country_Nationality", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Nationality), DbType.String); //AH_Country_Nationality
                GetParameter[25] = dbAccess.GetINParameter("@AH_Country_Residence", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Residence), DbType.String); //AH_Country_Residence
                GetParameter[26] = dbAccess.GetINParameter("@AH_Company_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Company_Type), DbType.String); //AH_Company_Type
                GetParameter[27] = dbAccess.GetINParameter("@AH_Country_Registration", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Registration), DbType.String); //AH_Country_Registration
                GetParameter[28] = dbAccess.GetINParameter("@AH_Registration_Date", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Registration_Date.ToString()), DbType.String); //AH_Registration_Date
                GetParameter[29] = dbAccess.GetINParameter("@AH_Signature_Link", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Signature_Link), DbType.String); //AH_Signature_Link
                GetParameter[30] = dbAccess.GetINParameter("@AH_Created_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Created_By), DbType.String); //AH_Created_By
                GetParameter[31] = dbAccess.GetINParameter("@AH_Created_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Created_At.ToString()), DbType.String); //AH_Created_At
                GetParameter[32] = dbAccess.GetINParameter("@AH_Verified_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_By), DbType.String); //AH_Verified_By
                GetParameter[33] = dbAccess.GetINParameter("@AH_Verified_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Verified_At.ToString()), DbType.String); //AH_Verified_At
                GetParameter[34] = dbAccess.GetINParameter("@AH_Verified_YN_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_YN_FLag), DbType.String); //AH_Verified_YN_Flag
                GetParameter[35] = dbAccess.GetINParameter("@AH_Activation_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Activation_Flag.ToString()), DbType.String); //AH_Activation_Flag
                GetParameter[36] = dbAccess.GetINParameter("@AH_Misc_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_1), DbType.String); //AH_Misc_1
                GetParameter[37] = dbAccess.GetINParameter("@AH_Misc_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_2), DbType.String); //AH_Misc_2
                GetParameter[38] = dbAccess.GetINParameter("@AH_Misc_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_3), DbType.String); //AH_Misc_3
                GetParameter[39] = dbAccess.GetINParameter("@AH_Misc_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_4), DbType.String); //AH_Misc_4
                GetParameter[40] = dbAccess.GetINParameter("@AH_Misc_5", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_5), DbType.String); //AH_Misc_5
                GetParameter[41] = dbAccess.GetINParameter("@AH_Misc_6", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_6), DbType.String); //AH_Misc_6
                GetParameter[42] = dbAccess.GetINParameter("@AH_Misc_7", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_7), DbType.String); //AH_Misc_7
                GetParameter[43] = dbAccess.GetINParameter("@AH_Misc_8", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_8), DbType.String); //AH_Misc_8
                GetParameter[44] = dbAccess.GetINParameter("@AH_Misc_9", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_9), DbType.String); //AH_Misc_9
                GetParameter[45] = dbAccess.GetINParameter("@AH_Edited_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Edited_By), DbType.String); //AH_Edited_By
                GetParameter[46] = dbAccess.GetINParameter("@AH_Edited_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Edited_At.ToString()), DbType.String); //AH_Edited_At
                GetParameter[47] = dbAccess.GetINParameter("@AH_Entity_Id", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Entity_Id.ToString()), DbType.String); //AH_Entity_Id
                GetParameter[48] = dbAccess.GetINParameter("@AH_Deactivated_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Deactivated_At.ToString()), DbType.String); //AH_Deactivated_At
                GetParameter[49] = dbAccess.GetINParameter("@AH_Deactivated_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Deactivated_By), DbType.String); //AH_Deactivated_By
                GetParameter[50] = dbAccess.GetINParameter("@AH_City", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_City), DbType.String); //AH_City
                GetParameter[51] = dbAccess.GetINParameter("@AH_State", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State), DbType.String); //AH_State
                GetParameter[52] = dbAccess.GetINParameter("@AH_Sub_Status", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sub_Status), DbType.String); //AH_Sub_Status
                GetParameter[53] = dbAccess.GetINParameter("@AH_Country", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country), DbType.String); //AH_Country
                GetParameter[54] = dbAccess.GetINParameter("@AH_Salutation", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Salutation), DbType.String); //AH_Salutation
                GetParameter[55] = dbAccess.GetINParameter("@AH_Occupation_Business_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Occupation_Business_Code), DbType.String); //AH_Occupation_Business_Code
                GetParameter[56] = dbAccess.GetINParameter("@AH_State_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State_Code), DbType.String); //AH_State_Code
                GetParameter[57] = dbAccess.GetINParameter("@AH_Foreign_Address_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Foreign_Address_YN), DbType.String); //AH_Foreign_Address_YN
                GetParameter[58] = dbAccess.GetINParameter("@AH_Alternate_Doc_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_Type), DbType.String); //AH_Alternate_Doc_Type
                GetParameter[59] = dbAccess.GetINParameter("@AH_Alternate_Doc_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_ID), DbType.String); //AH_Alternate_Doc_ID
                GetParameter[60] = dbAccess.GetINParameter("@AH_VIP_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_VIP_Code), DbType.String); //AH_VIP_Code
                GetParameter[61] = dbAccess.GetINParameter("@AH_Class_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Class_Type), DbType.String); //AH_Class_Type
                GetParameter[62] = dbAccess.GetINParameter("@AH_CIF_No", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CIF_No), DbType.String); //AH_CIF_No
                GetParameter[63] = dbAccess.GetINParameter("@AH_CounterParty_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CounterParty_ID.ToString()), DbType.String); //AH_CounterParty_ID
                GetParameter[64] = dbAccess.GetINParameter("@AH_SBU_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_SBU_Code), DbType.String); //AH_SBU_Code
                // The @AH_PCM_ID argument is filled from AH_Catergory_ID, so the procedure gets
                // the category id under that parameter name.
                GetParameter[65] = dbAccess.GetINParameter("@AH_PCM_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Catergory_ID.ToString()), DbType.String); //AH_PCM_ID
                GetParameter[66] = dbAccess.GetINParameter("@AH_Old_New_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Old_New_Flag), DbType.String); //AH_Old_New_Flag
                GetParameter[67] = dbAccess.GetINParameter("@AH_Input_Source", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Input_Source), DbType.String); //AH_Input_Source
                GetParameter[68] = dbAccess.GetINParameter("@AH_Update_Source", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Update_Source), DbType.String); //AH_Update_Source
                // These five arguments are constants on every call. Only @I_intActivation_Flag
                // comes from the caller, as the text of the integer, for example "0" or "1".
                GetParameter[69] = dbAccess.GetINParameter("@UseTransaction", "N", DbType.String);
                GetParameter[70] = dbAccess.GetINParameter("@DeactivateActionYN", "Y", DbType.String);
                GetParameter[71] = dbAccess.GetINParameter("@VerifyActionYN", "N", DbType.String);
                GetParameter[72] = dbAccess.GetINParameter("@I_intActivation_Flag", I_intActivation_Flag.ToString(), DbType.Int32);
                GetParameter[73] = dbAccess.GetINParameter("@I_intVerification_Flag", (0).ToString(), DbType.String);

                GetParameter[74] = dbAccess.GetINParameter("@AH_Staff_Indicator", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Staff_Indicator), DbType.String); //AH_Staff_Indicator
                GetParameter[75] = dbAccess.GetINParameter("@AH_Race_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Race_Code), DbType.String); //AH_Race_Code
                GetParameter[76] = dbAccess.GetINParameter("@AH_Sector_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sector_Code), DbType.String); //AH_Sector_Code
                GetParameter[77] = dbAccess.GetINParameter("@AH_Schedule_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Schedule_Code), DbType.String); //AH_Schedule_Code
                GetParameter[78] = dbAccess.GetINParameter("@AH_Premier_Indicator_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Premier_Indicator_YN), DbType.String); //AH_Premier_Indicator_YN
                GetParameter[79] = dbAccess.GetINParameter("@AH_Customer_Segment", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Segment), DbType.String); //AH_Customer_Segment
                
                GetParameter[80] = dbAccess.GetINParameter("@AH_Resident_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.ah_resident_yn), DbType.String); //AH_Resident_YN
                GetParameter[81] = dbAccess.GetINParameter("@AH_Gender", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Gender), DbType.String); //AH_Gender
                GetParameter[82] = dbAccess.GetINParameter("@AH_Relationship_No", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Relationship_No), DbType.String); //AH_Relationship_No
                // This test must match the one used for Array.Resize above. If the two ever
                // disagreed, writing index 92 into the 86-slot array would throw
                // IndexOutOfRangeException before the procedure runs.
                if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility)
                {
                    GetParameter[83] = dbAccess.GetINParameter("@AH_Customer_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Type), DbType.String);
                    GetParameter[84] = dbAccess.GetINParameter("@AH_Involved_Party_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Involved_Party_Type), DbType.String);
                    GetParameter[85] = dbAccess.GetINParameter("@AH_Business_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Business_Type), DbType.String);
                    GetParameter[86] = dbAccess.GetINParameter("@AH_Customer_Source_Channel", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Source_Channel), DbType.String);
                    GetParameter[87] = dbAccess.GetINParameter("@AH_Tax_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_ID), DbType.String);
                    GetParameter[88] = dbAccess.GetINParameter("@AH_Parent_Company", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Parent_Company), DbType.String);
                    GetParameter[89] = dbAccess.GetINParameter("@AH_Allocation_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Allocation_Code), DbType.String);
                    GetParameter[90] = dbAccess.GetINParameter("@AH_Risk_Profile_Level", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Level), DbType.String);
                    GetParameter[91] = dbAccess.GetINParameter("@AH_Risk_Reason", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Reason), DbType.String);
                    // In this branch @O_errOut is the last parameter, at index 92. In the other
                    // branch it sits at index 83, ahead of the risk rating.
                    GetParameter[92] = dbAccess.GetOUTParameter("@O_errOut", 200, DbType.String);
                }
                else
                {
                    GetParameter[83] = dbAccess.GetOUTParameter("@O_errOut", 200, DbType.String);
                    GetParameter[84] = dbAccess.GetINParameter("@AH_Risk_Profile_Rating", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Rating), DbType.String);
                    // The Licensee setting is read for the caller's entity with "" as the default
                    // and uppercased. Only one licensee value adds @AH_Suspension_Remark, so an
                    // unset or different setting never sends it.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", I_EntityId, "").ToUpper() == "CALDANO")
                    {
                        GetParameter[85] = dbAccess.GetINParameter("@AH_Suspension_Remark", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Suspension_Remark), DbType.String);
                    }
                }

                // The transaction starts only after every parameter is built. It then covers both
                // the procedure call and any export queue insert, so they commit or roll back
                // together.
                dbAccess.BeginTransaction(OnErrorAction.RollBack);

                if (dbAccess.ExecuteStoredProc("usp_Account_Holder", GetParameter))
                {

                    // Export queueing is skipped when the flag is null or empty, and the update is
                    // committed as is.
                    if (!string.IsNullOrEmpty(I_strAutoExportAccountHolders))
                    {
                        // Only "Y" or "YES" count, ignoring case and surrounding spaces, so " yes
                        // " qualifies and "1" does not. The holder type must also trim and
                        // uppercase to "INDIVIDUAL".
                        if ((I_strAutoExportAccountHolders.Trim().ToUpper() == "Y" || I_strAutoExportAccountHolders.Trim().ToUpper() == "YES") 
                            && I_udt_AH.AH_Data.AH_Type_1.Trim().ToUpper() == "INDIVIDUAL")
                        {
                            // An activation flag of 0 queues the holder as inserted. Any other
                            // value, such as 1, queues it as deleted, passing the doc type, doc id
                            // and relationship number from the holder data.
                            if (I_intActivation_Flag == 0)
                            {
                                // The open accessor is passed in so the queue insert joins this
                                // transaction. Its failure therefore also undoes the procedure's
                                // update before false is returned.
                                if (!DB_Insert_Into_Q_AH_Inserted(I_udt_AH, true, UserID, dbAccess))
                                {
                                    dbAccess.RollBackTransaction(true);
                                    status = false;
                                    return status;
                                }
                            }
                            else
                            {
                                if (!DB_Insert_Into_Q_AH_Deleted(I_udt_AH, I_udt_AH.AH_Data.AH_Doc_Type, I_udt_AH.AH_Data.AH_Doc_Id, true, true, UserID, I_udt_AH.AH_Data.AH_Relationship_No, dbAccess))
                                {
                                    dbAccess.RollBackTransaction(true);
                                    status = false;
                                    return status;
                                }
                            }
                        }
                    }

                    // Commit is reached only after the procedure returned true and the queue step,
                    // if one ran, succeeded.
                    dbAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    status = true;
                }
                else
                {
                    // The procedure reported failure without throwing, so the transaction is
                    // rolled back and false is returned instead of an exception.
                    dbAccess.RollBackTransaction(true);
                    status = false;
                    
                }
            }
            catch (Exception Ex)
            {
                // Any exception after the accessor exists, from the procedure, a queue insert or a
                // null holder field, rolls back the transaction before being rethrown to the
                // caller.
                if (dbAccess != null)
                {
                    dbAccess.RollBackTransaction(true);
                }              
                throw Ex;
            }
            return status;
        }
        /// <summary>
        /// Reads the parent bank name and account for one customer from CustomerDetails_Misc
        /// through the PELRORIO_CUSTOMER accessor, not the static one. The id is a long, so it is
        /// inserted as digits. An unknown id gives an empty table.
        /// </summary>
        internal DataTable DB_Read_Parent_Bank_Name_AC(Int64 I_lngCustomerId)
        {
            // strSQL is reset so only this query's text is sent.
            strSQL = new StringBuilder();
            try
            {
                List<DC_Read_Parent_Bank_Name_AC> lstReadname = new List<DC_Read_Parent_Bank_Name_AC>();

                // The accessor here comes from the customer database. The other methods in this
                // file open the common one.
                var objDB_Provider = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                // For customer id 42 the filter reads "WHERE CDM_Customer_ID = 42". More than one
                // row is returned if the table holds several rows for that id.
                strSQL.AppendLine("SELECT CDM_Parent_Bank_Name,CDM_Parent_Bank_AC FROM "
                    + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM" +
                    " WHERE CDM_Customer_ID = " + I_lngCustomerId.ToString());
                return objDB_Provider.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged in type and message, unlike the name
                // readers, which wrap only the base message.
                throw ex;
            }
        }

        /// <summary>
        /// Returns credit officers ordered by English name. A non-empty code narrows the result to
        /// officers with that exact Officer_Code. An empty string returns every officer.
        /// </summary>
        internal DataTable DB_Get_Credit_Officer(string AllocCode)
        {
            IFINIQDBAccess dbAccess = null;
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] GetParameter = new IDbDataParameter[1];

                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT Officer_Id,Officer_Code,Eng_Name,Th_Name ");
                // NOLOCK reads without taking shared locks, so rows from transactions that have
                // not committed yet may appear in the list.
                strSQL.AppendLine(" FROM credit_officer WITH (NOLOCK)");
                // Only the empty string skips the filter. A null code is not equal to "", so the
                // WHERE clause is added and bound to a null parameter.
                if (AllocCode != "")
                {
                strSQL.AppendLine(" WHERE Officer_Code = @AllocCode ");
                }
                strSQL.AppendLine("  ORDER BY Eng_Name ASC");

                // The parameter is bound even when no WHERE clause references it, so the same
                // array serves both forms of the query.
                GetParameter[0] = dbAccess.GetINParameter("@AllocCode", AllocCode, DbType.String);

                return dbAccess.GetDataTable(strSQL.ToString(), GetParameter);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns industry codes with English descriptions, ordered by description. A non-empty
        /// argument selects the code matching its first five characters. An empty string returns
        /// every code.
        /// </summary>
        internal DataTable DB_Get_Industry_Code(string AllocCode)
        {
            IFINIQDBAccess dbAccess = null;
            strSQL = new StringBuilder();
            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] GetParameter = new IDbDataParameter[1];

                strSQL.AppendLine(" SELECT Code,Description_Eng ");
                strSQL.AppendLine(" FROM Industry_description WITH (NOLOCK)");
                if (AllocCode != "")
                {
                    // SubString starts at position 1 and takes five characters. An argument of
                    // "1234567" matches code "12345". An argument shorter than five characters is
                    // compared whole.
                    strSQL.AppendLine(" WHERE Code = SubString(@AllocCode,1,5) ");
                }
                strSQL.AppendLine("  ORDER BY Description_Eng ASC");

                // The parameter is bound on both paths, as in DB_Get_Credit_Officer, even when the
                // query text does not use it.
                GetParameter[0] = dbAccess.GetINParameter("@AllocCode", AllocCode, DbType.String);

                return dbAccess.GetDataTable(strSQL.ToString(), GetParameter);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns template ids and names whose Alternate_Remark equals the given text exactly.
        /// There is no empty-string shortcut here, so "" only matches rows whose remark is empty.
        /// </summary>
        internal DataTable DB_Get_UDF_TemplateData(string strCust)
        {
            IFINIQDBAccess dbAccess = null;
            strSQL = new StringBuilder();
            try
            {
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] GetParameter = new IDbDataParameter[1];
                strSQL.AppendLine(" SELECT Template_id ,Template_Name ");
                strSQL.AppendLine(" FROM Template_Master WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE Alternate_Remark = @strCust ");

                // The value is bound as a parameter rather than joined into the SQL text. Quotes
                // in the argument therefore reach the comparison as ordinary characters.
                GetParameter[0] = dbAccess.GetINParameter("@strCust", strCust, DbType.String);

                return dbAccess.GetDataTable(strSQL.ToString(), GetParameter);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns the scheme codes whose name and entity both match. The entity id arrives and is
        /// bound as text, and the result may hold zero, one or several codes.
        /// </summary>
        internal DataTable DB_Get_UDF_SchemeCode(string strCust,string EntityID)
        {
            IFINIQDBAccess dbAccess = null;
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] GetParameter = new IDbDataParameter[2];
                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT Scheme_Code ");
                strSQL.AppendLine(" FROM Scheme_Codes WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE Scheme_Name = @strCust AND Scheme_Entity_ID = @EntityID ");

                GetParameter[0] = dbAccess.GetINParameter("@strCust", strCust, DbType.String);
                // Both values are bound as DbType.String. The entity id is passed exactly as the
                // caller formatted it, for example "12".
                GetParameter[1] = dbAccess.GetINParameter("@EntityID", EntityID, DbType.String);

                return dbAccess.GetDataTable(strSQL.ToString(), GetParameter);

            }
            catch (Exception ex)
            {
                // The exception is rethrown to the caller with its original type and message.
                throw ex;
            }

        }

    }
}
