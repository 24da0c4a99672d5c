/*
 * Books one order per leg for a note. PlaceOrder tags each of the caller's order rows as a
 * customer leg and puts a counterparty leg at the front, built from the product's issuer and
 * nominal amount. For every row it builds a single-element ProductLegDetails array from the note
 * master details, books it through Database.DB_BookNewOrder and collects the identifier that call
 * returns. When at least one customer leg yields an identifier, it pushes the item to the next
 * queue and then sets the trade process flag. Each helper creates its own Database instance, and
 * all of them share the one LogMessages object held by the class.
 */
namespace PelroRio.Services.UCP_RFQ
{
    using System;
    using System.Data;

    /// <summary>
    /// Helper class to manage Book order.
    /// </summary>
    internal class BookOrder
    {
        /// <summary>
        /// Shared with every Database instance this class creates, so all debug and error entries
        /// for one order go to the same log.
        /// </summary>
        private LogMessages OLogMessages;

        public BookOrder(LogMessages PLogMessages)
        {
            this.OLogMessages = PLogMessages;
        }

        /// <summary>
        /// This will manage all processes required for placing buy/sell order.
        /// </summary>
        internal string PlaceOrder(int EntityId, string HomeEntityName, string LoginId, int TokenId, int ButtonId, int NoteMasterId, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, DataTable DtOrderDetails)
        {
            // Changes the caller's DtOrderDetails in place: the table gains a DealCustomerType
            // column and a new first row. It must already have the BookingCenter, CifPan, RMName,
            // Notional and OriginalNotional columns, and must not already have DealCustomerType.
            // The result is the comma-joined identifiers of the non-counterparty legs, or an empty
            // string when none were produced. Any exception from the database calls reaches the
            // caller.
            int RowCount = 0;
            string BookingCenter = string.Empty;
            string CifPan = string.Empty;
            string RMName = string.Empty;
            double Notional = 0.0;
            string DealCustomerType = string.Empty;
            string CounterpartyBook_ID = string.Empty;
            string BuyerBook_ID = string.Empty;
            string Leg_Details = string.Empty;

            Database ODatabase = null;
            DataTable DtNoteMasterDetails = null;
            ProductLegDetails[] OProductLegDetails = null;

            try
            {
                OLogMessages.DebugLog("In PlaceOrder() function");
                ODatabase = new Database(this.OLogMessages);

                // Get Product details
                DtNoteMasterDetails = new DataTable("NoteMasterDetails");
                // Loaded once and reused for every leg; GetNoteMasterDetails reads only its first
                // row, so this query must return at least one row.
                DtNoteMasterDetails = ODatabase.DB_GetNoteMasterDetails(NoteMasterId);

                #region assign customer type

                // DataColumnCollection.Add throws DuplicateNameException when the name already
                // exists, so the same table cannot be passed to PlaceOrder twice.
                DtOrderDetails.Columns.Add("DealCustomerType");
                // Every row already present is a buyer; tagging happens before the counterparty
                // row is inserted, so that row keeps its own tag.
                for (RowCount = 0; RowCount < DtOrderDetails.Rows.Count; RowCount++)
                {
                    DtOrderDetails.Rows[RowCount]["DealCustomerType"] = "Customer";
                }
                #endregion

                DataTable issuerDt = new DataTable();

                //Note_Pool
                issuerDt = ODatabase.DB_GetProductDetails(EntityId, HomeEntityName, LoginId, NoteMasterId);


                // The counterparty leg takes the product's Issuer as CifPan and its Nominal_Amount
                // for both notional columns, with an empty booking center and RM name; Rows[0]
                // throws if DB_GetProductDetails returns no rows.
                DataRow drBookingCenter = null;
                drBookingCenter = DtOrderDetails.NewRow();
                drBookingCenter["BookingCenter"] = "";
                drBookingCenter["CifPan"] = issuerDt.Rows[0]["Issuer"].ToString();
                drBookingCenter["RMName"] = "";
                drBookingCenter["Notional"] = issuerDt.Rows[0]["Nominal_Amount"].ToString();
                drBookingCenter["OriginalNotional"] = issuerDt.Rows[0]["Nominal_Amount"].ToString();
                drBookingCenter["DealCustomerType"] = "CounterParty";
                // Inserting at index 0 makes the counterparty the first leg booked, and the
                // RowCount == 0 branches below depend on that.
                DtOrderDetails.Rows.InsertAt(drBookingCenter, 0);

                //pass the Note_Pool id
                for (RowCount = 0; RowCount < DtOrderDetails.Rows.Count; RowCount++)
                {
                    #region assign for each leg

                    BookingCenter = DtOrderDetails.Rows[RowCount]["BookingCenter"].ToString();
                    CifPan = DtOrderDetails.Rows[RowCount]["CifPan"].ToString();
                    RMName = DtOrderDetails.Rows[RowCount]["RMName"].ToString();
                    Notional = Convert.ToDouble(DtOrderDetails.Rows[RowCount]["OriginalNotional"].ToString());
                    DealCustomerType = DtOrderDetails.Rows[RowCount]["DealCustomerType"].ToString();
                    OProductLegDetails = new ProductLegDetails[1];
                    #endregion

                    #region Create Trade

                    OProductLegDetails = GetNoteMasterDetails(EntityId, LoginId, NoteMasterId, BookingCenter, CifPan, RMName, Notional, DtNoteMasterDetails, DealCustomerType);
                    // Leg_Details is the identifier that DB_BookNewOrder reads back for this leg
                    // after the insert procedure has run.
                    Leg_Details = BookNewOrder(EntityId, LoginId, NoteMasterId, BookingCenter, CifPan, RMName, Notional, AdvRsn, NonBestPriceRsn, NonBestPriceOtherRsn, OProductLegDetails);
                    #endregion

                    #region set output

                    // BuyerBook_ID records every leg with its type, separated by colons, and is
                    // only logged. Example: if the counterparty leg returns A and two customers
                    // return B and C, it becomes CounterParty-A:Customer-B:Customer-C.
                    if (RowCount == 0)
                    {
                        //set the HOU - customer Book_ID's as output
                        BuyerBook_ID = DealCustomerType + "-" + Leg_Details;
                    }
                    else
                    {
                        BuyerBook_ID = BuyerBook_ID + ":" + DealCustomerType + "-" + Leg_Details;
                    }

                    // Row 0 is always the inserted counterparty row, so this branch never assigns.
                    // CounterpartyBook_ID therefore collects only customer identifiers, which is
                    // B,C in the example above.
                    if (RowCount == 0)
                    {
                        if (DealCustomerType.ToUpper().Trim() != "COUNTERPARTY")
                        {
                            CounterpartyBook_ID = Leg_Details;
                        }
                    }
                    else
                    {
                        if (DealCustomerType.ToUpper().Trim() != "COUNTERPARTY")
                        {
                            // The combined test is true only for a null or empty value, so the
                            // first customer identifier starts the list and each later one is
                            // appended after a comma.
                            if (string.IsNullOrEmpty(CounterpartyBook_ID) && string.IsNullOrWhiteSpace(CounterpartyBook_ID))
                            {
                                CounterpartyBook_ID = Leg_Details;
                            }
                            else
                            {
                                CounterpartyBook_ID = CounterpartyBook_ID + "," + Leg_Details;
                            }
                        }
                    }
                    #endregion

                    OLogMessages.DebugLog("Generate Legs : " + BuyerBook_ID);

                    // Re-Initialize
                    BookingCenter = string.Empty;
                    CifPan = string.Empty;
                    RMName = string.Empty;
                    Notional = 0.0;
                    DealCustomerType = string.Empty;
                    OProductLegDetails = null;
                }
                //push only counterpartyBOOKID

                if (!string.IsNullOrEmpty(CounterpartyBook_ID) && !string.IsNullOrWhiteSpace(CounterpartyBook_ID))
                {
                    // Runs only when at least one customer leg returned a non-blank identifier.
                    // The queue push happens before the flag update, so an exception in the push
                    // leaves the flag untouched.
                    OLogMessages.DebugLog("Started Move next queue.");
                    this.PushIntoNextQueue(LoginId, TokenId, ButtonId, NoteMasterId);
                    OLogMessages.DebugLog("Completed Move next queue.");
                }

                if (!string.IsNullOrEmpty(CounterpartyBook_ID) && !string.IsNullOrWhiteSpace(CounterpartyBook_ID))
                {
                    // A false result is only logged; the identifiers are still returned to the
                    // caller.
                    if (ODatabase.DB_UpdateTradeProcessFlag(NoteMasterId))
                    {
                        OLogMessages.DebugLog("Trade process flag updated.");
                    }
                    else
                    {
                        OLogMessages.DebugLog("Failed to update trade process flag.");
                    }
                }
                // An empty string here means either that no customer rows were passed in, or that
                // none of their bookings returned a non-blank identifier.
                return CounterpartyBook_ID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
            }
        }

        /// <summary>
        /// Method to initiate order booking.
        /// </summary>
        private string BookNewOrder(int EntityId, string LoginId, int NoteMasterId, string BookingCenter, string CifPan, string RMName, double Notional, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, ProductLegDetails[] oProductLegDetails)
        {
            // The leg data reaches the database only inside oProductLegDetails, together with the
            // three reason strings. The result is the value DB_BookNewOrder reads back, and errors
            // are rethrown unchanged.
            try
            {
                // New Order has been placed.
                Database ODatabase = new Database(this.OLogMessages);
                return ODatabase.DB_BookNewOrder(EntityId, LoginId, NoteMasterId, AdvRsn, NonBestPriceRsn, NonBestPriceOtherRsn, oProductLegDetails);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Method to get the notemasterdetails.
        /// </summary>
        private ProductLegDetails[] GetNoteMasterDetails(int EntityId, string LoginId, int NoteMasterId, string BookingCenter, string CifPan, string RMName, double Notional, DataTable dtNoteMasterDetails, string DealCustomerType)
        {
            // Builds the single leg from the caller's customer values and the first row of the
            // note master table. All prices and the currency come from the note, not from the
            // order row, so every leg of one order shares them.
            ProductLegDetails[] oProductLegDetails = null;
            string LatestReferenceNo = string.Empty;
            Database ODatabase = null;
            try
            {
                // Assign values to ProductLeg Class
                oProductLegDetails = new ProductLegDetails[1];
                oProductLegDetails[0] = new ProductLegDetails();

                ODatabase = new Database(this.OLogMessages);

                oProductLegDetails[0].Book_Name = "";

                // Make it "Sell" for issuer
                // Make it "Buy" for buyers
                if (DealCustomerType.ToUpper().Trim() == "COUNTERPARTY")
                {
                    // Counterparty legs sell and every other type buys. The comparison ignores
                    // case and surrounding spaces, so the value CounterParty set by PlaceOrder
                    // matches.
                    oProductLegDetails[0].BS_Direction = "Sell";
                }
                else
                {
                    oProductLegDetails[0].BS_Direction = "Buy";
                }
                oProductLegDetails[0].Currency = dtNoteMasterDetails.Rows[0]["Currency"].ToString().Trim();
                oProductLegDetails[0].Customer_Name = CifPan;
                // CustomerID is looked up in the customer database by CifPan, which for the
                // counterparty leg is the issuer value.
                oProductLegDetails[0].CustomerID = ODatabase.DB_GetCustomerId(CifPan);
                oProductLegDetails[0].RM_Name = RMName;

                // Only a null or empty RM name skips the lookup, and the counterparty leg always
                // has one. A whitespace-only name still goes to DB_GetRMId.
                if (string.IsNullOrEmpty(RMName) && string.IsNullOrWhiteSpace(RMName))
                {
                    oProductLegDetails[0].RM_Employee_ID = "";
                }
                else
                {
                    oProductLegDetails[0].RM_Employee_ID = Convert.ToString(ODatabase.DB_GetRMId(RMName));
                }

                // A null price or yield defaults to 0.0; a non-null value is parsed from its
                // trimmed text form.
                if (dtNoteMasterDetails.Rows[0]["Customer_Price"] != System.DBNull.Value)
                {
                    oProductLegDetails[0].Customer_Price_NR = Convert.ToDouble(dtNoteMasterDetails.Rows[0]["Customer_Price"].ToString().Trim());
                }
                else
                {
                    oProductLegDetails[0].Customer_Price_NR = 0.0;
                }

                if (dtNoteMasterDetails.Rows[0]["Customer_Yield"] != System.DBNull.Value)
                {
                    oProductLegDetails[0].Customer_Yield = Convert.ToDouble(dtNoteMasterDetails.Rows[0]["Customer_Yield"].ToString().Trim());
                }
                else
                {
                    oProductLegDetails[0].Customer_Yield = 0.0;
                }
                oProductLegDetails[0].Deal_Customer_Type = DealCustomerType;
                oProductLegDetails[0].Deal_Type = "Electronic";
                oProductLegDetails[0].Order_Status = "New";
                // Convert.ToInt64 rounds to the nearest whole number, with ties going to the even
                // number, so 1000.5 becomes 1000 and 1001.5 becomes 1002, while Nominal_Amount
                // keeps the exact value.
                oProductLegDetails[0].No_Of_Shares = Convert.ToInt64(Notional); // RQF quantity
                oProductLegDetails[0].Nominal_Amount = Notional;

                oProductLegDetails[0].Note_Deal_Id = "";
                oProductLegDetails[0].Parent_Deal_ID = "";

                // Spot_Price takes Current_Spot first, and Strike_Price overwrites it when
                // present. With both set, the strike value is kept; with neither set, it stays 0.
                if (dtNoteMasterDetails.Rows[0]["Current_Spot"] != System.DBNull.Value)
                {
                    oProductLegDetails[0].Spot_Price = Convert.ToDouble(dtNoteMasterDetails.Rows[0]["Current_Spot"].ToString().Trim());
                }

                //For callable notes
                if (dtNoteMasterDetails.Rows[0]["Strike_Price"] != System.DBNull.Value)
                {
                    oProductLegDetails[0].Spot_Price = Convert.ToDouble(dtNoteMasterDetails.Rows[0]["Strike_Price"].ToString().Trim());
                }

                LatestReferenceNo = ODatabase.DB_GetLatestReferenceNumber(NoteMasterId);

                // LegCount stays null when the note has no non-blank reference number.
                if (!string.IsNullOrEmpty(LatestReferenceNo) && !string.IsNullOrWhiteSpace(LatestReferenceNo))
                {
                    oProductLegDetails[0].LegCount = LatestReferenceNo;
                }
                return oProductLegDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
            }
        }

        /// <summary>
        /// Method to push it into queue.
        /// </summary>
        private void PushIntoNextQueue(string LoginId, int TokenId, int ButtonId, int NoteMasterId)
        {
            // The string returned by DB_PushNextQueue is discarded, so success is judged only by
            // the absence of an exception.
            try
            {
                Database ODatabase = new Database(this.OLogMessages);
                ODatabase.DB_PushNextQueue(LoginId, TokenId, ButtonId, NoteMasterId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
    }
}
