/*
 * Validates the body of a UT import request in a fixed order and stops at the first rule that
 * fails. Each failure stores a code in the shared RimsErrorCode member and throws a
 * System.Exception whose message names the field, so a caller that catches it can read both. The
 * checks cover mandatory fields, the record type, the transaction type (SB, SW or RD) with the
 * fields each type requires or forbids, numeric ranges, and oDB lookups for currency, account,
 * funds and a remaining quantity. The last steps rewrite the date fields in place from dd-MM-yyyy
 * to dd-MMM-yyyy. A failure in a later date check therefore leaves the earlier date fields already
 * rewritten.
 */
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System;
using PelroRio.NDLibCommon;
using PelroRio.Utilities;

namespace PelroRio.Services.UCPCTLREST 
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {

        /// <summary>
        /// Takes the request by ref and changes the date properties of its PelroRioRequestBody, so
        /// the caller sees the reformatted values after a successful return. The method returns
        /// nothing: success is the absence of an exception. Throughout, "blank" means null, empty
        /// or whitespace-only, which is what the repeated three-part tests reduce to because
        /// string.IsNullOrWhiteSpace already covers the other two cases. Later checks rely on
        /// earlier ones, so reordering blocks can expose a null dereference.
        /// </summary>
        void ValidateImportUTAPIRequestBody(ref DataContracts.UCPCTLREST.UCPServiceRequest_UT UTRequest)
        {
            // Every rule below exits by throwing, so the first failing rule decides both the
            // message and the value left in RimsErrorCode.
            try
            {

                // An empty body is rejected before any field is read, so every later check can
                // assume PelroRioRequestBody has parameters.
                if (GetUTRequestArray(UTRequest).Length == 0)
                {
                    // The code is written before the throw because the exception carries only the
                    // message. Callers that report the numeric code must read RimsErrorCode after
                    // catching.
                    RimsErrorCode = "7151";

                    throw new System.Exception("No parameters found  body.");
                }
                // A blank RecordType is rejected here so the ToUpper call in the next check never
                // runs on null.
                if (UTRequest.PelroRioRequestBody.RecordType == string.Empty || UTRequest.PelroRioRequestBody.RecordType == null
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.RecordType))
                {
                    RimsErrorCode = "7152";

                    throw new System.Exception("RecordType is blank.");
                }
                // The comparison uppercases and trims first, so "d" and " D " both pass. Any other
                // letter fails with 7153.
                if (UTRequest.PelroRioRequestBody.RecordType.ToUpper().Trim() != "D")
                {
                    RimsErrorCode = "7153";

                    throw new System.Exception("Record must be 'D'.");
                }
                // ApplicationReferenceNumber must be non-blank before the StartsWith and Length
                // calls below dereference it.
                if (UTRequest.PelroRioRequestBody.ApplicationReferenceNumber == string.Empty
                    || UTRequest.PelroRioRequestBody.ApplicationReferenceNumber == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ApplicationReferenceNumber))
                {
                    RimsErrorCode = "7154";

                    throw new System.Exception("ApplicationId is blank.");
                }
                // StartsWith is case-sensitive, so a value beginning with lowercase "p" is
                // rejected here.
                if (!UTRequest.PelroRioRequestBody.ApplicationReferenceNumber.StartsWith("P"))
                {
                    RimsErrorCode = "7155";

                    throw new System.Exception("ApplicationId must start with P.");
                }
                // Blank values were already rejected, so in practice only the upper bound applies.
                // Any length from 1 to 15 is accepted: for example, "P1234" (5 characters) passes
                // and a 16-character value fails.
                if (UTRequest.PelroRioRequestBody.ApplicationReferenceNumber.Length > 15 || UTRequest.PelroRioRequestBody.ApplicationReferenceNumber.Length <= 0)
                {
                    RimsErrorCode = "7156";

                    throw new System.Exception("ApplicationId lenght is invalid. ApplicationId lenght must be 15 characters.");
                }
                // The OR of the two negated tests is true for any non-null, non-empty string,
                // whitespace included. A whitespace-only CIFNumber therefore goes to the IsNumeric
                // test, while null or "" goes to the else branch. Both paths set 7138 and differ
                // only in the message.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.CIFNumber) || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CIFNumber))
                {
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.CIFNumber))
                    {
                        RimsErrorCode = "7138";

                        throw new System.Exception("CIFNumber " + UTRequest.PelroRioRequestBody.CIFNumber + " not numeric.");
                    }

                }
                else
                {
                    // Reached only when CIFNumber is null or empty, so the concatenated message
                    // shows nothing after "CIFNumber ".
                    RimsErrorCode = "7138";

                    throw new System.Exception("CIFNumber " + UTRequest.PelroRioRequestBody.CIFNumber + " is blank.");
                }
                // ApplicantName1, IDInformation, IDTypeCode and IDCountryCode are each mandatory.
                // They are tested in this order, so a request missing several of them reports the
                // first one, 7137.
                if (UTRequest.PelroRioRequestBody.ApplicantName1 == string.Empty || UTRequest.PelroRioRequestBody.ApplicantName1 == null
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ApplicantName1))
                {
                    RimsErrorCode = "7137";

                    throw new System.Exception("Name1 is blank .");
                }
                // IDInformation blank yields 7134.
                if (UTRequest.PelroRioRequestBody.IDInformation == string.Empty || UTRequest.PelroRioRequestBody.IDInformation == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.IDInformation))
                {
                    RimsErrorCode = "7134";

                    throw new System.Exception("ID No.is blank .");
                }
                // IDTypeCode blank yields 7135.
                if (UTRequest.PelroRioRequestBody.IDTypeCode == string.Empty || UTRequest.PelroRioRequestBody.IDTypeCode == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.IDTypeCode))
                {
                    RimsErrorCode = "7135";

                    throw new System.Exception("ID Type is blank .");
                }
                // IDCountryCode blank yields 7136.
                if (UTRequest.PelroRioRequestBody.IDCountryCode == string.Empty || UTRequest.PelroRioRequestBody.IDCountryCode == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.IDCountryCode))
                {
                    RimsErrorCode = "7136";

                    throw new System.Exception("ID Country is blank .");
                }

                // AddressSeqNum is optional at this point: the error fires only when the value is
                // non-blank and IsNumeric rejects it. Whether it must be present is decided in the
                // account-number block below.
                if (!IsNumeric(UTRequest.PelroRioRequestBody.AddressSeqNum) && !string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.AddressSeqNum)
                    && !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AddressSeqNum))
                {
                    RimsErrorCode = "7140";

                    throw new System.Exception("Address Seq. No. " + UTRequest.PelroRioRequestBody.AddressSeqNum + " not numeric.");
                }

                // Address details become mandatory only when AccountNumber is blank. A request
                // that names an account skips the AddressType, AddressFormat and AddressSeqNum
                // presence checks.
                if (UTRequest.PelroRioRequestBody.AccountNumber == string.Empty || UTRequest.PelroRioRequestBody.AccountNumber == null
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AccountNumber))
                {
                    // AddressType blank, with no account number, yields 7157.
                    if (UTRequest.PelroRioRequestBody.AddressType == string.Empty || UTRequest.PelroRioRequestBody.AddressType == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AddressType))
                    {
                        RimsErrorCode = "7157";

                        throw new System.Exception("AddressType is blank.");
                    }
            
                    // AddressFormat blank, with no account number, yields 7158.
                    if (UTRequest.PelroRioRequestBody.AddressFormat == string.Empty || UTRequest.PelroRioRequestBody.AddressFormat == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AddressFormat))
                    {
                        RimsErrorCode = "7158";

                        throw new System.Exception("AddressFormat is blank.");
                    }
                   
                    // A blank sequence number only fails here, after the format check at the top
                    // of the method let it through as optional.
                    if (UTRequest.PelroRioRequestBody.AddressSeqNum == string.Empty || UTRequest.PelroRioRequestBody.AddressSeqNum == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AddressSeqNum))
                    {
                        // No code is assigned before this throw, so RimsErrorCode keeps whatever
                        // value it held when the method was entered.
                        throw new System.Exception("Address Seq. No. is blank.");
                    }
                }

                // Presence and IsNumeric are combined in one test, so a missing value and a
                // non-numeric value give the same 7151. That is the same code the empty-body check
                // uses.
                if (UTRequest.PelroRioRequestBody.ProductRiskScoreRp == null || UTRequest.PelroRioRequestBody.ProductRiskScoreRp == string.Empty 
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ProductRiskScoreRp) || !IsNumeric(UTRequest.PelroRioRequestBody.ProductRiskScoreRp))
                {
                    RimsErrorCode = "7151";

                    throw new System.Exception("Product Risk Code is not numeric .");
                }
                // CustomerRiskScoreRc follows the same combined presence-and-numeric rule, with
                // code 7142.
                if (UTRequest.PelroRioRequestBody.CustomerRiskScoreRc == null || UTRequest.PelroRioRequestBody.CustomerRiskScoreRc == string.Empty
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CustomerRiskScoreRc) || !IsNumeric(UTRequest.PelroRioRequestBody.CustomerRiskScoreRc))
                {
                    RimsErrorCode = "7142";

                    throw new System.Exception("Customer Risk Code is not numeric.");
                }
                // There is no separate blank test for CurrencyDenominated: whatever value is
                // present, null included, goes straight to oDB.IsCurrencyExists. Only a false
                // result raises 7110.
                if (!oDB.IsCurrencyExists(UTRequest.PelroRioRequestBody.CurrencyDenominated))
                {
                    RimsErrorCode = "7110";

                    throw new System.Exception("Currency: not in RIMS.");
                }
                // TransactionType must be non-blank here. Every later block calls ToUpper().Trim()
                // on it without its own null test.
                if (UTRequest.PelroRioRequestBody.TransactionType == string.Empty
                    || UTRequest.PelroRioRequestBody.TransactionType == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.TransactionType))
                {
                    
                    RimsErrorCode = "7113";

                    throw new System.Exception("TransactionType is blank .");
                }
                // After uppercasing and trimming, only SB, SW and RD pass. Because of this, each
                // later SB / SW / RD else-if chain always matches exactly one branch.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() != "SB" && UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() != "SW" && UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() != "RD")
                {
                    RimsErrorCode = "7114";

                    throw new System.Exception("Invalid data in Transaction Type: "+ UTRequest.PelroRioRequestBody.TransactionType);
                }
                // As with CIFNumber, a whitespace-only AccountNumber also takes this branch and is
                // passed to oDB.IsACNOExists as is.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.AccountNumber) || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AccountNumber))
                {
                    if (!oDB.IsACNOExists(UTRequest.PelroRioRequestBody.AccountNumber))
                    {
                        RimsErrorCode = "7146";

                        throw new System.Exception("Existing Subscriber Account No.: ‘" + UTRequest.PelroRioRequestBody.AccountNumber + "’ does not exist in TPR(RIMS).");
                    }
                }
                // For SB, ModeofPayment must be non-blank. The CPF check further down calls
                // ModeofPayment.ToUpper() for SB without a null test and depends on this.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    if (UTRequest.PelroRioRequestBody.ModeofPayment == string.Empty || UTRequest.PelroRioRequestBody.ModeofPayment == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ModeofPayment))
                    {
                        RimsErrorCode = "7117";

                        throw new System.Exception("Pay Method is blank for Subscription");
                    }
                    
                }

                // FundCode must be non-blank. The SW block later compares it with SwitchFrom by
                // calling ToUpper() on it.
                if (UTRequest.PelroRioRequestBody.FundCode == string.Empty || UTRequest.PelroRioRequestBody.FundCode == null
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.FundCode))
                {
                    RimsErrorCode = "7111";

                    throw new System.Exception("Product Code is blank.");
                }
                // Discount is optional. When present it must be numeric and within 0 to 100
                // inclusive. For example, "0" and "100" pass, "-1" fails with 7102 and "100.5"
                // fails with 7103.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.Discount)
                    || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.Discount))
                {
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.Discount))
                    {
                        RimsErrorCode = "7101";

                        throw new System.Exception("Discount amount: " + UTRequest.PelroRioRequestBody.Discount + " is not numeric.");
                    }
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.Discount) < 0)
                    {
                        RimsErrorCode = "7102";

                        throw new System.Exception("Discount amount: " + UTRequest.PelroRioRequestBody.Discount + " negative.");
                    }
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.Discount) > 100)
                    {
                        RimsErrorCode = "7103";

                        throw new System.Exception("Discount amount: " + UTRequest.PelroRioRequestBody.Discount + " greater than 100.");
                    }
                }
                // ExistingSubscriberOfFund must be non-blank. The next block uppercases it without
                // a null test.
                if (UTRequest.PelroRioRequestBody.ExistingSubscriberOfFund == string.Empty
                    || UTRequest.PelroRioRequestBody.ExistingSubscriberOfFund == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ExistingSubscriberOfFund))
                {
                    RimsErrorCode = "7159";

                    throw new System.Exception("ExistingSubscriberOfFund is blank.");
                }
                // Only "Y" (case-insensitive, trimmed) makes AccountNumber mandatory. Any other
                // non-blank value, such as "N" or "X", is accepted with no further rule.
                if (UTRequest.PelroRioRequestBody.ExistingSubscriberOfFund.ToUpper().Trim() == "Y")
                {
                    if (UTRequest.PelroRioRequestBody.AccountNumber == string.Empty || UTRequest.PelroRioRequestBody.AccountNumber == null
                         || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AccountNumber))
                    {
                        RimsErrorCode = "7160";

                        throw new System.Exception("ExistingSubscriberACNo is blank.");
                    }
                }
                // For SB, PurchaseAmount must be present, numeric, not too large and positive.
                // Blank gives 7106 before the numeric test, so an empty string never reaches
                // IsNumeric.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    if (UTRequest.PelroRioRequestBody.PurchaseAmount == string.Empty || UTRequest.PelroRioRequestBody.PurchaseAmount == null
                        || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.PurchaseAmount))
                    {
                        RimsErrorCode = "7106";

                        throw new System.Exception("Invalid data in Purchase amount:  " + UTRequest.PelroRioRequestBody.PurchaseAmount + " for Subscription");
                    }                    
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.PurchaseAmount))
                    {
                        RimsErrorCode = "7104";

                        throw new System.Exception("Purchase amount: " + UTRequest.PelroRioRequestBody.PurchaseAmount + " not numeric.");
                    }
                    // The value is divided by 100 before comparison, so the largest accepted raw
                    // amount is 999999999999900: 9999999999999 × 100. Anything above that fails
                    // with 7105.
                    if ((Convert.ToDouble(UTRequest.PelroRioRequestBody.PurchaseAmount) / 100) > 9999999999999)
                    {
                        RimsErrorCode = "7105";

                        throw new System.Exception("Purchase Amount: " + UTRequest.PelroRioRequestBody.PurchaseAmount + " overflow[SS3].");
                    }
                    // Zero and negative amounts share 7106 with the blank case. For example, "0"
                    // and "-5" both fail here.
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.PurchaseAmount) <= 0)
                    {
                        RimsErrorCode = "7106";

                        throw new System.Exception("Invalid data in Purchase amount:  " + UTRequest.PelroRioRequestBody.PurchaseAmount + " for Subscription");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                {
                    // For SW the amount is not checked for presence. It must satisfy IsNumeric and
                    // then equal zero.
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.PurchaseAmount))
                    {
                        RimsErrorCode = "7163";

                        throw new System.Exception("Purchase amount: " + UTRequest.PelroRioRequestBody.PurchaseAmount + " not numeric for Switching(SW).");
                    }
                    // The pair of tests rejects any non-zero value in either direction, so only a
                    // value that converts to exactly 0 passes, such as "0" or "0.00".
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.PurchaseAmount) > 0 || Convert.ToDouble(UTRequest.PelroRioRequestBody.PurchaseAmount) < 0)
                    {
                        RimsErrorCode = "7164";

                        throw new System.Exception("Purchase amount: must be Zero(0) for Switching(SW).");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    // For RD the purchase amount needs only to satisfy IsNumeric. Its size and
                    // sign are not checked.
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.PurchaseAmount))
                    {
                        RimsErrorCode = "7166";

                        throw new System.Exception("Purchase amount: " + UTRequest.PelroRioRequestBody.PurchaseAmount + " not numeric.");
                    }
                }

                // For SW, both funds must be non-blank and accepted by oDB.IsFundExistsPIB, source
                // fund first. FundCode must then equal SwitchFrom.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                {
                    if (UTRequest.PelroRioRequestBody.SwitchFrom == string.Empty || UTRequest.PelroRioRequestBody.SwitchFrom == null
                    || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchFrom))
                    {
                        RimsErrorCode = "7121";

                        throw new System.Exception("Fund Code is blank for Switching.");
                    }
                    if (!oDB.IsFundExistsPIB(UTRequest.PelroRioRequestBody.SwitchFrom))
                    {
                        RimsErrorCode = "7122";

                        throw new System.Exception("Fund Code: " + UTRequest.PelroRioRequestBody.SwitchFrom + " not in TPR(RIMS) for Switching.");
                    }
                    if (UTRequest.PelroRioRequestBody.SwitchTo == string.Empty || UTRequest.PelroRioRequestBody.SwitchTo == null
                        || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchTo))
                    {
                        RimsErrorCode = "7123";

                        throw new System.Exception("To Fund Code is blank for Switching.");
                    }
                    if (!oDB.IsFundExistsPIB(UTRequest.PelroRioRequestBody.SwitchTo))
                    {
                        RimsErrorCode = "7124";

                        throw new System.Exception("To Fund Code: " + UTRequest.PelroRioRequestBody.SwitchTo + " not in TPR(RIMS) for Switching.");
                    }
                    // The comparison ignores case and surrounding spaces, so FundCode " abc"
                    // matches SwitchFrom "ABC". Both were already checked as non-blank, so neither
                    // ToUpper call can see null.
                    if (UTRequest.PelroRioRequestBody.FundCode.ToUpper().Trim() != UTRequest.PelroRioRequestBody.SwitchFrom.ToUpper().Trim())
                    {
                        // This throw assigns no code, so RimsErrorCode keeps its value from before
                        // the call.
                        throw new System.Exception("FundCode should be same as Switch-From fund.");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    // For SB, both switch fields must be null or exactly empty. Because of the OR
                    // of negations, a whitespace-only value counts as present and is rejected with
                    // 7169 or 7170.
                    if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.SwitchFrom)
                        || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchFrom))
                    {
                        RimsErrorCode = "7169";

                        throw new System.Exception("Switch From Fund Code is must be blank for Subscription(SB).");
                    }
                    if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.SwitchTo)
                        || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchTo))
                    {
                        RimsErrorCode = "7170";

                        throw new System.Exception("Switch To Fund Code is must be blank for Subscription(SB).");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    // RD applies the same empty-only rule to SwitchFrom and SwitchTo, with codes
                    // 7171 and 7172.
                    if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.SwitchFrom)
                        || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchFrom))
                    {
                        RimsErrorCode = "7171";

                        throw new System.Exception("Switch From Fund Code must be blank for Redumpation(RD).");
                    }
                    if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.SwitchTo)
                        || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchTo))
                    {
                        RimsErrorCode = "7172";

                        throw new System.Exception("Switch To Fund Code must be blank for Redumpation(RD).");
                    }
                }

                // For SW, SwitchUnits must be present, numeric, not too large and positive. Blank
                // and non-positive share code 7127.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                {
                    if (UTRequest.PelroRioRequestBody.SwitchUnits == string.Empty || UTRequest.PelroRioRequestBody.SwitchUnits == null
                        || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SwitchUnits))
                    {
                        RimsErrorCode = "7127";

                        throw new System.Exception("Invalid Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " for switching .");
                    }
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.SwitchUnits))
                    {
                        RimsErrorCode = "7125";

                        throw new System.Exception("Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " not numeric.");
                    }
                    // Dividing by 10000 means the largest accepted raw value is 9999999990000:
                    // 999999999 × 10000. For example, "9999999990001" fails with 7126.
                    if ((Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) / 10000) > 999999999)
                    {
                        RimsErrorCode = "7126";

                        throw new System.Exception("Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " overflow.");
                    }
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) <= 0)
                    {
                        RimsErrorCode = "7127";

                        throw new System.Exception("Invalid Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " for switching .");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    // For SB and RD, SwitchUnits has no presence check but must satisfy IsNumeric
                    // and convert to exactly zero. SB uses codes 7174 and 7175; RD uses 7177 and
                    // 7178.
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.SwitchUnits))
                    {
                        RimsErrorCode = "7174";

                        throw new System.Exception("Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " not numeric.");
                    }
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) < 0 || Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) > 0)
                    {
                        RimsErrorCode = "7175";

                        throw new System.Exception("Invalid Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " should be Zero(0) for Subcription(SB).");
                    }
                }
                else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.SwitchUnits))
                    {
                        RimsErrorCode = "7177";

                        throw new System.Exception("Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " not numeric.");
                    }
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) < 0 || Convert.ToDouble(UTRequest.PelroRioRequestBody.SwitchUnits) > 0)
                    {
                        RimsErrorCode = "7178";

                        throw new System.Exception("Invalid Switch(units): " + UTRequest.PelroRioRequestBody.SwitchUnits + " should be Zero(0) for Redumption(RD).");
                    }
                }

                // This tests only null and "", not whitespace. A whitespace-only
                // RealizedAmountUnits is therefore sent to IsNumeric rather than skipped.
                if (UTRequest.PelroRioRequestBody.RealizedAmountUnits != string.Empty && UTRequest.PelroRioRequestBody.RealizedAmountUnits != null)
                {
                    if (!IsNumeric(UTRequest.PelroRioRequestBody.RealizedAmountUnits))
                    {
                        RimsErrorCode = "7128";

                        throw new System.Exception("Realized Amount (units): " + UTRequest.PelroRioRequestBody.RealizedAmountUnits + " not numeric.");
                    }
                }

                // For RD the realized amount is mandatory, but only null and "" are caught here. A
                // whitespace-only value would already have met the numeric test above.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if (UTRequest.PelroRioRequestBody.RealizedAmountUnits == string.Empty || UTRequest.PelroRioRequestBody.RealizedAmountUnits == null)
                    {
                        RimsErrorCode = "7130";

                        throw new System.Exception("Invalid Realized Amount (units): " + UTRequest.PelroRioRequestBody.TransactionType + " for Redemption.");
                    }
                }
                
                // The overflow rule applies to every transaction type whenever a value is present.
                // With the division by 10000, raw values above 9999999990000 fail with 7129.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.RealizedAmountUnits) && (Convert.ToDouble(UTRequest.PelroRioRequestBody.RealizedAmountUnits) / 10000) > 999999999)
                {
                    RimsErrorCode = "7129";

                    throw new System.Exception("Realized Amount (units): " + UTRequest.PelroRioRequestBody.RealizedAmountUnits + " overflow.");
                }
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.RealizedAmountUnits) <= 0)
                    {
                        RimsErrorCode = "7130";

                        throw new System.Exception("Invalid Realized Amount (units): " + UTRequest.PelroRioRequestBody.TransactionType + " for Redemption.");
                    }
                }
                
                // AccountPaymentType must be non-blank, because the whitelist and later SW/RD
                // blocks uppercase it without a null test.
                if (UTRequest.PelroRioRequestBody.AccountPaymentType == string.Empty
                    || UTRequest.PelroRioRequestBody.AccountPaymentType == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.AccountPaymentType))
                {
                    RimsErrorCode = "7115";

                    throw new System.Exception("Investment Type is blank.");
                }
                // After uppercasing and trimming, only CASH, OA, SA and SRS are accepted. For
                // example, "cash" passes and "CPF" fails with 7116.
                if (UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() != "CASH" && UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() != "OA" 
                    && UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() != "SA" && UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() != "SRS")
                {
                    RimsErrorCode = "7116";

                    throw new System.Exception("Invalid data in Investment Type: " + UTRequest.PelroRioRequestBody.AccountPaymentType);
                }
                // For SW or RD with a cash payment type, a quantity is fetched from
                // oDB.ValidateRealisedAmount, keyed on ExternalReferrorName, a fund code and the
                // payment type.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW" || UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if (UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() == "CASH" || UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() == "CASH NOMINEE")
                    {
                        string FundCode_currVal = string.Empty;
                        // The fund passed to the lookup depends on the type: SW uses the source
                        // fund SwitchFrom, RD uses FundCode.
                        if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                        {
                            FundCode_currVal = UTRequest.PelroRioRequestBody.SwitchFrom;
                        }
                        else if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                        {
                            FundCode_currVal = UTRequest.PelroRioRequestBody.FundCode;
                        }
                        decimal Qty_currVal = oDB.ValidateRealisedAmount(UTRequest.PelroRioRequestBody.ExternalReferrorName, FundCode_currVal, UTRequest.PelroRioRequestBody.AccountPaymentType);
                        // Only SW compares against the fetched quantity. SwitchUnits was already
                        // confirmed numeric and positive for SW, so Convert.ToDecimal receives a
                        // parseable value.
                        if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                        {
                            // The test is strictly greater-than, so units equal to the remaining
                            // quantity pass. With a quantity of 500, "500" passes and "600" fails.
                            if (Convert.ToDecimal(UTRequest.PelroRioRequestBody.SwitchUnits) > Qty_currVal)
                            {
                                // The code is set to an empty string rather than left unchanged,
                                // so a caller reading RimsErrorCode after this failure gets "".
                                RimsErrorCode = "";
                                throw new System.Exception("Switch-out units are greater than remaining quantity ");
                            }
                        }
                    }
                   
                }


                // When RcId is present (whitespace-only counts, by the same OR of negations),
                // RcIdType and RcIdCountry both become mandatory, checked in that order.
                if (!string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.RcId) || !string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.RcId))
                {
                    if (UTRequest.PelroRioRequestBody.RcIdType == null || UTRequest.PelroRioRequestBody.RcIdType == string.Empty
                        || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.RcIdType))
                    {
                        RimsErrorCode = "7179";

                        throw new System.Exception("RC Id Type is blank.");
                    }
                    if (UTRequest.PelroRioRequestBody.RcIdCountry == null || UTRequest.PelroRioRequestBody.RcIdCountry == string.Empty
                        || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.RcIdCountry))
                    {
                        RimsErrorCode = "7180";

                        throw new System.Exception("RC Id Country is blank.");
                    }
                }

                // For SB, a payment mode of OA or SA requires CPFACNo. ModeofPayment is known to
                // be non-blank from the earlier SB check, so the ToUpper call is safe from null
                // here.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    if (UTRequest.PelroRioRequestBody.ModeofPayment.ToUpper().Trim() == "OA" || UTRequest.PelroRioRequestBody.ModeofPayment.ToUpper().Trim() == "SA")
                    {
                        if (UTRequest.PelroRioRequestBody.CPFACNo == string.Empty || UTRequest.PelroRioRequestBody.CPFACNo == null
                            || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CPFACNo))
                        {
                            RimsErrorCode = "7131";

                            throw new System.Exception("CPF ACNO sent as blank when Pay method is OA or SA.");
                        }
                    }
                }

                // For RD, ModeofSettlement is uppercased with no earlier null or blank check. A
                // null value raises a NullReferenceException, which leaves through the catch with
                // RimsErrorCode unchanged.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    // Settlement modes OA and SA both require CPFACNo, reported as 7132.
                    if (UTRequest.PelroRioRequestBody.ModeofSettlement.ToUpper().Trim() == "OA" || UTRequest.PelroRioRequestBody.ModeofSettlement.ToUpper().Trim() == "SA")
                    {
                        if (UTRequest.PelroRioRequestBody.CPFACNo == string.Empty || UTRequest.PelroRioRequestBody.CPFACNo == null
                            || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CPFACNo))
                        {
                            RimsErrorCode = "7132";

                            throw new System.Exception("CPF ACNO sent as blank when Settlement mode is OA.");
                        }
                    }
                }

                // SW has no payment or settlement mode rule here. The CPF account requirement is
                // driven by AccountPaymentType being OA or SA instead, reported as 7133.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SW")
                {
                    if (UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() == "OA" || UTRequest.PelroRioRequestBody.AccountPaymentType.ToUpper().Trim() == "SA")
                    {
                        if (UTRequest.PelroRioRequestBody.CPFACNo == string.Empty || UTRequest.PelroRioRequestBody.CPFACNo == null ||
                            string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CPFACNo))
                        {
                            RimsErrorCode = "7133";

                            throw new System.Exception("CPF ACNO sent as blank when Invest Type is OA or SA.");
                        }
                    }
                }

                // For SB, a ModeofPayment of "DIRECT DEBIT" (case-insensitive, trimmed) makes
                // MIDENODebitingACNo mandatory, code 7181.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB")
                {
                    if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.ModeofPayment) || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.ModeofPayment))
                    {
                        if (UTRequest.PelroRioRequestBody.ModeofPayment.ToUpper().Trim() == "DIRECT DEBIT")
                        {
                            if (UTRequest.PelroRioRequestBody.MIDENODebitingACNo == string.Empty || UTRequest.PelroRioRequestBody.MIDENODebitingACNo == null ||
                                string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.MIDENODebitingACNo))
                            {
                                RimsErrorCode = "7181";

                                throw new System.Exception("Debiting AC No is blank.");
                            }
                        }
                    }
                }


                // The ?? string.Empty guards turn a null mode into "", which matches neither
                // value. Payment "OA" or settlement "CPFISOA" on SB or RD each make
                // CPFInvestmentACNo mandatory.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "SB" || UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if ((UTRequest.PelroRioRequestBody.ModeofPayment ?? string.Empty).ToUpper().Trim() == "OA" || (UTRequest.PelroRioRequestBody.ModeofSettlement ?? string.Empty).ToUpper().Trim() == "CPFISOA")
                    {
                        if (UTRequest.PelroRioRequestBody.CPFInvestmentACNo == string.Empty || UTRequest.PelroRioRequestBody.CPFInvestmentACNo == null ||
                            string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CPFInvestmentACNo))
                        {
                            RimsErrorCode = "7183";

                            throw new System.Exception("CPFInvestmentACNo is blank.");
                        }
                    }
                }

                // Either mode field equal to SRS triggers this rule and the next one on the same
                // condition. SRSOperator is tested first, so a request missing both fields reports
                // 7184.
                if ((UTRequest.PelroRioRequestBody.ModeofPayment ?? string.Empty).ToUpper().Trim() == "SRS" || (UTRequest.PelroRioRequestBody.ModeofSettlement ?? string.Empty).ToUpper().Trim() == "SRS")
                {
                    if (UTRequest.PelroRioRequestBody.SRSOperator == string.Empty || UTRequest.PelroRioRequestBody.SRSOperator == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SRSOperator))
                    {
                        RimsErrorCode = "7184";

                        throw new System.Exception("SRSOperator is blank.");
                    }
                }
                // The same SRS condition then requires SRSACNo, code 7185.
                if ((UTRequest.PelroRioRequestBody.ModeofPayment ?? string.Empty).ToUpper().Trim() == "SRS" || (UTRequest.PelroRioRequestBody.ModeofSettlement ?? string.Empty).ToUpper().Trim() == "SRS")
                {
                    if (UTRequest.PelroRioRequestBody.SRSACNo == string.Empty || UTRequest.PelroRioRequestBody.SRSACNo == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SRSACNo))
                    {
                        RimsErrorCode = "7185";

                        throw new System.Exception("SRSACNo is blank.");
                    }
                }

                // As in the CPF settlement check, ModeofSettlement is uppercased without a null
                // guard for RD. "DIRECT CREDIT TO RETAIL A/C" makes CreditingACNo mandatory.
                if (UTRequest.PelroRioRequestBody.TransactionType.ToUpper().Trim() == "RD")
                {
                    if (UTRequest.PelroRioRequestBody.ModeofSettlement.ToUpper().Trim() == "DIRECT CREDIT TO RETAIL A/C")
                    {
                        if (UTRequest.PelroRioRequestBody.CreditingACNo == string.Empty || UTRequest.PelroRioRequestBody.CreditingACNo == null
                            || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.CreditingACNo))
                        {
                            RimsErrorCode = "7186";

                            throw new System.Exception("Crediting AC No is blank.");
                        }
                    }
                }


                // SubmittedDateTime is mandatory and is checked before any of the date-only
                // fields.
                if (UTRequest.PelroRioRequestBody.SubmittedDateTime == string.Empty || UTRequest.PelroRioRequestBody.SubmittedDateTime == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.SubmittedDateTime))
                {
                    RimsErrorCode = "7107";

                    throw new System.Exception("Submitted Date Time is blank ");
                }
                // Any string that IsNumeric accepts is rejected outright. Zero gets 7107, like the
                // blank case, and every other number gets 7108, so a numeric timestamp never
                // reaches the date parse.
                if (IsNumeric(UTRequest.PelroRioRequestBody.SubmittedDateTime))
                {
                    if (Convert.ToDouble(UTRequest.PelroRioRequestBody.SubmittedDateTime) == 0)
                    {
                        RimsErrorCode = "7107";

                        throw new System.Exception("Submitted Date Time is 0 ");
                    }
                    else
                    {
                        RimsErrorCode = "7108";

                        throw new System.Exception("Submitted Date Time is not date time.");
                    }
                }
                if (IsDateTime(UTRequest.PelroRioRequestBody.SubmittedDateTime))
                {
                    // The field is replaced in place: the two-digit month from the dd-MM-yyyy
                    // HH:mm:ss input becomes a three-letter invariant-culture name, for example
                    // month 03 becomes "Mar". Because the field no longer holds the dd-MM-yyyy
                    // form afterwards, running this method again on the same request would not
                    // meet the expected pattern.
                    UTRequest.PelroRioRequestBody.SubmittedDateTime = DateTime.ParseExact(UTRequest.PelroRioRequestBody.SubmittedDateTime, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    RimsErrorCode = "7108";

                    throw new System.Exception("Submitted Date Time is not date time.");
                }
                // RiskReviewDate is optional. When present, the dd-MM-yyyy value is rewritten in
                // place as dd-MMM-yyyy under the invariant culture; otherwise it fails with 7187.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.RiskReviewDate) || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.RiskReviewDate))
                {
                    if (IsDate(UTRequest.PelroRioRequestBody.RiskReviewDate))
                    {
                        UTRequest.PelroRioRequestBody.RiskReviewDate = DateTime.ParseExact(UTRequest.PelroRioRequestBody.RiskReviewDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        RimsErrorCode = "7187";

                        throw new System.Exception("Risk Reviw Date is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }

                // TradeDate is mandatory (7188). It must then satisfy IsDate before the same
                // dd-MM-yyyy to dd-MMM-yyyy rewrite, else 7189.
                if (UTRequest.PelroRioRequestBody.TradeDate == string.Empty || UTRequest.PelroRioRequestBody.TradeDate == null || string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.TradeDate))
                {
                    RimsErrorCode = "7188";

                    throw new System.Exception("Trade Date is blank.");
                }
                if (IsDate(UTRequest.PelroRioRequestBody.TradeDate))
                {
                    UTRequest.PelroRioRequestBody.TradeDate = DateTime.ParseExact(UTRequest.PelroRioRequestBody.TradeDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    RimsErrorCode = "7189";

                    throw new System.Exception("Trade Date is not date  or not in correct format (format should be dd-MM-yyyy).");
                }

                // DateOfBirth follows the optional-date pattern of RiskReviewDate, with code 7191.
                // Because it is the last check, a failure here leaves the submitted, risk-review
                // and trade dates already rewritten in the request.
                if (!string.IsNullOrEmpty(UTRequest.PelroRioRequestBody.DateOfBirth) || !string.IsNullOrWhiteSpace(UTRequest.PelroRioRequestBody.DateOfBirth))
                {
                    if (IsDate(UTRequest.PelroRioRequestBody.DateOfBirth))
                    {
                        UTRequest.PelroRioRequestBody.DateOfBirth = DateTime.ParseExact(UTRequest.PelroRioRequestBody.DateOfBirth, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        RimsErrorCode = "7191";

                        throw new System.Exception("DateOfBirth is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }

            }
            catch (System.Exception ex)
            {
                // The caught exception, including ones raised by oDB calls or conversions, is
                // passed on unchanged to the caller. RimsErrorCode keeps whatever value was last
                // assigned before the failure.
                throw ex;
            }
        }

    }
}
