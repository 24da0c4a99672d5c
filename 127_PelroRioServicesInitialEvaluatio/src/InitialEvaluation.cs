/*
 * Serves the two contract operations by running stored procedures on the common database and
 * shaping their result sets for the JSON reply. Each call takes a new accessor from the database
 * factory, binds its one string argument as a single input parameter and reads the procedure's
 * rows into a DataTable. GetData hands that table to Json.NET as it is, so the reply's fields
 * follow whatever columns the procedure returns. GetUId maps the rows onto DC_UId objects instead.
 * The methods keep no state between calls and pass any failure on to the caller.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.InitialEvaluation.V47
{
    /// <summary>
    /// Wide customer onboarding record carried as data contract members. No member sets an explicit
    /// Name, so each property name is its JSON key, and renaming a property changes the wire format
    /// for clients.
    /// </summary>
    [DataContract]
    public class DC_InitialEvaluation
    {
        /// <summary>
        /// Many documents appear as a value plus a matching _link or _Link member. The suffix
        /// casing differs between pairs and is part of each key, so clients must match it exactly.
        /// </summary>
        [DataMember]
        public string AccOpeningTandC { get; set; }
        [DataMember]
        public string AccOpeningTandC_link { get; set; }
        [DataMember]
        public string AccountOpeningForm { get; set; }
        [DataMember]
        public string AccountOpeningForm_Link { get; set; }
        [DataMember]
        public string AccountOpeningTnC { get; set; }
        [DataMember]
        public string AccountProfile { get; set; }
        /// <summary>
        /// Every member is a string, flags such as ActiveYN included, so yes/no values arrive as
        /// text and the contract itself checks no format.
        /// </summary>
        [DataMember]
        public string ActiveYN { get; set; }
        /// <summary>
        /// AML_Check and Identity_Card each have _Details, _ID and _Template_Code siblings, while
        /// Passport_Details and Proof_of_Address carry _ID and _Template_Code. Each is sent as a
        /// separate key.
        /// </summary>
        [DataMember]
        public string AML_Check { get; set; }
        [DataMember]
        public string AML_Check_Details { get; set; }
        [DataMember]
        public string AML_Check_ID { get; set; }
        [DataMember]
        public string AML_Check_Template_Code { get; set; }
        /// <summary>
        /// Dates such as this one, Created_At and the passport expiry dates are strings, so no date
        /// type or format is enforced when the record is serialized.
        /// </summary>
        [DataMember]
        public string Annual_Review_Date { get; set; }
        [DataMember]
        public string BahrainMapImage { get; set; }
        [DataMember]
        public string BankRefLetter { get; set; }
        [DataMember]
        public string BasicDetails { get; set; }
        [DataMember]
        public string Birth_Country { get; set; }
        [DataMember]
        public string COIandorCOCRegistration { get; set; }
        [DataMember]
        public string COIandorCOCRegistration_link { get; set; }
        [DataMember]
        public string COICOCRegistration { get; set; }
        [DataMember]
        public string Country_of_Incorporation { get; set; }
        [DataMember]
        public string Country_of_Registration { get; set; }
        [DataMember]
        public string CR_License_number { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string CustImage { get; set; }
        [DataMember]
        public string CustImageLegal { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string CustomerCategory { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        [DataMember]
        public string CustomerTypeResult { get; set; }
        [DataMember]
        public string Date_of_birth { get; set; }
        [DataMember]
        public string DefaultImage { get; set; }
        [DataMember]
        public string DGM_Remark { get; set; }
        [DataMember]
        public string Doc_Application_Form { get; set; }
        [DataMember]
        public string Doc_Application_Form_Link { get; set; }
        [DataMember]
        public string Doc1 { get; set; }
        [DataMember]
        public string Doc2 { get; set; }
        [DataMember]
        public string DocAttachList { get; set; }
        [DataMember]
        public string DocumentsRequired { get; set; }
        [DataMember]
        public string DuplicatePassFlag { get; set; }
        [DataMember]
        public string Email_ID { get; set; }
        [DataMember]
        public string FATCA_CRS_Form { get; set; }
        [DataMember]
        public string FATCA_CRS_Form_Link { get; set; }
        [DataMember]
        public string FATCA_relevant { get; set; }
        [DataMember]
        public string FATCACRSCertForm { get; set; }
        [DataMember]
        public string GulfImage { get; set; }
        [DataMember]
        public string Identification_type { get; set; }
        [DataMember]
        public string IdentificationNumberSecondary { get; set; }
        /// <summary>
        /// Its exact spelling is the JSON key, so clients must match it letter for letter.
        /// </summary>
        [DataMember]
        public string Identificatoin_number { get; set; }
        [DataMember]
        public string Identity_Card { get; set; }
        [DataMember]
        public string Identity_Card_Details { get; set; }
        [DataMember]
        public string Identity_Card_ID { get; set; }
        [DataMember]
        public string Identity_Card_Template_Code { get; set; }
        [DataMember]
        public string Individual_Customer { get; set; }
        [DataMember]
        public string InfoImage { get; set; }
        [DataMember]
        public string Legal_Entity { get; set; }
        [DataMember]
        public string Legal_entity_type { get; set; }
        [DataMember]
        public string ListOfBMS { get; set; }
        [DataMember]
        public string MOAandorAOAPartnershipAgreement { get; set; }
        [DataMember]
        public string MOAandorAOAPartnershipAgreement_link { get; set; }
        [DataMember]
        public string Nationality { get; set; }
        [DataMember]
        public string OnboardStartDate { get; set; }
        [DataMember]
        public string OPS_Remark { get; set; }
        [DataMember]
        public string Passport { get; set; }
        [DataMember]
        public string Passport_Details { get; set; }
        [DataMember]
        public string Passport_Details_ID { get; set; }
        [DataMember]
        public string Passport_Details_Template_Code { get; set; }
        [DataMember]
        public string Passport1ExpiryDate { get; set; }
        [DataMember]
        public string Passport2ExpiryDate { get; set; }
        [DataMember]
        public string PassportDetailsYN { get; set; }
        [DataMember]
        public string PassportRenewalDate { get; set; }
        [DataMember]
        public string PEP { get; set; }
        [DataMember]
        public string PersonalRefByKnownCust { get; set; }
        [DataMember]
        public string PersonalRefByKnownCust_link { get; set; }
        [DataMember]
        public string ProfileRemarks { get; set; }
        [DataMember]
        public string Proof_of_Address { get; set; }
        [DataMember]
        public string Proof_of_Address_ID { get; set; }
        [DataMember]
        public string Proof_of_Address_Template_Code { get; set; }
        [DataMember]
        public string RelevantUSTaxForm_W9_and_W8 { get; set; }
        [DataMember]
        public string RelevantUSTaxForm_W9_and_W8_ID { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string Residence_Country { get; set; }
        [DataMember]
        public string Secondary_Passport_Details { get; set; }
        [DataMember]
        public string SecondaryPassportID { get; set; }
        [DataMember]
        public string SecondaryPassportTemplateCode { get; set; }
        [DataMember]
        public string Sr_No { get; set; }
        [DataMember]
        public string SuspiciousProfile { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string UK_PassportImage { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string WarningHardBlockMsgs { get; set; }
        [DataMember]
        public string WhiteImage { get; set; }
        [DataMember]
        public string WorldMapImage { get; set; }
        /// <summary>
        /// These status members use a different naming style from the groups above, so their keys
        /// have no underscores, for example IdentityCardStatus rather than Identity_Card_Status.
        /// </summary>
        [DataMember]
        public string AML_Check_Status { get; set; }
        [DataMember]
        public string IdentityCardStatus { get; set; }
        [DataMember]
        public string PassportDetailsStatus { get; set; }
        [DataMember]
        public string ProofOfAddressStatus { get; set; }
        [DataMember]
        public string SecondaryPassportDetailsStatus { get; set; }
        [DataMember]
        public string Contact_no { get; set; }
        [DataMember]
        public string BSB { get; set; }
        [DataMember]
        public string Account_No { get; set; }
        [DataMember]
        public string Account_Name { get; set; }
        [DataMember]
        public string Address_Details { get; set; }
        [DataMember]
        public string Postal_Address { get; set; }
        [DataMember]
        public string NatureOfBusiness { get; set; }
        [DataMember]
        public string DepositAmount { get; set; }
        [DataMember]
        public string PaymentFrequency { get; set; }
        [DataMember]
        public string Country_Code { get; set; }
        [DataMember]
        public string Identification_Code { get; set; }
        [DataMember]
        public string Customer_Type_Code { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Block_House_No { get; set; }
        [DataMember]
        public string Street_Name { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string Postal_Code { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string Office_Phone_No { get; set; }
        [DataMember]
        public string Fax_No { get; set; }
        [DataMember]
        public string CIF { get; set; }
        [DataMember]
        public string Customer_Segment { get; set; }
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public string Professional_Investor { get; set; }
        [DataMember]
        public string Last_KYC_Done_On { get; set; }
        [DataMember]
        public string Next_KYC_Due_On { get; set; }
        [DataMember]
        public string Document_Type { get; set; }
        [DataMember]
        public string PEP_Flag { get; set; }
        [DataMember]
        public string Portfolio_Name { get; set; }
        [DataMember]
        public string Investment_Objective { get; set; }
        [DataMember]
        public string Portfolio_Type { get; set; }
        [DataMember]
        public string Autopledge { get; set; }
        [DataMember]
        public string Capital_Currency { get; set; }
        [DataMember]
        public string Limit_Currency { get; set; }
        [DataMember]
        public string Limit_Posted { get; set; }
        [DataMember]
        public string Capital_Posted { get; set; }
        [DataMember]
        public string Home_Phone_No { get; set; }
        [DataMember]
        public string Alternate_Doc_ID { get; set; }
        [DataMember]
        public string Bank_Name { get; set; }
        [DataMember]
        public string GenericNumber { get; set; }
        [DataMember]
        public string TrancheName { get; set; }
        /// <summary>
        /// cif and CIF are separate members because data contract names are case-sensitive.
        /// CustomerID and Customer_ID are separate because the underscore counts. Each pair
        /// serializes as two keys, which may hold different values.
        /// </summary>
        [DataMember]
        public string cif { get; set; }
        [DataMember]
        public string CustomerID { get; set; }
        /// <summary>
        /// The misc members are plain string slots with no meaning defined in this class.
        /// </summary>
        [DataMember]
        public string misc1 { get; set; }
        [DataMember]
        public string misc2 { get; set; }
        [DataMember]
        public string misc3 { get; set; }
        [DataMember]
        public string misc4 { get; set; }
        [DataMember]
        public string misc5 { get; set; }
        [DataMember]
        public string misc7 { get; set; }
        [DataMember]
        public string misc8 { get; set; }
        [DataMember]
        public string misc9 { get; set; }
        [DataMember]
        public string misc10 { get; set; }
    }

    /// <summary>
    /// Element type of the array GetUId returns, with one user identifier per object.
    /// </summary>
    [DataContract]
    public class DC_UId
    {
        /// <summary>
        /// Its name is the JSON key of each element in the GetUId reply.
        /// </summary>
        [DataMember]
        public string U_ID { get; set; }
    }

    /// <summary>
    /// Service implementation with no fields, so each request builds its own accessor and
    /// parameters and no state is shared between calls.
    /// </summary>
    public class InitialEvaluation : IInitialEvaluation
        {
        /// <summary>
        /// Returns the USPInitialEvaluation rows for one customer as a JSON string rather than a
        /// typed contract. The reply's shape follows the procedure's columns, so adding or renaming
        /// a column changes the reply with no code change here.
        /// </summary>
        public string GetData(string customerid)
        {
            try
            {
                DataTable results = new DataTable();
                // A new accessor is taken from the factory on every call, bound to
                // DBN.CommonDBName.
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Sized for exactly one parameter, so adding a procedure argument means growing
                // this array and filling the new slot.
                IDbDataParameter[] oParams = new IDbDataParameter[1];

                // The name @customerid must match the stored procedure's parameter name, and the
                // value is bound as a string type.
                oParams[0] = oDBAccess.GetINParameter("@customerid", customerid, DbType.String);
                
               
                string strError = string.Empty;

                // Runs the stored procedure and takes its result set as a DataTable, replacing the
                // empty table created above.
                results = oDBAccess.GetDataTableFromStProc("USPInitialEvaluation", oParams);


                // Json.NET writes a DataTable as an array with one object per row, keyed by column
                // name. For example, two rows with columns A and B become
                // [{"A":…,"B":…},{"A":…,"B":…}], and a table with no rows becomes [].
                var result = JsonConvert.SerializeObject(results); //Return a response.
                return result;
            }
            catch (Exception ex)
            {
                // Any failure in the factory, the procedure call or serialization goes back to the
                // caller, and nothing is logged or turned into an error string here.
                throw ex;
            }
        }




        /// <summary>
        /// Looks up the user identifiers for a login through USPGetUId and returns them as typed
        /// DC_UId objects, unlike GetData, which returns raw JSON text.
        /// </summary>
        public DC_UId[] GetUId(string login)
        {
            try
            {
                DataTable results = new DataTable();
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParams = new IDbDataParameter[1];

                // @login must match the procedure's parameter name, and the value is bound as a
                // string.
                oParams[0] = oDBAccess.GetINParameter("@login", login, DbType.String);

                results = oDBAccess.GetDataTableFromStProc("USPGetUId", oParams);


                // The ToList extension on DataTable builds DC_UId objects from the rows, and
                // ToArray copies them into the array type the contract returns.
                DC_UId[] objUserId = results.ToList<DC_UId>().ToArray();
                return objUserId;
            }
            catch (Exception ex)
            {
                // As in GetData, errors propagate unchanged to the caller.
                throw ex;
            }
        }


    }
}
