/*
 * Exposes the save, lookup and note-retrieval operations of the service contract by forwarding
 * each one to a single PelroRio_DB_Save instance that the constructor builds with a shared logger.
 * A typical operation writes a begin debug marker, returns the save object's result, logs the
 * inner exception's text on failure and rethrows the error wrapped, then clears the save object
 * and writes an end marker in a finally block. The note getters turn DataTables into XML strings
 * that carry their schema, or into typed arrays. The package pricer operations first convert an
 * array of leg inputs into a DataTable whose column layout is fetched by name from the save
 * object, and then pass that table on for saving or for a premium update.
 */
using System;
using System.Data;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// WCF service facade. Each operation forwards to PelroRio_DB_Save, logs failures and wraps
    /// them. Most operations set oDBSave to null in their finally block, so an instance can serve
    /// only one such call. A later call on the same instance finds oDBSave null.
    /// </summary>
    public class DCDSaveData : IDCDSaveData
    {
        /// <summary>
        /// Most operations use this logger for begin and end debug markers and for error text.
        /// GetPackageLegsDataTable writes through it as well, so its markers appear nested inside
        /// those of the calling operation.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Public and not readonly, so code outside the class can reassign it after construction.
        /// Each operation reads this field for its database call. Whether the field is cleared
        /// afterwards depends on that operation's finally block, so its state after a call varies
        /// from one operation to another.
        /// </summary>
        public PelroRio_DB_Save oDBSave;
         
        /// <summary>
        /// The logger must be initialised before PelroRio_DB_Save, because the save object is
        /// constructed with it.
        /// </summary>
        public DCDSaveData()
        {
            // InitializeClassObject receives the field's current value, which is still null
            // because the field has no initializer, and its result is stored back into the same
            // field.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDBSave = new PelroRio_DB_Save(oLogger);
        }
        /// <summary>
        /// Forwards RFQXML, productcode and mode to DB_Save_PriceLog and returns its long result as
        /// it is.
        /// </summary>
        public long SaveDCDRFQ(string RFQXML, string productcode, string mode,string productid)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The return value is computed before the finally block runs, so clearing oDBSave
                // there does not change what the caller receives.
                return oDBSave.DB_Save_PriceLog(RFQXML, productcode, mode);
            }
            catch (Exception ex)
            {
                // Logs the inner exception's full ToString text, which includes its type, message
                // and stack trace. The wrapper that follows is built from the outer exception, not
                // the inner one.
                oLogger.LogErrorMessage("Error in function 'SaveDCDRFQ' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on both the success path and the failure path, because finally always
                // executes. The end marker comes after the clearing, so it is written even when an
                // exception is on its way out.
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Passes the entity, login and RFQ identifiers through in order and returns the save
        /// object's DC_CheckDuplicateDeal result unchanged. No duplicate test is made in this
        /// method itself.
        /// </summary>
        public DC_CheckDuplicateDeal PELRORIO_CLSFUN_CheckDuplicateDeal(string EntityID, string LoginID, string DCD_RFQ_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.PELRORIO_CLSFUN_CheckDuplicateDeal(EntityID, LoginID, DCD_RFQ_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'PELRORIO_CLSFUN_CheckDuplicateDeal' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes the parent deal ID and the user ID to DB_RollOver_Update_ParentDeal and returns
        /// its bool. A failure reaches the caller wrapped in the service exception type.
        /// </summary>
        public bool RollOver_Update_ParentDeal(string iParentDealId, string UserID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_RollOver_Update_ParentDeal(iParentDealId,UserID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'RollOver_Update_ParentDeal' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Pass-through for the twelve deal-saving arguments, kept in the same order. The two XSD
        /// strings, the string LegCount and the flag strings reach the save object unparsed, so the
        /// save object decides their format and meaning.
        /// </summary>
        public DC_SaveDeal DB_Save_Deals_V2
          (string sDealsXSD, string sDealsFXXSD, string LegCount, string AutoGenOptionExportDetailsYN, string SaveAdditionalFields, string OptionExportCustomerPremiumValue, string EntityID, string UserID, string sReferenceNoPrefix, int iNoteMasterId, bool ISDeal, string strRemarks)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Save_Deals_V2(sDealsXSD, sDealsFXXSD, LegCount, AutoGenOptionExportDetailsYN, SaveAdditionalFields, OptionExportCustomerPremiumValue, EntityID, UserID, sReferenceNoPrefix, iNoteMasterId, ISDeal, strRemarks);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Save_Deals_V2' " + ex.InnerException.ToString());                
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the string that DB_Cancel_Trade produces for the external trade reference and
        /// the product.
        /// </summary>
        public string Cancel_Trade(string ExternalTradeRef, string product)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Cancel_Trade(ExternalTradeRef, product);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_DCDRFQ_STATUS' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the external reference, event, product and dir through in that order and returns
        /// the DC_Exercise_Trade built by the save object.
        /// </summary>
        public DC_Exercise_Trade Exercise_Trade(string ExternalTradeRef, string Event, string product, string dir)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Exercise_Trade(ExternalTradeRef, Event, product,dir);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_DCDRFQ_STATUS' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        /// <summary>
        /// Returns the note rows as a DC_Note_Master array, built through the ToList extension and
        /// then ToArray. When no row matches it returns null rather than an empty array, so callers
        /// have to test the result for null.
        /// </summary>
        public DC_Note_Master[] Get_Note_Data(string notemasterid)
        {
            DataTable notemaster_Data = new DataTable();
            try
            {                
                notemaster_Data = oDBSave.DB_Get_Note_Data(notemasterid);               
                // The row count chooses the branch. For example, two rows give a two-element array
                // and zero rows give null.
                if (notemaster_Data.Rows.Count > 0)
                {
                    return notemaster_Data.ToList<DC_Note_Master>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Failures are logged and then wrapped in the service exception type, in the same
                // way as the plain forwarding operations.
                oLogger.LogErrorMessage("Error in function 'getnoteM' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the note master data as an XML string written by DataTable.WriteXml with an
        /// inline schema. A client can rebuild the table, including its column types, through
        /// ReadXml. With no rows the method returns null instead of an empty document.
        /// </summary>
        public string getnoteM(string notemasterid)
        {
            DataTable notemaster_Data = new DataTable();
            // The StringWriter collects the XML in memory, and its ToString returns all of the
            // text written so far.
            StringWriter streamnotemaster_data = new StringWriter();
            try
            {
                notemaster_Data = oDBSave.DB_Get_Note_Master_Data(notemasterid); 
                if (notemaster_Data.Rows.Count > 0)
                {
                    // WriteSchema puts the inline XSD ahead of the row elements, so the string
                    // holds the schema first and then one element for each row.
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    return streamnotemaster_data.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getnoteM' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Has the same shape as getnoteM but reads DB_Get_Note_Deals_Data. It returns the deal
        /// rows as XML that carries its schema, or null when there are none.
        /// </summary>
        public string getnoteD(string notemasterid)
        {
            DataTable notemaster_Data = new DataTable();
            StringWriter streamnotemaster_data = new StringWriter();
            try
            {
                notemaster_Data = oDBSave.DB_Get_Note_Deals_Data(notemasterid);
                if (notemaster_Data.Rows.Count > 0)
                {
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    return streamnotemaster_data.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getnoteM' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches both the master table and the deal table for one note and returns them together
        /// as two schema-bearing XML strings in DC_note_Data. Only the master row count decides the
        /// outcome. With master rows but no deal rows, note_deals still holds XML with the schema
        /// and no row elements. With no master rows the result is null. There is no finally block,
        /// so oDBSave stays set after the call and no end marker is written.
        /// </summary>
        public DC_note_Data Get_Note_Master_Data(string Note_masterId)
        {
            DC_note_Data dc_note_data = new DC_note_Data();
            DataTable notemaster_Data = new DataTable();
            string s = "";
            StringWriter streamnotemaster_data = new StringWriter();
            DataTable notedeals_Data = new DataTable();
            string s1 = "";
            StringWriter streamnotedeals_data = new StringWriter();
            try
            { 
                // Both fetches run before the count test, so an exception from the deals query
                // ends the call even when the master table turns out to be empty.
                notemaster_Data = oDBSave.DB_Get_Note_Master_Data(Note_masterId);

                oLogger.LogDebugMessage("Done notemaster");
                notedeals_Data = oDBSave.DB_Get_Note_Deals_Data(Note_masterId);
                oLogger.LogDebugMessage("Done noteDeals");
                if (notemaster_Data.Rows.Count > 0)
                {
                    oLogger.LogDebugMessage("count >0");
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    s = streamnotemaster_data.ToString();
                    dc_note_data.note_master = s;
                    // This debug line writes the entire master XML, schema included, into the log,
                    // so the size of the entry grows with the note's data. The deals line further
                    // down does the same.
                    oLogger.LogDebugMessage("done note master" + s);
                    // The deals table is written to its own StringWriter, which keeps the two XML
                    // documents separate and each one complete with its own schema.
                    notedeals_Data.WriteXml(streamnotedeals_data, XmlWriteMode.WriteSchema);
                    s1 = streamnotedeals_data.ToString();
                    dc_note_data.note_deals = s1;
                    oLogger.LogDebugMessage("done note deals" + s1);
                    return dc_note_data;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Failures are wrapped without writing an error entry, unlike the single-table
                // getters above, so only the caller sees the details.
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the note's deal rows from DB_Get_Note_Deals_Data as schema-bearing XML, or null
        /// when there are no rows. Errors are wrapped without being logged, and with no finally
        /// block oDBSave is left set.
        /// </summary>
        public String Get_Note_Deals(string Note_masterId)
        {
            DataTable notemaster_Data = new DataTable();
            StringWriter streamnotemaster_data = new StringWriter();
            DataTable notemaster_deal_data = new DataTable();
            StringWriter streamnotemaster_deal_data = new StringWriter();
            try
            {
                notemaster_Data = oDBSave.DB_Get_Note_Deals_Data(Note_masterId);
                notemaster_deal_data = oDBSave.DB_Get_Note_Deals_Data(Note_masterId);   
                // The result depends only on notemaster_Data. For example, three deal rows produce
                // one XML string with three row elements after the schema.
                if (notemaster_Data.Rows.Count > 0)
                {
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    return streamnotemaster_data.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Serialises the note's deal rows to XML with an inline schema, or returns null for an
        /// empty table. No debug markers or error log entries are written, and oDBSave stays set
        /// afterwards.
        /// </summary>
        public String Get_Note_Deals_Data(string Note_masterId)
        {
            DataTable notemaster_Data = new DataTable();
            StringWriter streamnotemaster_data = new StringWriter();
            try
            {
                notemaster_Data = oDBSave.DB_Get_Note_Deals_Data(Note_masterId);
                if (notemaster_Data.Rows.Count > 0)
                {
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    return streamnotemaster_data.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Does the same as Get_Note_Deals_Data under a name without the underscore: deal rows
        /// become schema-bearing XML, an empty table gives null, and oDBSave is not cleared.
        /// </summary>
        public String GetNote_Deals_Data(string Note_masterId)
        {
            DataTable notemaster_Data = new DataTable();
            StringWriter streamnotemaster_data = new StringWriter();
            try
            {
                notemaster_Data = oDBSave.DB_Get_Note_Deals_Data(Note_masterId);
                if (notemaster_Data.Rows.Count > 0)
                {
                    notemaster_Data.WriteXml(streamnotemaster_data, XmlWriteMode.WriteSchema);
                    return streamnotemaster_data.ToString();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the new status, the RFQ ID and the deal number through in that order and returns
        /// the save object's bool.
        /// </summary>
        public bool DB_Update_DCDRFQ_STATUS(string NewRFQStatus,string DCDRFQId, string DealNum)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Update_DCDRFQ_STATUS(NewRFQStatus, DCDRFQId, DealNum);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_DCDRFQ_STATUS' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
       
        /// <summary>
        /// All four strings reach DB_Set_ComplianceDetails unchanged and in the same order, and the
        /// bool result is returned as it is.
        /// </summary>
        public bool Set_ComplianceDetails(string ComplianceUpdFor, string RFQIDorDEALNO, string LoginID, string EntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Set_ComplianceDetails(ComplianceUpdFor, RFQIDorDEALNO, LoginID, EntityID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Set_ComplianceDetails' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Converts the save object's leg data into a DC_Leg_Details array through the ToList
        /// extension. Unlike Get_Note_Data, there is no row-count branch here, so this method has
        /// no null result of its own.
        /// </summary>
        public DC_Leg_Details[] DB_Get_Leg_Details(string DCDRFQID, string FXORFQID)
        {
            
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Get_Leg_Details(DCDRFQID, FXORFQID).ToList<DC_Leg_Details>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Leg_Details' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }            
        }
        /// <summary>
        /// Converts the customer data for one FMID into a DC_CustDetails array through the same
        /// ToList and ToArray chain, with no empty-result branch.
        /// </summary>
        public DC_CustDetails[] DB_Get_Customer_Details(string FMID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Get_Customer_Details(FMID).ToList<DC_CustDetails>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Customer_Details' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Forwards RFQID, the numeric NoteMasterID and UserID, and returns the bool success flag
        /// that the save object reports.
        /// </summary>
        public bool DB_Save_TradeRecommendation(string RFQID, int NoteMasterID, string UserID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Save_TradeRecommendation(RFQID, NoteMasterID, UserID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Save_TradeRecommendation' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets a long from DB_Save_PriceLog_WithNoteMastrID and returns it as a decimal string, so
        /// 4521 comes back as "4521". The caller has to parse the string to get a number again.
        /// </summary>
        public string Save_PriceLog_WithNoteMastrID(string strXML, long RFQID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                long retVal = oDBSave.DB_Save_PriceLog_WithNoteMastrID(strXML, RFQID);
                return retVal.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Save_PriceLog_WithNoteMastrID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the deal life-cycle XSD string together with the RFQ, note master and user IDs,
        /// and returns the bool result unchanged.
        /// </summary>
        public bool Save_RouteToDealerRFQ(string sDealLifeCycleXSD, string DCDRFQID, string Note_Master_ID, string UserID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Save_RouteToDealerRFQ(sDealLifeCycleXSD, DCDRFQID, Note_Master_ID, UserID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Save_RouteToDealerRFQ' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the bool that the save object gives for this note master ID. This method adds
        /// nothing beyond logging and exception wrapping.
        /// </summary>
        public bool GetPriceButtonProperty(string sNoteMasterId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetPriceButtonProperty(sNoteMasterId);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetPriceButtonProperty' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Hands the request object itself to DB_GetKYCTokenID and returns its response object. No
        /// field of either object is read or changed here.
        /// </summary>
        public DC_Resp_KYCTokenID GetKYCTokenID(DC_Req_SaveKYCTokenDetails oReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetKYCTokenID(oReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetKYCTokenID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
          /// <summary>
          /// Takes the legs as one XML string, whereas Save_PackagePricer_UDT takes a leg array and
          /// converts it into a table. All seven arguments pass through in order.
          /// </summary>
          public DC_PackagePricerSave Save_PackagePricer(string XMLSettings, string XMLPackageLegs, long PQR_ID, long legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Save_PackagePricer(XMLSettings, XMLPackageLegs, PQR_ID, legCount, PQR_Caption, CreatedAt, CreatedBy);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Save_PackagePricer' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// The date range and IgnoreDateFlag arrive as strings and are passed through unparsed, so
        /// the save object defines their format and how the flag is read.
        /// </summary>
        public DC_PackagePricerMaster[] Get_PackagePricer_master(string CreatedBy, string PQRID, string FromDate, string ToDate, string IgnoreDateFlag)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Get_PackagePricer_master(CreatedBy, PQRID, FromDate, ToDate, IgnoreDateFlag);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_PackagePricer_master' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the stored settings array for one package selected by its string PQR_ID.
        /// </summary>
        public DC_PackagePricerSettings[] Get_PackagePricer_Settings(string PQR_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                return oDBSave.DB_Get_PackagePricer_Settings(PQR_ID);
            }
            catch(Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PackagePricer_Settings' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the stored leg array for one package selected by its string PQR_ID. This is the
        /// read counterpart of the leg table built by GetPackageLegsDataTable.
        /// </summary>
        public DC_PackagePricerLegs[] Get_PackagePricer_Legs(string PQR_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Get_PackagePricer_Legs(PQR_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PackagePricer_Legs' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Converts the leg array into table form first and then sends it, together with PQR_ID,
        /// for the premium update. A leg conversion failure therefore stops the call before any
        /// update is sent.
        /// </summary>
        public bool UpdatePackagePremium(string PQR_ID,DC_PackagePricerLegsInput[] oPackageLegs)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable udtPackagePricerLegs=new DataTable();
                // GetPackageLegsDataTable uses oDBSave to load the column layout and does not
                // clear it, so oDBSave is still set for the update call on the next line.
                udtPackagePricerLegs = GetPackageLegsDataTable(oPackageLegs);
                return oDBSave.DB_UpdatePackagePremium(PQR_ID, udtPackagePricerLegs);
            }
            catch(Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdatePackagePremium' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Unlike most operations here, failures are rethrown as a plain Exception carrying only
        /// the message, not as PelroRioServiceException.
        /// </summary>
        public DC_PackagePricerSave Save_PackagePricer_UDT(string XMLSettings, DC_PackagePricerLegsInput[] oPackageLegs, long PQR_ID, long legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy)
        {
            
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A PQR_ID of 0 marks a new package. The && short-circuits, so the caption lookup
                // runs only in that case. For example, PQR_ID 0 with a caption that is already
                // stored returns the error result below without converting or saving any leg,
                // while PQR_ID 57 skips the lookup and goes on to save.
                if (PQR_ID == 0 && oDBSave.DB_CheckIsPackageExists(PQR_Caption))
                {
                    // The rejection is returned as a normal result rather than thrown, so callers
                    // must check retVal, or PQR_ID -1, to detect it.
                    return new DC_PackagePricerSave()
                    { PQR_ID =-1,retVal=false,ErrorMsg="Package already exists"};
                }
                DataTable udtPackagePricerLegs = new DataTable();
                // Conversion comes after the existence check, so a rejected package never has its
                // legs parsed.
                udtPackagePricerLegs = GetPackageLegsDataTable(oPackageLegs);
                // The table goes to the save call with the original PQR_ID, legCount and caption.
                // legCount is passed on separately and is not compared with the table's row count
                // in this method.
                return oDBSave.DB_Save_PackagePricer_UDT(XMLSettings, udtPackagePricerLegs, PQR_ID, legCount, PQR_Caption, CreatedAt, CreatedBy);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Save_PackagePricer_UDT' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the request object to the save object's method of the same name. Failures come
        /// back as a plain Exception that holds only the message, as in Save_PackagePricer_UDT.
        /// </summary>
        public bool SaveRequiredInfoForTradeBooking(DC_SaveInfoRequiredForTradeBooking ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.SaveRequiredInfoForTradeBooking(ObjReq);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SaveRequiredInfoForTradeBooking' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Builds one DataTable row for each leg input, in array order, under a column layout
        /// fetched by name from the save object. Numeric and date fields arrive as strings and are
        /// converted, while most text fields are copied as they are. Converted fields follow one of
        /// three rules: some map only "" to DBNull, some map "" or null to DBNull, and some map ""
        /// or null to zero, so those last columns never receive DBNull. Any failure is logged and
        /// rethrown as a plain Exception.
        /// </summary>
        private DataTable GetPackageLegsDataTable(DC_PackagePricerLegsInput[] oPackageLegs)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable udtPackagePricerLegs=new DataTable();
                // The layout is loaded by name into the table through the ref argument. Every
                // column name written below must exist in that layout, because the DataRow string
                // indexer throws ArgumentException for an unknown column.
                oDBSave.DB_GetUDTSchema("udtPackage_Pricer_legs", ref udtPackagePricerLegs);
                // Each pass appends one row, so Rows[i] is the row just added as long as the table
                // holds no rows when the loop starts. A zero-length array yields a table with the
                // layout and no rows.
                for (int i = 0; i < oPackageLegs.Length; i++)
                {
                    // An empty row is added first and its cells are set afterwards, so any column
                    // not assigned below keeps that column's default value.
                    udtPackagePricerLegs.Rows.Add();
                    udtPackagePricerLegs.Rows[i]["Login_Id"] = oPackageLegs[i].Login_Id;
                    // The empty string becomes DBNull.Value, and any other text goes through
                    // Convert.ToDateTime under the current culture. The (object) cast gives both
                    // branches of the conditional the common type object. A null Quoted_At does
                    // not match the "" test, and Convert.ToDateTime returns DateTime.MinValue for
                    // a null string.
                    udtPackagePricerLegs.Rows[i]["Quoted_At"] = oPackageLegs[i].Quoted_At == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Quoted_At);
                    udtPackagePricerLegs.Rows[i]["Valid_Till"] = oPackageLegs[i].Valid_Till == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Valid_Till);
                    udtPackagePricerLegs.Rows[i]["Saved_At"] = oPackageLegs[i].Saved_At == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Saved_At);
                    udtPackagePricerLegs.Rows[i]["Deposit_Ccy"] = oPackageLegs[i].Deposit_Ccy;
                    udtPackagePricerLegs.Rows[i]["Alternate_Ccy"] = oPackageLegs[i].Alternate_Ccy;
                    udtPackagePricerLegs.Rows[i]["Strike_Rate"] = oPackageLegs[i].Strike_Rate == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Strike_Rate);
                    udtPackagePricerLegs.Rows[i]["Spot_Rate"] = oPackageLegs[i].Spot_Rate == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Spot_Rate);
                    // Fields such as Input_Tenure are assigned exactly as received, with no
                    // empty-string handling or parsing in this method.
                    udtPackagePricerLegs.Rows[i]["Input_Tenure"] = oPackageLegs[i].Input_Tenure;
                    udtPackagePricerLegs.Rows[i]["Deposit_Days"] = oPackageLegs[i].Deposit_Days;
                    udtPackagePricerLegs.Rows[i]["Option_Class"] = oPackageLegs[i].Option_Class;

                    udtPackagePricerLegs.Rows[i]["Input_Principal"] = oPackageLegs[i].Input_Principal == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Input_Principal);
                    udtPackagePricerLegs.Rows[i]["Principal_Amt"] = oPackageLegs[i].Principal_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Principal_Amt);
                    udtPackagePricerLegs.Rows[i]["Enhanced_Yield_PA"] = oPackageLegs[i].Enhanced_Yield_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Enhanced_Yield_PA);
                    udtPackagePricerLegs.Rows[i]["Tax_Rate_PC"] = oPackageLegs[i].Tax_Rate_PC == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Tax_Rate_PC);
                    udtPackagePricerLegs.Rows[i]["Tax_Amt"] = oPackageLegs[i].Tax_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Tax_Amt);
                    udtPackagePricerLegs.Rows[i]["Default_Spread_YN"] = oPackageLegs[i].Default_Spread_YN;
                    udtPackagePricerLegs.Rows[i]["Spread_PA"] = oPackageLegs[i].Spread_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Spread_PA);
                    udtPackagePricerLegs.Rows[i]["Spread_Amt"] = oPackageLegs[i].Spread_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Spread_Amt);
                    udtPackagePricerLegs.Rows[i]["Remark_Txt"] = oPackageLegs[i].Remark_Txt;
                    udtPackagePricerLegs.Rows[i]["Target_Solve_Field"] = oPackageLegs[i].Target_Solve_Field;
                    udtPackagePricerLegs.Rows[i]["Deal_Pair"] = oPackageLegs[i].Deal_Pair;

                    udtPackagePricerLegs.Rows[i]["Option_Start_Date"] = oPackageLegs[i].Option_Start_Date == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Option_Start_Date);
                    udtPackagePricerLegs.Rows[i]["Option_Expiry_Date"] = oPackageLegs[i].Option_Expiry_Date == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Option_Expiry_Date);
                    udtPackagePricerLegs.Rows[i]["Deposit_Start_Date"] = oPackageLegs[i].Deposit_Start_Date == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Deposit_Start_Date);
                    udtPackagePricerLegs.Rows[i]["Deposit_End_Date"] = oPackageLegs[i].Deposit_End_Date == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Deposit_End_Date);
                    udtPackagePricerLegs.Rows[i]["IR1_Call_Ccy_PA"] = oPackageLegs[i].IR1_Call_Ccy_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].IR1_Call_Ccy_PA);
                    udtPackagePricerLegs.Rows[i]["IR2_Put_Ccy_PA"] = oPackageLegs[i].IR2_Put_Ccy_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].IR2_Put_Ccy_PA);
                    udtPackagePricerLegs.Rows[i]["Volatility_PA"] = oPackageLegs[i].Volatility_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Volatility_PA);
                    udtPackagePricerLegs.Rows[i]["Premium_PC"] = oPackageLegs[i].Premium_PC == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Premium_PC);
                    udtPackagePricerLegs.Rows[i]["Delta_PC"] = oPackageLegs[i].Delta_PC == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Delta_PC);
                    udtPackagePricerLegs.Rows[i]["Delta_Amt"] = oPackageLegs[i].Delta_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Delta_Amt);
                    udtPackagePricerLegs.Rows[i]["Delta_GO_LCY_Amt"] = oPackageLegs[i].Delta_GO_LCY_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Delta_GO_LCY_Amt);
                    udtPackagePricerLegs.Rows[i]["Delta_USD_Amt"] = oPackageLegs[i].Delta_USD_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Delta_USD_Amt);
                    udtPackagePricerLegs.Rows[i]["Deposit_USD_Amt"] = oPackageLegs[i].Deposit_USD_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Deposit_USD_Amt);
                    udtPackagePricerLegs.Rows[i]["Option_USD_Amt"] = oPackageLegs[i].Option_USD_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Option_USD_Amt);
                    udtPackagePricerLegs.Rows[i]["Profit_USD_Amt"] = oPackageLegs[i].Profit_USD_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Profit_USD_Amt);
                    udtPackagePricerLegs.Rows[i]["Board_Rate_PA"] = oPackageLegs[i].Board_Rate_PA == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Board_Rate_PA);
                    udtPackagePricerLegs.Rows[i]["Option_Days"] = oPackageLegs[i].Option_Days;
                    udtPackagePricerLegs.Rows[i]["Repayment1_Amt"] = oPackageLegs[i].Repayment1_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Repayment1_Amt);
                    udtPackagePricerLegs.Rows[i]["Repayment2_Amt"] = oPackageLegs[i].Repayment2_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Repayment2_Amt);
                    udtPackagePricerLegs.Rows[i]["Internal_Cost_PA"] = oPackageLegs[i].Internal_Cost_PA;

                    udtPackagePricerLegs.Rows[i]["Entity_ID"] = oPackageLegs[i].Entity_ID;
                    udtPackagePricerLegs.Rows[i]["Entity_Name"] = oPackageLegs[i].Entity_Name;
                    udtPackagePricerLegs.Rows[i]["Book_ID"] = oPackageLegs[i].Book_ID;
                    udtPackagePricerLegs.Rows[i]["Book_Name"] = oPackageLegs[i].Book_Name;
                    udtPackagePricerLegs.Rows[i]["Dealer_ID"] = oPackageLegs[i].Dealer_ID;
                    udtPackagePricerLegs.Rows[i]["Dealer_Name"] = oPackageLegs[i].Dealer_Name;

                    udtPackagePricerLegs.Rows[i]["RM_Id"] = oPackageLegs[i].RM_Id;
                    udtPackagePricerLegs.Rows[i]["RM_Name"] = oPackageLegs[i].RM_Name;
                    udtPackagePricerLegs.Rows[i]["Customer_ID"] = oPackageLegs[i].Customer_ID;
                    udtPackagePricerLegs.Rows[i]["Customer_Name"] = oPackageLegs[i].Customer_Name;
                    udtPackagePricerLegs.Rows[i]["User_Action"] = oPackageLegs[i].User_Action;
                    udtPackagePricerLegs.Rows[i]["User_Prompt"] = oPackageLegs[i].User_Prompt;
                    udtPackagePricerLegs.Rows[i]["Record_Status"] = oPackageLegs[i].Record_Status;
                    udtPackagePricerLegs.Rows[i]["Inserted_At"] = oPackageLegs[i].Inserted_At == "" ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Inserted_At);
                    udtPackagePricerLegs.Rows[i]["PI_Type1"] = oPackageLegs[i].PI_Type1;
                    udtPackagePricerLegs.Rows[i]["PI_Account1"] = oPackageLegs[i].PI_Account1;
                    udtPackagePricerLegs.Rows[i]["PI_Type2"] = oPackageLegs[i].PI_Type2;
                    udtPackagePricerLegs.Rows[i]["PI_Account2"] = oPackageLegs[i].PI_Account2;

                    udtPackagePricerLegs.Rows[i]["PI_Type3"] = oPackageLegs[i].PI_Type3;
                    udtPackagePricerLegs.Rows[i]["PI_Account3"] = oPackageLegs[i].PI_Account3;
                    udtPackagePricerLegs.Rows[i]["PI_Type4"] = oPackageLegs[i].PI_Type4;
                    udtPackagePricerLegs.Rows[i]["PI_Account4"] = oPackageLegs[i].PI_Account4;
                    udtPackagePricerLegs.Rows[i]["DealNum"] = oPackageLegs[i].DealNum;
                    udtPackagePricerLegs.Rows[i]["Acknowledged_By"] = oPackageLegs[i].Acknowledged_By;
                    // Acknowledged_At and Authorised_At test for null as well as "", so either one
                    // gives DBNull. For example, null stores DBNull here, where the same null in
                    // Quoted_At would store DateTime.MinValue.
                    udtPackagePricerLegs.Rows[i]["Acknowledged_At"] = oPackageLegs[i].Acknowledged_At == "" || oPackageLegs[i].Acknowledged_At == null ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Acknowledged_At);
                    udtPackagePricerLegs.Rows[i]["Authorised_By"] = oPackageLegs[i].Authorised_By;
                    udtPackagePricerLegs.Rows[i]["Authorised_At"] = oPackageLegs[i].Authorised_At == "" || oPackageLegs[i].Authorised_At == null ? DBNull.Value : (object)Convert.ToDateTime(oPackageLegs[i].Authorised_At);
                    udtPackagePricerLegs.Rows[i]["RFQ_Misc1"] = oPackageLegs[i].RFQ_Misc1;
                    udtPackagePricerLegs.Rows[i]["RFQ_Misc2"] = oPackageLegs[i].RFQ_Misc2;
                    udtPackagePricerLegs.Rows[i]["RFQ_Misc3"] = oPackageLegs[i].RFQ_Misc3;
                    udtPackagePricerLegs.Rows[i]["RFQ_Misc4"] = oPackageLegs[i].RFQ_Misc4;
                    udtPackagePricerLegs.Rows[i]["RFQ_Misc5"] = oPackageLegs[i].RFQ_Misc5;
                    udtPackagePricerLegs.Rows[i]["delta_GO_RCY_AMT"] = oPackageLegs[i].delta_GO_RCY_AMT == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].delta_GO_RCY_AMT);
                    udtPackagePricerLegs.Rows[i]["GoodOrder_Ccy1"] = oPackageLegs[i].GoodOrder_Ccy1;
                    udtPackagePricerLegs.Rows[i]["GoodOrder_Ccy2"] = oPackageLegs[i].GoodOrder_Ccy2;
                    udtPackagePricerLegs.Rows[i]["GoodOrderLabel"] = oPackageLegs[i].GoodOrderLabel;
                    udtPackagePricerLegs.Rows[i]["UnderlyingPair"] = oPackageLegs[i].UnderlyingPair;
                    udtPackagePricerLegs.Rows[i]["OptionUpperBarrier"] = oPackageLegs[i].OptionUpperBarrier;
                    udtPackagePricerLegs.Rows[i]["OptionLowerBarrier"] = oPackageLegs[i].OptionLowerBarrier;
                    udtPackagePricerLegs.Rows[i]["OptionNotional"] = oPackageLegs[i].OptionNotional;
                    udtPackagePricerLegs.Rows[i]["Value_Days_Type"] = oPackageLegs[i].Value_Days_Type;
                    udtPackagePricerLegs.Rows[i]["RFQ_Price_Provider_ID"] = oPackageLegs[i].RFQ_Price_Provider_ID;
                    udtPackagePricerLegs.Rows[i]["Product_Id"] = oPackageLegs[i].Product_Id;
                    udtPackagePricerLegs.Rows[i]["RFQ_Deal_Dir"] = oPackageLegs[i].RFQ_Deal_Dir;
                    udtPackagePricerLegs.Rows[i]["DR_CashFlow_Transaction_Reference_DR"] = oPackageLegs[i].DR_CashFlow_Transaction_Reference_DR;
                    udtPackagePricerLegs.Rows[i]["DR_CashFlow_Transaction_Reference_CR"] = oPackageLegs[i].DR_CashFlow_Transaction_Reference_CR;
                    udtPackagePricerLegs.Rows[i]["RFQ_Mkt_Fwd"] = oPackageLegs[i].RFQ_Mkt_Fwd == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].RFQ_Mkt_Fwd);
                    udtPackagePricerLegs.Rows[i]["Pair2_CurrencyPair"] = oPackageLegs[i].Pair2_CurrencyPair;
                    udtPackagePricerLegs.Rows[i]["Pair2_Strike"] = oPackageLegs[i].Pair2_Strike == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair2_Strike);
                    udtPackagePricerLegs.Rows[i]["Pair2_GoodOrderYN"] = oPackageLegs[i].Pair2_GoodOrderYN;
                    udtPackagePricerLegs.Rows[i]["Pair2_Spot"] = oPackageLegs[i].Pair2_Spot == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair2_Spot);
                    udtPackagePricerLegs.Rows[i]["Pair2_GoodOrderLabel"] = oPackageLegs[i].Pair2_GoodOrderLabel;
                    udtPackagePricerLegs.Rows[i]["Pair2_CallPut"] = oPackageLegs[i].Pair2_CallPut;

                    udtPackagePricerLegs.Rows[i]["Pair2_Ccy2_IR"] = oPackageLegs[i].Pair2_Ccy2_IR == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair2_Ccy2_IR);
                    udtPackagePricerLegs.Rows[i]["Pair2_Volatility"] = oPackageLegs[i].Pair2_Volatility == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair2_Volatility);
                    udtPackagePricerLegs.Rows[i]["Pair2_ForwardRate"] = oPackageLegs[i].Pair2_ForwardRate == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair2_ForwardRate);
                    udtPackagePricerLegs.Rows[i]["Pair12_CrossVolatility"] = oPackageLegs[i].Pair12_CrossVolatility == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair12_CrossVolatility);
                    udtPackagePricerLegs.Rows[i]["Pair12_Corelation"] = oPackageLegs[i].Pair12_Corelation == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Pair12_Corelation);
                    udtPackagePricerLegs.Rows[i]["Pair12_Input_CV_CR_Flag"] = oPackageLegs[i].Pair12_Input_CV_CR_Flag;
                    udtPackagePricerLegs.Rows[i]["Ccy_Amt3"] = oPackageLegs[i].Ccy_Amt3 == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Ccy_Amt3);
                    udtPackagePricerLegs.Rows[i]["Pair12_Option_WOBO"] = oPackageLegs[i].Pair12_Option_WOBO;
                    udtPackagePricerLegs.Rows[i]["OptionCut"] = oPackageLegs[i].OptionCut;
                    udtPackagePricerLegs.Rows[i]["OfficerCode"] = oPackageLegs[i].OfficerCode;
                    udtPackagePricerLegs.Rows[i]["OfficerName"] = oPackageLegs[i].OfficerName;
                    udtPackagePricerLegs.Rows[i]["OfficerLocation"] = oPackageLegs[i].OfficerLocation;
                    udtPackagePricerLegs.Rows[i]["Customer_BookId"] = oPackageLegs[i].Customer_BookId;
                    udtPackagePricerLegs.Rows[i]["Customer_BookName"] = oPackageLegs[i].Customer_BookName;
                    udtPackagePricerLegs.Rows[i]["GoodOrderYN"] = oPackageLegs[i].GoodOrderYN;
                    udtPackagePricerLegs.Rows[i]["RFQ_Status"] = oPackageLegs[i].RFQ_Status;
                    udtPackagePricerLegs.Rows[i]["RM_Remark"] = oPackageLegs[i].RM_Remark;
                    udtPackagePricerLegs.Rows[i]["AllowableAUMPercentage"] = oPackageLegs[i].AllowableAUMPercentage;
                    udtPackagePricerLegs.Rows[i]["AUMAmount"] = oPackageLegs[i].AUMAmount;
                    udtPackagePricerLegs.Rows[i]["BestPriceLog"] = oPackageLegs[i].BestPriceLog;
                    udtPackagePricerLegs.Rows[i]["Exotic_Code"] = oPackageLegs[i].Exotic_Code;
                    udtPackagePricerLegs.Rows[i]["Exotic_LongName"] = oPackageLegs[i].Exotic_LongName;
                    udtPackagePricerLegs.Rows[i]["TemplateId"] = oPackageLegs[i].TemplateId;
                    udtPackagePricerLegs.Rows[i]["RFQ_Cust_Prem_Pct1"] = oPackageLegs[i].RFQ_Cust_Prem_Pct1;
                    udtPackagePricerLegs.Rows[i]["RFQ_Cust_Prem_Amt1"] = oPackageLegs[i].RFQ_Cust_Prem_Amt1;
                    udtPackagePricerLegs.Rows[i]["RFQ_Prem_Ccy"] = oPackageLegs[i].RFQ_Prem_Ccy;

                    udtPackagePricerLegs.Rows[i]["PremiumConvention"] = oPackageLegs[i].PremiumConvention;
                    udtPackagePricerLegs.Rows[i]["CptyPremiumInPips"] = oPackageLegs[i].CptyPremiumInPips;
                    udtPackagePricerLegs.Rows[i]["CustPremiumInPips"] = oPackageLegs[i].CustPremiumInPips;
                    udtPackagePricerLegs.Rows[i]["SpreadInPips"] = oPackageLegs[i].SpreadInPips;


                    udtPackagePricerLegs.Rows[i]["RFQ_KI_Style"] = oPackageLegs[i].RFQ_KI_Style;
                    udtPackagePricerLegs.Rows[i]["RFQ_KO_Style"] = oPackageLegs[i].RFQ_KO_Style;
                    udtPackagePricerLegs.Rows[i]["RFQ_Exercise_Style"] = oPackageLegs[i].RFQ_Exercise_Style;

                    udtPackagePricerLegs.Rows[i]["Market_Premium_PC"] = oPackageLegs[i].Market_Premium_PC;
                    udtPackagePricerLegs.Rows[i]["RFQ_Mkt_Prem_Amt1"] = oPackageLegs[i].RFQ_Mkt_Prem_Amt1;
                    udtPackagePricerLegs.Rows[i]["RFQ_Mkt_Prem_Amt2"] = oPackageLegs[i].RFQ_Mkt_Prem_Amt2;
                    // KYCTokenId and, further down, Session_ID are parsed to long with
                    // Convert.ToInt64. "" gives DBNull, while non-numeric text or a value outside
                    // the long range throws and ends the whole conversion.
                    udtPackagePricerLegs.Rows[i]["KYCTokenId"] = oPackageLegs[i].KYCTokenId == "" ? DBNull.Value : (object)Convert.ToInt64(oPackageLegs[i].KYCTokenId);
                    udtPackagePricerLegs.Rows[i]["NoteMaster_ID"] = oPackageLegs[i].NoteMaster_ID;
                    udtPackagePricerLegs.Rows[i]["Contract_Summary"] = oPackageLegs[i].Contract_Summary;
                    udtPackagePricerLegs.Rows[i]["DealPayReceiveDirection"] = oPackageLegs[i].DealPayReceiveDirection;
                    udtPackagePricerLegs.Rows[i]["PayReceiveDirection"] = oPackageLegs[i].PayReceiveDirection;
                    udtPackagePricerLegs.Rows[i]["CustPayReceiveDir"] = oPackageLegs[i].CustPayReceiveDir;
                    udtPackagePricerLegs.Rows[i]["ParentRFQNumber"] = oPackageLegs[i].ParentRFQNumber;
                    udtPackagePricerLegs.Rows[i]["Dealer_Remark"] = oPackageLegs[i].Dealer_Remark;
                    udtPackagePricerLegs.Rows[i]["MinimumStrikeRate"] = oPackageLegs[i].MinimumStrikeRate;
                    udtPackagePricerLegs.Rows[i]["MaximumStrikeRate"] = oPackageLegs[i].MaximumStrikeRate;
                    udtPackagePricerLegs.Rows[i]["PutMinimumStrikeRate"] = oPackageLegs[i].PutMinimumStrikeRate;
                    udtPackagePricerLegs.Rows[i]["PutMaximumStrikeRate"] = oPackageLegs[i].PutMaximumStrikeRate;
                    udtPackagePricerLegs.Rows[i]["RFQ_Link1"] = oPackageLegs[i].RFQ_Link1;

                    udtPackagePricerLegs.Rows[i]["Session_ID"] = oPackageLegs[i].Session_ID == "" ? DBNull.Value : (object)Convert.ToInt64(oPackageLegs[i].Session_ID);
                    udtPackagePricerLegs.Rows[i]["RFQ_Link2"] = oPackageLegs[i].RFQ_Link2;

                    udtPackagePricerLegs.Rows[i]["Vega_Amt"] = oPackageLegs[i].Vega_Amt;
                    udtPackagePricerLegs.Rows[i]["Gamma_Amt"] = oPackageLegs[i].Gamma_Amt;
                    udtPackagePricerLegs.Rows[i]["Theta_Amt"] = oPackageLegs[i].Theta_Amt;
                    udtPackagePricerLegs.Rows[i]["DeltaCcy"] = oPackageLegs[i].DeltaCcy;
                    udtPackagePricerLegs.Rows[i]["GreeksCcy"] = oPackageLegs[i].GreeksCcy;
                    udtPackagePricerLegs.Rows[i]["RateUsedToConvertBankBaseMargin"] = oPackageLegs[i].RateUsedToConvertBankBaseMargin;
                    udtPackagePricerLegs.Rows[i]["Pricing_Ref"] = oPackageLegs[i].Pricing_Ref;
                    udtPackagePricerLegs.Rows[i]["RFQ_Option_Style"] = oPackageLegs[i].RFQ_Option_Style;
                    udtPackagePricerLegs.Rows[i]["BidRate"] = oPackageLegs[i].BidRate;
                    udtPackagePricerLegs.Rows[i]["AskRate"] = oPackageLegs[i].AskRate;
                    udtPackagePricerLegs.Rows[i]["Premium_Amt"] = oPackageLegs[i].Premium_Amt == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Premium_Amt);
                    udtPackagePricerLegs.Rows[i]["PremiumAmtInCommonCurrency"] = oPackageLegs[i].PremiumAmtInCommonCurrency == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].PremiumAmtInCommonCurrency);
                    udtPackagePricerLegs.Rows[i]["NotionalAmtInCommonCurrency"] = oPackageLegs[i].NotionalAmtInCommonCurrency == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].NotionalAmtInCommonCurrency);
                    // PQR_ID, Tab_ID and Leg_ID come from each leg itself, so every row carries
                    // its own identifiers. This method never receives the outer call's PQR_ID.
                    udtPackagePricerLegs.Rows[i]["PQR_ID"] = oPackageLegs[i].PQR_ID;
                    udtPackagePricerLegs.Rows[i]["DataListType"] = oPackageLegs[i].DataListType;
                    udtPackagePricerLegs.Rows[i]["Tab_ID"] = oPackageLegs[i].Tab_ID;
                    udtPackagePricerLegs.Rows[i]["Leg_ID"] = oPackageLegs[i].Leg_ID;
                    // Text fields that use the "" or null test store either the string itself or
                    // DBNull, with no parsing. For example, a null Notional_Type becomes DBNull.
                    udtPackagePricerLegs.Rows[i]["Notional_Type"] = oPackageLegs[i].Notional_Type == "" || oPackageLegs[i].Notional_Type==null ? DBNull.Value : (object)oPackageLegs[i].Notional_Type;

                    udtPackagePricerLegs.Rows[i]["Notional_Per_Fixing"] = oPackageLegs[i].Notional_Per_Fixing==""|| oPackageLegs[i].Notional_Per_Fixing==null ? Convert.ToDouble("0"): Convert.ToDouble(oPackageLegs[i].Notional_Per_Fixing);
                    udtPackagePricerLegs.Rows[i]["FixingSettFreq"] = oPackageLegs[i].FixingSettFreq == "" || oPackageLegs[i].FixingSettFreq==null ? DBNull.Value : (object)oPackageLegs[i].FixingSettFreq;
                    udtPackagePricerLegs.Rows[i]["TargetType"] = oPackageLegs[i].TargetType=="" || oPackageLegs[i].TargetType==null ? DBNull.Value : (object)oPackageLegs[i].TargetType;
                    // LeverageFactor, GuaranteedPeriods, TargetPips and NoOfKOITMEvents use
                    // Convert.ToUInt64, which accepts only non-negative whole numbers. "3" stores
                    // 3 and "" or null stores 0, while "-1" throws OverflowException and "2.5"
                    // throws FormatException, failing the whole table build.
                    udtPackagePricerLegs.Rows[i]["LeverageFactor"] = oPackageLegs[i].LeverageFactor == "" || oPackageLegs[i].LeverageFactor == null ? Convert.ToUInt64("0") : Convert.ToUInt64(oPackageLegs[i].LeverageFactor);
                    // KORate is parsed as decimal rather than double, with "" or null giving 0m.
                    udtPackagePricerLegs.Rows[i]["KORate"] = oPackageLegs[i].KORate == "" || oPackageLegs[i].KORate == null ? Convert.ToDecimal("0") : Convert.ToDecimal(oPackageLegs[i].KORate);
                    udtPackagePricerLegs.Rows[i]["GuaranteedPeriods"] = oPackageLegs[i].GuaranteedPeriods == "" || oPackageLegs[i].GuaranteedPeriods == null ? Convert.ToUInt64("0") : Convert.ToUInt64(oPackageLegs[i].GuaranteedPeriods);
                    udtPackagePricerLegs.Rows[i]["LowerStrike"] = oPackageLegs[i].LowerStrike == "" || oPackageLegs[i].LowerStrike == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].LowerStrike);
                    udtPackagePricerLegs.Rows[i]["UpperStrike"] = oPackageLegs[i].UpperStrike == "" || oPackageLegs[i].UpperStrike == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].UpperStrike);
                    udtPackagePricerLegs.Rows[i]["PivotStrike"] = oPackageLegs[i].PivotStrike == "" || oPackageLegs[i].PivotStrike == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].PivotStrike);
                    // FinalStrike, unlike the strikes just above it, keeps the raw string or
                    // DBNull and is not parsed.
                    udtPackagePricerLegs.Rows[i]["FinalStrike"] = oPackageLegs[i].FinalStrike=="" || oPackageLegs[i].FinalStrike==null ? DBNull.Value: (object) oPackageLegs[i].FinalStrike;
                    udtPackagePricerLegs.Rows[i]["TargetPips"] = oPackageLegs[i].TargetPips == "" || oPackageLegs[i].TargetPips == null ? Convert.ToUInt64("0") : Convert.ToUInt64(oPackageLegs[i].TargetPips);
                    udtPackagePricerLegs.Rows[i]["TargetBigFigure"] = oPackageLegs[i].TargetBigFigure == "" || oPackageLegs[i].TargetBigFigure == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].TargetBigFigure);
                    udtPackagePricerLegs.Rows[i]["NoOfKOITMEvents"] = oPackageLegs[i].NoOfKOITMEvents == "" || oPackageLegs[i].NoOfKOITMEvents == null ? Convert.ToUInt64("0") : Convert.ToUInt64(oPackageLegs[i].NoOfKOITMEvents);
                    udtPackagePricerLegs.Rows[i]["ProductCode"] = oPackageLegs[i].ProductCode=="" || oPackageLegs[i].ProductCode==null ? DBNull.Value : (object)oPackageLegs[i].ProductCode;
                    udtPackagePricerLegs.Rows[i]["FinalPaymentType"] = oPackageLegs[i].FinalPaymentType=="" || oPackageLegs[i].FinalPaymentType==null ? DBNull.Value: (object)oPackageLegs[i].FinalPaymentType;
                    udtPackagePricerLegs.Rows[i]["FixingAdjustment"] = oPackageLegs[i].FixingAdjustment=="" || oPackageLegs[i].FixingAdjustment==null ? DBNull.Value: (object)oPackageLegs[i].FixingAdjustment;
                    udtPackagePricerLegs.Rows[i]["KIYesNo"] = oPackageLegs[i].KIYesNo=="" || oPackageLegs[i].KIYesNo==null ? DBNull.Value: (object)oPackageLegs[i].KIYesNo;
                    udtPackagePricerLegs.Rows[i]["KIValue"]= oPackageLegs[i].KIValue == "" || oPackageLegs[i].KIValue == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].KIValue);
                    udtPackagePricerLegs.Rows[i]["KIUpperValue"]= oPackageLegs[i].KIUpperValue == "" || oPackageLegs[i].KIUpperValue == null ? Convert.ToDouble("0") : Convert.ToDouble(oPackageLegs[i].KIUpperValue);
                    udtPackagePricerLegs.Rows[i]["NotionalCcy"] = oPackageLegs[i].NotionalCcy=="" || oPackageLegs[i].NotionalCcy==null ? DBNull.Value: (object)oPackageLegs[i].NotionalCcy;
                    udtPackagePricerLegs.Rows[i]["EKIType"] = oPackageLegs[i].EKIType=="" || oPackageLegs[i].EKIType==null ? DBNull.Value: (object)oPackageLegs[i].EKIType;
                    udtPackagePricerLegs.Rows[i]["CappedLossYesNo"] = oPackageLegs[i].CappedLossYesNo=="" || oPackageLegs[i].CappedLossYesNo==null ? DBNull.Value: (object)oPackageLegs[i].CappedLossYesNo;
                    udtPackagePricerLegs.Rows[i]["CappedLossAmt"] = oPackageLegs[i].CappedLossAmt==""|| oPackageLegs[i].CappedLossAmt==null ? Convert.ToDouble("0"): Convert.ToDouble(oPackageLegs[i].CappedLossAmt);
                    udtPackagePricerLegs.Rows[i]["CappedLossCcy"] = oPackageLegs[i].CappedLossCcy=="" || oPackageLegs[i].CappedLossCcy==null ? DBNull.Value: (object)oPackageLegs[i].CappedLossCcy;
                    // Gamma_PC and Vega_PC go back to the ""-only test, so "" gives DBNull and
                    // null gives 0.
                    udtPackagePricerLegs.Rows[i]["Gamma_PC"] = oPackageLegs[i].Gamma_PC == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Gamma_PC);
                    udtPackagePricerLegs.Rows[i]["Vega_PC"] = oPackageLegs[i].Vega_PC == "" ? DBNull.Value : (object)Convert.ToDouble(oPackageLegs[i].Vega_PC);
                }
                // The filled table goes back to the calling operation, which passes it straight to
                // the save object.
                return udtPackagePricerLegs;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetPackageLegsDataTable' " + ex.InnerException.ToString());
                // The rethrown Exception carries only the message text. The original exception's
                // type and stack trace survive only in the log entry written just above.
                throw new Exception(ex.Message);
            }
            finally
            {
                // No clearing of oDBSave here, because both callers still need it after this
                // helper returns.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes seven descriptive strings, in the same order, to DB_GetLegSummary and returns its
        /// text. Errors come back as a plain Exception that holds only the message.
        /// </summary>
        public string GetLegSummary(string BSdirection, string ccypair, string Ccy2OptionType,string Invccy,string Notional,string OptionType,string CallPut)
       {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetLegSummary(BSdirection,ccypair,Ccy2OptionType,Invccy,Notional,OptionType,CallPut);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetLegSummary' " + ex.InnerException.ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes no arguments and returns the save object's default settings array. Unlike
        /// Get_PackagePricer_Settings, no PQR_ID selects a package.
        /// </summary>
        public DC_PackagePricerSettings[] Get_PackagePricer_DefaultSettings()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_Get_PackagePricer_DefaultSettings();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PackagePricer_DefaultSettings' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Sends a single settings object, not an array, and returns the save object's bool.
        /// </summary>
        public bool UpdatePackagePricerDefaultSettings(DC_PackagePricerSettings oPackageDefaultSettings)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_UpdatePackagePricerDefaultSettings(oPackageDefaultSettings);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdatePackagePricerDefaultSettings' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Has no finally block, so neither the end marker is written nor oDBSave cleared, and the
        /// save object stays usable for a later call on this instance. Forwards the CIF and FMID
        /// strings and returns the client type text.
        /// </summary>
        public string  GetClientType(string StrCIF,string StrFMID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetClientType(StrCIF,StrFMID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetClientType' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the current spot rate as a string for the two currency codes, in the order
        /// given. Any parsing into a number is left to the caller.
        /// </summary>
        public string GetCurrentSpotRate(string StrCcy, string StrCcy2)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetCurrentSpotRate(StrCcy, StrCcy2);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetClientType' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps an entity code to its ID string through the save object, with no finally block, so
        /// oDBSave stays set.
        /// </summary>
        public string GetEntityID(string StrEntityCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetEntityID(StrEntityCode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetEntityID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards a whole DC_Note_Master record together with a deal number. The record has the
        /// same type that Get_Note_Data returns.
        /// </summary>
        public bool SaveFXDAdditionalFields(DC_Note_Master oReq,string DealNo)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_SaveFXDAdditionalFields(oReq, DealNo);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SaveFXDAdditionalFields' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// All seven tracking strings, including the error text and error code, pass through in
        /// order, and the bool result is returned unchanged.
        /// </summary>
        public bool SaveBrarariaTrade_ImportTracking(string ExtMsgId, string ExtRefNumber, string MMMsgId, string MMRefNumber, string ErrorMessage, string ErrorCode, string Event)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_SaveBrarariaTrade_ImportTracking(ExtMsgId, ExtRefNumber, MMMsgId, MMRefNumber,ErrorMessage,ErrorCode,Event);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SaveBrarariaTrade_ImportTracking' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// MMRefNumber comes first and ErrorCode comes before ErrorMessage, unlike in
        /// SaveBrarariaTrade_ImportTracking, so arguments have to be matched by name when moving
        /// between the two calls.
        /// </summary>
        public bool UpdateBrarariaTrade_ImportTracking(string MMRefNumber,string ErrorCode,string ErrorMessage, string ExtRefNumber, string Event) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_UpdateBrarariaTrade_ImportTracking(MMRefNumber, ErrorCode, ErrorMessage,ExtRefNumber,Event);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateBrarariaTrade_ImportTracking' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Forwards the remark text and NMID in that order and returns the bool result. oDBSave is
        /// not cleared.
        /// </summary>
        public bool SaveRemark(string remark, string NMID) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_SaveRemark(remark, NMID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'SaveRemark' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the string that DB_DealerID gives for the PSID.
        /// </summary>
        public string GetDealerID(string PSID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_DealerID(PSID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetDealerID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the save object's text for a single currency code. The wording of the result is
        /// defined there.
        /// </summary>
        public string GetMetalNonMetal(string CCyCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetMetalNonMetal(CCyCode);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetMetalNonMetal' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Looks up by PP_Name and returns the matching ID as a string, not as a number.
        /// </summary>
        public string GetPP_ID(string PP_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetPP_ID(PP_Name);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetPP_ID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the string that DB_GetPointShift gives for a currency pair, with no finally
        /// block.
        /// </summary>
        public string Get_PointShift(string CCyPair) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetPointShift(CCyPair);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PointShift' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Forwards the old note master, the new trade number and the exercise type string, in that
        /// order.
        /// </summary>
        public bool UpdateExerciseType_Unwinde(string oldDealNoteMaster, string newDealTradeNumber, string strExerciseType) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_UpdateExerciseType_Unwinde(oldDealNoteMaster, newDealTradeNumber , strExerciseType);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateExerciseType_Unwinde' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Deletes by numeric PQR_ID. Unlike the operations around it, this one clears oDBSave in
        /// its finally block, so it uses up the instance.
        /// </summary>
        public bool DeletePackage(long PQR_ID)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_DeletePackage(PQR_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeletePackage' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the bool the save object reports for unlocking this note master ID for the given
        /// login. oDBSave is cleared afterwards.
        /// </summary>
        public bool UnLockNoteMasterIDForDI(string NoteMasterID,string  LoginID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_UnLockNoteMasterIDForDI(NoteMasterID, LoginID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UnLockNoteMasterIDForDI' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBSave = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Has no finally block, so oDBSave stays set and no end marker is written after the note
        /// master update.
        /// </summary>
        public bool UpdateNoteMasterForUwind(string Note_Master_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_UpdateNoteMasterForUwind(Note_Master_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateNoteMasterForUwind' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Its finally block writes the end marker but keeps oDBSave. This method and the lookups
        /// after it therefore leave the instance usable for further calls.
        /// </summary>
        public bool checkCustomerEntityForDecisionMaker(string customerID, string DealerName, string entityID) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_checkCustomerEntityForDecisionMaker(customerID, DealerName, entityID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'checkCustomerEntityForDecisionMaker' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the booking center text for an entity ID. Only the end marker is written in
        /// finally.
        /// </summary>
        public string getBookingCenter(string entityID) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_getBookingCenter(entityID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getBookingCenter' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Calls GetCustomerCIFbyCustID on the save object, whose name has no DB_ prefix, and
        /// returns the CIF string for the customer ID.
        /// </summary>
        public string  GetCustomerCIFbyCustID(string CustomerID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.GetCustomerCIFbyCustID(CustomerID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetCustomerCIFbyCustID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Checks the given trade ID string and returns the save object's answer as text, without
        /// clearing oDBSave.
        /// </summary>
        public string checkSabreTradeID(string  SabreID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_checkSabreTradeID(SabreID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'checkSaberTradeID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes both trade references, in order, to DB_checkTradeID and returns its string
        /// answer.
        /// </summary>
        public string checkTradeID(string FiniqtradeNo, string SaberID) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_checkTradeID(FiniqtradeNo, SaberID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'checkTradeID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the same DC_Exercise_Trade type as Exercise_Trade, but from the external
        /// reference alone.
        /// </summary>
        public DC_Exercise_Trade BrarariaKnockOut(string ExternalTradeRef)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_BrarariaKnockOut(ExternalTradeRef);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'checkTradeID' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the stored configuration value for the given name as a string. The finally block
        /// writes only the end marker.
        /// </summary>
        public string GetConfigValue(string ConfigName) {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDBSave.DB_GetConfigValue(ConfigName);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetConfigValue' " + ex.InnerException.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
