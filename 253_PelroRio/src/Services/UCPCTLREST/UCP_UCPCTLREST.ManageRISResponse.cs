/*
 * Turns the core system's reply to a manage-plan call, together with the original request, into
 * the outbound response: the reply is checked first, then the header is assembled, then the body.
 * The header echoes the caller's requester and service context. Its response code comes from the
 * reply's status, falling back to the class-level RimsErrorCode or a fixed default when the status
 * is not a success. The body sections are copied almost entirely from the request with the same
 * null-to-empty rule, and only the transaction reference is taken from the reply. The one piece of
 * shared state read is RimsErrorCode, so whatever set it earlier in this class decides the failure
 * code here.
 */
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.UCPCTLREST.XMLDC;
using PelroRio.Defaults;
using PelroRio.Helper;
using PelroRio.Logger;
using PelroRio.NDLib.Common.Exceptions;
using PelroRio.NDLib.Common.Helper;
using PelroRio.SVCLib.Core.RestClient;
using System;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        /// Builds the reply for a manage-plan call from two sources. The header, customer, account,
        /// fund and plan fields are echoed from the request. The result code, status, warning and
        /// core reference come from the core system's reply. Every failure leaves as a
        /// PelroRioServiceException, so a returned reply is never null.
        /// </summary>
        private response GetManageRISResponse(UCPServiceResponse oResUCP, request oReqRIS)
        {
            // Assigned only after both guards below pass; it is declared outside the try so the
            // final return can reach it.
            response res = null;
            try
            {
                // Guard on the reply as a whole: a missing reply or a missing body raises a plain
                // Exception with a fixed message, which the catch at the end turns into the
                // service exception.
                if (oResUCP == null || oResUCP.PelroRioResponseBody == null)
                {
                    throw new Exception(string.Format("System unable to construct response message."));
                }

                // The compare is exact and case-sensitive, so only the literal FAIL stops the
                // build here; a status such as fail or Failed falls through and later gets an
                // error response code instead of an exception.
                if (oResUCP.PelroRioResponseBody.Status == "FAIL")
                {
                    // The message thrown is the core system's own error description; if
                    // ErrorDetails is absent, reading it throws a NullReferenceException, which
                    // the catch wraps in the same way.
                    throw new Exception(oResUCP.PelroRioResponseBody.ErrorDetails.ErrorDescription);
                }

                // The nested header objects are created first because every assignment below goes
                // through them, and assigning a field on a null parent would throw.
                res = new response();
                res.serviceResponseHeader = new responseServiceResponseHeader();
                res.serviceResponseHeader.requesterContext = new responseServiceResponseHeaderRequesterContext();
                // The response type also carries a body for the confirm-setup call; it is set to
                // null so that only the manage body, filled in the region below, holds data.
                res.doConfirmUnitTrustRISSetupResponseBody = null;



                #region Requester Context
                // The new instance is replaced on the next line, so resHdr ends up as the
                // request's own requester context and every read below goes straight to the
                // request. If the request has no header or no requester context, the first read
                // through resHdr throws and the catch wraps it.
                requestServiceRequestHeaderRequesterContext resHdr = new requestServiceRequestHeaderRequesterContext();
                resHdr = oReqRIS.serviceRequestHeader.requesterContext;

                // Always sent empty; no field from the request is used for it.
                res.serviceResponseHeader.requesterContext.appIpAddress = "";

                // Each requester field uses the same two-step guard: a missing wrapper gives "", a
                // wrapper whose Value is null gives "", and otherwise Value is copied. The port
                // here is read from userIPAddressPortNumber, the same source used for
                // userIPAddressPortNumber further down, so a wrapper holding 8080 yields "8080" in
                // both response fields.
                res.serviceResponseHeader.requesterContext.appIpAddressPort = resHdr.userIPAddressPortNumber == null ? ""
                                                                                   : resHdr.userIPAddressPortNumber.Value == null ? "" : resHdr.userIPAddressPortNumber.Value;
                res.serviceResponseHeader.requesterContext.applicationCode = resHdr.applicationCode == null ? ""
                                                                                   : resHdr.applicationCode.Value == null ? "" : resHdr.applicationCode.Value;
                res.serviceResponseHeader.requesterContext.applicationSubCode = resHdr.applicationSubCode == null ? ""
                                                                                   : resHdr.applicationSubCode.Value == null ? "" : resHdr.applicationSubCode.Value;
                res.serviceResponseHeader.requesterContext.countryCode = resHdr.countryCode == null ? ""
                                                                                   : resHdr.countryCode.Value == null ? "" : resHdr.countryCode.Value;
                res.serviceResponseHeader.requesterContext.requesterReferenceNumber = resHdr.requesterReferenceNumber == null ? "" :
                                                                                       resHdr.requesterReferenceNumber.Value == null ? "" : resHdr.requesterReferenceNumber.Value;

                res.serviceResponseHeader.requesterContext.requesterUserIdentity = resHdr.requesterUserIdentity == null ? "" :
                                                                                   resHdr.requesterUserIdentity.Value == null ? "" : resHdr.requesterUserIdentity.Value;
                // This echoes the time stated in the request; the response's own timestamp is set
                // separately in the response context.
                res.serviceResponseHeader.requesterContext.requestTimeInGMT = resHdr.requestTimeInGMT == null ? "" :
                                                                              resHdr.requestTimeInGMT.Value == null ? "" : resHdr.requestTimeInGMT.Value;
                res.serviceResponseHeader.requesterContext.sessionIdentity = resHdr.sessionIdentity == null ? "" :
                                                                              resHdr.sessionIdentity.Value == null ? "" : resHdr.sessionIdentity.Value;
                res.serviceResponseHeader.requesterContext.userIPAddress = resHdr.userIPAddress == null ? "" :
                                                                           resHdr.userIPAddress.Value == null ? "" : resHdr.userIPAddress.Value;
                // Same source as appIpAddressPort above.
                res.serviceResponseHeader.requesterContext.userIPAddressPortNumber = resHdr.userIPAddressPortNumber == null ? "" :
                                                                                     resHdr.userIPAddressPortNumber.Value == null ? "" : resHdr.userIPAddressPortNumber.Value;
                #endregion
                // Unlike the requester fields, the service code and version are read without null
                // guards, so a request lacking either wrapper fails here and surfaces as the
                // wrapped service exception.
                res.serviceResponseHeader.serviceContext = new responseServiceResponseHeaderServiceContext();

                res.serviceResponseHeader.serviceContext.serviceCode = oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value;
                // The version is converted with ToString, so whatever type Value holds is rendered
                // in its default text form.
                res.serviceResponseHeader.serviceContext.serviceVersionNumber =
                    oReqRIS.serviceRequestHeader.serviceContext.serviceVersionNumber.Value.ToString();

                // The response context holds the code, timestamp, description and optional warning
                // computed next.
                res.serviceResponseHeader.responseContext = new responseServiceResponseHeaderResponseContext();

                // A status counts as present only when it is not null, empty or whitespace; a
                // blank status takes the same fallback as a non-success status below.
                if (!string.IsNullOrEmpty(oResUCP.PelroRioResponseBody.Status) && !string.IsNullOrWhiteSpace(oResUCP.PelroRioResponseBody.Status))
                {
                    // The match is made after upper-casing and trimming, so success, Success, or
                    // SUCCESS with surrounding spaces all map to the success code.
                    if (oResUCP.PelroRioResponseBody.Status.ToUpper().Trim() == "SUCCESS")
                    {
                        // Fixed five-digit code returned for a successful core reply.
                        res.serviceResponseHeader.responseContext.responseCode = "00000";
                    }
                    else
                    {
                        // RimsErrorCode is a member of this class, not a value from either
                        // argument, so its contents depend on what ran before this call. The
                        // combined test is true only for null or an empty string, because both
                        // checks then hold; a code made only of spaces is not caught and is sent
                        // as it stands. Example: status PENDING with RimsErrorCode null gives
                        // 10000, while with RimsErrorCode E01 it gives E01.
                        if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode))
                        {
                            // Generic failure code used when no specific error code has been
                            // recorded.
                            res.serviceResponseHeader.responseContext.responseCode = "10000";
                        }
                        else
                        {
                            res.serviceResponseHeader.responseContext.responseCode = RimsErrorCode;
                        }
                    }

                }
                else
                {
                    // Same fallback as the non-success branch, reached when the status is null,
                    // empty or whitespace.
                    if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode))
                    {
                        res.serviceResponseHeader.responseContext.responseCode = "10000";
                    }
                    else
                    {
                        res.serviceResponseHeader.responseContext.responseCode = RimsErrorCode;
                    }
                }
                // The timestamp comes from DateTime.Now, the local clock of the host, formatted as
                // a two-digit day, abbreviated month name, four-digit year and 24-hour time. The
                // month abbreviation follows the current culture because no culture is passed.
                res.serviceResponseHeader.responseContext.serviceResponseTimeInGMT = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
                // The description is the raw status text from the core reply, untrimmed and in its
                // original case, or "" when the status is null.
                res.serviceResponseHeader.responseContext.responseDescription = oResUCP.PelroRioResponseBody.Status == null ? "" :
                                                                                oResUCP.PelroRioResponseBody.Status == null ? "" : oResUCP.PelroRioResponseBody.Status;

                // A warning is attached only when its text is non-blank; otherwise errorList is
                // not assigned here.
                if (!string.IsNullOrEmpty(oResUCP.PelroRioResponseBody.WarningMessage) &&
                    !string.IsNullOrWhiteSpace(oResUCP.PelroRioResponseBody.WarningMessage))
                {
                    res.serviceResponseHeader.responseContext.errorList = new responseServiceResponseHeaderResponseContextErrorList();
                    res.serviceResponseHeader.responseContext.errorList.errorCode = "";
                    // The warning text is carried in errorSource and errorCode is left blank, so
                    // the warning is identified by its text only.
                    res.serviceResponseHeader.responseContext.errorList.errorSource = oResUCP.PelroRioResponseBody.WarningMessage;
                }

                #region Response Body
                // The manage body reuses the nested types named for the confirm-setup body. Each
                // section object is created before its fields are set. Each request section it
                // reads from is dereferenced without a guard, so a request missing
                // customerInformation, customerLegalInformation, risTransactionInformation or any
                // of its sub-sections throws and is wrapped by the catch.
                res.doManageUnitTrustRISResponseBody = new responsedoManageUnitTrustRISResponseBody();
                res.doManageUnitTrustRISResponseBody.customerInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyCustomerInformation();
                // Only the wrapper is checked here, so when the wrapper exists but its Value is
                // null, null is copied rather than "", unlike the fields that follow.
                res.doManageUnitTrustRISResponseBody.customerInformation.CIFNumber =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.CIFNumber == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.CIFNumber.Value;
                // From here on each field uses the two-step guard, so an absent wrapper and an
                // absent Value both become "".
                res.doManageUnitTrustRISResponseBody.customerInformation.groupIdentity =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.groupIdentity == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.groupIdentity.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.groupIdentity.Value;
                res.doManageUnitTrustRISResponseBody.customerInformation.ichKey =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.ichKey == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.ichKey.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.ichKey.Value;
                res.doManageUnitTrustRISResponseBody.customerInformation.segment =
                   oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.segment == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.segment.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.segment.Value;
                res.doManageUnitTrustRISResponseBody.customerInformation.staffIndicator =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.staffIndicator == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.staffIndicator.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.staffIndicator.Value;
                res.doManageUnitTrustRISResponseBody.customerInformation.userIdentity =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.userIdentity == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.userIdentity.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerInformation.userIdentity.Value;

                res.doManageUnitTrustRISResponseBody.customerLegalInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyCustomerLegalInformation();
                // Identity, country and type are each copied on their own, and an absent one
                // becomes "" without affecting the others.
                res.doManageUnitTrustRISResponseBody.customerLegalInformation.legalIdentity =
                  oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentity == null ? "" :
                  oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentity.Value == null ? "" :
                  oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentity.Value;
                res.doManageUnitTrustRISResponseBody.customerLegalInformation.legalIdentityCountry =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityCountry == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityCountry.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityCountry.Value;
                res.doManageUnitTrustRISResponseBody.customerLegalInformation.legalIdentityType =
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityType == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityType.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.customerLegalInformation.legalIdentityType.Value;

                // The request's risTransactionInformation is dereferenced once for each of its
                // four sub-sections below, so all four must be present for the build to finish.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformation();
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationDebitAccountInformation();
                // The debit account section is a straight echo of the request's debit account,
                // field by field, with nothing taken from the core reply.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.accountName =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.accountNumber =
                  oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountNumber == null ? "" :
                  oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountNumber.Value == null ? "" :
                  oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountNumber.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.accountSignatureCondition =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountSignatureCondition == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountSignatureCondition.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountSignatureCondition.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.accountType =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountType == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountType.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountType.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.bankAccountIndicator =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankAccountIndicator == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankAccountIndicator.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankAccountIndicator.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.bankCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.bankCode.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.branchCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.branchCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.branchCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.branchCode.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.accountName =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.accountName.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.currency =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.currency == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.currency.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.currency.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.productType =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.productType == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.productType.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.productType.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.debitAccountInformation.routingCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.routingCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.routingCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.debitAccountInformation.routingCode.Value;

                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationFundInformation();
                // Fund fields, including amounts such as minimumRISAmount and nav, are copied as
                // strings with no parsing or formatting, so the response repeats exactly the text
                // the caller sent.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.fundCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.fundCurrency =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCurrency == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCurrency.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCurrency.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.fundName =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundName == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundName.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundName.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.minimumRISAmount =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.minimumRISAmount == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.minimumRISAmount.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.minimumRISAmount.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.nav =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.nav == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.nav.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.nav.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.navAsOf =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.navAsOf == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.navAsOf.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.navAsOf.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.fundInformation.paymentMode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value;

                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationRisInformation();
                // Plan amounts and flags are echoed from the request as text.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.amount =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.amount == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.amount.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.amount.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.annualSetupAmount =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupAmount == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupAmount.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupAmount.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.annualSetupFlag =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupFlag == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupFlag.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.annualSetupFlag.Value;
                // The sequence number and the transaction reference number are copied as text, so
                // any leading zeros or padding sent by the caller are kept.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value;
                // cashNominated here and terminationFlag below are always sent empty, whatever the
                // request held.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.cashNominated = "";
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.risTransactionReferenceNumber =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.risTransactionReferenceNumber == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.risTransactionReferenceNumber.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.risTransactionReferenceNumber.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.risInformation.terminationFlag = "";
                // The unit trust account section mirrors the debit account section field for
                // field, read from the request's own unitTrustAccountInformation.
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationUnitTrustAccountInformation();
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.accountName =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountName == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountName.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountName.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.accountNumber =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.accountSignatureCondition =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountSignatureCondition == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountSignatureCondition.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountSignatureCondition.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.accountType =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountType == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountType.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountType.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.bankAccountIndicator =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankAccountIndicator == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankAccountIndicator.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankAccountIndicator.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.bankCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.bankCode.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.branchCode =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.branchCode == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.branchCode.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.branchCode.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.currency =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.currency == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.currency.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.currency.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.productType =
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.productType == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.productType.Value == null ? "" :
                    oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.productType.Value;
                res.doManageUnitTrustRISResponseBody.risTransactionInformation.unitTrustAccountInformation.routingCode =
                   oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.routingCode == null ? "" :
                   oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.routingCode.Value == null ? "" :
                   oReqRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.routingCode.Value;

                // Transaction information is the one body section not echoed from the request.
                res.doManageUnitTrustRISResponseBody.transactionInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyTransactionInformation();
                // These five identifiers are always blank.
                res.doManageUnitTrustRISResponseBody.transactionInformation.activitySequenceIdentity = "";
                res.doManageUnitTrustRISResponseBody.transactionInformation.journalIdentity = "";
                res.doManageUnitTrustRISResponseBody.transactionInformation.moduleCode = "";
                res.doManageUnitTrustRISResponseBody.transactionInformation.transactionCode = "";
                res.doManageUnitTrustRISResponseBody.transactionInformation.transactionGroupCode = "";
                // The transaction reference is the only body value taken from the core reply,
                // rendered with ToString.
                res.doManageUnitTrustRISResponseBody.transactionInformation.transactionReferenceNumber =
                    oResUCP.PelroRioResponseBody.NoteMasterID.ToString();

                #endregion
            }
            catch (Exception ex)
            {
                // Every exception from the try is wrapped here in PelroRioServiceException with
                // the original passed in, so callers catch one type. This includes the two raised
                // deliberately above and any NullReferenceException from a missing request
                // section.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            // Reached only when the try completes, at which point res holds the fully built
            // response.
            return res;
        }
    }
}
