/*
 * Validates an insurance application request, writes its applicants, products and an audit entry
 * through stored procedures, and accepts a UT import request that is turned into name/value pairs
 * and forwarded to ImportUCPDealData. The validation entry point checks the application ID first,
 * including a database lookup through the shared oDB field, then the applicant list, then the
 * product list, and stops at the first failure with an Exception whose message says which rule
 * failed. The insert methods each fill a DataTable with one row per applicant or product and hand
 * the whole table to DB_UCPCTL.DB_InsertData in a single call. They replace oDB with a new
 * DB_UCPCTL and set it to null afterwards, so any code that reads oDB later must assign it again
 * first. ImportUTAPI logs the request and the response through the shared oLogger field, and on
 * any failure returns the result of ErrorResposnse instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Data.SqlClient;

using System.Xml.Serialization;

using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;


using PelroRio.NDLib.Common;
using PelroRio.NDLib.Common.Desktop;
using PelroRio.NDLib.Common.Cfg;
using PelroRio.NDLib.Common.Msg;

using PartnerDesktopNoteLib;

using System.Web.Script.Serialization;

using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.UCPCTLREST.XMLDC;
using PelroRio.DataContracts.UCPCTLREST.XMLDC.INS;
using PelroRio.DataContracts.UCPCTLREST.XsdMapperCTL;
using System.Security.Cryptography.X509Certificates;
using PelroRio.Services.PartnerDesktop;
using System.Security.AccessControl;
using PelroRio.Services.ScheduleGeneration.V47.SalesIllustrationWS;
using PelroRio.Services.BasketEntry.TGV47;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {

        #region private methods
        /// <summary>
        /// Runs all request-level checks on an insurance application in a fixed order: the
        /// application ID, then every applicant, then every product. It returns normally only when
        /// all of them pass; otherwise the first Exception raised by a helper reaches the caller
        /// with its message unchanged.
        /// </summary>
        private void Ins_App_Request_Param_Validation(PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Request XmlReq)
        {
            //Validation on Request parameter's
            PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoApplicant UobapplicantRecord = null;
            PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoProduct MidenoProductRecord = null;
            //UobapplicantRecord
            try
            {
                int ApplicanCont = 0;
                // Reading Length walks RequestBody, MidenoApplication, ListOfMidenoApplicant and
                // MidenoApplicant, so a request that lacks any of these fails here with a null
                // reference before any named rule is checked.
                ApplicanCont = XmlReq.RequestBody.MidenoApplication.ListOfMidenoApplicant.MidenoApplicant.Length;

                UobapplicantRecord = new DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoApplicant();
                MidenoProductRecord = new DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoProduct();

                // These two locals are the request's own applicant and product list objects, not
                // copies, so the helpers below read the same data the insert methods later write.
                UobapplicantRecord = XmlReq.RequestBody.MidenoApplication.ListOfMidenoApplicant;
                MidenoProductRecord = XmlReq.RequestBody.MidenoApplication.ListOfMidenoProduct;

                //validation
                Ins_Product_Application_Validation(XmlReq);//Validation for Product and application 
                // Runs only after the application ID check has passed, so an ID that already
                // exists is reported before any applicant or product problem in the same request.
                Ins_Applicant_Param_Validation(UobapplicantRecord);//Validation for Applicant Record
                Ins_Product_Param_Validation(MidenoProductRecord);//Validaiton for Product Record
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rejects an application whose ApplicationId value is null, empty or whitespace-only, and
        /// rejects one whose trimmed ID is already known to the database. It returns normally when
        /// neither case applies.
        /// </summary>
        private void Ins_Product_Application_Validation(PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Request XmlReq)
        {
            try
            {
                //Validation on Application ID(Application_Ref)
                if (string.IsNullOrEmpty(XmlReq.RequestBody.MidenoApplication.ApplicationId.Value) || string.IsNullOrWhiteSpace(XmlReq.RequestBody.MidenoApplication.ApplicationId.Value))
                {
                    // string.IsNullOrWhiteSpace also covers null and empty, so a value of "   " is
                    // rejected here with the same message as a missing value.
                    throw new Exception("Application Reference cannot be blank.");
                }
                else if (XmlReq.RequestBody.MidenoApplication.ApplicationId.Value.ToString().Trim() == "")
                {
                    throw new Exception("Application Reference cannot be blank.");
                }
                else if (oDB.IsApplicationExists(XmlReq.RequestBody.MidenoApplication.ApplicationId.Value.ToString().Trim())) //Application ID(Application_Ref) exist validation exists in Rims
                {
                    // The lookup receives the trimmed ID, so " A1 " is checked as "A1". oDB is not
                    // created in this method, so the field must already hold a DB_UCPCTL when this
                    // runs. The insert methods in this class set it to null when they finish.
                    throw new Exception("Application Reference Number exists in RIMS.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Checks each applicant's required fields in array order and throws on the first blank or
        /// invalid one. It also counts primary applicants and proposers across the whole list, and
        /// after the loop it requires at least one of each. The applicant type of each individual
        /// record is checked only when the list holds exactly one applicant.
        /// </summary>
        private void Ins_Applicant_Param_Validation(PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoApplicant OListOfMidenoApplicant)
        {
            int len = 0;
            int Pri = 0;
            int ProCont = 0;
            List<string> lstProposerType = null;
            try
            {
                // A null MidenoApplicant array throws here. An empty array reaches the len == 0
                // branch below.
                len = OListOfMidenoApplicant.MidenoApplicant.Length;
                lstProposerType = new List<string>();
                lstProposerType.Add("PROPOSER AND LIFE ASSURED");
                // Only these two upper-case spellings are accepted. Incoming types are trimmed and
                // upper-cased before the lookup, so " proposer " matches "PROPOSER".
                lstProposerType.Add("PROPOSER");
                if (len == 0)
                {
                    // Zero applicants is reported with the same text as a list that has no "P"
                    // indicator, without the trailing full stop.
                    throw new Exception("At least one primary customer required"); ;
                }
                else
                {
                    // The loop stops at the first applicant that fails, so the checks for later
                    // applicants do not run, and the counts are only complete when every applicant
                    // passes.
                    for (int i = 0; i < len; i++)
                    {
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantId.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantId.Value))
                        {
                            // Null, empty and whitespace-only ApplicantId values all fail here.
                            // Nothing further in the loop runs for that applicant.
                            throw new Exception("ID No. is blank.");
                        }
                        else if (OListOfMidenoApplicant.MidenoApplicant[i].ApplicantId.Value.ToString() == "")
                        {
                            throw new Exception("ID No. is blank.");
                        }

                        //Validation on Applicant Type - Accept Proposer or Proposer and Life Assured when there is a single applicant record
                        if (len == 1)
                        {
                            // With a single applicant, that applicant has to be the policy holder.
                            // A blank type and an unlisted type such as "LIFE ASSURED" both fail
                            // with the same message. With two or more applicants this per-record
                            // check is skipped, and only the ProCont total below applies.
                            if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantType.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantType.Value))
                            {
                                throw new Exception("Applicant Type must be PROPOSER or PROPOSER AND LIFE ASSURED for the Applicant Record.");
                            }
                            else if (lstProposerType.Contains(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantType.Value.ToString().Trim().ToUpper()) == false)
                            {
                                throw new Exception("Applicant Type must be PROPOSER or PROPOSER AND LIFE ASSURED for the Applicant Record.");
                            }
                        }

                        //Validation on CIF Number
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].CIFNumber.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].CIFNumber.Value))
                        {
                            // A blank CIF number fails here. A non-blank value must then pass
                            // IsNumeric, and the message for that case differs only by its
                            // trailing full stop.
                            throw new Exception("Invalid CIF Number");
                        }
                        else if (IsNumeric(OListOfMidenoApplicant.MidenoApplicant[i].CIFNumber.Value.ToString()) == false)
                        {
                            throw new Exception("Invalid CIF Number.");
                        }

                        //Validation on ID Info 
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].IDInformation.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].IDInformation.Value))
                        {
                            // A blank IDInformation reuses the "ID No. is blank." message from the
                            // ApplicantId check, so the text alone does not tell the two fields
                            // apart.
                            throw new Exception("ID No. is blank.");
                        }

                        //Validation on ID Type
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].IDType.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].IDType.Value))
                        {
                            // Null, empty and whitespace-only ID types are caught by this test.
                            throw new Exception("ID Type is blank");
                        }
                        else if (OListOfMidenoApplicant.MidenoApplicant[i].IDType.Value.ToString() == "")
                        {
                            throw new Exception("ID Type is blank.");
                        }

                        //Validation on ID Country
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].IDCountry.Value) || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].IDCountry.Value))
                        {
                            // The ID country test runs after the ID type test, so a record where
                            // both are blank reports the ID type.
                            throw new Exception("ID Country is blank");
                        }
                        else if (OListOfMidenoApplicant.MidenoApplicant[i].CIFNumber.Value.ToString() == "")
                        {
                            throw new Exception("ID Country is blank.");
                        }

                        //Validation on Applicant Indicator
                        if (string.IsNullOrEmpty(OListOfMidenoApplicant.MidenoApplicant[i].PrimaryApplicantIndicator.Value) == false || string.IsNullOrWhiteSpace(OListOfMidenoApplicant.MidenoApplicant[i].PrimaryApplicantIndicator.Value) == false)
                        {
                            // Only an indicator that trims to exactly "P" counts, and the
                            // comparison is case-sensitive, so "p" or "Primary" is not counted. A
                            // null indicator skips the block. A whitespace-only one enters it but
                            // trims to "" and is not counted.
                            if (OListOfMidenoApplicant.MidenoApplicant[i].PrimaryApplicantIndicator.Value.ToString().Trim() == "P")
                            {
                                Pri = Pri + 1;
                            }
                        }


                        // This test runs for every applicant regardless of the list size and uses
                        // the same trim and upper-case rule as the single-applicant check. ProCont
                        // ends up as the number of applicants whose type is one of the two
                        // proposer spellings.
                        if (lstProposerType.Contains(OListOfMidenoApplicant.MidenoApplicant[i].ApplicantType.Value.ToString().Trim().ToUpper()))
                        {
                            ProCont = ProCont + 1;
                        }
                    }

                    //Validation on Applicant Indicator
                    if (Pri == 0)
                    {
                        // Example: applicant A has type "LIFE ASSURED" and indicator "P", and
                        // applicant B has type "Proposer" and a blank indicator. The loop ends
                        // with Pri = 1 and ProCont = 1, so both totals pass. If A's indicator were
                        // "p", Pri would stay 0 and the request would fail here.
                        throw new Exception("At least one primary customer required.");
                    }
                    //Validation of Proposer Applicant Type - Check if there is anyone with proposer or proposertLA to validates as policy holder
                    if (ProCont == 0)
                    {
                        // This check is reached only when Pri is non-zero, so a list lacking both
                        // a primary and a proposer reports only the missing primary.
                        throw new Exception("No Proposer (policy holder) customer.");
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Pri = 0;
                ProCont = 0;
            }
        }
        /// <summary>
        /// Checks every product's code and currency and counts products flagged as primary. After
        /// the loop it requires at least one primary product. It throws on the first blank code or
        /// currency, in array order.
        /// </summary>
        private void Ins_Product_Param_Validation(PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoProduct OListOfMidenoProduct)
        {
            int len = 0;
            int Pri = 0;
            try
            {
                // A null MidenoProduct array throws here. An empty array skips the loop, leaves
                // Pri at 0, and is rejected by the primary-product rule below.
                len = OListOfMidenoProduct.MidenoProduct.Length;
                for (int i = 0; i < len; i++)
                {
                    if (string.IsNullOrEmpty(OListOfMidenoProduct.MidenoProduct[i].PrimaryProduct.Value) == false || string.IsNullOrWhiteSpace(OListOfMidenoProduct.MidenoProduct[i].PrimaryProduct.Value) == false)
                    {
                        // The value is upper-cased but not trimmed before the comparison, so "y"
                        // counts while " Y" and "Yes" do not. The count goes up before this
                        // product's code and currency are checked.
                        if (OListOfMidenoProduct.MidenoProduct[i].PrimaryProduct.Value.ToString().ToUpper() == "Y" || OListOfMidenoProduct.MidenoProduct[i].PrimaryProduct.Value.ToString().ToUpper() == "Y")
                        {
                            Pri = Pri + 1;
                        }
                    }

                    //Validation on Product Code
                    if (string.IsNullOrEmpty(OListOfMidenoProduct.MidenoProduct[i].ProductCode.Value) || string.IsNullOrWhiteSpace(OListOfMidenoProduct.MidenoProduct[i].ProductCode.Value))
                    {
                        // Null, empty and whitespace-only product codes all stop validation here.
                        throw new Exception("Product Code is blank.");
                    }
                    else if (OListOfMidenoProduct.MidenoProduct[i].ProductCode.Value.ToString().Trim() == "")
                    {
                        throw new Exception("Product Code is blank.");
                    }

                    //Validation on Product Currency
                    if (string.IsNullOrEmpty(OListOfMidenoProduct.MidenoProduct[i].Currency.Value) || string.IsNullOrWhiteSpace(OListOfMidenoProduct.MidenoProduct[i].Currency.Value))
                    {
                        // Only blankness is tested. Any non-blank currency text passes.
                        throw new Exception("Invalid product Currency.");
                    }
                    else if (OListOfMidenoProduct.MidenoProduct[i].Currency.Value.ToString().Trim() == "")
                    {
                        throw new Exception("Invalid product Currency.");
                    }
                }

                //Validation on product - Atleast one primary Product in the product record
                if (Pri == 0)
                {
                    // Example: products flagged "N", "y" and blank give Pri = 1 from the "y", so
                    // the request passes. Products flagged "N" and "Yes" give Pri = 0 and fail
                    // here.
                    throw new Exception("Primary Product is mandatory for Application creation.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true only when the whole string matches the day-month-year pattern exactly, with
        /// a two-digit day, a two-digit month and a four-digit year separated by hyphens, parsed
        /// with the invariant culture. Slash separators, one-digit days, extra text, a day that
        /// does not exist in that month and null all give false.
        /// </summary>
        private bool IsDate(string dateString)
        {
            string sFormat = string.Empty;
            try
            {
                // DateTimeStyles.None means leading or trailing spaces make the match fail.
                sFormat = "dd-MM-yyyy";
                DateTime fromDateValue;
                if (DateTime.TryParseExact(dateString, sFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out fromDateValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // TryParseExact reports failure through its return value. This catch turns
                // anything unexpected into false as well, so the method never throws.
                return false;
            }
        }
        /// <summary>
        /// Behaves like IsDate but requires a time after one space, in 24-hour hours, minutes and
        /// seconds with two digits each. A date with no time part returns false.
        /// </summary>
        private bool IsDateTime(string dateString)
        {
            string sFormat = string.Empty;
            try
            {
                // HH is the 24-hour hour, so a time written with an AM/PM marker does not match.
                sFormat = "dd-MM-yyyy HH:mm:ss";
                DateTime fromDateValue;
                if (DateTime.TryParseExact(dateString, sFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out fromDateValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Writes one audit entry for an application by passing the note master ID and the
        /// application ID to the USP_INS_Application_Audit_Insert procedure.
        /// </summary>
        private void INS_InsertApplicationAudit(int Note_master_Id, string ApplicationId)
        {
            try
            {
                // A new DB_UCPCTL replaces whatever oDB held, and this method leaves it assigned,
                // unlike the two insert methods below.
                oDB = new DB_UCPCTL();
                oDB.DB_InsertData("USP_INS_Application_Audit_Insert", Note_master_Id, ApplicationId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies every applicant in the request into one DataTable row each and sends the whole
        /// table to USP_INS_Applicant_Fields_Insert in one call. Every row carries the same
        /// application ID, note master ID and warning text. Values are written as received, except
        /// where blank numeric fields become database nulls and where the creator name gets a
        /// fallback.
        /// </summary>
        private void INS_InsertApplicantDetails(string Note_Master_Id, string WarningHardBlockMsgs, PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Request XmlReq)
        {
            PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoApplicant Application = null;
            DataTable t_ApplicantDetails = null;
            DataRow dr = null;
            try
            {
                Application = new PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoApplicant();
                // The list assigned here is the request's own applicant list, so the rows follow
                // the request's array order.
                Application = XmlReq.RequestBody.MidenoApplication.ListOfMidenoApplicant;

                t_ApplicantDetails = new DataTable();
                // The table comes from CreateTableValueTypeINSApplicantParameter, so every column
                // name used below must exist there or the assignment throws.
                t_ApplicantDetails = CreateTableValueTypeINSApplicantParameter();

                for (int i = 0; i < Application.MidenoApplicant.Length; i++)
                {
                    dr = t_ApplicantDetails.NewRow();
                    // The ApplicationId is stored as received, untrimmed, although the existence
                    // check trims it.
                    dr["ApplicationID"] = XmlReq.RequestBody.MidenoApplication.ApplicationId.Value.ToString();
                    // The string "0" is converted by the DataTable into the int column
                    // Template_ID. The same applies to UDF_Link_No.
                    dr["Template_ID"] = "0";
                    dr["UDF_Link_No"] = "0";
                    // Note_Master_Id arrives as a string and goes into an int column, so it must
                    // hold a whole number. Text such as "12a" makes the assignment throw.
                    dr["Note_Master_Id"] = Note_Master_Id;
                    dr["ApplicantID"] = Application.MidenoApplicant[i].ApplicantId.Value;
                    dr["ApplicantType"] = Application.MidenoApplicant[i].ApplicantType.Value;
                    dr["CIFNumber"] = Application.MidenoApplicant[i].CIFNumber.Value;
                    dr["Salutation"] = Application.MidenoApplicant[i].Salutation.Value;
                    dr["ApplicantName1"] = Application.MidenoApplicant[i].ApplicantName1.Value;
                    dr["ApplicantName2"] = Application.MidenoApplicant[i].ApplicantName2.Value;
                    dr["IDInformation"] = Application.MidenoApplicant[i].IDInformation.Value;
                    dr["IDType"] = Application.MidenoApplicant[i].IDType.Value;
                    dr["IDCountry"] = Application.MidenoApplicant[i].IDCountry.Value;
                    dr["IDExpiryDate"] = Application.MidenoApplicant[i].IDExpiryDate.Value;
                    dr["PhoneWork"] = Application.MidenoApplicant[i].PhoneWork.Value;
                    dr["PhoneHome"] = Application.MidenoApplicant[i].PhoneHome.Value;
                    dr["PhoneMobile"] = Application.MidenoApplicant[i].PhoneMobile.Value;
                    dr["Email"] = Application.MidenoApplicant[i].Email.Value;
                    dr["DateOfBirth"] = Application.MidenoApplicant[i].DateOfBirth.Value;
                    if (string.IsNullOrEmpty(Application.MidenoApplicant[i].Age.Value) || string.IsNullOrWhiteSpace(Application.MidenoApplicant[i].Age.Value))
                    {
                        // Age is an int column, so a blank value has to become DBNull. A non-blank
                        // value such as "42" is converted to 42, while "42.5" or "forty" makes the
                        // assignment throw.
                        dr["Age"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["Age"] = Application.MidenoApplicant[i].Age.Value;
                    }
                    dr["Gender"] = Application.MidenoApplicant[i].Gender.Value;
                    dr["Race"] = Application.MidenoApplicant[i].Race.Value;
                    dr["MaritalStatus"] = Application.MidenoApplicant[i].MaritalStatus.Value;
                    dr["CountryofCitizenship"] = Application.MidenoApplicant[i].CountryOfCitizenship.Value;
                    dr["CountryofResidence"] = Application.MidenoApplicant[i].CountryOfResidence.Value;
                    dr["PRFlg"] = Application.MidenoApplicant[i].PRFlg.Value;
                    dr["TaxStatus"] = Application.MidenoApplicant[i].TaxStatus.Value;
                    dr["OtherIdentification"] = Application.MidenoApplicant[i].OtherIdentification.Value;
                    dr["EmployerName"] = Application.MidenoApplicant[i].EmployerName.Value;
                    dr["TypeOfBusiness"] = Application.MidenoApplicant[i].TypeofBusiness.Value;
                    dr["JobDesignation"] = Application.MidenoApplicant[i].JobDesignation.Value;
                    dr["Position"] = Application.MidenoApplicant[i].Position.Value;
                    dr["EmployeeFlag"] = Application.MidenoApplicant[i].EmployeeFlag.Value;
                    dr["COName"] = Application.MidenoApplicant[i].COName.Value;
                    // The AddressSeqNum value is written to the column named AdressSeqName,
                    // spelled as it is in the table definition.
                    dr["AdressSeqName"] = Application.MidenoApplicant[i].AddressSeqNum.Value;
                    dr["AddressType"] = Application.MidenoApplicant[i].AddressType.Value;
                    dr["AddressFormat"] = Application.MidenoApplicant[i].AddressFormat.Value;
                    dr["Block"] = Application.MidenoApplicant[i].Block.Value;
                    dr["Street"] = Application.MidenoApplicant[i].Street.Value;
                    dr["Storey"] = Application.MidenoApplicant[i].Storey.Value;
                    dr["Unit"] = Application.MidenoApplicant[i].Unit.Value;
                    dr["BuildingName"] = Application.MidenoApplicant[i].BuildingName.Value;
                    dr["POBox"] = Application.MidenoApplicant[i].POBox.Value;
                    dr["PostalCode"] = Application.MidenoApplicant[i].PostalCode.Value;
                    dr["City"] = Application.MidenoApplicant[i].City.Value;
                    dr["Country"] = Application.MidenoApplicant[i].Country.Value;
                    dr["AddressLine1"] = Application.MidenoApplicant[i].AddressLine1.Value;
                    dr["AddressLine2"] = Application.MidenoApplicant[i].AddressLine2.Value;
                    dr["AddressLine3"] = Application.MidenoApplicant[i].AddressLine3.Value;
                    dr["AddressLine4"] = Application.MidenoApplicant[i].AddressLine4.Value;
                    dr["Segment"] = Application.MidenoApplicant[i].Segment.Value;
                    dr["PlaceofBirth"] = Application.MidenoApplicant[i].PlaceOfBirth.Value;
                    // CountryOfBirth is always written as an empty string, not taken from the
                    // applicant.
                    dr["CountryOfBirth"] = "";
                    if (string.IsNullOrEmpty(Application.MidenoApplicant[i].Height.Value) || string.IsNullOrWhiteSpace(Application.MidenoApplicant[i].Height.Value))
                    {
                        // Height is a string column, yet a blank value is still stored as DBNull
                        // rather than as empty or whitespace text. Weight below follows the same
                        // rule.
                        dr["Height"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["Height"] = Application.MidenoApplicant[i].Height.Value;
                    }
                    if (string.IsNullOrEmpty(Application.MidenoApplicant[i].Weight.Value) || string.IsNullOrWhiteSpace(Application.MidenoApplicant[i].Weight.Value))
                    {
                        dr["Weight"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["Weight"] = Application.MidenoApplicant[i].Weight.Value;
                    }
                    dr["RelationshipToAnnuitant"] = Application.MidenoApplicant[i].RelationshiptoAnnuitant.Value;
                    dr["RelationshipToLifeInsured"] = Application.MidenoApplicant[i].RelationshiptoLifeAssured.Value;
                    dr["PrimaryApplicantIndicator"] = Application.MidenoApplicant[i].PrimaryApplicantIndicator.Value;
                    // The same warning text is copied onto every applicant row.
                    dr["WarningHardBlockMsgs"] = WarningHardBlockMsgs;
                    dr["Sys_Maturity_Info"] = "";
                    if (string.IsNullOrEmpty(XmlReq.RequestHeader.RequestContext.UserID.Value) || string.IsNullOrWhiteSpace(XmlReq.RequestHeader.RequestContext.UserID.Value))
                    {
                        // When the request header has no usable UserID, the fixed literal here
                        // becomes Created_By for every row.
                        dr["Created_By"] = "finiqservice";
                    }
                    else
                    {
                        dr["Created_By"] = XmlReq.RequestHeader.RequestContext.UserID.Value.ToString();
                    }
                    // Each row must be added explicitly. NewRow only creates a row with this
                    // table's columns and does not attach it.
                    t_ApplicantDetails.Rows.Add(dr);
                }

                oDB = new DB_UCPCTL();
                // All applicants are sent together in a single call. A failure in the call throws
                // out of this method, and no partial result is returned to the caller.
                oDB.DB_InsertData("USP_INS_Applicant_Fields_Insert", t_ApplicantDetails);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // The finally block runs on both success and failure, so oDB is always null after
                // this method returns or throws.
                t_ApplicantDetails = null;
                oDB = null;
            }
        }
        /// <summary>
        /// Defines the column names and types that INS_InsertApplicantDetails fills. Age and the
        /// three ID columns are typed as int, and all other columns are strings. A new DataTable is
        /// built on every call, so rows never carry over between calls.
        /// </summary>
        private DataTable CreateTableValueTypeINSApplicantParameter()
        {
            try
            {
                // The table name "InsuranceParam" is also used by the product table definition
                // below.
                return new DataTable("InsuranceParam")
                {
                    Columns =
                            {
                                        { "ApplicationID", typeof(string) },
                                        { "Template_ID", typeof(int) },
                                        { "UDF_Link_No", typeof(Int32) },
                                        { "Note_Master_Id", typeof(int) },
                                        { "ApplicantID", typeof(string) },
                                        { "ApplicantType", typeof(string) },
                                        { "CIFNumber", typeof(string) },
                                        { "Salutation", typeof(string) },
                                        { "ApplicantName1", typeof(string) },
                                        { "ApplicantName2", typeof(string) },
                                        { "IDInformation", typeof(string) },
                                        { "IDType", typeof(string) },
                                        { "IDCountry", typeof(string) },
                                        { "IDExpiryDate", typeof(string) },
                                        { "PhoneWork", typeof(string) },
                                        { "PhoneHome", typeof(string) },
                                        { "PhoneMobile", typeof(string) },
                                        { "Email", typeof(string) },
                                        { "DateOfBirth", typeof(string) },
                                        { "Age", typeof(int) },
                                        { "Gender", typeof(string) },
                                        { "Race", typeof(string) },
                                        { "MaritalStatus", typeof(string) },
                                        { "CountryofCitizenship", typeof(string) },
                                        { "CountryofResidence", typeof(string) },
                                        { "PRFlg", typeof(string) },

                                        { "TaxStatus", typeof(string) },
                                        { "OtherIdentification", typeof(string) },
                                        { "EmployerName", typeof(string) },
                                        { "TypeOfBusiness", typeof(string) },
                                        { "JobDesignation", typeof(string) },
                                        { "Position", typeof(string) },
                                        { "EmployeeFlag", typeof(string) },
                                        { "COName", typeof(string) },
                                        { "AdressSeqName", typeof(string) },
                                        { "AddressType", typeof(string) },
                                        { "AddressFormat", typeof(string) },
                                        { "Block", typeof(string) },
                                        { "Street", typeof(string) },
                                        { "Storey", typeof(string) },
                                        { "Unit", typeof(string) },
                                        { "BuildingName", typeof(string) },
                                        { "POBox", typeof(string) },
                                        { "PostalCode", typeof(string) },
                                        { "City", typeof(string) },
                                        { "Country", typeof(string) },
                                        { "AddressLine1", typeof(string) },
                                        { "AddressLine2", typeof(string) },
                                        { "AddressLine3", typeof(string) },
                                        { "AddressLine4", typeof(string) },
                                        { "Segment", typeof(string) },
                                        { "PlaceofBirth", typeof(string) },
                                        { "CountryOfBirth", typeof(string) },

                                        { "Height", typeof(string) },
                                        { "Weight", typeof(string) },
                                        { "RelationshipToAnnuitant", typeof(string) },
                                        { "RelationshipToLifeInsured", typeof(string) },

                                        { "PrimaryApplicantIndicator", typeof(string) },
                                        { "WarningHardBlockMsgs", typeof(string) },
                                        { "Sys_Maturity_Info", typeof(string) },
                                        { "Created_By", typeof(string) }
                            }
                };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Copies every product in the request into one DataTable row each and sends the table to
        /// USP_INS_Product_Fields_Insert in one call. Blank premium, sum assured and risk score
        /// values become database nulls. Product_Caption and Sys_Maturity_Info are always empty
        /// strings.
        /// </summary>
        private void INS_InsertProductDetails(string Note_Master_Id, string WarningHardBlockMsgs, PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.Request XmlReq)
        {
            PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoProduct Product = null;
            DataTable t_ProductDetails = null;
            DataRow dr = null;
            try
            {
                Product = new PelroRio.DataContracts.UCPCTLREST.XMLDC.INS.RequestRequestBodyMidenoApplicationListOfMidenoProduct();
                Product = XmlReq.RequestBody.MidenoApplication.ListOfMidenoProduct;

                t_ProductDetails = new DataTable();
                t_ProductDetails = CreateTableValuedTypeINSProductParameter();
                for (int i = 0; i < Product.MidenoProduct.Length; i++)
                {
                    dr = t_ProductDetails.NewRow();
                    // As with applicants, the ApplicationId is stored untrimmed.
                    dr["ApplicationID"] = XmlReq.RequestBody.MidenoApplication.ApplicationId.Value;
                    // Template_ID and UDF_Link_No are given the integer 0 directly here, where the
                    // applicant method passes the string "0". Both end up as 0 in the int columns.
                    dr["Template_ID"] = 0;
                    dr["UDF_Link_No"] = 0;
                    // The string note master ID is converted into the int column and must be a
                    // whole number.
                    dr["Note_Master_Id"] = Note_Master_Id;
                    dr["ProductID"] = Product.MidenoProduct[i].ProductId.Value;
                    dr["ProductCode"] = Product.MidenoProduct[i].ProductCode.Value;
                    dr["Product_Caption"] = "";
                    dr["Currency"] = Product.MidenoProduct[i].Currency.Value;
                    if (string.IsNullOrEmpty(Product.MidenoProduct[i].InsurancePremium.Value) || string.IsNullOrWhiteSpace(Product.MidenoProduct[i].InsurancePremium.Value))
                    {
                        // InsurancePremium is a decimal column, so a blank value becomes DBNull.
                        dr["InsurancePremium"] = System.DBNull.Value;
                    }
                    else
                    {
                        // A non-blank premium such as "1500.50" is converted to the decimal
                        // 1500.50. Text that cannot be converted makes the assignment throw.
                        dr["InsurancePremium"] = Product.MidenoProduct[i].InsurancePremium.Value;
                    }
                    if (string.IsNullOrEmpty(Product.MidenoProduct[i].SumAssured.Value) || string.IsNullOrWhiteSpace(Product.MidenoProduct[i].SumAssured.Value))
                    {
                        dr["SumAssured"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["SumAssured"] = Product.MidenoProduct[i].SumAssured.Value;
                    }
                    dr["PrimaryProduct"] = Product.MidenoProduct[i].PrimaryProduct.Value;
                    dr["CPFApprovedBank"] = Product.MidenoProduct[i].CPFApprovedBank.Value;
                    dr["CPFInvestmentACNo"] = Product.MidenoProduct[i].CPFInvestmentACNo.Value;
                    dr["SRSOperator"] = Product.MidenoProduct[i].SRSOperator.Value;
                    dr["SRSACNo"] = Product.MidenoProduct[i].SRSACNo.Value;
                    dr["Method"] = Product.MidenoProduct[i].Method.Value;
                    dr["Mode"] = Product.MidenoProduct[i].Mode.Value;
                    if (string.IsNullOrEmpty(Product.MidenoProduct[i].ProductRiskScore.Value) || string.IsNullOrWhiteSpace(Product.MidenoProduct[i].ProductRiskScore.Value))
                    {
                        // ProductRiskScore is an Int32 column, so "7" is stored as 7, and a blank
                        // value is stored as DBNull.
                        dr["ProductRiskScore"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["ProductRiskScore"] = Product.MidenoProduct[i].ProductRiskScore.Value;
                    }
                    dr["WarningHardBlockMsgs"] = WarningHardBlockMsgs;
                    dr["Sys_Maturity_Info"] = "";
                    // Every product row gets this fixed creator name. Unlike the applicant rows,
                    // the request's UserID is not consulted.
                    dr["Created_By"] = "PelrorioService";
                    t_ProductDetails.Rows.Add(dr);
                }
                oDB = new DB_UCPCTL();
                // One call inserts all product rows together.
                oDB.DB_InsertData("USP_INS_Product_Fields_Insert", t_ProductDetails);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // The finally block clears oDB, so a later reader of the field must assign it
                // again.
                t_ProductDetails = null;
                oDB = null;
            }
        }
        /// <summary>
        /// Defines the product columns that INS_InsertProductDetails fills. The ID columns are
        /// ints, the premium and sum assured are decimals, the risk score is an Int32, and the
        /// other columns are strings. A fresh table is returned on every call.
        /// </summary>
        private DataTable CreateTableValuedTypeINSProductParameter()
        {
            try
            {
                // This table reuses the name "InsuranceParam". Each call creates a separate
                // DataTable instance.
                return new DataTable("InsuranceParam")
                {
                    Columns =
                           {
                                        { "ApplicationID", typeof(string) },
                                        { "Template_ID", typeof(int) },
                                        { "UDF_Link_No", typeof(Int32) },
                                        { "Note_Master_Id", typeof(int) },
                                        { "ProductID", typeof(string) },
                                        { "ProductCode", typeof(string) },
                                        { "Product_Caption", typeof(string) },
                                        { "Currency", typeof(string) },
                                        { "InsurancePremium", typeof(decimal) },
                                        { "SumAssured", typeof(decimal) },
                                        { "PrimaryProduct", typeof(string) },
                                        { "CPFApprovedBank", typeof(string) },
                                        { "CPFInvestmentACNo", typeof(string) },
                                        { "SRSOperator", typeof(string) },
                                        { "SRSACNo", typeof(string) },
                                        { "Method", typeof(string) },
                                        { "Mode", typeof(string) },
                                        { "ProductRiskScore", typeof(Int32) },
                                        { "WarningHardBlockMsgs", typeof(string) },
                                        { "Sys_Maturity_Info", typeof(string) },
                                        { "Created_By", typeof(string) }
                            }
                };
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        #endregion
        /// <summary>
        /// Service entry point for a UT import. It logs the incoming request as JSON, validates the
        /// header and body, maps the body's properties into an array of UCPImportData pairs, and
        /// passes the rebuilt request to ImportUCPDealData. Any exception along the way is logged
        /// and converted into an error response, so callers always receive a UCPServiceResponse.
        /// The response is logged as JSON in every case.
        /// </summary>
        public UCPServiceResponse ImportUTAPI(UCPServiceRequest_UT UTRequest)
        {
            UCPServiceRequest RequestUT = null;
            UCPServiceResponse Response = null;
            try
            {
                oLogger.LogInformationMessage("==============================Start==============================.");
                oLogger.LogInformationMessage("PIB : UT Application SB/SW/RD.");
                // The request is logged before validation, so a malformed or null request is still
                // recorded as received.
                var jsonRequest = new JavaScriptSerializer().Serialize(UTRequest);
                oLogger.LogInformationMessage("Request :\n" + jsonRequest.ToString());


                // Validation runs before any mapping, so a request with a missing header part or a
                // null body never reaches GetUTRequestArray on this path.
                ValidateImportUTAPIParam(ref UTRequest);
                RequestUT = new UCPServiceRequest();                
                RequestUT.PelroRioRequestHeader = UTRequest.PelroRioRequestHeader;
                // The body is replaced by the sorted name/value array. The header is passed
                // through unchanged.
                RequestUT.PelroRioRequestBody = GetUTRequestArray(UTRequest);

                Response = new UCPServiceResponse();
                // Three empty strings are passed for ImportUCPDealData's last three parameters.
                // Whatever that call returns becomes the response of this method.
                Response = ImportUCPDealData(RequestUT, "", "", ""); ;
            }
            catch (Exception ex)
            {
                // The logger field may be null at this point, for instance after an earlier call
                // cleared it, so it is created before the error is logged.
                if (oLogger == null)
                {
                    //Library Function
                    //It initializes the logger.
                    InitializeLogger();
                }

                //Log the error message
                oLogger.LogErrorMessage(ex.ToString());

                // Rebuilds the request when the failure happened before it was built, so the error
                // response carries whichever of the caller's header and mapped body were supplied.
                if (RequestUT == null)
                {
                    RequestUT = new UCPServiceRequest();
                    if (UTRequest != null)
                    {
                        RequestUT.PelroRioRequestHeader = UTRequest.PelroRioRequestHeader;
                        if (UTRequest.PelroRioRequestBody != null)
                        {
                            // The body is mapped only when one was supplied. Otherwise the error
                            // response's request has a header but a null body.
                            RequestUT.PelroRioRequestBody = GetUTRequestArray(UTRequest);
                        }
                    }
                }

                Response = new UCPServiceResponse();
                // Once the error response is built from the request and the exception, the
                // exception is not rethrown.
                Response = ErrorResposnse(RequestUT, ex);

            }
            finally
            {
                //Library Function
                //It initializes the logger.
                if (oLogger == null)
                {
                    InitializeLogger();
                }
                // Runs for both the success path and the error path, so the JSON response is
                // always logged.
                var jsonResponse = new JavaScriptSerializer().Serialize(Response);
                oLogger.LogInformationMessage("Response :\n" + jsonResponse.ToString());
                // After this END marker the shared logger field is set to null, so every call
                // finishes with oLogger cleared.
                oLogger.LogInformationMessage("==============================END================================.");
                //Release the instance.
                oLogger = null;
            }
            // Response is set on both paths before it is returned.
            return Response;
        }
        /// <summary>
        /// Builds one UCPImportData for each public property declared on DC_UCPWrapper_UT, and
        /// takes the value from the body property with the same name. Null values become empty
        /// strings and other values are converted with ToString. The array is ordered by each
        /// item's Field_Name. For example, properties Fund = "X" and Amount = null give the Amount
        /// entry with "" followed by the Fund entry with "X".
        /// </summary>
        private UCPImportData[] GetUTRequestArray(UCPServiceRequest_UT UTReq)
        {
            try
            {
                // The property list comes from DC_UCPWrapper_UT, but each value is read by name
                // from the body's runtime type. Each property is read twice: once for the null
                // test and once for the text.
                return (from f in typeof(DC_UCPWrapper_UT).GetProperties()
                        select new UCPImportData(f.Name, (UTReq.PelroRioRequestBody.GetType().GetProperty(f.Name).GetValue(UTReq.PelroRioRequestBody, null) != null ? UTReq.PelroRioRequestBody.GetType().GetProperty(f.Name).GetValue(UTReq.PelroRioRequestBody, null).ToString() : ""))).OrderBy(sk => sk.Field_Name).ToArray();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Requires the request, its header, the header's product parameters, its requester context
        /// and its body to be present, then hands the two header parts to their own validators. Any
        /// of them missing gives "Invalid request format.", and nothing further is checked.
        /// </summary>
        private void ValidateImportUTAPIParam(ref UCPServiceRequest_UT UTRequest)
        {
            try
            {
                // The && chain stops at the first null, so the later members are never read
                // through a null reference.
                if (UTRequest != null
                                    && UTRequest.PelroRioRequestHeader != null
                                    && UTRequest.PelroRioRequestHeader.PelroRioProductParameters != null
                                    && UTRequest.PelroRioRequestHeader.PelroRioRequesterContext != null
                                    && UTRequest.PelroRioRequestBody != null
                                    )
                {
                    // The product parameters are validated before the requester context, so when
                    // both are wrong, the product parameter error is the one reported.
                    ValidateImportUTAPIRequestHeaderPelroRioProductParameters(UTRequest.PelroRioRequestHeader.PelroRioProductParameters);
                    ValidateImportUTAPIRequestHeaderPelroRioRequesterContext(UTRequest.PelroRioRequestHeader.PelroRioRequesterContext);
                }
                else
                {
                    // This single message covers a missing request, header, header part or body
                    // without saying which one was missing.
                    throw new Exception("Invalid request format.");
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
}
