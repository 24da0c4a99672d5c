/*
 * Sends an account holder record to the usp_Account_Holder stored procedure as a verification
 * update, and reads the customer codes linked to an entity. DB_Verify_AH gets a common-database
 * accessor and fills a positional parameter array. The array's length and its last slots depend on
 * whether the customer-type field is visible. It then runs the procedure inside a transaction,
 * commits when the call succeeds, and rolls back when the call returns false or throws.
 * DB_Get_relPackageCode builds a parameterized SELECT against Customer_Relationship_Master in the
 * customer database and returns the rows as a DataTable. Only DB_Get_relPackageCode uses the
 * class-level strSQL builder, setting it on entry and clearing it in finally.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.DataContracts.Static;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Data;
using System.Runtime.Serialization.Json;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    partial class DB_CustomerProfile
    {
        #region FunctionToDo: Account Holder Verification

        /// <summary>
        /// Returns true when ExecuteStoredProc reports success and the commit runs, and false when
        /// it returns false. Any exception is rethrown after a rollback. Most values come from
        /// I_udt_AH.AH_Data, while UserID and IPAddress come from the caller. I_EntityId is used
        /// only to look up the Licensee setting, and udtAccountHolderMandatoryFields decides which
        /// parameter layout is sent.
        /// </summary>
        internal bool DB_Verify_AH(PelroRio.DataContracts.Static.CustomerProfile.Account_Holder I_udt_AH, PelroRio.DataContracts.Static.CustomerProfile.Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, long I_EntityId, string UserID, string IPAddress)
        {
            // Declared outside the try so the catch block can reach it for the rollback; it is
            // still null if GetAccessor throws.
            IFINIQDBAccess objIFINIQDBAccess = null;
            IDataParameter[] myParam = null;
            // Stays false unless the commit branch runs.
            bool blnIsSuccess = false;


            try
            {
                if (objIFINIQDBAccess == null)
                {
                    // Points at the database named by DBN.CommonDBName, not the customer database
                    // that DB_Get_relPackageCode reads.
                    objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Sizes the array for the layout chosen again when the last slots are filled: 94
                // slots when AH_Customer_Type is visible, 86 otherwise. Both tests read the same
                // flag, so they take matching branches.
                if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility == true)
                {
                    Array.Resize(ref myParam, (Int32)94);
                }
                else
                {
                    Array.Resize(ref myParam, (Int32)86);
                }



                // Positions 0 to 82 are the same in both layouts; only the slots after 82 change
                // with visibility and licensee. Every value is sent as a string: text goes through
                // gFixSQLString, dates through PelroRioDateTime, and numbers and flags are
                // converted with ToString first.
                myParam[0] = objIFINIQDBAccess.GetINParameter("@IUDType", "U", DbType.String);
                // The IP address and user come from the method arguments rather than from AH_Data,
                // so they describe who runs this call, not values stored on the record.
                myParam[1] = objIFINIQDBAccess.GetINParameter("@IPAddress", Core_String.gFixSQLString(IPAddress), DbType.String);
                myParam[2] = objIFINIQDBAccess.GetINParameter("@AP_User", Core_String.gFixSQLString(UserID), DbType.String);
                // Numeric values such as AH_ID go through ToString before gFixSQLString, because
                // every parameter here is typed DbType.String.
                myParam[3] = objIFINIQDBAccess.GetINParameter("@AH_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_ID.ToString()), DbType.String);
                myParam[4] = objIFINIQDBAccess.GetINParameter("@AH_Doc_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Type), DbType.String);
                myParam[5] = objIFINIQDBAccess.GetINParameter("@AH_Doc_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Id), DbType.String);
                myParam[6] = objIFINIQDBAccess.GetINParameter("@AH_Name", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Name), DbType.String);
                myParam[7] = objIFINIQDBAccess.GetINParameter("@AH_Type_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_1), DbType.String);
                myParam[8] = objIFINIQDBAccess.GetINParameter("@AH_Type_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_2), DbType.String);
                myParam[9] = objIFINIQDBAccess.GetINParameter("@AH_Address_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_1), DbType.String);
                myParam[10] = objIFINIQDBAccess.GetINParameter("@AH_Address_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_2), DbType.String);
                myParam[11] = objIFINIQDBAccess.GetINParameter("@AH_Address_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_3), DbType.String);
                myParam[12] = objIFINIQDBAccess.GetINParameter("@AH_Address_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_4), DbType.String);
                myParam[13] = objIFINIQDBAccess.GetINParameter("@AH_Contact_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_1), DbType.String);
                myParam[14] = objIFINIQDBAccess.GetINParameter("@AH_Contact_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_2), DbType.String);
                myParam[15] = objIFINIQDBAccess.GetINParameter("@AH_Contact_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_3), DbType.String);
                myParam[16] = objIFINIQDBAccess.GetINParameter("@AH_Contact_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_4), DbType.String);
                myParam[17] = objIFINIQDBAccess.GetINParameter("@AH_Contact_5", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_5), DbType.String);
                myParam[18] = objIFINIQDBAccess.GetINParameter("@AH_Contact_6", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_6), DbType.String);
                myParam[19] = objIFINIQDBAccess.GetINParameter("@AH_Email", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Email), DbType.String);
                myParam[20] = objIFINIQDBAccess.GetINParameter("@AH_Tax_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_1), DbType.String);
                myParam[21] = objIFINIQDBAccess.GetINParameter("@AH_Tax_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_2), DbType.String);
                myParam[22] = objIFINIQDBAccess.GetINParameter("@AH_Tax_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_3), DbType.String);
                // Dates are turned into text with ToString and then put into the platform's date
                // format by PelroRioDateTime, so the procedure receives them as strings rather
                // than as date values.
                myParam[23] = objIFINIQDBAccess.GetINParameter("@AH_Birth_Date", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Birth_Date.ToString()), DbType.String);
                myParam[24] = objIFINIQDBAccess.GetINParameter("@AH_Country_Nationality", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Nationality), DbType.String);
                myParam[25] = objIFINIQDBAccess.GetINParameter("@AH_Country_Residence", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Residence), DbType.String);
                myParam[26] = objIFINIQDBAccess.GetINParameter("@AH_Company_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Company_Type), DbType.String);
                myParam[27] = objIFINIQDBAccess.GetINParameter("@AH_Country_Registration", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Registration), DbType.String);
                myParam[28] = objIFINIQDBAccess.GetINParameter("@AH_Registration_Date", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Registration_Date.ToString()), DbType.String);
                myParam[29] = objIFINIQDBAccess.GetINParameter("@AH_Signature_Link", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Signature_Link), DbType.String);
                myParam[30] = objIFINIQDBAccess.GetINParameter("@AH_Created_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Created_By), DbType.String);
                myParam[31] = objIFINIQDBAccess.GetINParameter("@AH_Created_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Created_At.ToString()), DbType.String);
                myParam[32] = objIFINIQDBAccess.GetINParameter("@AH_Verified_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_By), DbType.String);
                myParam[33] = objIFINIQDBAccess.GetINParameter("@AH_Verified_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Verified_At.ToString()), DbType.String);
                myParam[34] = objIFINIQDBAccess.GetINParameter("@AH_Verified_YN_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_YN_FLag), DbType.String);
                // The activation flag is sent twice from the same AH_Activation_Flag value: here
                // as @AH_Activation_Flag and again at position 72 as @I_intActivation_Flag.
                myParam[35] = objIFINIQDBAccess.GetINParameter("@AH_Activation_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Activation_Flag.ToString()), DbType.String);
                myParam[36] = objIFINIQDBAccess.GetINParameter("@AH_Misc_1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_1), DbType.String);
                myParam[37] = objIFINIQDBAccess.GetINParameter("@AH_Misc_2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_2), DbType.String);
                myParam[38] = objIFINIQDBAccess.GetINParameter("@AH_Misc_3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_3), DbType.String);
                myParam[39] = objIFINIQDBAccess.GetINParameter("@AH_Misc_4", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_4), DbType.String);
                myParam[40] = objIFINIQDBAccess.GetINParameter("@AH_Misc_5", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_5), DbType.String);
                myParam[41] = objIFINIQDBAccess.GetINParameter("@AH_Misc_6", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_6), DbType.String);
                myParam[42] = objIFINIQDBAccess.GetINParameter("@AH_Misc_7", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_7), DbType.String);
                myParam[43] = objIFINIQDBAccess.GetINParameter("@AH_Misc_8", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_8), DbType.String);
                myParam[44] = objIFINIQDBAccess.GetINParameter("@AH_Misc_9", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_9), DbType.String);
                myParam[45] = objIFINIQDBAccess.GetINParameter("@AH_Edited_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Edited_By), DbType.String);
                myParam[46] = objIFINIQDBAccess.GetINParameter("@AH_Edited_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Edited_At.ToString()), DbType.String);
                myParam[47] = objIFINIQDBAccess.GetINParameter("@AH_Entity_Id", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Entity_Id.ToString()), DbType.String);
                myParam[48] = objIFINIQDBAccess.GetINParameter("@AH_Deactivated_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Deactivated_At.ToString()), DbType.String);
                myParam[49] = objIFINIQDBAccess.GetINParameter("@AH_Deactivated_By", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Deactivated_By), DbType.String);
                myParam[50] = objIFINIQDBAccess.GetINParameter("@AH_City", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_City), DbType.String);
                myParam[51] = objIFINIQDBAccess.GetINParameter("@AH_State", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State), DbType.String);
                myParam[52] = objIFINIQDBAccess.GetINParameter("@AH_Sub_Status", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sub_Status), DbType.String);
                myParam[53] = objIFINIQDBAccess.GetINParameter("@AH_Country", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country), DbType.String);
                myParam[54] = objIFINIQDBAccess.GetINParameter("@AH_Salutation", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Salutation), DbType.String);
                myParam[55] = objIFINIQDBAccess.GetINParameter("@AH_Occupation_Business_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Occupation_Business_Code), DbType.String);
                myParam[56] = objIFINIQDBAccess.GetINParameter("@AH_State_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State_Code), DbType.String);
                myParam[57] = objIFINIQDBAccess.GetINParameter("@AH_Foreign_Address_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Foreign_Address_YN), DbType.String);
                myParam[58] = objIFINIQDBAccess.GetINParameter("@AH_Alternate_Doc_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_Type), DbType.String);
                myParam[59] = objIFINIQDBAccess.GetINParameter("@AH_Alternate_Doc_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_ID), DbType.String);
                myParam[60] = objIFINIQDBAccess.GetINParameter("@AH_VIP_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_VIP_Code), DbType.String);
                myParam[61] = objIFINIQDBAccess.GetINParameter("@AH_Class_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Class_Type), DbType.String);
                myParam[62] = objIFINIQDBAccess.GetINParameter("@AH_CIF_No", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CIF_No), DbType.String);
                myParam[63] = objIFINIQDBAccess.GetINParameter("@AH_CounterParty_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CounterParty_ID.ToString()), DbType.String);
                myParam[64] = objIFINIQDBAccess.GetINParameter("@AH_SBU_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_SBU_Code), DbType.String);
                // The parameter is named @AH_PCM_ID, but its value is AH_Catergory_ID turned into
                // text.
                myParam[65] = objIFINIQDBAccess.GetINParameter("@AH_PCM_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Catergory_ID.ToString()), DbType.String);
                myParam[66] = objIFINIQDBAccess.GetINParameter("@AH_Old_New_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Old_New_Flag), DbType.String);
                myParam[67] = objIFINIQDBAccess.GetINParameter("@AH_Input_Source", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Input_Source), DbType.String);
                myParam[68] = objIFINIQDBAccess.GetINParameter("@AH_Update_Source", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Update_Source), DbType.String);

                // Fixed literals mark this call as a verification: @IUDType is U, @VerifyActionYN
                // is Y, @DeactivateActionYN is N and @UseTransaction is N. The transaction around
                // the call is begun through the accessor further down.
                myParam[69] = objIFINIQDBAccess.GetINParameter("@UseTransaction", "N", DbType.String);
                myParam[70] = objIFINIQDBAccess.GetINParameter("@DeactivateActionYN", "N", DbType.String);
                myParam[71] = objIFINIQDBAccess.GetINParameter("@VerifyActionYN", "Y", DbType.String);
                myParam[72] = objIFINIQDBAccess.GetINParameter("@I_intActivation_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Activation_Flag.ToString()), DbType.String);
                // Carries the same AH_Verified_YN_FLag value that position 34 sends as
                // @AH_Verified_YN_Flag.
                myParam[73] = objIFINIQDBAccess.GetINParameter("@I_intVerification_Flag", I_udt_AH.AH_Data.AH_Verified_YN_FLag.ToString(), DbType.String);

               
                    myParam[74] = objIFINIQDBAccess.GetINParameter("@AH_Staff_Indicator", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Staff_Indicator), DbType.String);
                    myParam[75] = objIFINIQDBAccess.GetINParameter("@AH_Race_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Race_Code), DbType.String);
                    myParam[76] = objIFINIQDBAccess.GetINParameter("@AH_Sector_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sector_Code), DbType.String);
                    myParam[77] = objIFINIQDBAccess.GetINParameter("@AH_Schedule_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Schedule_Code), DbType.String);
                    myParam[78] = objIFINIQDBAccess.GetINParameter("@AH_Premier_Indicator_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Premier_Indicator_YN), DbType.String);
                    myParam[79] = objIFINIQDBAccess.GetINParameter("@AH_Customer_Segment", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Segment), DbType.String);
                    // The value is read from the lower-case property ah_resident_yn, unlike the
                    // neighbouring AH_ properties.
                    myParam[80] = objIFINIQDBAccess.GetINParameter("@AH_Resident_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.ah_resident_yn), DbType.String);
                    myParam[81] = objIFINIQDBAccess.GetINParameter("@AH_Gender", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Gender), DbType.String);

                    myParam[82] = objIFINIQDBAccess.GetINParameter("@AH_Relationship_No", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Relationship_No), DbType.String);

                    // Visible layout: nine inputs go in slots 83 to 91 and the error output goes
                    // in slot 92, which makes ten slots after the shared ones.
                    if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility == true)
                    {
                        myParam[83] = objIFINIQDBAccess.GetINParameter("@AH_Customer_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Type), DbType.String);
                        myParam[84] = objIFINIQDBAccess.GetINParameter("@AH_Involved_Party_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Involved_Party_Type), DbType.String);
                        myParam[85] = objIFINIQDBAccess.GetINParameter("@AH_Business_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Business_Type), DbType.String);
                        myParam[86] = objIFINIQDBAccess.GetINParameter("@AH_Customer_Source_Channel", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Source_Channel), DbType.String);
                        myParam[87] = objIFINIQDBAccess.GetINParameter("@AH_Tax_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_ID), DbType.String);
                        myParam[88] = objIFINIQDBAccess.GetINParameter("@AH_Parent_Company", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Parent_Company), DbType.String);
                        myParam[89] = objIFINIQDBAccess.GetINParameter("@AH_Allocation_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Allocation_Code), DbType.String);
                        myParam[90] = objIFINIQDBAccess.GetINParameter("@AH_Risk_Profile_Level", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Level), DbType.String);
                        myParam[91] = objIFINIQDBAccess.GetINParameter("@AH_Risk_Reason", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Reason), DbType.String);
                        // @O_errOut is an output of up to 200 characters. It sits in slot 92 here
                        // but in slot 83 in the hidden layout, so its index depends on the
                        // visibility flag.
                        myParam[92] = objIFINIQDBAccess.GetOUTParameter("@O_errOut", 200, DbType.String);
                    }
                    else
                    {
                        // Hidden layout: the error output comes first at 83, ahead of the
                        // remaining inputs. @AH_Risk_Profile_Rating is sent instead of the risk
                        // level and risk reason that the visible layout sends.
                        myParam[83] = objIFINIQDBAccess.GetOUTParameter("@O_errOut", 200, DbType.String);

                        myParam[84] = objIFINIQDBAccess.GetINParameter("@AH_Risk_Profile_Rating", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Rating), DbType.String);

                        // Licensee is read for this entity from PELRORIO_ENTITY_CONFIG and
                        // compared after ToUpper, so caldano and Caldano both match. Only then is
                        // @AH_Suspension_Remark put in slot 85. A null config value would throw at
                        // ToUpper.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", I_EntityId).ToUpper().Equals("CALDANO"))
                        {
                            myParam[85] = objIFINIQDBAccess.GetINParameter("@AH_Suspension_Remark", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Suspension_Remark), DbType.String);
                        }
                    }
                    

                // Opens the transaction through the same accessor that runs the procedure; the
                // commit or rollback in the branch below closes it.
                objIFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
                // The bool from ExecuteStoredProc decides the outcome. True leads to a commit and
                // a true result; false leads to a rollback and a false result without any
                // exception.
                if (objIFINIQDBAccess.ExecuteStoredProc("usp_Account_Holder", myParam))
                {
                    objIFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    blnIsSuccess = true;
                }
                else
                {
                    objIFINIQDBAccess.RollBackTransaction(true);
                    blnIsSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // The null check covers a failure inside GetAccessor, when there is no accessor to
                // roll back. Otherwise the rollback runs before the exception goes back to the
                // caller.
                if (objIFINIQDBAccess != null)
                {
                    objIFINIQDBAccess.RollBackTransaction(true);
                }

                throw ex;
            }
            // Reached only when no exception escaped, so the flag shows which branch ran, commit
            // or rollback.
            return blnIsSuccess;

        }

        #endregion
        /// <summary>
        /// Returns a DataTable with one CRM_Customer_Code column, one row for each
        /// Customer_Relationship_Master record whose CRM_Entity_Id matches EntityID. Exceptions
        /// from the accessor or the query are rethrown.
        /// </summary>
        internal DataTable DB_Get_relPackageCode(string EntityID)
        {
            IFINIQDBAccess objIFINIQDBAccess = null;

            // One slot for the single @EntityId placeholder in the query.
            IDbDataParameter[] myParam = new IDbDataParameter[1];


            try
            {
                // Unlike DB_Verify_AH, this accessor is for the customer database named by
                // DBN.CustomerDbName.
                objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                // strSQL is not declared in this method, so it belongs to the class; it is rebuilt
                // here on every call.
                strSQL = new StringBuilder();
                // The table is named as database..table, using the database name from
                // PELRORIO_DBN, so SQL Server resolves it through the default schema.
                // DB_Com_Methods.WNLC() supplies the text placed right after the table name.
                strSQL.AppendLine("SELECT CRM_Customer_Code from  ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Relationship_Master").Append(DB_Com_Methods.WNLC());
                // The entity id is bound as a parameter rather than joined into the SQL text.
                strSQL.AppendLine(" WHERE CRM_Entity_Id = @EntityId ");



                // EntityID is already a string; a null value throws at ToString before any
                // database call is made.
                myParam[0] = objIFINIQDBAccess.GetINParameter("@EntityId", EntityID.ToString(), DbType.String);



                // strSQL.ToString() is evaluated before the return leaves through finally, so the
                // command text is taken before the builder is cleared.
                return objIFINIQDBAccess.GetDataTable(strSQL.ToString(), myParam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure alike, so no earlier query stays in the builder
                // between calls.
                strSQL = null;
            }
        }

    }
}
