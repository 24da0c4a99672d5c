/*
 * Exposes the volatility-surface service operations and the data contracts they send back. Each
 * operation in Volatility creates a new DB_Volatility and passes its arguments through unchanged.
 * Read operations turn the returned DataTable into an array of one of the response classes through
 * the ToList extension. No fields or other state are shared between calls, so operations can be
 * called in any order. Failures are rethrown wrapped in PelroRioServiceException, except in
 * GetLoginFavoritesDetails.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using System.Runtime.Serialization;
using PelroRio.NDLib.Core;
using PelroRio.SVCLib.Core.Com;

using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// Carries a child pair, its parent pair, a PCS type and a soft maturity as text, with ATM as
    /// the only numeric member. GetPairAtmDetails returns an array of these.
    /// </summary>
    [DataContract()]
    public class PairAtmDetailsResponse
    {
        [DataMember(Name = "Child_Pair")]
        public string Child_Pair { get; set; }

        [DataMember(Name = "Parent_Pair")]
        public string Parent_Pair { get; set; }

        [DataMember(Name = "PCS_Type")]
        public string PCS_Type { get; set; }

       
        [DataMember(Name = "SoftMaturity")]
        public string SoftMaturity { get; set; }

        /// <summary>
        /// Because ATM is a double rather than a string, clients receive it as a number and do not
        /// have to parse it, unlike the string fields beside it.
        /// </summary>
        [DataMember(Name = "ATM")]
        public double ATM { get; set; }
    }



    /// <summary>
    /// Namespace = "" puts this contract in the empty XML namespace, whereas contracts here without
    /// a Namespace get the default one built from their CLR namespace. Changing this line changes
    /// the element names clients bind to.
    /// </summary>
    [DataContract(Namespace = "")]
    public class RSMaturityResponse
    {
        [DataMember(Name = "Maturity")]
        public double Maturity { get; set; }

        [DataMember(Name = "SoftMaturity")]
        public string SoftMaturity { get; set; }
    }


    /// <summary>
    /// The lower-case member names are the wire names. All four members are strings, so tenor days,
    /// id and serial number reach clients as text and must be parsed there.
    /// </summary>
    [DataContract()]
    public class RatesVolTenorDetailsResponse
    {
        [DataMember(Name = "tenorcode")]
        public string tenorcode { get; set; }

        [DataMember(Name = "tenordays")]
        public string tenordays { get; set; }

        [DataMember(Name = "id")]
        public string id { get; set; }

        [DataMember(Name = "SrNo")]
        public string SrNo { get; set; }
    }

    //Volatility favourites Response
    [DataContract()]
    public class VolatilityfavouriesResponse
    {
        /// <summary>
        /// With an empty DataMember(), each member is serialized under its property name, so
        /// renaming any property in this class renames the field on the wire.
        /// </summary>
        [DataMember()]
        public string CallPut { get; set; }

        [DataMember()]
        public string CcyPair { get; set; }

        [DataMember()]
        public string FixingCode { get; set; }

        [DataMember()]
        public string FixingDays { get; set; }


        [DataMember()]
        public string FixingDate { get; set; }

        /// <summary>
        /// Spot, the volatilities and the Vega and Gamma values are all declared as strings, so
        /// clients get text and must parse any numbers themselves.
        /// </summary>
        [DataMember()]
        public string Spot { get; set; }

        [DataMember()]
        public string Ycoord_Type { get; set; }

        [DataMember()]
        public string Ycoord_Strike { get; set; }

        [DataMember()]
        public string Ycoord_Delta { get; set; }

        [DataMember()]
        public string Atm_Volatility { get; set; }

        [DataMember()]
        public string Volatility { get; set; }

        [DataMember()]
        public string Bid_Volatility { get; set; }

        [DataMember()]
        public string Ask_Volatility { get; set; }

        [DataMember()]
        public string LastUpdatedAt { get; set; }

        [DataMember()]
        public string LastUpdatedBy { get; set; }

        [DataMember()]
        public string R1 { get; set; }

        [DataMember()]
        public string R2 { get; set; }

        [DataMember()]
        public string LastVolUpdatedAt { get; set; }

        [DataMember()]
        public string Vega { get; set; }

        [DataMember()]
        public string Gamma { get; set; }

        [DataMember()]
        public string Average { get; set; }



    }


    [DataContract()]
    public class BidAskMidPremiumSpreadVolatitySurfaceResponse
    {

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "AssetOrder")]
        public string AssetOrder { get; set; }

        [DataMember(Name = "TypeAsset")]
        public string TypeAsset { get; set; }

        [DataMember(Name = "Pair")]
        public string Pair { get; set; }

        [DataMember(Name = "SoftMaturity")]
        public string SoftMaturity { get; set; }

        /// <summary>
        /// The wire name has no underscores, so clients see PremiumSpreadPCBid and
        /// PremiumSpreadPCAsk. Renaming the property alone leaves the wire format unchanged, but
        /// editing Name breaks existing clients.
        /// </summary>
        [DataMember(Name = "PremiumSpreadPCBid")]
        public double Premium_Spread_PC_Bid { get; set; }

        [DataMember(Name = "PremiumSpreadPCAsk")]
        public double Premium_Spread_PC_Ask { get; set; }

        [DataMember(Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Name = "PairMaturity")]
        public string PairMaturity { get; set; }
    }


    /// <summary>
    /// The smile points and strangle and risk-reversal columns are single-precision floats, which
    /// keep about seven significant digits. For example, a stored 0.123456789 is sent as roughly
    /// 0.1234568.
    /// </summary>
    [DataContract()]
    public class VolsurfdateOverrideResponse
    {
        [DataMember()]
        public string SoftMaturity { get; set; }
        [DataMember()]
        public Int64 Maturity { get; set; }
        [DataMember()]
        public float s10DPut { get; set; }
        [DataMember()]
        public float s25DPut { get; set; }
        [DataMember()]
        public float ATM { get; set; }
        [DataMember()]
        public float s25DCall { get; set; }
        [DataMember()]
        public float s10DCall { get; set; }
        [DataMember()]
        public float D10STRANGLECOL { get; set; }
        [DataMember()]
        public float D25STRANGLECOL { get; set; }
        [DataMember()]
        public float D10RISKREVCOL { get; set; }
        [DataMember()]
        public float D25RISKREVCOL { get; set; }
        [DataMember()]
        public float Misc1 { get; set; }
        /// <summary>
        /// This member is an Int64, so it can carry only whole numbers. Any fractional part would
        /// have to be dropped before it reaches this member.
        /// </summary>
        [DataMember()]
        public Int64 UNWINDINGSPREADCOL { get; set; }
        [DataMember()]
        public string LastVolUpdated_At { get; set; }
        [DataMember()]
        public Int64 VDO_ID { get; set; }
        [DataMember()]
        public string VDO_Tenor_Code { get; set; }
        [DataMember()]
        public string VDO_Tenor_Days { get; set; }
        [DataMember()]
        public string VDO_Fixing_Date { get; set; }
        [DataMember()]
        public string VDO_Updated_At { get; set; }
    }


    /// <summary>
    /// Holds a login's favourite details and two spare text fields, all as strings.
    /// GetLoginFavoritesDetails fills it for a given pair and login.
    /// </summary>
    [DataContract()]
    public class LoginFavoritesDetailsResponse
    {
        [DataMember()]
        public string LF_Login_Fav_Details { get; set; }
        [DataMember()]
        public string LF_LoginID { get; set; }
        [DataMember()]
        public string LF_MISC1 { get; set; }
        [DataMember()]
        public string LF_MISC2 { get; set; }
    }

    /// <summary>
    /// Has no fields, so one instance can serve concurrent calls. Every method opens its own
    /// DB_Volatility, and work in one call is never seen by another.
    /// </summary>
    public class Volatility : IVolatility 
    {
        /// <summary>
        /// The return expression, including ToArray, is fully evaluated before the finally block
        /// runs. The array is therefore complete before the table is disposed.
        /// </summary>
        public BidAskMidPremiumSpreadVolatitySurfaceResponse[] GetBidAskMidPremiumSpreadVolatitySurface()
        {
            // Starts as null so the finally block can tell whether the data layer returned a
            // table. If GetBidAskMidPremiumSpreadVolatitySurface throws, there is nothing to
            // dispose.
            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetBidAskMidPremiumSpreadVolatitySurface();
                return Temp_DataTable.ToList<BidAskMidPremiumSpreadVolatitySurfaceResponse>().ToArray();
            }
            catch (Exception ex)
            {               
                // Connection, query and row-conversion failures are all wrapped, so callers see a
                // single service exception type whatever failed.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }



        /// <summary>
        /// The request rows and SelectedOption go to the data layer unchecked. A null or empty
        /// array reaches DB_Volatility as given, and the returned string is whatever that layer
        /// reports.
        /// </summary>
        public string SavePremiumSpreadInVolatitlitySurface(PremiumSpreadInVolatitlitySurfaceRequest[] Request, string SelectedOption)
        {
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.SavePremiumSpreadInVolatitlitySurface(Request, SelectedOption);
            }
            catch (Exception ex)
            {


                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
        }



        /// <summary>
        /// Login, pair and favourite name are forwarded as given. Each row of the resulting table
        /// becomes one VolatilityfavouriesResponse.
        /// </summary>
        public VolatilityfavouriesResponse[] GetVolatilityFavourites(string Login, string strCcyPair, string FavouriteName)
        {
            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetVolatilityFavourites(Login, strCcyPair, FavouriteName);
                return Temp_DataTable.ToList<VolatilityfavouriesResponse>().ToArray();
            }
            catch (Exception ex)
            {


                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }
        }


        /// <summary>
        /// The calculating user is passed separately from Login, and both go through unchanged. The
        /// bool result comes straight from DB_Volatility.
        /// </summary>
        public bool DeleteVolatilityFavourites(string I_strUserCalculatingVolsLocal, string Login, string strccy, string FavouriteName)
        {

            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.DeleteVolatilityFavourites(I_strUserCalculatingVolsLocal, Login, strccy, FavouriteName);

            }
            catch (Exception ex)
            {


                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }

        }


        /// <summary>
        /// The favourite rows, the login, the favourite name and the calculating user are handed
        /// over together in one call. Success or failure is reported only through the returned bool
        /// or a wrapped exception.
        /// </summary>
        public bool SaveVolatilityFavourites(string I_strUserCalculatingVolsLocal, SaveVolatilityFavouritesRequest[] Volatilityfavouries, String Login, string FavouriteName)
        {

            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.SaveVolatilityFavourites(I_strUserCalculatingVolsLocal, Volatilityfavouries, Login, FavouriteName);
                
            }
            catch (Exception ex)
            {


                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }

        }



        /// <summary>
        /// Forwards the whole array of tenor-code edits in a single data-layer call and returns its
        /// bool.
        /// </summary>
        public bool SaveRatesVolTenorCode(VolTenorEditorUpdateRequest[] Request)
        {

            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.SaveRatesVolTenorCode(Request);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }

        }

        /// <summary>
        /// Forwards the whole array of tenor deletions in one call. No rows are checked or filtered
        /// here.
        /// </summary>
        public bool DeleteRatesVolTenor(DeleteTenorCodeDataRequest[] Request)
        {

            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.DeleteRatesVolTenor(Request);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }

        }


        /// <summary>
        /// Takes no arguments and returns every tenor row the data layer supplies, converted to
        /// RatesVolTenorDetailsResponse.
        /// </summary>
        public RatesVolTenorDetailsResponse[] GetRatesVolTenorDetails()
        {

            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetRatesVolTenorDetails();
                return Temp_DataTable.ToList<RatesVolTenorDetailsResponse>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }


        /// <summary>
        /// Uses the same pass-through pattern as SaveRatesVolTenorCode, but with
        /// SaveVolTenorDetailsRequest rows and the matching data-layer method.
        /// </summary>
        public bool SaveRatesVolTenorDetails(SaveVolTenorDetailsRequest[] Request)
        {

            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.SaveRatesVolTenorDetails(Request);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }

        }

        /// <summary>
        /// Reads the pair ATM table and converts it. The table is disposed after the array has been
        /// built.
        /// </summary>
        public PairAtmDetailsResponse[] GetPairAtmDetails()
        {

            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetPairAtmDetails();
                return Temp_DataTable.ToList<PairAtmDetailsResponse>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }


         /// <summary>
         /// The audit request object is passed whole, so any filtering it describes is applied in
         /// the data layer, not here.
         /// </summary>
         public AuditTrailOfVolatilitySurfaceResponse[] GetAuditTrailOfVolatilitySurface(AuditTrailOfVolatilitySurfaceRequest VolAuditTrailRequest)
        {
            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetAuditTrailOfVolatilitySurface(VolAuditTrailRequest);
                return Temp_DataTable.ToList<AuditTrailOfVolatilitySurfaceResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }




        /// <summary>
        /// Sends an array of surface rows together with one parameter object describing the save.
        /// There is no finally block because this method holds no table that needs releasing.
        /// </summary>
        public bool SaveVolatilitySurfaceData(InsertVolsWithSmileRequest[] Request, ParamInsertVolsWithSmileRequest Request1)
        {
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                return DB_Volatility_Obj.SaveVolatilitySurfaceData(Request, Request1);
               
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns RSMaturityResponse, so results are serialized in the empty XML namespace, not
        /// the namespace of MaturityFromVolatilitySurfaceResponse.
        /// </summary>
        public RSMaturityResponse[] GetMaturityFromVolatilitySurface(string strccy)
        {
            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetMaturityFromVolatilitySurface(strccy);
                return Temp_DataTable.ToList<RSMaturityResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }


        /// <summary>
        /// Returns VolsurfdateOverrideResponse rather than VolsWithSmileResponse. The two have the
        /// same members but sit in different CLR namespaces, so their default contract namespaces
        /// differ.
        /// </summary>
        public VolsurfdateOverrideResponse[] GetVolsWithSmile(VolsWithSmileRequest objinputVolsurfdateOverride)
        {
            
            DataTable Temp_DataTable = null;
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();
                Temp_DataTable = DB_Volatility_Obj.GetVolsWithSmile(objinputVolsurfdateOverride);
                return Temp_DataTable.ToList<VolsurfdateOverrideResponse>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (Temp_DataTable != null) Temp_DataTable.Dispose();
            }

        }

        public LoginFavoritesDetailsResponse[] GetLoginFavoritesDetails(string ccy, string LoginID)
        {  
            try
            {
                DB_Volatility DB_Volatility_Obj = new DB_Volatility();

                // The data-layer table is converted in one expression, so this method keeps no
                // local reference to it.
                return DB_Volatility_Obj.GetLoginFavoritesDetails(ccy, LoginID).ToList<LoginFavoritesDetailsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                // Unlike every other method in this class, this one reports failures as a plain
                // FaultException carrying only the innermost exception's message, not
                // PelroRioServiceException. Clients catching the service fault type will not catch
                // this one.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {

            }
        }

       





    }

    
    



}


namespace PelroRio.Services.VolSurf.Volatility.DataContract.Response
{
    /// <summary>
    /// Has the same members, in the same order, as VolsurfdateOverrideResponse. Because it is
    /// declared in the DataContract.Response namespace, its default XML namespace is different, so
    /// switching a method between the two changes what clients receive.
    /// </summary>
    [DataContract()]
    public class VolsWithSmileResponse
    {
        [DataMember()]
        public string SoftMaturity { get; set; }
        [DataMember()]
        public Int64 Maturity { get; set; }
        [DataMember()]
        public float s10DPut { get; set; }
        [DataMember()]
        public float s25DPut { get; set; }
        [DataMember()]
        public float ATM { get; set; }
        [DataMember()]
        public float s25DCall { get; set; }
        [DataMember()]
        public float s10DCall { get; set; }
        [DataMember()]
        public float D10STRANGLECOL { get; set; }
        [DataMember()]
        public float D25STRANGLECOL { get; set; }
        [DataMember()]
        public float D10RISKREVCOL { get; set; }
        [DataMember()]
        public float D25RISKREVCOL { get; set; }
        [DataMember()]
        public float Misc1 { get; set; }
        [DataMember()]
        public Int64 UNWINDINGSPREADCOL { get; set; }
        [DataMember()]
        public string LastVolUpdated_At { get; set; }
        [DataMember()]
        public Int64 VDO_ID { get; set; }
        [DataMember()]
        public string VDO_Tenor_Code { get; set; }
        [DataMember()]
        public string VDO_Tenor_Days { get; set; }
        [DataMember()]
        public string VDO_Fixing_Date { get; set; }
        [DataMember()]
        public string VDO_Updated_At { get; set; }
    }

    



    /// <summary>
    /// Has the same members and wire names as RSMaturityResponse but no empty Namespace. It
    /// therefore serializes under the default namespace of DataContract.Response.
    /// </summary>
    [DataContract()]
    public class MaturityFromVolatilitySurfaceResponse
    {
        [DataMember(Name = "Maturity")]
        public double Maturity { get; set; }

        [DataMember(Name = "SoftMaturity")]
        public string SoftMaturity { get; set; }
    }

}
