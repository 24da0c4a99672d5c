/*
 * Carries settlement-instruction and attach-account configuration as one serializable bag of text
 * settings passed across the service boundary. Every property is a string, including those whose
 * names read as switches, counts, sizes, paths or times, so turning a value into a bool, number or
 * date is left to whoever reads it. An unset or absent setting arrives as null. Only members
 * marked as data members are serialized, each under its property name, so adding, renaming or
 * recasing a property changes what peers see. Despite the Struct suffix it is a class, so copies
 * of a reference share one instance.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.AttachAccounts.DataContract
{
    
    /// <summary>
    /// No Order is set on any member, so DataContractSerializer writes the members alphabetically
    /// by name rather than in declaration order, and where a member sits in this file does not
    /// affect the wire layout.
    /// </summary>
    [DataContract()]
    public class SI_Config_Settings_Struct
    {
        /// <summary>
        /// A method selector held as free text rather than a yes/no switch; no set of allowed
        /// values is enforced here, so an unknown value passes through untouched.
        /// </summary>
        [DataMember()]
        public String AccountNumberValidationMethod { get; set; }

        [DataMember()]
        public String AttachAccountWithExactAmount { get; set; }

        [DataMember()]
        public String NewFDAllowed { get; set; }

        [DataMember()]
        public String MergeAccountTypeAndBankName { get; set; }

        [DataMember()]
        public String EnableEarlyUplift { get; set; }

        [DataMember()]
        public String AllowDebitCurrencyMismatch { get; set; }

        [DataMember()]
        public String AllowNewFDCurrencyMismatch { get; set; }

        [DataMember()]
        public String AllowCreditCurrencyMismatch { get; set; }

        [DataMember()]
        public String DisableAttachAccountDateCheck { get; set; }

        [DataMember()]
        public String ValidateAccountsPostValueDate { get; set; }

        [DataMember()]
        public String EnableAttachAccountTrail { get; set; }

        [DataMember()]
        public String ResidualAccountAllowed { get; set; }

        [DataMember()]
        public String MandatoryResidualAccount { get; set; }

        /// <summary>
        /// Holds a bank value itself, not a switch, and is null when not supplied.
        /// </summary>
        [DataMember()]
        public String DefaultSettlementBank { get; set; }

        [DataMember()]
        public String FDAccountTransactionMismatchAllowed { get; set; }

        [DataMember()]
        public String SaveAccountsInOldTable { get; set; }

        [DataMember()]
        public String UseProductTypeInDealsAccounts { get; set; }

        /// <summary>
        /// Another selector held as text; the ways of invoking confirmation generation that it may
        /// name are not constrained here.
        /// </summary>
        [DataMember()]
        public String ConfirmationGenerationCallingMethod { get; set; }

        [DataMember()]
        public String UseSplitPPlusI { get; set; }

        [DataMember()]
        public String UseThirdPartyBank { get; set; }

        [DataMember()]
        public String AllowTenorAtMat { get; set; }

        [DataMember()]
        public String CopyAccountDetailsOnRollover { get; set; }

        [DataMember()]
        public String AllowRolloverUsingPCDAsDebitAccount { get; set; }

        [DataMember()]
        public String AllowRolloverIntoANewFD { get; set; }

        [DataMember()]
        public String AllowGLAccountForDebit { get; set; }

        [DataMember()]
        public String AllowGLAccountForCredit { get; set; }

        [DataMember()]
        public String ShowPPLUSISplitFlag { get; set; }

        [DataMember()]
        public String ShowDiffBankNameFlag { get; set; }

        [DataMember()]
        public String ContractNoApplicableIfDiffCcy { get; set; }

        [DataMember()]
        public String SplitSettlementAllowed { get; set; }

        /// <summary>
        /// A filesystem path kept as text; nothing here checks that it exists or is well formed,
        /// and the same holds for the history folder below.
        /// </summary>
        [DataMember()]
        public String ExportToExcelPath { get; set; }

        [DataMember()]
        public String UseSixCharacterModuleNames { get; set; }

        /// <summary>
        /// These two members are set independently, and nothing here keeps them consistent with
        /// each other.
        /// </summary>
        [DataMember()]
        public String ACCodeSourceSettingReference { get; set; }

        [DataMember()]
        public String ACCodeSource { get; set; }

        [DataMember()]
        public String AttachAccountVersion { get; set; }

        [DataMember()]
        public String ExcelLaunchSaveOption { get; set; }        
        
        [DataMember()]
        public String NewFDInstructionLabel { get; set; }
        
        [DataMember()]
        public String PreConfirmationHistoryFolder { get; set; }
        
        [DataMember()]
        public String ViewHistoryDocInAttachAccountScreen { get; set; }
        
        [DataMember()]
        public String CaptureBankSwiftInfoInDRInstruction { get; set; }

        [DataMember()]
        public String OverdraftFeatureEnabled { get; set; }

        [DataMember()]
        public String EnableNewFDDefault { get; set; }

        /// <summary>
        /// A currency value rather than a flag, carried as text with no format check.
        /// </summary>
        [DataMember()]
        public String BankLocalCurrency { get; set; }

        [DataMember()]
        public String AllowHyphenInSIAccountNumber { get; set; }

        /// <summary>
        /// Declared with the string keyword while its neighbours use String; both name
        /// System.String, so serialization is identical.
        /// </summary>
        [DataMember()]
        public string Auto_Default_SI_On_Load { get; set; }

        [DataMember()]
        public String Auto_Verify_In_OD_PCI { get; set; }

        [DataMember()]
        public String Enable_Auto_PCI_FD_Account_Number_Preallocation { get; set; }

        /// <summary>
        /// A size expressed as text: a reader must parse it, and a null or non-numeric value fails
        /// only at that parse, not on deserialization. The same applies to SIAccountTypeSize and
        /// MaxLengthOfFDNumber.
        /// </summary>
        [DataMember()]
        public String NewFDCreatedAccountSize { get; set; }
        
        [DataMember()]
        public String Enable_Auto_PCI_CA_Account_Number_Preallocation { get; set; }
        
        [DataMember()]
        public String AddConfoTypeDetailsFromATTACC { get; set; }
    
        [DataMember()]
        public String ValidateSIBeforePreConfoGen { get; set; }

        [DataMember()]
        public String ValidateBranchNoInACNo { get; set; }

        [DataMember()]
        public String ValidateACTypeCheckDigitInACNo { get; set; }
        /// <summary>
        /// Read together with FilterWithinEntityValue as a basis/value pair; the contract sets no
        /// rule that both must be present.
        /// </summary>
        [DataMember()]
        public String FilterWithinEntityBasedOn { get; set; }
        
        [DataMember()]
        public String FilterWithinEntityValue { get; set; }
        
        [DataMember()]
        public String CheckThirdDigitAtODAccNoForPVBDeals { get; set; }    
        
        [DataMember()]
        public String AllowRolloverParentDealCreditInstructionEdit { get; set; }
        
        [DataMember()]
        public String CaptureDebitRemarkInATTACC { get; set; }

        [DataMember()]
        public String SISaveSummaryRecords { get; set; }

        [DataMember()]
        public String EnableACCategoryInACCDEF { get; set; }

        [DataMember()]
        public String SIAccountTypeSize { get; set; }
        [DataMember()]
        public String DisableOTCOptionForPVBDeals { get; set; }
        [DataMember()]
        public string EnableSISelectionFromMultipleSSI { get; set; }
        [DataMember()]
        public string AllowSIEditingSelectedFromSSI { get; set; }
        [DataMember()]
        public string AllowSpecialProcessingForMetalsInDCD { get; set; }
        /// <summary>
        /// Holds a group name, not a switch, and sits alongside the metals-in-DCD settings around
        /// it.
        /// </summary>
        [DataMember()]
        public string SpecialMetalGroupNameForDCD { get; set; }
        [DataMember()]
        public string AllowFDProcessingForMetalsInDCD { get; set; }
        [DataMember()]
        public string MandatoryCreditInstructionsForDepositMetalsInDCD { get; set; }
        [DataMember()]
        public string AllowManualRolloverLinkInATTACC { get; set; }
        [DataMember()]
        public string AllowIndividualSettlementInfoVerification { get; set; }
        [DataMember()]
        public string AllowSSILaunchFROMATTACC { get; set; }
        [DataMember()]
        public string UpliftInstructionFromCommonDataInATTACC { get; set; }
        [DataMember()]
        public string AllowResidualAmountEditInATTACC { get; set; }
        [DataMember()]
        public string GenerateSourceofFundStringInATTACC { get; set; }
        [DataMember()]
        public string ShowDealRemarksInATTACC { get; set; }
        [DataMember()]
        public string ResidualAccountInstructionLabel { get; set; }
        [DataMember()]
        public string Auto_Save_SI_On_Default { get; set; }

        [DataMember()]
        public string Show_Thick_Thin_Client_Visibility { get; set; }
        /// <summary>
        /// The name mixes casing (INATTACC) and serializes exactly that way; XML element names are
        /// case-sensitive, so normalizing the case changes the wire name.
        /// </summary>
        [DataMember()]
        public String AllowDiffCcySSISelectionINATTACC { get; set; }
        [DataMember()]
        public String AllowCrossEntityLRDealsAccess { get; set; }
        /// <summary>
        /// Editing from the value date onward and from the fixing date onward are separate switches
        /// for each instruction side, and each one is a string that the reader must interpret.
        /// </summary>
        [DataMember()]
        public String AllowCreditAccountEditingOnValueDateOnwards { get; set; }
        [DataMember()]
        public String AllowDebitAccountEditingOnValueDateOnwards { get; set; }
        /// <summary>
        /// A cut-off time held as text; this contract fixes no format, so the reader decides how to
        /// parse it, as with CutOffTimeForPledgeAndCDLF.
        /// </summary>
        [DataMember()]
        public String ATTACCEventDateCutOffTime { get; set; }
        [DataMember()]
        public String AllowCreditAccountEditingOnFixingDateOnwards { get; set; }
        [DataMember()]
        public String BlockClosingIfNoSIAttachedInATTACC { get; set; }
        [DataMember()]
        public String EnablePreconfoOnATTAACCWithNoValidation { get; set; }
        [DataMember()]
        public String FDAccountApplicableForNewFDInstruction { get; set; }
        [DataMember()]
        public String FDAccountApplicableForCreditInstruction { get; set; }
        [DataMember()]
        public String AllowToEditDocIDTypeOfWalkinCustomerFromATTACC { get; set; }
        [DataMember()]
        public string AutoGenOptionExportDetails { get; set; }

        [DataMember()]
        public string CheckEventCutOffValidation { get; set; }

        [DataMember()]
        public string FDNoApplicableIfAcTypeFDInATTACC { get; set; }

        [DataMember()]
        public string AttachAccountSavingMethod { get; set; }
        [DataMember()]
        public string SaveMaturityInterestSI { get; set; }
       
        [DataMember()]
        public string SaveTCDSIFromATTACC { get; set; }
     
        [DataMember()]
        public string SaveDCFSIFromATTACC { get; set; }
  
        [DataMember()]
        public string SaveTWXSIFromATTACC { get; set; }
        [DataMember()]
        public string DefaultCreditAccountInstructionSameAsDebitAccountInstruction { get; set; }
      
        [DataMember()]
        public string SSIDefaultFromDealsTable { get; set; }
        
        [DataMember()]
        public string Defaultdatafromdealstable { get; set; }
  
        [DataMember()]
        public string ShowTINVerificationColumnForDebitAccount { get; set; }
    
        [DataMember()]
        public string ShowTINVerificationColumnForCreditAccount { get; set; }
      
        [DataMember()]
        public string ShowBranchCodeDropDownOnAttachAccount { get; set; }
   
        [DataMember()]
        public string AllowCustomerSuitabilityOnAttachAccount { get; set; }
     
        /// <summary>
        /// Like CUSDTL_ExeTypeCalledByATTACC, holds an execution-type choice as plain text; no
        /// enumeration limits the values.
        /// </summary>
        [DataMember()]
        public string SSIDEF_ExeTypeCalledByATTACC { get; set; }
        [DataMember()]
        public string CUSDTL_ExeTypeCalledByATTACC { get; set; }
        /// <summary>
        /// The ADI_ members travel as a set of request parameters: a certificate file path, an
        /// encoding name and several identifier codes, each plain text and null when not sent.
        /// </summary>
        [DataMember()]
        public string ADI_Service_SSL_Certificate_Path { get; set; }
        [DataMember()]
        public string ADI_Request_Encoding { get; set; }
        [DataMember()]
        public string ADI_Request_OrgCode { get; set; }
        [DataMember()]
        public string ADI_Request_ClientCtry { get; set; }
        [DataMember()]
        public string ADI_Request_ChannelID { get; set; }
        [DataMember()]
        public string ADI_Request_BankID { get; set; }
        [DataMember()]
        public string PreConfoDocumentTemplateInATTACC { get; set; }
        
        [DataMember()]
        public string ADI_SendAccountTypeToPD { get; set; }
       
        [DataMember()]
        public string DCDMOD_CapturePledgingInformation { get; set; }
        
        /// <summary>
        /// Starts with a lowercase letter, and the serialized name keeps that exact casing; a peer
        /// expecting an uppercase name would not match it.
        /// </summary>
        [DataMember()]
        public string enablePledgeIndicatorInATTARA { get; set; }
        
        [DataMember()]
        public string UnderstandEMSDetailValue { get; set; }
        
        [DataMember()]
        public string UnderstandTraceValue { get; set; }

        [DataMember()]
        public string DisableDebitAccountsUpdate { get; set; }

        [DataMember()]
        public string DisableCreditAccountsUpdate { get; set; }

        [DataMember()]
        public string DisablePlacementAccountsUpdate { get; set; }

        /// <summary>
        /// Serialized under this exact name, so respelling it to match the NumOfDays members below
        /// would break peers that use the current name; the value is a day count held as text.
        /// </summary>
        [DataMember()]
        public string NumOfDysAfterValueDateToAllowEditingDR { get; set; }
      
        [DataMember()]
        public string NumOfDysAfterValueDateToAllowEditingPlacement { get; set; }

        [DataMember()]
        public string AllowToEditFXContractNumberForDiffCyyonATTARA { get; set; }

        [DataMember()]
        public string MaxLengthOfFDNumber { get; set; }        

        [DataMember()]
        public string CutOffTimeForPledgeAndCDLF { get; set; }

        [DataMember()]
        public string NumOfDaysAfterTradeDateToAllowCDLFAndPledgeChange { get; set; }

        [DataMember()]
        public string FollowPreBookDealLogicForDebitInstruction { get; set; }
        
        [DataMember()]
        public string FXContractNumMandatoryForDiffCcy { get; set; }

        /// <summary>
        /// The name is plural but the member is one string, so several account types would have to
        /// share a single text value, with the separator set by the reader.
        /// </summary>
        [DataMember()]
        public string AcTypesToDisallowFDNo { get; set; }
       
        /// <summary>
        /// An action choice held as text rather than a switch; it is set independently of
        /// AllowToDeleteDRAfterCutOff, and nothing here reconciles the two.
        /// </summary>
        [DataMember()]
        public string ActionAfterCutOffOnDR2 { get; set; }
      
        [DataMember()]
        public string AllowToDeleteDRAfterCutOff { get; set; }
       
        [DataMember()]
        public string EnableCustomerAccountHolderLookup { get; set; }
      
        [DataMember()]
        public string ATTARA_AllowDefaultSIOnLoad { get; set; }
        
        /// <summary>
        /// Three day windows after the maturity date, one for each instruction kind, each a count
        /// held as text that the reader parses; they are independent, so one can differ from the
        /// others.
        /// </summary>
        [DataMember()]
        public string NumOfDaysAfterMaturityDateToAllowEditingDR { get; set; }

        [DataMember()]
        public string NumOfDaysAfterMaturityDateToAllowEditingPlacement { get; set; }

        [DataMember()]
        public string NumOfDaysAfterMaturityDateToAllowEditingCR { get; set; }

        [DataMember()]
        public string ATTARA_AllowSIAmendmentForDefinedStatus { get; set; }

        [DataMember()]
        public string ATTACC_IgnoreProductClass { get; set; }

        [DataMember()]
        public string PCI_ATTACC_CreditAccValidation { get; set; }
        /// <summary>
        /// The p_str prefix is part of the member name and therefore part of the serialized element
        /// name.
        /// </summary>
        [DataMember()]
        public string p_strEnableMCACheckDigitLogicForSettlementAccount { get; set; }
       
    }

  
}
