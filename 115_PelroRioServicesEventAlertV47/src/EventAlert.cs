/*
 * Exposes four JSON POST operations that query upcoming coupons and maturities, each with a count
 * variant. Every operation creates a new DB_EventAlert, runs one stored procedure with the posted
 * RequestData and maps the returned DataTable through the ToList extension. The list operations
 * return arrays of UpcomingCoupons or UpcomingMaturities. The count operations map to RowCount and
 * return the Count of the first element as a string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.EventAlert.V47
{
    [ServiceContract]
    public interface IEventAlert
    { 
        /// <summary>
        /// The body style is bare, so the posted JSON object is the RequestData itself, with no
        /// wrapper. The response is the array as JSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "Get_UpcomingCoupons")]
        UpcomingCoupons[] Get_UpcomingCoupons(RequestData Request);

        /// <summary>
        /// The count comes back as a JSON string, not a number, because the operation returns
        /// string.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "Get_UpcomingCoupons_Count")]
       string Get_UpcomingCoupons_Count(RequestData Request);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "Get_UpcomingMaturities")]
        UpcomingMaturities[] Get_UpcomingMaturities(RequestData Request);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = "Get_UpcomingMaturities_Count")]
        string Get_UpcomingMaturities_Count(RequestData Request);
    }
    /// <summary>
    /// Every field is a string and is passed on as a procedure parameter without checks. A missing
    /// JSON field arrives as null.
    /// </summary>
    public class RequestData
    {
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string fromDate { get; set; }
        [DataMember]
        public string toDate { get; set; }
        [DataMember]
        public string Period { get; set; }
    }
    /// <summary>
    /// Shape of one coupon row. ToList fills it from the coupon procedure's result table.
    /// </summary>
    [DataContract()]
    public class UpcomingCoupons
    {       
        [DataMember()]
        public string Nominal_Amt { get; set; }
        [DataMember()]
        public string RS_Schedule_Date { get; set; }
        [DataMember()]
        public string Scheme_Code { get; set; }
        [DataMember()]
        public string Note_Ccy { get; set; }
        [DataMember()]
        public string NOTE_MASTER_ID { get; set; }
    }
    /// <summary>
    /// Holder for the count procedures' result. Only the first mapped element's Count is read.
    /// </summary>
    [DataContract()]
    public class RowCount
    {
        [DataMember()]
        public string Count { get; set; }
    }

    /// <summary>
    /// Shape of one maturity row, filled by ToList from the maturity detail procedure's table.
    /// </summary>
    [DataContract()]
    public class UpcomingMaturities
    {
        [DataMember()]
        public string Product_Name { get; set; }
        [DataMember()]
        public string Product_Type { get; set; }
        [DataMember()]
        public string Investment_Amount { get; set; }
        [DataMember()]
        public string Note_Ccy { get; set; }
        [DataMember()]
        public string Trade_Date { get; set; }
        [DataMember()]
        public string Maturity_Date { get; set; }
    }
    /// <summary>
    /// Allowed lets the service run whether or not the host turns ASP.NET compatibility on.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class EventAlert : IEventAlert
    {
        /// <summary>
        /// Returns null when the data layer returns no table at all. Otherwise it returns one
        /// UpcomingCoupons per mapped row, which is an empty array if ToList yields nothing.
        /// </summary>
        public UpcomingCoupons[] Get_UpcomingCoupons(RequestData CouponData)
        {
            DataTable dtbData = new DataTable();
            DataTable dtbMapData, dtbData2;
            dtbData2 = new DataTable();
            dtbMapData = new DataTable();
            UpcomingCoupons[] cUpcomingCoupons = null;
            // A new data-layer object per call keeps its accessor and parameter fields private to
            // this request.
            DB_EventAlert objDBEventAlert = new DB_EventAlert();
            try
            {
                dtbData = objDBEventAlert.GetUpcomingCoupon(CouponData);

                if (dtbData != null)
                {
                    // ToList comes from the extension library and turns the rows into objects.
                    // ToArray turns that result into the array the contract returns.
                    cUpcomingCoupons = dtbData.ToList<UpcomingCoupons>().ToArray();
                }
                return cUpcomingCoupons;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the coupon count as text, or null when no table comes back.
        /// </summary>
        public string Get_UpcomingCoupons_Count(RequestData CouponData)
        {
            DataTable dtbData = new DataTable();
            DataTable dtbMapData, dtbData2;
            dtbData2 = new DataTable();
            dtbMapData = new DataTable();
            DB_EventAlert objDBEventAlert = new DB_EventAlert();
            string Count = null;
            try
            {
                dtbData = objDBEventAlert.GetUpcomingCouponCount(CouponData);

                if (dtbData != null)
                {
                    // Only the first element is read. If the mapped result is empty, the indexer
                    // throws and the catch passes the exception on to the caller.
                    Count = dtbData.ToList<RowCount>()[0].Count;
                }
                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for a missing table, else one UpcomingMaturities per mapped row of the
        /// maturity detail procedure.
        /// </summary>
        public UpcomingMaturities[] Get_UpcomingMaturities(RequestData CouponData)
        {
            DataTable dtbData = new DataTable();
            DataTable dtbMapData, dtbData2;
            dtbData2 = new DataTable();
            dtbMapData = new DataTable();
            UpcomingMaturities[] cUpcomingMaturities = null;
            DB_EventAlert objDBEventAlert = new DB_EventAlert();
            try
            {
                dtbData = objDBEventAlert.GetUpcomingMaturities(CouponData);

                if (dtbData != null)
                {
                    cUpcomingMaturities = dtbData.ToList<UpcomingMaturities>().ToArray();
                }
                return cUpcomingMaturities;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as Get_UpcomingCoupons_Count, using the maturities count procedure.
        /// </summary>
        public string Get_UpcomingMaturities_Count(RequestData CouponData)
        {
            DataTable dtbData = new DataTable();
            DataTable dtbMapData, dtbData2;
            dtbData2 = new DataTable();
            dtbMapData = new DataTable();
            DB_EventAlert objDBEventAlert = new DB_EventAlert();
            string Count = null;
            try
            {
                dtbData = objDBEventAlert.GetUpcomingMaturitiesCount(CouponData);

                if (dtbData != null)
                {
                    // Expects at least one row. With two rows, say counts 4 and 7, only 4 is
                    // returned.
                    Count = dtbData.ToList<RowCount>()[0].Count;
                }
                return Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
