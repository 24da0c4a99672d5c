/*
 * Serves order-saving and user-group requests, giving each service instance its own log file. The
 * constructor creates the two data-access objects and then the logger. The logger's file name
 * includes a request id that is regenerated until no file of that name exists. SaveUCPOrder first
 * calls SetDataContractForDealSAve with all the order fields. If that returns true, it passes the
 * instance arrays oProductDetailsRequest, oUCPAppTablesData and the others to InsertALL, then
 * stores a token for the first saved note. Every failure reaches the caller as
 * PelroRioServiceException.
 */
using System;
using System.Data;
using System.Management;
using System.Text;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Common;

using System.IO;
using DLLLogger = PelroRio.NDLib.Core.Com.Logger;
using PelroRio.Services.ScheduleGeneration;
using System.Web.Script.Serialization;
using System.Linq;
using System.Data.SqlClient;
using PelroRio.Services.BasketEntry;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        /// <summary>
        /// Used for the token insert after a save and for the user-group lookup.
        /// </summary>
        DB_UCPCTL oDB;
        /// <summary>
        /// Performs the actual multi-table insert through InsertALL in SaveUCPOrder.
        /// </summary>
        UCP_UCPCTL oDBCTL;

        string CallMode;
        /// <summary>
        /// Built in InitializeLogger and appended to the log name, so it must be set before
        /// InitializeLoggerClassObject runs.
        /// </summary>
        string ReqId = string.Empty;
        private string UniqueMidenoRefNumber;

        string FundCode = "";
        string InvestmentType = "";
        string AccountNumber = "";
        string[] strModes = new string[] { "INSERT", "UPDATE", "INSERTUPDATE", "XMLSERVICE" };
        string[] strRefreshModes = new string[] { "FULLREFRESH", "DELTA" };
        string[] strValidateModes = new string[] { "VALIDATE", "PROCESS" };
        string RimsErrorCode = string.Empty;
        /// <summary>
        /// Stays null until a logger is built; InitializeLoggerClassObject builds one only while
        /// this is null.
        /// </summary>
        DLLLogger oLogger;
        /// <summary>
        /// Becomes the WarningMessage of the single placeholder response when
        /// SetDataContractForDealSAve returns false.
        /// </summary>
        string sWarningText = "";
        /// <summary>
        /// This array and the ones below are passed as-is to InsertALL together with
        /// oProductDetailsRequest.
        /// </summary>
        UCPAppTablesData[] oUCPAppTablesData;
        ProductDetailsResponse[] oProductDetailsResponse;

        SubscriptionData[] oSubScriptionData;
        DynamicCustGridData[] oDynamicCustGridData;

        LegDetails[] oLegDetails;
        MutatingSchedule[] oMutatingSchedule;
        RuleScheduleDetails[] oRuleSchedule;
        PackageSchedule[] oPackageSchedule;
        string TSCheck = string.Empty;
        ProductDetailsRequest[] oProductDetailsRequest;

        /// <summary>
        /// Order matters: the data objects exist before the logger, and a logger failure makes the
        /// constructor throw PelroRioServiceException.
        /// </summary>
        public UCP_UCPCTLREST()
        {
            oDB = new DB_UCPCTL();
            oDBCTL = new UCP_UCPCTL();
            InitializeLogger();
        }

        /// <summary>
        /// Loops until the logger points at a log file that does not exist yet, so two instances
        /// never share one file.
        /// </summary>
        private void InitializeLogger()
        {
            try
            {

                while (true)
                {
                    // Joins the time as HHmmssffff (10 digits), 12 random characters, a GUID with
                    // hyphens (36 characters) and the current tick count. Any two ids therefore
                    // differ even within the same tick.
                    ReqId = System.DateTime.Now.ToString("HHmmssffff") + GenerateRandomAlfaNumeric() + System.Guid.NewGuid().ToString() + System.DateTime.Now.Ticks.ToString(); ;
                    InitializeLoggerClassObject();
                    // An existing file means the name is taken, so the id is discarded and a new
                    // one is generated.
                    if (!File.Exists(oLogger.LogFileName))
                    {
                        break;
                    }

                    // Clearing oLogger is required, because InitializeLoggerClassObject returns at
                    // once when oLogger is already set.
                    ReqId = string.Empty;
                    oLogger = null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }


        /// <summary>
        /// Creates oLogger from the INI settings, falling back to fixed "DEBUG"/"INTERNAL" settings
        /// when the configured construction throws.
        /// </summary>
        private void InitializeLoggerClassObject()
        {
            while (true)
            {
                // If a logger already exists, nothing is built and the loop ends at the break.
                if (oLogger == null)
                {
                    try
                    {
                        // The directory is the directory part of the configured ServiceLogPath, so
                        // any file name in that setting is dropped. The log level and file format
                        // also come from the LOG section.
                        oLogger = new PelroRio.NDLib.Core.Com.Logger(GetClientIPAddress(), "UcpControlServiceRest_" + ReqId, "",
                        System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                        // The same size-control settings are applied on both construction paths.
                        oLogger.SetLogSizeControlParams(true, 2048);

                    }

                    catch (Exception)
                    {
                        // Reached only when the configured construction throws. If this one throws
                        // too, the exception escapes to InitializeLogger, which wraps it.
                        oLogger = new PelroRio.NDLib.Core.Com.Logger(GetClientIPAddress(), "UcpControlServiceRest_" + ReqId, "",
                    System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                    false, "DEBUG", "INTERNAL");

                        oLogger.SetLogSizeControlParams(true, 2048);
                        // A clash on the fallback path clears oLogger, and continue restarts the
                        // loop, which tries the configured construction again first.
                        if ((System.IO.File.Exists(oLogger.LogFileName)))
                        {
                            oLogger = null;
                            continue;
                        }

                    }
                }
                // Reached once oLogger is set, on either path.
                break;

            }
        }
        /// <summary>
        /// Returns the first address of the first adapter with IP enabled, after turning ':' and
        /// '%' into '.' so an IPv6 address with a scope id fits a file name. Returns
        /// "PelroRioService" when WMI fails, no adapter is enabled, or reading an adapter throws.
        /// </summary>
        private string GetClientIPAddress()
        {
            ManagementObjectCollection mbsList = null;
            try
            {
                ManagementClass mgmt = new ManagementClass("Win32_NetworkAdapterConfiguration");
                mbsList = mgmt.GetInstances();
                if ((mbsList != null))
                {
                    foreach (ManagementObject obj in mbsList)
                    {
                        if ((bool)obj["ipEnabled"])
                        {
                            return ((string[])obj["IPAddress"])[0].Replace(".", ".").Replace(":", ".").Replace("%", ".");
                        }
                    }
                }

                return "PelroRioService";


            }

            catch
            {
                return "PelroRioService";
            }
        }
        /// <summary>
        /// Builds a pool of 62 distinct characters (A–Z, a–z, 0–9), shuffles it by sorting on fresh
        /// GUIDs, and keeps the first 12. The result is always 12 characters with no character
        /// repeated.
        /// </summary>
        protected string GenerateRandomAlfaNumeric()
        {
            var builder = new System.Text.StringBuilder();
            Enumerable
                .Range(65, 26)
                .Select(e => ((char)e).ToString())
                .Concat(Enumerable.Range(97, 26).Select(e => ((char)e).ToString()))
                .Concat(Enumerable.Range(0, 10).Select(e => e.ToString()))
                .OrderBy(e => Guid.NewGuid())
                .Take(12)
                .ToList().ForEach(e => builder.Append(e));
            return builder.ToString();

        }

        /// <summary>
        /// Saves one order under the fixed service name "UCPQEN" and mode "INSERT". It returns
        /// InsertALL's responses, or a one-element response carrying sWarningText when the field
        /// mapping rejects the input.
        /// </summary>
        public ProductDetailsResponse[] SaveUCPOrder(string TemplateID, string PelroRioUserID, string NominalAmount, string CustomerName, string Underlying, string SpotRate, string DomicileBranch, string Disc_Amt, string Purchase_Amt, string Transaction_Type, string Submitted_Date, string Currency, string Product_Code, string Investment_Type, string Pay_Method, string Settlement_Mode, string Fund_Code, string To_Fund_Code, string Switch_Units, string Realised_Amount, string Cust_Id_No, string Cust_Id_Type, string Cust_Id_Country, string Cust_Id_Name1, string Cust_CIF_No, string Cust_Address_Seq_No, string Risk_Review_Date, string Cust_Risk_Code, string ID_Type, string Acc_No, string Acc_Status, string Product_Risk_Code, string Record_Type, string Application_Id, string Application_Type, string Source_of_Origin, string Domicile_Branch_Code, string Domicile_Bank_Code, string Effecting_Branch_Code, string Effecting_Bank_Code, string Bank, string Salesperson_Officer_Code_Team, string UT_Salesperson_Code, string Salesperson_Employee_ID, string Salesperson_Name1_Last_Name, string Salesperson_Name2_Mid_Name, string Referror_Flag, string Referror_Employee_Name, string Referror_Employee_ID, string External_Referror_Name, string External_Referror_ID, string External_Referror_ID_Type, string External_Referror_ID_Country, string Submitted_Date_Time, string Rc_Rp_Indicator, string CIF_Number, string Applicant_Type, string Salutation, string Applicant_Name_1, string Applicant_Name_2, string ID_Information, string ID_Type_Code, string ID_Country_Code, string Phone_Work, string Phone_Home, string Phone_Mobile, string Email, string Date_of_Birth, string Age, string Gender, string Race, string Marital_Status, string Country_of_Citizenship_Code, string Country_of_Residenship_Code, string Permanent_Resident_Flg, string CDP_No, string CPF_No, string Tax_Status, string Other_Identification, string Employer_Name, string Type_of_Business, string Job_Designation, string Position, string Employee_Flag, string C_O_Name, string Address_Seq_Num, string Address_Type, string Address_Format, string Block, string Street, string Storey, string Unit, string Building_Name, string PO_Box, string Postal_Code, string City, string Country, string Address_Line_1, string Address_Line_2, string Address_Line_3, string Address_Line_4, string Segment, string Customer_Risk_Score_Rc, string Risk_Source, string Rc_Id, string Rc_Id_Type, string Rc_Id_Country, string ID_Expiry_Date, string Country_of_Birth_Code, string TIN1, string Country_1_Code, string TIN2, string Country_2_Code, string Reason1, string Reason2, string TIN3, string Country_3_code, string Reason3, string TIN4, string Country4, string Reason4, string Product_Risk_Score_Rp, string Currency_Denominated, string Trade_Date, string FIN_WP_No, string Discount, string Existing_Subscriber_of_Fund, string Existing_Subscriber_A_C_No, string Signing_Condition, string Mode_of_Payment, string Purchase_Amount, string Dividend_Instruction, string Regular_Savings_Mode, string Number_of_Mths_Qtrs_UI_known_as_Frequency, string Regular_Investment, string Deposit_Amount, string Switch_From, string Switch_To, string Mode_of_Settlement, string Realized_Amount_Units, string Account_Payment_Type, string MIDENO_Credit_Card_Number, string MIDENO_Credit_Card_Expiry, string Approval_Code, string Cheque_Number, string MIDENO_Debiting_A_C_No, string Telegraphic_Transfer_to_Fund_Manager_A_C_No, string CPF_Approved_Bank, string CPF_A_C_No, string CPF_Investment_A_C_No, string Completed_Standing_Instruction_Form_Previously, string SRS_Operator, string SRS_A_C_No, string Crediting_A_C_No, string Crediting_A_C_No_For_Dividend, string Crediting_A_C_Name_1_For_Dividend, string Crediting_A_C_Name_2_For_Dividend, string Crediting_A_C_Currency_For_Dividend, string Campaign_Code, string System_Campaign_Code, string Early_Maturity_Proceeds_Instruction, string Crediting_AC_No_Maturity, string Crediting_AC_Currency_Maturity, string Hedging_Type)
        {

            string strServiceName = "UCPQEN";
            string strMode = "INSERT";
            // Passed as the fifth argument to SetDataContractForDealSAve; this method always
            // passes an empty string there.
            string SubscriptionData = "";

            try
            {
                // The boolean result decides between saving and returning the warning placeholder.
                // The instance arrays read by the next call are the hand-off between the two
                // steps.
                if (SetDataContractForDealSAve(PelroRioUserID, TemplateID, NominalAmount, CustomerName,
                    SubscriptionData, Underlying, SpotRate, DomicileBranch, Disc_Amt, Purchase_Amt, Transaction_Type,
            Submitted_Date, Currency, Product_Code, Investment_Type, Pay_Method, Settlement_Mode, Fund_Code,
            To_Fund_Code, Switch_Units, Realised_Amount, Cust_Id_No, Cust_Id_Type, Cust_Id_Country, Cust_Id_Name1,
            Cust_CIF_No, Cust_Address_Seq_No, Risk_Review_Date, Cust_Risk_Code, ID_Type, Acc_No, Acc_Status, Product_Risk_Code, Record_Type, Application_Id, Application_Type, Source_of_Origin, Domicile_Branch_Code, Domicile_Bank_Code, Effecting_Branch_Code, Effecting_Bank_Code, Bank, Salesperson_Officer_Code_Team, UT_Salesperson_Code, Salesperson_Employee_ID, Salesperson_Name1_Last_Name, Salesperson_Name2_Mid_Name, Referror_Flag, Referror_Employee_Name, Referror_Employee_ID, External_Referror_Name, External_Referror_ID, External_Referror_ID_Type, External_Referror_ID_Country, Submitted_Date_Time, Rc_Rp_Indicator, CIF_Number, Applicant_Type, Salutation, Applicant_Name_1, Applicant_Name_2, ID_Information, ID_Type_Code, ID_Country_Code, Phone_Work, Phone_Home, Phone_Mobile, Email, Date_of_Birth, Age, Gender, Race, Marital_Status, Country_of_Citizenship_Code, Country_of_Residenship_Code, Permanent_Resident_Flg, CDP_No, CPF_No, Tax_Status, Other_Identification, Employer_Name, Type_of_Business, Job_Designation, Position, Employee_Flag, C_O_Name, Address_Seq_Num, Address_Type, Address_Format, Block, Street, Storey, Unit, Building_Name, PO_Box, Postal_Code, City, Country, Address_Line_1, Address_Line_2, Address_Line_3, Address_Line_4, Segment, Customer_Risk_Score_Rc, Risk_Source, Rc_Id, Rc_Id_Type, Rc_Id_Country, ID_Expiry_Date, Country_of_Birth_Code, TIN1, Country_1_Code, TIN2, Country_2_Code, Reason1, Reason2, TIN3, Country_3_code, Reason3, TIN4, Country4, Reason4, Product_Risk_Score_Rp, Currency_Denominated, Trade_Date, FIN_WP_No, Discount, Existing_Subscriber_of_Fund, Existing_Subscriber_A_C_No, Signing_Condition, Mode_of_Payment, Purchase_Amount, Dividend_Instruction, Regular_Savings_Mode, Number_of_Mths_Qtrs_UI_known_as_Frequency, Regular_Investment, Deposit_Amount, Switch_From, Switch_To, Mode_of_Settlement, Realized_Amount_Units, Account_Payment_Type, MIDENO_Credit_Card_Number, MIDENO_Credit_Card_Expiry, Approval_Code, Cheque_Number, MIDENO_Debiting_A_C_No, Telegraphic_Transfer_to_Fund_Manager_A_C_No, CPF_Approved_Bank, CPF_A_C_No, CPF_Investment_A_C_No, Completed_Standing_Instruction_Form_Previously, SRS_Operator, SRS_A_C_No, Crediting_A_C_No, Crediting_A_C_No_For_Dividend, Crediting_A_C_Name_1_For_Dividend, Crediting_A_C_Name_2_For_Dividend, Crediting_A_C_Currency_For_Dividend, Campaign_Code, System_Campaign_Code, Early_Maturity_Proceeds_Instruction, Crediting_AC_No_Maturity, Crediting_AC_Currency_Maturity, Hedging_Type))
                {
                    // The arrays are passed in a fixed order that matches InsertALL's parameters,
                    // followed by the service name and mode.
                    oProductDetailsResponse = oDBCTL.InsertALL(oProductDetailsRequest, oUCPAppTablesData,
                        oDynamicCustGridData, oLegDetails, oSubScriptionData, oMutatingSchedule, oRuleSchedule,
                        oPackageSchedule, strServiceName, strMode);
                    // An empty response array is returned as it is, and no token is written in
                    // that case.
                    if (oProductDetailsResponse.Length > 0)
                    {
                        // Only the first response's NoteMasterID gets a token. A failed token
                        // insert does not throw; it appends text directly to any existing warning
                        // with no separator. For example, an empty warning with NoteMasterID 42
                        // becomes "Token not inserted for note master id 42".
                        if (!oDB.DB_InsertToken(oProductDetailsResponse[0].NoteMasterID, PelroRioUserID))
                            oProductDetailsResponse[0].WarningMessage = oProductDetailsResponse[0].WarningMessage + "Token not inserted for note master id " + oProductDetailsResponse[0].NoteMasterID.ToString();

                        return oProductDetailsResponse;
                    }

                    else
                    {
                        return oProductDetailsResponse;
                    }
                }
                else
                {
                    // Placeholder response with default fields except WarningMessage, so callers
                    // can read the validation text in the same shape as a saved result.
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                    return oProductDetailsResponse;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one from InsertALL after validation, is wrapped in
                // PelroRioServiceException, so the caller sees one exception type.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        private FunctionExecutionResults[] arrFunctionExecutionResults;
        /// <summary>
        /// Uses only oDB; it reads none of the order fields set by SaveUCPOrder.
        /// </summary>
        public string GetUserGroup(string sLogin)
        {
            try
            {
                // Any exception from DB_GetUserGroup is wrapped in PelroRioServiceException. What
                // happens with a null or unknown login depends on DB_GetUserGroup.
                return oDB.DB_GetUserGroup(sLogin);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

    }
}
