/*
 * Serves vol-surface queries by handing each request to a new DB_VolQuery and returning what it
 * produces, so all data access sits in that class. VolDetail and GetCalculatedDates receive a
 * DataTable, turn its rows into a response array with the ToList extension, and dispose the table
 * afterwards. The other operations pass a typed response object straight back to the caller.
 * VolResponse is the data contract for one vol-detail row. VolQuery has no fields, so it keeps no
 * state between calls.
 */
namespace PelroRio.Services.VolSurf.VolQuery
{
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core;
    using PelroRio.SVCLib.Core.Com;
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Only members marked DataMember are serialized, under the Name each one gives. Each Name here
    /// matches its property's spelling, so a property can be renamed in code without changing the
    /// wire format. Changing a Name does change what clients see.
    /// </summary>
    [DataContract]
    public class VolResponse
    {
        /// <summary>
        /// Every property starts at its default: null for the string members and DateTime.MinValue
        /// for the DateTime members.
        /// </summary>
        public VolResponse()
        {
        }

        [DataMember(Name = "SoftMaturity")]
        public string SoftMaturity { get; set; }

        [DataMember(Name = "Maturity")]
        public string Maturity { get; set; }

        [DataMember(Name = "s10DP")]
        public string s10DP { get; set; }

        [DataMember(Name = "s25DP")]
        public string s25DP { get; set; }

        [DataMember(Name = "ATM")]
        public string ATM { get; set; }

        [DataMember(Name = "s25DC")]
        public string s25DC { get; set; }

        [DataMember(Name = "s10DC")]
        public string s10DC { get; set; }

        [DataMember(Name = "a")]
        public string a { get; set; }

        [DataMember(Name = "b")]
        public string b { get; set; }

        [DataMember(Name = "c")]
        public string c { get; set; }

        [DataMember(Name = "d")]
        public string d { get; set; }

        [DataMember(Name = "e")]
        public string e { get; set; }

        [DataMember(Name = "f")]
        public string f { get; set; }

        [DataMember(Name = "StrMulti")]
        public string StrMulti { get; set; }

        [DataMember(Name = "RRMulti")]
        public string RRMulti { get; set; }

        /// <summary>
        /// Because this is a non-nullable DateTime, a missing timestamp shows up as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Name = "LastVolUpdatedAt")]
        public DateTime LastVolUpdatedAt { get; set; }

        [DataMember(Name = "CurrencyPair")]
        public string CurrencyPair { get; set; }

        [DataMember(Name = "Premium_Spread_PC_Bid")]
        public string Premium_Spread_PC_Bid { get; set; }

        [DataMember(Name = "Premium_Spread_PC_Ask")]
        public string Premium_Spread_PC_Ask { get; set; }

        [DataMember(Name = "PremiumSpreadToUse")]
        public string PremiumSpreadToUse { get; set; }

        [DataMember(Name = "exotic_Spread_Multiplier")]
        public string exotic_Spread_Multiplier { get; set; }

        [DataMember(Name = "Stealth_Charge")]
        public string Stealth_Charge { get; set; }

        [DataMember(Name = "SpotDate")]
        public DateTime SpotDate { get; set; }

        /// <summary>
        /// ValueDate is carried as text, unlike SpotDate, Fixing_Date and MaturityDate, so clients
        /// must parse it themselves.
        /// </summary>
        [DataMember(Name = "ValueDate")]
        public string ValueDate { get; set; }

        [DataMember(Name = "Fixing_Date")]
        public DateTime Fixing_Date { get; set; }

        [DataMember(Name = "MaturityDate")]
        public DateTime MaturityDate { get; set; }

        [DataMember(Name = "LeftCurrencyPair")]
        public string LeftCurrencyPair { get; set; }

        [DataMember(Name = "LeftCurrencySpotDate")]
        public DateTime LeftCurrencySpotDate { get; set; }

        [DataMember(Name = "LeftCurrencyValueDate")]
        public DateTime LeftCurrencyValueDate { get; set; }

        [DataMember(Name = "LeftCurrencyFixingDate")]
        public DateTime LeftCurrencyFixingDate { get; set; }

        [DataMember(Name = "LeftCurrencyMaturityDate")]
        public DateTime LeftCurrencyMaturityDate { get; set; }

        [DataMember(Name = "RightCurrencyPair")]
        public string RightCurrencyPair { get; set; }

        [DataMember(Name = "RightCurrencySpotDate")]
        public DateTime RightCurrencySpotDate { get; set; }

        [DataMember(Name = "RightCurrencyValueDate")]
        public DateTime RightCurrencyValueDate { get; set; }

        [DataMember(Name = "RightCurrencyFixingDate")]
        public DateTime RightCurrencyFixingDate { get; set; }

        /// <summary>
        /// The wire name keeps the lowercase "d" exactly as the property spells it, unlike the
        /// other date members. Clients must use this exact spelling.
        /// </summary>
        [DataMember(Name = "RightCurrencyMaturitydate")]
        public DateTime RightCurrencyMaturitydate { get; set; }

        /// <summary>
        /// PublishedAt is a string rather than a DateTime, so its format is whatever the data layer
        /// supplies.
        /// </summary>
        [DataMember(Name = "PublishedAt")]
        public string PublishedAt { get; set; }

        [DataMember(Name = "VDOID")]
        public string VDOID { get; set; }

        [DataMember(Name = "VDOTenorCode")]
        public string VDOTenorCode { get; set; }

        [DataMember(Name = "VDOTenorDays")]
        public string VDOTenorDays { get; set; }

        [DataMember(Name = "VDOFixingDate")]
        public DateTime VDOFixingDate { get; set; }

        [DataMember(Name = "VDOUpdatedAT")]
        public DateTime VDOUpdatedAT { get; set; }

        [DataMember(Name = "Premium_Addon_Spread_Call")]
        public string Premium_Addon_Spread_Call { get; set; }

        [DataMember(Name = "Premium_Addon_Spread_Put")]
        public string Premium_Addon_Spread_Put { get; set; }
    }

    /// <summary>
    /// Each operation builds a fresh DB_VolQuery and rethrows any failure as
    /// PelroRioServiceException, so callers only ever see that one fault type.
    /// </summary>
    public class VolQuery : IVolsurfVolQuery
    {
        /// <summary>
        /// The whole request array goes to the DB layer in one call. The result length equals the
        /// row count of the returned table, and nothing here checks it against the number of
        /// requests.
        /// </summary>
        public VolResponse[] VolDetail(VolRequest[] Request)
        {
            // The table is created up front so that dt is already assigned when the finally block
            // runs, even if the DB call throws.
            DataTable dt = new DataTable();
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                dt = obj.VolDetail(Request);
                // ToArray finishes building every VolResponse before the finally block disposes
                // the table.
                return dt.ToList<VolResponse>().ToArray();
            }
            catch (Exception ex)
            {
                // The caught exception is passed to the wrapper's constructor, so the underlying
                // failure travels with the service fault.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // The null check keeps disposal from throwing if the DB layer returned null in
                // place of a table.
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// The DailyVolResponse returned is exactly the object DB_VolQuery.DailyVolDetails
        /// produces, with no further processing.
        /// </summary>
        public DailyVolResponse DailyVolDetails(DailyVolRequest Request)
        {
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                DailyVolResponse res = new DailyVolResponse();
                res = obj.DailyVolDetails(Request);
                return res;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// The public operation name differs from the DB method it calls, GetVolDetails. Keep that
        /// in mind when tracing a call into the data layer.
        /// </summary>
        public VolQueryResponse GetVolAndIRDetails(VolQueryRequest Request)
        {
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                VolQueryResponse res = new VolQueryResponse();
                res = obj.GetVolDetails(Request);
                return res;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// The request type and response type are shared with GetVolAndIRDetails, but the call goes
        /// to a separate DB method, PublishVolQueryDetails.
        /// </summary>
        public VolQueryResponse PublishVolQueryDetails(VolQueryRequest Request)
        {
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                VolQueryResponse res = new VolQueryResponse();
                res = obj.PublishVolQueryDetails(Request);
                return res;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// This follows the same DataTable-to-array pattern as VolDetail, with the same
        /// dispose-after-convert order.
        /// </summary>
        public CalulateDateResponse[] GetCalculatedDates(CalculateDateRequest Request)
        {
            DataTable dt = new DataTable();
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                dt = obj.GetCalculatedDates(Request);

                // The spelling CalulateDateResponse is the type's actual name and differs from
                // CalculateDateRequest. Both must be written exactly as declared.
                return dt.ToList<CalulateDateResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// The typed response from GetVolQuerySourceInputs is returned unchanged. Any failure is
        /// wrapped the same way as in the other operations.
        /// </summary>
        public VolQuerySourceResponse GetVolQuerySourceInputs(VolQuerySourceRequest Request)
        {
            try
            {
                DB_VolQuery obj = new DB_VolQuery();
                VolQuerySourceResponse res = new VolQuerySourceResponse();
                res = obj.GetVolQuerySourceInputs(Request);
                return res;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
            }
        }
    }
}
