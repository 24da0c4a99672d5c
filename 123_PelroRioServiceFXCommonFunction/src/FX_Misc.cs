/*
 * Answers customer, portfolio, deal, RFQ, queue, product and price-provider lookups by forwarding
 * calls to one FX_DB_Misc instance and reshaping its results. Table results are mapped row by row
 * into data-contract arrays, and the methods that check the row count return null for an empty
 * table, so callers must test for null. Failures take one of two paths: some methods log the error
 * and wrap it, with an end marker in finally, while the others send back only the innermost
 * message as a FaultException and log nothing. GetPartyID and GetPartyName build their answers in
 * memory without the database.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FXCommonFunction.DBClass;

namespace PelroRio.Service.FXCommonFunction
{
    public class FX_Misc : IFX_Misc
    {
        /// <summary>
        /// Used only by the methods that log and wrap their failures; the FaultException methods
        /// never write to it.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Database gateway behind every lookup except GetPartyID and GetPartyName, created once in
        /// the constructor.
        /// </summary>
        FX_DB_Misc oDB;
        public FX_Misc()
        {
            // The logger is set up first, because FX_DB_Misc receives it in its constructor.
            this.oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new FX_DB_Misc(oLogger);
        }

        public DC_CustomerDetails[] Get_Customer_Details(string customerId, String CAI_ID, string strUseCAI_ID)
        {
            try
            {
                // The lookup result is converted with ToList<DC_CustomerDetails> and copied into
                // an array. Unlike the later table lookups, there is no row-count check, so this
                // method does not turn an empty result into null.
                return oDB.DB_Get_Customer_Details(customerId, CAI_ID, strUseCAI_ID).ToList<DC_CustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // The error is logged with the inner exception's text and then wrapped, so the
                // client gets a PelroRioServiceException rather than the raw exception.
                oLogger.LogErrorMessage("Error in function 'Get_Customer_Details' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_CustomerDetails[] Get_Customer_Details_PCI(string CustomerId)
        {
            try
            {
                // Same conversion as Get_Customer_Details, but keyed only by CustomerId.
                return oDB.DB_Get_Customer_Details_PCI(CustomerId).ToList<DC_CustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Customer_Details_PCI' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public String Get_Portfolio_Details(String metalYN, String SGDCrossYN, string NDFYN, String productID, string entityid, string BookingCenter, string ClientType)
        {
            try
            {
                string functionReturnValue = string.Empty;
                // The string from DB_Get_Portfolio_Details is returned as is; the seven flags and
                // identifiers are forwarded in the order received.
                return oDB.DB_Get_Portfolio_Details(metalYN, SGDCrossYN, NDFYN, productID, entityid, BookingCenter, ClientType);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Portfolio_Details' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Settings rows for the given object name, login and entity are mapped to
        /// DC_PersonSettingsData. Zero rows give null, and any failure reaches the client as a
        /// FaultException that carries only the innermost exception's message.
        /// </summary>
        public DC_PersonSettingsData[] GetPersonalSettings(string ObjectName, string LoginName, string I_EntityID)
        {
            // The placeholder table is replaced by the lookup result. If the lookup returns null,
            // reading dt.Rows throws, and the catch turns that into a FaultException.
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.GetPersonalSettings(ObjectName, LoginName, I_EntityID);

                if (dt.Rows.Count > 0)
                {
                    // Conversion Logic                    
                    return dt.ToList<DC_PersonSettingsData>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so the
                // client sees its message but neither the outer messages nor a stack trace.
                // Nothing is logged on this path.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string Get_Strategy_Code(string productID, string entityid, string Exotic_ShortName)
        {
            try
            {
                string functionReturnValue = string.Empty;
                return oDB.DB_Get_Strategy_Code(productID, entityid, Exotic_ShortName);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Strategy_Code' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Rows for the customer id are mapped to DC_BookRMDetails; zero rows give null.
        /// </summary>
        public DC_BookRMDetails[] GetBookRMDetails(string CustID)
        {
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.DB_GetBookRMDetails(CustID);

                if (dt.Rows.Count > 0)
                {
                    // Conversion Logic                    
                    return dt.ToList<DC_BookRMDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Execution rows for the RFQ id are mapped to DC_ExecutionDetails; zero rows give null.
        /// </summary>
        public DC_ExecutionDetails[] GetExecutionDetails(string sRFQID)
        {
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.DB_GetExecutionDetails(sRFQID);

                if (dt.Rows.Count > 0)
                {
                    // Conversion Logic                    
                    return dt.ToList<DC_ExecutionDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// All five arguments, including the lock time, are forwarded as strings. The rows are
        /// mapped to DC_RFQDetails, and zero rows give null.
        /// </summary>
        public DC_RFQDetails[] GetRFQDetails(string sNoteMasterId, string sOpenDealEntry, string LoginID, string Mode, string RFQLockTime)
        {
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.DB_GetRFQDetails(sNoteMasterId, sOpenDealEntry, LoginID, Mode, RFQLockTime);

                if (dt.Rows.Count > 0)
                {
                    // Conversion Logic                    
                    return dt.ToList<DC_RFQDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the scheme name string exactly as DB_Get_SchemeName gives it; failures are
        /// logged and wrapped.
        /// </summary>
        public string Get_SchemeName(String CustomerId, string CAI_ID)
        {
            try
            {
                String functionReturnValue = string.Empty;
                return oDB.DB_Get_SchemeName(CustomerId, CAI_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_SchemeName' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as Get_SchemeName, with the same two identifiers, but reads the counterparty
        /// reference instead.
        /// </summary>
        public string Get_MurexCounterPartyRef(String CustomerId, string CAI_ID)
        {
            try
            {
                String functionReturnValue = string.Empty;
                return oDB.DB_Get_MurexCounterPartyRef(CustomerId, CAI_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_MurexCounterPartyRef' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the queue name for the id exactly as DB_Get_QueueName gives it; failures are
        /// logged and wrapped.
        /// </summary>
        public string Get_QueueName(string sQueueId)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                string functionReturnValue = string.Empty;
                return oDB.DB_Get_QueueName(sQueueId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_QueueName' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Follows the same null-on-empty rule as the other table lookups, but a failure here is
        /// logged and wrapped in PelroRioServiceException rather than becoming a FaultException.
        /// </summary>
        public DC_LegDetails[] Get_LegDetails(string DealNo)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDB.DB_Get_LegDetails(DealNo);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_LegDetails>().ToArray();

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_LegDetails' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        public string Get_ProductGroup(string Product_ID)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                string functionReturnValue = string.Empty;
                return oDB.DB_Get_ProductGroup(Product_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_ProductGroup' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Lists price providers filtered by entity, product, provider id and currency; zero
        /// matching rows give null.
        /// </summary>
        public DC_PPDetails[] Get_PriceProviderList(string Entity_ID, string Product_ID, string strLP_ID, string Ccy)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDB.DB_Get_PriceProviderList(Entity_ID, Product_ID, strLP_ID, Ccy);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_PPDetails>().ToArray();

                }
                else
                {
                    return null;
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PriceProviderList' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }

        }




        /// <summary>
        /// TradeDate and SettlementDate are passed on as unparsed strings, so their format is
        /// whatever the caller sends.
        /// </summary>
        public DC_NonSettlementDatesForLP[] Get_NonSettlementDates_For_LP(string Product_Code, string Entity_ID, string PP_Code, string CcyPair, string TradeDate, string SettlementDate)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                dt = oDB.DB_Get_NonSettlementDates_For_LP(Product_Code, Entity_ID, PP_Code, CcyPair, TradeDate, SettlementDate);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_NonSettlementDatesForLP>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_NonSettlementDates_For_LP' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Uses the FaultException style: nothing is logged and no end marker is written, however
        /// the call ends.
        /// </summary>
        public DC_MandatoryFields[] GetMandatoryFieldsForBulkUpload(string ProductName)
        {
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.DB_GetMandatoryFieldsForBulkUpload(ProductName);

                if (dt.Rows.Count > 0)
                {
                    // Conversion Logic                    
                    return dt.ToList<DC_MandatoryFields>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Returns the account type string as the lookup gives it; a failure becomes a
        /// FaultException carrying the innermost message.
        /// </summary>
        public string GetAccountTypeForCustomer(string CAI_ID)
        {
            try
            {
                return oDB.DB_GetAccountTypeForCustomer(CAI_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_PartyIDResponse[] GetPartyID(DC_PartyIDRequest ODC_PartyIDRequest)
        {

            DataTable dt = new DataTable("Dummy");

            try
            {
                // The table is built in memory rather than queried, with all three columns typed
                // as string.
                dt.Columns.Add("Party_ID", typeof(string));
                dt.Columns.Add("Key", typeof(string));
                dt.Columns.Add("PartyStatus", typeof(string));


                DataRow dr;
                // The loop runs for i from 1 to 9, adding nine rows. For i = 3 the row is Party_ID
                // "3456", Key "3" (the int is stored in a string column) and PartyStatus "Alive".
                for (int i = 1; i < 10; i++)
                {
                    dr = dt.NewRow();
                    dr["Party_ID"] = (i + "456").ToString();
                    dr["Key"] = i;
                    dr["PartyStatus"] = "Alive";
                    dt.Rows.Add(dr);
                }

                if (dt.Rows.Count > 0)
                {
                    //Conversion Logic                    
                    return dt.ToList<DC_PartyIDResponse>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DC_PartyNameResponse GetPartyName(DC_PartyNameRequest ODC_PartyNameRequest)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                // The response starts as a copy of six request fields; only Party_Name is filled
                // in below.
                DC_PartyNameResponse dT = new DC_PartyNameResponse();
                dT.Party_ID = ODC_PartyNameRequest.Party_ID;
                dT.Key = ODC_PartyNameRequest.Key;
                dT.Login_ID = ODC_PartyNameRequest.Login_ID;
                dT.Entity_ID = ODC_PartyNameRequest.Entity_ID;
                dT.CIF_No = ODC_PartyNameRequest.CIF_No;
                dT.Booking_Center = ODC_PartyNameRequest.Booking_Center;

                // TakeWhile(char.IsDigit) keeps the run of leading digits, and each branch
                // compares that whole run with a single digit. So "3" or "3-A" select the third
                // branch, while "34" or "3456" match none. A null Party_ID throws here and reaches
                // the client as a FaultException.
                if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "1")
                {

                    dT.Party_Name = "Jhon Doe";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "2")
                {
                    dT.Party_Name = "Mary Doe";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "3")
                {
                    dT.Party_Name = "Jane Doe";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "4")
                {
                    dT.Party_Name = "Pat Sample";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "5")
                {
                    dT.Party_Name = "Lee Example";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "6")
                {
                    dT.Party_Name = "Kim Example";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "7")
                {
                    dT.Party_Name = "Max Example";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "8")
                {
                    dT.Party_Name = "Dana Testperson";
                }
                else if (new string(dT.Party_ID.TakeWhile(char.IsDigit).ToArray()) == "9")
                {
                    dT.Party_Name = "Robin Testperson";
                }
                // Returned even when no branch matched, so the caller can get a response whose
                // Party_Name was never set.
                return dT;
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the party id string stored for the deal number; a failure becomes a
        /// FaultException.
        /// </summary>
        public string GetPartyIDfromDealsfx(string Deal_No)
        {
            try
            {
                return oDB.DB_GetPartyIDfromDealsfx(Deal_No);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deal rows are mapped to DC_DealDetailsfromDealno; a deal number with no rows gives null.
        /// </summary>
        public DC_DealDetailsfromDealno[] GetDealDetailsfromDealno(string DealNo)
        {
            DataTable dt = new DataTable("Dummy");

            try
            {
                dt = oDB.DB_GetDealDetails(DealNo);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_DealDetailsfromDealno>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
