/*
 * Saves one account holder record by filling a parameter array for the usp_Account_Holder stored
 * procedure and running it inside a transaction on the common-database accessor. The array's
 * length and the meaning of its upper slots depend on whether the customer-type field is marked
 * visible, and per-entity configuration flags decide which optional slots get filled. After the
 * procedure succeeds, insert mode derives an ID from the table's maximum, and edit mode passes
 * name, relationship number, document, CIF and salutation changes to sibling methods of this
 * partial class. The transaction is committed at the end, and any exception rolls it back and is
 * rethrown.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Static.CustomerProfile;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    internal partial class DB_CustomerProfile
    {
        /// <summary>
        /// Binds the fields of I_udt_AH.AH_Data as string input parameters, calls the procedure,
        /// then runs follow-up steps chosen by I_strInsertUpdateMode: "I" for insert and "E" for
        /// edit. Any other mode value runs the procedure and commits with no follow-up step.
        /// udtAccountHolderMandatoryFields is read only for AH_Customer_Type.Visibility, which
        /// picks the parameter layout. Global_Server_Date is only forwarded to the edit-mode
        /// methods. LoginID and IPAddress are both bound as parameters and forwarded.
        /// </summary>
        internal InsertEditAHResponse DB_Insert_Edit_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, string I_strInsertUpdateMode, string I_strLicensee, string LoginID, string Global_Server_Date, string IPAddress)
        {
            // Starts with one slot as a placeholder; the Array.Resize below replaces it with an
            // array of the final length before any slot is written.
            IDbDataParameter[] arrPrm = new IDbDataParameter[1];
            // Declared outside the try so the catch block can reach it to roll back.
            IFINIQDBAccess accessor = null;
            // Never assigned after this line, so the name-change step receives it as null.
            string strReceipt_No = null;
            // Returned to the caller; Response is set explicitly only on the paths below.
            InsertEditAHResponse res = new InsertEditAHResponse();

            try
            {

                if (null == accessor)
                {
                    // Obtains the accessor for the common database. This one instance builds every
                    // parameter, runs the procedure and the ID query, and holds the transaction.
                    accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Worked sizes: when Visibility is true the array has 124 slots and indices 83 to
                // 122 hold the customer-type set of fields; otherwise it has 113 slots and indices
                // 83 to 112 hold a different set. Both layouts share indices 0 to 82.
                if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility == true)
                {
                    // Array.Resize allocates a new array of this length and copies the single
                    // existing slot, so every slot starts as null; a slot that no branch assigns
                    // stays null in the array handed to the procedure.
                    Array.Resize(ref arrPrm, 124);
                }
                else
                {
                    Array.Resize(ref arrPrm, 113);
                }

                // Indices 0 to 2 carry the operation mode and the caller's identity; the same mode
                // string is compared with "I" and "E" after the procedure runs.
                arrPrm[0] = accessor.GetINParameter("@IUDType", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_strInsertUpdateMode), DbType.String);
                arrPrm[1] = accessor.GetINParameter("@IPAddress", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(IPAddress), DbType.String);
                arrPrm[2] = accessor.GetINParameter("@AP_User", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(LoginID), DbType.String);

                //#009 - Main Parameters
                arrPrm[3] = accessor.GetINParameter("@AH_ID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_ID.ToString()), DbType.String);
                // Document type and ID are sent as their current values; in edit mode the old
                // values (AH_Old_Doc_Type, AH_Old_Doc_Id) decide later whether the document step
                // runs.
                arrPrm[4] = accessor.GetINParameter("@AH_Doc_Type", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Type), DbType.String);
                arrPrm[5] = accessor.GetINParameter("@AH_Doc_ID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Doc_Id), DbType.String);
                // AH_Name is bound as given, without gFixSQLString, unlike most neighbouring
                // fields; AH_Salutation at index 54 is handled the same way.
                arrPrm[6] = accessor.GetINParameter("@AH_Name", I_udt_AH.AH_Data.AH_Name, DbType.String);
                arrPrm[7] = accessor.GetINParameter("@AH_Type_1", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_1), DbType.String);
                arrPrm[8] = accessor.GetINParameter("@AH_Type_2", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Type_2), DbType.String);
                arrPrm[9] = accessor.GetINParameter("@AH_Address_1", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_1), DbType.String);
                arrPrm[10] = accessor.GetINParameter("@AH_Address_2", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_2), DbType.String);
                arrPrm[11] = accessor.GetINParameter("@AH_Address_3", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_3), DbType.String);
                arrPrm[12] = accessor.GetINParameter("@AH_Address_4", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Address_4), DbType.String);
                arrPrm[13] = accessor.GetINParameter("@AH_Contact_1", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_1), DbType.String);
                arrPrm[14] = accessor.GetINParameter("@AH_Contact_2", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_2), DbType.String);
                arrPrm[15] = accessor.GetINParameter("@AH_Contact_3", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_3), DbType.String);
                arrPrm[16] = accessor.GetINParameter("@AH_Contact_4", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_4), DbType.String);
                arrPrm[17] = accessor.GetINParameter("@AH_Contact_5", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_5), DbType.String);
                arrPrm[18] = accessor.GetINParameter("@AH_Contact_6", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Contact_6), DbType.String);
                arrPrm[19] = accessor.GetINParameter("@AH_Email", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Email), DbType.String);
                arrPrm[20] = accessor.GetINParameter("@AH_Tax_1", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_1), DbType.String);
                arrPrm[21] = accessor.GetINParameter("@AH_Tax_2", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_2), DbType.String);
                arrPrm[22] = accessor.GetINParameter("@AH_Tax_3", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_3), DbType.String);
                // Dates are converted to text with ToString() and then reformatted by
                // Core_Date.PelroRioDateTime. They are bound as strings, not as date types.
                arrPrm[23] = accessor.GetINParameter("@AH_Birth_Date", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Birth_Date.ToString()), DbType.String);
                arrPrm[24] = accessor.GetINParameter("@AH_Country_Nationality", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Nationality), DbType.String);
                arrPrm[25] = accessor.GetINParameter("@AH_Country_Residence", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Residence), DbType.String);
                arrPrm[26] = accessor.GetINParameter("@AH_Company_Type", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Company_Type), DbType.String);
                arrPrm[27] = accessor.GetINParameter("@AH_Country_Registration", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Registration), DbType.String);
                arrPrm[28] = accessor.GetINParameter("@AH_Registration_Date", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Registration_Date.ToString()), DbType.String);
                arrPrm[29] = accessor.GetINParameter("@AH_Signature_Link", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Signature_Link), DbType.String);
                arrPrm[30] = accessor.GetINParameter("@AH_Created_By", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Created_By), DbType.String);
                // Created and verified timestamps come from the record as given; this method does
                // not stamp them with Global_Server_Date or LoginID.
                arrPrm[31] = accessor.GetINParameter("@AH_Created_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Created_At.ToString()), DbType.String);
                arrPrm[32] = accessor.GetINParameter("@AH_Verified_By", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_By), DbType.String);
                arrPrm[33] = accessor.GetINParameter("@AH_Verified_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Verified_At.ToString()), DbType.String);
                arrPrm[34] = accessor.GetINParameter("@AH_Verified_YN_Flag", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Verified_YN_FLag), DbType.String);
                // The activation flag is converted with ToString before binding, so the procedure
                // receives its text form; index 72 separately sends a constant "0".
                arrPrm[35] = accessor.GetINParameter("@AH_Activation_Flag", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Activation_Flag.ToString()), DbType.String);
                arrPrm[36] = accessor.GetINParameter("@AH_Misc_1", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_1), DbType.String);
                arrPrm[37] = accessor.GetINParameter("@AH_Misc_2", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_2), DbType.String);
                arrPrm[38] = accessor.GetINParameter("@AH_Misc_3", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_3), DbType.String);
                arrPrm[39] = accessor.GetINParameter("@AH_Misc_4", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_4), DbType.String);
                arrPrm[40] = accessor.GetINParameter("@AH_Misc_5", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_5), DbType.String);
                arrPrm[41] = accessor.GetINParameter("@AH_Misc_6", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_6), DbType.String);
                arrPrm[42] = accessor.GetINParameter("@AH_Misc_7", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_7), DbType.String);
                arrPrm[43] = accessor.GetINParameter("@AH_Misc_8", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_8), DbType.String);
                arrPrm[44] = accessor.GetINParameter("@AH_Misc_9", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Misc_9), DbType.String);
                arrPrm[45] = accessor.GetINParameter("@AH_Edited_By", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Edited_By), DbType.String);
                arrPrm[46] = accessor.GetINParameter("@AH_Edited_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Edited_At.ToString()), DbType.String);
                // AH_Entity_Id is also the key for every per-entity configuration lookup below, so
                // the record's own entity decides which optional parameters are filled.
                arrPrm[47] = accessor.GetINParameter("@AH_Entity_Id", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Entity_Id.ToString()), DbType.String);
                arrPrm[48] = accessor.GetINParameter("@AH_Deactivated_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Deactivated_At.ToString()), DbType.String);
                arrPrm[49] = accessor.GetINParameter("@AH_Deactivated_By", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Deactivated_By), DbType.String);
                arrPrm[50] = accessor.GetINParameter("@AH_City", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_City), DbType.String);
                arrPrm[51] = accessor.GetINParameter("@AH_State", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State), DbType.String);
                arrPrm[52] = accessor.GetINParameter("@AH_Sub_Status", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sub_Status), DbType.String);
                arrPrm[53] = accessor.GetINParameter("@AH_Country", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country), DbType.String);
                arrPrm[54] = accessor.GetINParameter("@AH_Salutation", I_udt_AH.AH_Data.AH_Salutation, DbType.String);
                arrPrm[55] = accessor.GetINParameter("@AH_Occupation_Business_Code", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Occupation_Business_Code), DbType.String);
                arrPrm[56] = accessor.GetINParameter("@AH_State_Code", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_State_Code), DbType.String);
                arrPrm[57] = accessor.GetINParameter("@AH_Foreign_Address_YN", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Foreign_Address_YN), DbType.String);
                arrPrm[58] = accessor.GetINParameter("@AH_Alternate_Doc_Type", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_Type), DbType.String);
                arrPrm[59] = accessor.GetINParameter("@AH_Alternate_Doc_ID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alternate_Doc_ID), DbType.String);
                arrPrm[60] = accessor.GetINParameter("@AH_VIP_Code", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_VIP_Code), DbType.String);
                arrPrm[61] = accessor.GetINParameter("@AH_Class_Type", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Class_Type), DbType.String);
                arrPrm[62] = accessor.GetINParameter("@AH_CIF_No", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CIF_No), DbType.String);
                arrPrm[63] = accessor.GetINParameter("@AH_CounterParty_ID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_CounterParty_ID.ToString()), DbType.String);
                arrPrm[64] = accessor.GetINParameter("@AH_SBU_Code", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_SBU_Code), DbType.String);
                // The parameter named @AH_PCM_ID is fed from AH_Catergory_ID; the property name is
                // spelled as it stands in the data contract.
                arrPrm[65] = accessor.GetINParameter("@AH_PCM_ID", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Catergory_ID.ToString()), DbType.String);
                arrPrm[66] = accessor.GetINParameter("@AH_Old_New_Flag", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Old_New_Flag), DbType.String);
                arrPrm[67] = accessor.GetINParameter("@AH_Input_Source", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Input_Source), DbType.String);
                arrPrm[68] = accessor.GetINParameter("@AH_Update_Source", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Update_Source), DbType.String);

                // Indices 69 to 73 are constants: the three action switches are "N" and the two
                // integer flags are sent as the string "0", whatever the record's own activation
                // and verification values are.
                arrPrm[69] = accessor.GetINParameter("@UseTransaction", "N", DbType.String);
                arrPrm[70] = accessor.GetINParameter("@DeactivateActionYN", "N", DbType.String);
                arrPrm[71] = accessor.GetINParameter("@VerifyActionYN", "N", DbType.String);
                arrPrm[72] = accessor.GetINParameter("@I_intActivation_Flag", 0.ToString(), DbType.String);
                arrPrm[73] = accessor.GetINParameter("@I_intVerification_Flag", 0.ToString(), DbType.String);

                // Core_String here is the same class that is written fully qualified above,
                // reached through the using directive.
                arrPrm[74] = accessor.GetINParameter("@AH_Staff_Indicator", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Staff_Indicator), DbType.String);
                arrPrm[75] = accessor.GetINParameter("@AH_Race_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Race_Code), DbType.String);
                arrPrm[76] = accessor.GetINParameter("@AH_Sector_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Sector_Code), DbType.String);

                arrPrm[77] = accessor.GetINParameter("@AH_Schedule_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Schedule_Code), DbType.String);
                arrPrm[78] = accessor.GetINParameter("@AH_Premier_Indicator_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Premier_Indicator_YN), DbType.String);
                arrPrm[79] = accessor.GetINParameter("@AH_Customer_Segment", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Segment), DbType.String);
                // The source property is the lower-case ah_resident_yn, while the parameter name
                // is @AH_Resident_YN.
                arrPrm[80] = accessor.GetINParameter("@AH_Resident_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.ah_resident_yn), DbType.String);
                arrPrm[81] = accessor.GetINParameter("@AH_Gender", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Gender), DbType.String);
                arrPrm[82] = accessor.GetINParameter("@AH_Relationship_No", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Relationship_No), DbType.String);

                // This must test the same flag as the resize above: the visible branch writes up
                // to index 122, which would be out of range in the 113-slot array.
                if (udtAccountHolderMandatoryFields.AH_Customer_Type.Visibility == true)
                {
                    // From index 83 on, the same parameter name can sit at a different index in
                    // each branch; for example @AH_IMA is 105 here and 94 in the other branch. A
                    // field added to one layout needs indices kept in step with the array size
                    // chosen above.
                    arrPrm[83] = accessor.GetINParameter("@AH_Customer_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Type), DbType.String);
                    arrPrm[84] = accessor.GetINParameter("@AH_Involved_Party_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Involved_Party_Type), DbType.String);
                    arrPrm[85] = accessor.GetINParameter("@AH_Business_Type", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Business_Type), DbType.String);
                    arrPrm[86] = accessor.GetINParameter("@AH_Customer_Source_Channel", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_Source_Channel), DbType.String);
                    arrPrm[87] = accessor.GetINParameter("@AH_Tax_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Tax_ID), DbType.String);

                    arrPrm[88] = accessor.GetINParameter("@AH_Parent_Company", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Parent_Company), DbType.String);
                    arrPrm[89] = accessor.GetINParameter("@AH_Allocation_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Allocation_Code), DbType.String);
                    arrPrm[90] = accessor.GetINParameter("@AH_Risk_Profile_Level", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Level), DbType.String);
                    arrPrm[91] = accessor.GetINParameter("@AH_Risk_Reason", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Reason), DbType.String);
                    arrPrm[92] = accessor.GetINParameter("@AH_Suggested_Spread", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Suggested_Spread), DbType.String);
                    arrPrm[93] = accessor.GetINParameter("@AH_Industry_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Industry_Code), DbType.String);

                    arrPrm[94] = accessor.GetINParameter("@AH_Officer_Name", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Officer_Name), DbType.String);
                    arrPrm[95] = accessor.GetINParameter("@AH_Officer_Name1", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Officer_Name1), DbType.String);
                    arrPrm[96] = accessor.GetINParameter("@AH_Officer_Name2", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Officer_Name2), DbType.String);
                    arrPrm[97] = accessor.GetINParameter("@AH_Officer_Name3", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Officer_Name3), DbType.String);

                    arrPrm[98] = accessor.GetINParameter("@AH_Customer_tier", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Customer_tier), DbType.String);
                    arrPrm[99] = accessor.GetINParameter("@AH_Cust_RevalueMethod", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Cust_RevalueMethod), DbType.String);
                    arrPrm[100] = accessor.GetINParameter("@AH_Target_Volume", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Target_Volume), DbType.String);
                    arrPrm[101] = accessor.GetINParameter("@Intra_Group_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.Intra_Group_Code), DbType.String);
                    arrPrm[102] = accessor.GetINParameter("@AH_Alt_Tax_ID", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Alt_Tax_ID), DbType.String);

                    arrPrm[103] = accessor.GetINParameter("@AH_GoodGuy_Flag", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_GoodGuy_Flag), DbType.String);
                    // The 200-character output parameter @O_errOut sits at index 104 in this
                    // layout and at 89 in the other.
                    arrPrm[104] = accessor.GetOUTParameter("@O_errOut", 200, DbType.String);

                    // Indices 105 to 108 are filled only when the KYC-additional-fields flag is on
                    // for the record's entity; with the flag off they stay null.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableKYCAdditionalFieldsOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[105] = accessor.GetINParameter("@AH_IMA", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_IMA), DbType.String);
                        arrPrm[106] = accessor.GetINParameter("@AH_UDA", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_UDA), DbType.String);
                        arrPrm[107] = accessor.GetINParameter("@AH_KYC_Risk_Level", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYC_Risk_Level), DbType.String);
                        arrPrm[108] = accessor.GetINParameter("@AH_Age_Doc_Available", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Age_Doc_Available), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableKYCStatusOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[109] = accessor.GetINParameter("@AH_KYC_Status", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYC_Status), DbType.String);
                    }

                    // Converted to text the same way as the other date fields before binding.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLastCPRAUpdateOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[110] = accessor.GetINParameter("@AH_Last_CPRA_Update", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Last_CPRA_Update.ToString()), DbType.String);
                    }
                    // The opt-in/opt-out pair at 111 and 112 is bound whatever the flags are in
                    // this layout.
                    arrPrm[111] = accessor.GetINParameter("@AH_OptInOptOut", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_OptInOptOut), DbType.String);
                    arrPrm[112] = accessor.GetINParameter("@AH_OptInOptOut_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_OptInOptOut_At.ToString()), DbType.String);

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckFieldsOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[113] = accessor.GetINParameter("@AH_Limit_Currency", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Currency), DbType.String);
                        // The limit amount is turned into text with ToString before gFixSQLString,
                        // so a numeric value reaches the procedure as a string.
                        arrPrm[114] = accessor.GetINParameter("@AH_Limit_Amount", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Amount.ToString()), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerBankingGroupOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[115] = accessor.GetINParameter("@AH_Business_Group", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Business_Group), DbType.String);
                        arrPrm[116] = accessor.GetINParameter("@AH_Geography", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Geography), DbType.String);
                        arrPrm[117] = accessor.GetINParameter("@AH_KYCReferenceNumber", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYCReferenceNumber), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[118] = accessor.GetINParameter("@AH_Call_Indemnity", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Call_Indemnity), DbType.String);
                        arrPrm[119] = accessor.GetINParameter("@AH_Mail_Indemnity", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Mail_Indemnity), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[120] = accessor.GetINParameter("@AH_Limit_Check_Basis", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Check_Basis), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSegmentMISCodeOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[121] = accessor.GetINParameter("@AH_Segment_MIS_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Segment_MIS_Code), DbType.String);
                    }

                    // Worked example: with every config flag off in this layout, indices 105 to
                    // 110 and 113 to 123 remain null, while 83 to 104, 111 and 112 are set.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLombardYNOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[122] = accessor.GetINParameter("@AH_Lombard_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Lombard_YN), DbType.String);
                    }
                }
                else
                {
                    // In this layout indices 83 and 84 hold the risk-profile update user and time,
                    // and only when the capture config is on for the entity; otherwise both stay
                    // null.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureRiskProfileLevelInCustomerProfileSetup", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[83] = accessor.GetINParameter("@AH_Risk_Profile_UpdateBy", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_UpdateBy), DbType.String);
                        arrPrm[84] = accessor.GetINParameter("@AH_Risk_Profile_UpdateAt", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Risk_Profile_UpdateAt.ToString()), DbType.String);
                    }

                    arrPrm[85] = accessor.GetINParameter("@AH_Risk_Profile_Rating", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Risk_Profile_Rating), DbType.String);

                    // A null or empty remark is bound directly as an empty string; only a
                    // non-empty remark goes through gFixSQLString.
                    if (String.IsNullOrEmpty(I_udt_AH.AH_Data.AH_Suspension_Remark))
                    {
                        arrPrm[86] = accessor.GetINParameter("@AH_Suspension_Remark", "", DbType.String);
                    }
                    else
                    {
                        arrPrm[86] = accessor.GetINParameter("@AH_Suspension_Remark", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Suspension_Remark), DbType.String);
                    }


                    // AH_Age and AH_Professional_Investor_YN are bound as given, without
                    // gFixSQLString.
                    arrPrm[87] = accessor.GetINParameter("@AH_Age", I_udt_AH.AH_Data.AH_Age, DbType.String);
                    arrPrm[88] = accessor.GetINParameter("@AH_Professional_Investor_YN", I_udt_AH.AH_Data.AH_Professional_Investor_YN, DbType.String);

                    // In this layout @O_errOut sits at index 89, between the fixed fields and the
                    // config-driven ones.
                    arrPrm[89] = accessor.GetOUTParameter("@O_errOut", 200, DbType.String);

                    // This group is filled only when the entity's Licensee config, upper-cased,
                    // equals one fixed licensee code, so the config value's case does not matter;
                    // the I_strLicensee argument is not consulted here.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", I_udt_AH.AH_Data.AH_Entity_Id).ToUpper() == "DRAVAREL")
                    {
                        arrPrm[90] = accessor.GetINParameter("@AH_Industry_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Industry_Code), DbType.String);
                        arrPrm[91] = accessor.GetINParameter("@AH_Rel_Manager", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Rel_Manager), DbType.String);
                        arrPrm[92] = accessor.GetINParameter("@AH_Country_Exposure", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Country_Exposure), DbType.String);
                    }

                    // Index 93 holds the next review date only when its flag is on, converted like
                    // the other dates.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableRiskScoreNextReviewDateOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[93] = accessor.GetINParameter("@AH_Risk_Score_Next_review_date", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Risk_Score_Next_review_date.ToString()), DbType.String);
                    }

                    // The same KYC fields as in the visible layout, here at indices 94 to 97,
                    // shifted down by 11.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableKYCAdditionalFieldsOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[94] = accessor.GetINParameter("@AH_IMA", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_IMA), DbType.String);
                        arrPrm[95] = accessor.GetINParameter("@AH_UDA", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_UDA), DbType.String);
                        arrPrm[96] = accessor.GetINParameter("@AH_KYC_Risk_Level", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYC_Risk_Level), DbType.String);
                        arrPrm[97] = accessor.GetINParameter("@AH_Age_Doc_Available", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Age_Doc_Available), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableKYCStatusOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[98] = accessor.GetINParameter("@AH_KYC_Status", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYC_Status), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLastCPRAUpdateOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[99] = accessor.GetINParameter("@AH_Last_CPRA_Update", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_Last_CPRA_Update.ToString()), DbType.String);
                    }
                    // Issue country at 100 and the opt-in/opt-out pair at 101 and 102 are set
                    // whatever the flags are; issue country has no slot in the visible layout.
                    arrPrm[100] = accessor.GetINParameter("@AH_Issue_Country", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Issue_Country), DbType.String);

                    arrPrm[101] = accessor.GetINParameter("@AH_OptInOptOut", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_OptInOptOut), DbType.String);
                    arrPrm[102] = accessor.GetINParameter("@AH_OptInOptOut_At", Core_Date.PelroRioDateTime(I_udt_AH.AH_Data.AH_OptInOptOut_At.ToString()), DbType.String);

                    // From here the remaining groups mirror the visible layout shifted down by 10:
                    // the limit fields are 103 and 104 here against 113 and 114 there, up to
                    // @AH_Lombard_YN at 112 against 122.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckFieldsOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[103] = accessor.GetINParameter("@AH_Limit_Currency", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Currency), DbType.String);
                        arrPrm[104] = accessor.GetINParameter("@AH_Limit_Amount", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Amount.ToString()), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerBankingGroupOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[105] = accessor.GetINParameter("@AH_Business_Group", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Business_Group), DbType.String);
                        arrPrm[106] = accessor.GetINParameter("@AH_Geography", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Geography), DbType.String);
                        arrPrm[107] = accessor.GetINParameter("@AH_KYCReferenceNumber", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_KYCReferenceNumber), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[108] = accessor.GetINParameter("@AH_Call_Indemnity", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Call_Indemnity), DbType.String);
                        arrPrm[109] = accessor.GetINParameter("@AH_Mail_Indemnity", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Mail_Indemnity), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[110] = accessor.GetINParameter("@AH_Limit_Check_Basis", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Limit_Check_Basis), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSegmentMISCodeOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        arrPrm[111] = accessor.GetINParameter("@AH_Segment_MIS_Code", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Segment_MIS_Code), DbType.String);
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLombardYNOnCustomerProfile", I_udt_AH.AH_Data.AH_Entity_Id) == true)
                    {
                        // Index 112 is the last slot of the 113-slot array.
                        arrPrm[112] = accessor.GetINParameter("@AH_Lombard_YN", Core_String.gFixSQLString(I_udt_AH.AH_Data.AH_Lombard_YN), DbType.String);
                    }

                }

                // The transaction begins only after every parameter is built, so the configuration
                // lookups above run outside it, while the procedure, the ID query and the
                // edit-mode steps run after it starts.
                accessor.BeginTransaction(OnErrorAction.RollBack);

                // ExecuteStoredProc returns a boolean; when it is false, neither the follow-up
                // steps nor the commit run, and res is returned as it was constructed.
                if (accessor.ExecuteStoredProc("usp_Account_Holder", arrPrm))
                {
                    // The mode comparison is exact and case-sensitive, so "i" or "e" matches
                    // neither branch.
                    if (I_strInsertUpdateMode == "I")
                    {
                        StringBuilder strSQL = null;
                        strSQL = new StringBuilder();
                        DataTable dtTemp = null;

                        // COALESCE turns the MAX of an empty table into 0. The query names the
                        // common database's Account_Holder table directly, has
                        // DB_Com_Methods.WNLC() appended to its text, and runs on the same
                        // accessor as the procedure.
                        strSQL.AppendLine(" SELECT COALESCE(MAX(AH_Id),0) AS 'Cnt' FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder ").Append(DB_Com_Methods.WNLC());

                        dtTemp = accessor.GetDataTable(strSQL.ToString());

                        if (dtTemp.Rows.Count > 0)
                        {
                            // Worked example: if the query returns Cnt = 41, AH_ID becomes 42; on
                            // an empty table Cnt is 0 and AH_ID becomes 1. The value is written
                            // into the caller's I_udt_AH, so the optional-field step below
                            // receives it.
                            I_udt_AH.AH_Data.AH_ID = Convert.ToInt64(dtTemp.Rows[0]["Cnt"]) + 1;
                        }

                        // The config must be non-empty and its first character, upper-cased, must
                        // be Y, so "Yes", "y" and "Y" qualify while "N" and "" do not. The != ""
                        // test comes first, and && stops before Substring(0, 1) could run on an
                        // empty string.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayOptionalFieldsOnProfileSetup", I_udt_AH.AH_Data.AH_Entity_Id) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayOptionalFieldsOnProfileSetup", I_udt_AH.AH_Data.AH_Entity_Id).ToUpper().ToString().Substring(0, 1) == "Y")
                        {
                            // The mode is passed on so the called method can tell an insert from
                            // an edit.
                            AH_Optinal_Field_Inserted_Updated(I_udt_AH, I_strInsertUpdateMode);
                        }
                    }
                    else if (I_strInsertUpdateMode == "E")
                    {
                        // The same optional-field check as in insert mode, applied to edits.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayOptionalFieldsOnProfileSetup", I_udt_AH.AH_Data.AH_Entity_Id) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayOptionalFieldsOnProfileSetup", I_udt_AH.AH_Data.AH_Entity_Id).ToUpper().ToString().Substring(0, 1) == "Y")
                        {
                            AH_Optinal_Field_Inserted_Updated(I_udt_AH, I_strInsertUpdateMode);
                        }
                        // The name-change step runs only when the caller supplied a non-empty old
                        // name. It receives the UseDefaultPrintNameGenerationLogic config
                        // upper-cased and strReceipt_No, which is still null; unlike the document
                        // and CIF steps, it is given no accessor.
                        if (string.IsNullOrEmpty(I_udt_AH.AH_Data.AH_Old_AH_Name) == false)
                        {
                            if (Update_Accounts_When_AH_Name_Changed(I_udt_AH.AH_Data.AH_ID, I_udt_AH.AH_Data.AH_Name, I_udt_AH.AH_Data.AH_Old_AH_Name, I_udt_AH.AH_Data.AH_Salutation, Global_Server_Date, LoginID, IPAddress, I_strLicensee, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDefaultPrintNameGenerationLogic", I_udt_AH.AH_Data.AH_Entity_Id).ToUpper().ToString(), strReceipt_No, I_udt_AH.AH_Data.AH_Entity_Id) == false)
                            {
                                accessor.RollBackTransaction(true);
                                res.Response = false;
                            }
                        }
                        // The relationship-number and document-ID steps exclude each other: a
                        // non-empty CaptureEBBSRelationshipNo config selects the relationship
                        // path, which then runs only if its first character is Y, and an empty
                        // config selects the document path. Example: "N" runs neither, "" runs the
                        // document path, "Y" runs the relationship path.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id) != "")
                        {
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id).ToUpper().ToString().Substring(0, 1) == "Y")
                            {
                                // An empty old relationship number still triggers the step; only
                                // null skips it.
                                if (I_udt_AH.AH_Data.AH_Old_Relationship_No != null)
                                {
                                    // This step receives only the ID and the new relationship
                                    // number, and no accessor.
                                    if (Update_Accounts_When_eBBSRelNo_Changed(I_udt_AH.AH_Data.AH_ID, I_udt_AH.AH_Data.AH_Relationship_No) == false)
                                    {
                                        res.Response = false;
                                        accessor.RollBackTransaction(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // C# concatenation treats null as an empty string, so this is false
                            // only when the old document type and old document ID are both null or
                            // empty; a non-empty value in either one is enough.
                            if ((I_udt_AH.AH_Data.AH_Old_Doc_Type + I_udt_AH.AH_Data.AH_Old_Doc_Id).Length > 0)
                            {
                                // The three config values are passed as raw strings, and the
                                // accessor holding the open transaction is handed over; the
                                // constant "Y" argument is passed as it stands.
                                if (Update_Accounts_When_CIN_Changed(I_udt_AH.AH_Data.AH_ID, I_udt_AH.AH_Data.AH_Doc_Type, I_udt_AH.AH_Data.AH_Old_Doc_Type, I_udt_AH.AH_Data.AH_Doc_Id, I_udt_AH.AH_Data.AH_Old_Doc_Id, "Y", LoginID, Global_Server_Date, IPAddress, I_udt_AH.AH_Data.AH_Entity_Id, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultipleTaxRatesPerCustomer", I_udt_AH.AH_Data.AH_Entity_Id), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", I_udt_AH.AH_Data.AH_Entity_Id), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", I_udt_AH.AH_Data.AH_Entity_Id), accessor) == false)
                                {
                                    accessor.RollBackTransaction(true);
                                    res.Response = false;
                                }
                            }
                        }

                        // Only a null old CIF skips this; an empty string still runs the step with
                        // the new CIF number.
                        if (I_udt_AH.AH_Data.AH_Old_CIF_No != null)
                        {
                            if (Update_Accounts_When_CIF_Changed(I_udt_AH.AH_Data.AH_ID, I_udt_AH.AH_Data.AH_CIF_No, accessor) == false)
                            {
                                accessor.RollBackTransaction(true);
                                res.Response = false;
                            }
                        }

                        // Unlike the licensee check during parameter building, this one uses the
                        // I_strLicensee argument and compares it case-sensitively with a fixed
                        // code.
                        if (string.IsNullOrEmpty(I_strLicensee) == false && I_strLicensee == "CALDANO")
                        {
                            // The name-change step above also receives the salutation; this step
                            // covers a salutation change when no old name was given. An old name
                            // made only of spaces passes both tests: IsNullOrEmpty is false for
                            // it, so the name step runs, and its trimmed length is 0, so this one
                            // runs too. The single & evaluates both sides, and || keeps ToString
                            // off a null old name.
                            if ((I_udt_AH.AH_Data.AH_Salutation_Changed == true) & (I_udt_AH.AH_Data.AH_Old_AH_Name == null || I_udt_AH.AH_Data.AH_Old_AH_Name.ToString().Trim().Length < 1))
                            {
                                if (Update_Accounts_When_Salutation_Changed(I_udt_AH.AH_Data.AH_ID, I_udt_AH.AH_Data.AH_Salutation, I_udt_AH.AH_Data.AH_Name, I_udt_AH.AH_Data.AH_Entity_Id, accessor) == false)
                                {
                                    accessor.RollBackTransaction(true);
                                    res.Response = false;
                                }
                            }
                        }
                    }
                    // Commits the transaction opened before the procedure call and marks the
                    // response as successful.
                    accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    res.Response = true;
                }

                return res;
            }
            catch (Exception excep)
            {
                // Rolls back the open transaction, marks the response as failed and rethrows, so
                // callers get the exception instead of res.
                accessor.RollBackTransaction(true);
                res.Response = false;
                throw excep;
            }
        }
    }
}
