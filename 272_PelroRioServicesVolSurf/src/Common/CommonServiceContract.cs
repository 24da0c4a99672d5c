using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
namespace PelroRio.Services.VolSurf.Common
{
    /// <summary>
    /// The explicit Namespace affects only XML serialization; JSON keys come from the DataMember
    /// names.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/VolSurf/DataContract/EntityDetailsRequest/2018/DEC/14/")]
    public class EntityDetailsRequest
    {
        /// <summary>
        /// This is the only member, so each element of the request array carries just this key; the
        /// whole array is handed unchanged to DB_Common.GetEntityDetails.
        /// </summary>
        [DataMember(Name = "LoginID")]
        public string LoginID { get; set; }
    }

    /// <summary>
    /// Each element of the array sent to Update_FwdMM_Details is one of these; the service passes
    /// the whole array to DB_Common in one call and returns a single bool for it, not one per
    /// element.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FWDMMDetails_SaveRequest
    {
        /// <summary>
        /// Every Name here repeats its property name; changing a Name string changes the JSON key
        /// clients must send, even if the property keeps its name.
        /// </summary>
        [DataMember(Name = "strFeed") ]
        public string strFeed { get; set; }
        [DataMember(Name = "strSource")]
        public string strSource { get; set; }
        [DataMember(Name = "dblMMCcy1")]
        public double dblMMCcy1 { get; set; }
        [DataMember(Name = "dblPoint")]
        public double dblPoint { get; set; }
        [DataMember(Name = "strCurrency")]
        public string strCurrency { get; set; }
        [DataMember(Name = "strTenorCode")]
        public string strTenorCode { get; set; }
        [DataMember(Name = "intTenorDays")]
        public int intTenorDays { get; set; }
        [DataMember(Name = "strEntityName")]
        public string strEntityName { get; set; }
        [DataMember(Name = "strOriginalFwdFeedMode")]
        public string strOriginalFwdFeedMode { get; set; }
        /// <summary>
        /// When DataContractJsonSerializer handles this contract, DateTime is read and written in
        /// its \/Date(milliseconds)\/ form, not as ISO text.
        /// </summary>
        [DataMember(Name = "ServerDateTime")]
        public DateTime ServerDateTime { get; set; }
        [DataMember(Name = "UserID")]
        public string UserID { get; set; }
    }

    /// <summary>
    /// Carries the inputs for Interpolation; the whole object goes to DB_Common.Interpolation and
    /// only one double comes back.
    /// </summary>
    [DataContract(Namespace = "")]
    public class InterpolationRequest
    {
        [DataMember(Name = "xvalue")]
        public double xvalue { get; set; }
        [DataMember(Name = "IType")]
        public string IType { get; set; }
        [DataMember(Name = "strCcy1")]
        public string strCcy1 { get; set; }
        [DataMember(Name = "strCcy2")]
        public string strCcy2 { get; set; }
        [DataMember(Name = "IMethod")]
        public string IMethod { get; set; }
        /// <summary>
        /// SingleRateYN and BidMidAskBMA are plain strings, so their accepted values are whatever
        /// DB_Common accepts; nothing in this class checks them.
        /// </summary>
        [DataMember(Name = "SingleRateYN")]
        public string SingleRateYN { get; set; }
        [DataMember(Name = "BidMidAskBMA")]
        public string BidMidAskBMA { get; set; }
    }

    /// <summary>
    /// Copies all seven members of InterpolationRequest rather than inheriting them, and adds five
    /// whose names match the last five parameters of IRates.GetInterestRateUsingVolQueryMethod; a
    /// change to a shared member must be made in both classes to keep them in step.
    /// </summary>
    [DataContract(Namespace = "")]
    public class Interpolation_NewReq
    {
        [DataMember(Name = "xvalue")]
        public double xvalue { get; set; }
        [DataMember(Name = "IType")]
        public string IType { get; set; }
        [DataMember(Name = "strCcy1")]
        public string strCcy1 { get; set; }
        [DataMember(Name = "strCcy2")]
        public string strCcy2 { get; set; }
        [DataMember(Name = "IMethod")]
        public string IMethod { get; set; }
        [DataMember(Name = "SingleRateYN")]
        public string SingleRateYN { get; set; }
        [DataMember(Name = "BidMidAskBMA")]
        public string BidMidAskBMA { get; set; }
        [DataMember(Name = "blnApplySwapInterpolation")]
        public bool blnApplySwapInterpolation { get; set; }
        [DataMember(Name = "blnUSDOnLSet")]
        public bool blnUSDOnLSet { get; set; }
        [DataMember(Name = "intDepoCcyBasis")]
        public int intDepoCcyBasis { get; set; }
        [DataMember(Name = "intaltCcyBasis")]
        public int intaltCcyBasis { get; set; }
        [DataMember(Name = "dblSpotRate")]
        public double dblSpotRate { get; set; }
    }

    [DataContract(Namespace = "")]
    public class TenorDetailRequest
    {
        [DataMember(Name = "strCurrency")]
        public string strCurrency { get; set; }
        [DataMember(Name = "strReferenceCurrency")]
        public string strReferenceCurrency { get; set; }
        [DataMember(Name = "strEntity")]
        public string strEntity { get; set; }
        [DataMember(Name = "strCurrencyPair")]
        public string strCurrencyPair { get; set; }
    }

    /// <summary>
    /// No Namespace argument, so this contract gets the default XML namespace derived from its CLR
    /// namespace, unlike the request contracts that set an empty one; the JSON output is the same
    /// either way.
    /// </summary>
    [DataContract]
    public class EntityDetailsResponse
    {
        [DataMember(Name = "Entity_Name")]
        public string Entity_Name { get; set; }
        [DataMember(Name = "Entity_Id")]
        public int Entity_Id { get; set; }
        [DataMember(Name = "Entity_Code")]
        public string Entity_Code { get; set; }
        [DataMember(Name = "Entity_home_ccy")]
        public string Entity_home_ccy { get; set; }
    }

    [DataContract]
    public class LoginNamesResponse
    {
        /// <summary>
        /// IsRequired makes DataContractSerializer deserialization fail when L_Id is absent, and on
        /// output the member is written even when it is null.
        /// </summary>
        [DataMember(Name = "L_Id", IsRequired = true)]
        public string L_Id { get; set; }
    }

    /// <summary>
    /// Each row that ToList maps from DB_Common.GetTenorDetails becomes one of these; YCTenorDays
    /// is a string while TenorDays_MM is an int, so the two day counts do not share a type.
    /// </summary>
    [DataContract(Namespace = "")]
    public class TenorDetalsResponse
    {
        [DataMember(Name = "YCTenorCode")]
        public string YCTenorCode { get; set; }
        [DataMember(Name = "TenorDays_MM")]
        public int TenorDays_MM { get; set; }
        [DataMember(Name = "YCTenorDays")]
        public string YCTenorDays { get; set; }
        [DataMember(Name = "YCRateMid")]
        public double YCRateMid { get; set; }
        [DataMember(Name = "YCSwapPointsMid")]
        public double YCSwapPointsMid { get; set; }
        [DataMember(Name = "MM_USD")]
        public double MM_USD { get; set; }
        [DataMember(Name = "Mode")]
        public string Mode { get; set; }
        [DataMember(Name = "TargetDBFieldUpdate")]
        public string TargetDBFieldUpdate { get; set; }
        [DataMember(Name = "RateType")]
        public string RateType { get; set; }
    }

    [DataContract]
    public class CommonDataValuesResponse
    {
        [DataMember(Name = "Data_Value")]
        public string Data_Value { get; set; }
        [DataMember(Name = "Data_Type")]
        public string Data_Type { get; set; }
    }

    [DataContract]
    public class VolTenorCodeResponse
    {
        [DataMember(Name = "TenorCode")]
        public string TenorCode { get; set; }
    }

    /// <summary>
    /// Every operation makes a fresh DB_Common per call, so no state is shared between requests.
    /// Any failure is rethrown as PelroRioServiceException, which becomes the fault the client
    /// sees.
    /// </summary>
    public class Common : ICommon
    {
        /// <summary>
        /// The whole request array goes to the DB layer in one call; ToArray copies the list ToList
        /// returns and keeps its order.
        /// </summary>
        public EntityDetailsResponse[] GetEntityDetails(EntityDetailsRequest[] request)
        {
            // Starting with an empty table rather than null means the finally block disposes
            // whichever table dt holds last: this one if DB_Common throws, otherwise the table it
            // returned.
            DataTable dt = new DataTable();
            try
            {
                DB_Common dbObj = new DB_Common();
                dt = dbObj.GetEntityDetails(request);
                return dt.ToList<EntityDetailsResponse>().ToArray();
            }
            catch (Exception e)
            {
                // Exceptions from constructing DB_Common, from the query and from the ToList
                // mapping all end up here, so clients see a PelroRioServiceException for mapping
                // errors too.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Runs after ToArray has built the result, so disposing the table leaves the
                // returned array intact.
                if (dt != null) { dt.Dispose(); }
            }
        }

        /// <summary>
        /// Takes no input; each result holds only a TenorCode string.
        /// </summary>
        public VolTenorCodeResponse[] GetVolTenorCode()
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                dt = dbObj.GetVolTenorCode();
                return dt.ToList<VolTenorCodeResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public CommonDataValuesResponse[] GetCommonDataValues(string StrDataType)
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                // StrDataType goes straight to DB_Common; each result pairs a Data_Value with its
                // Data_Type.
                dt = dbObj.GetCommonDataValues(StrDataType);
                return dt.ToList<CommonDataValuesResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public LoginNamesResponse[] GetLogins()
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                dt = dbObj.GetLogins();
                return dt.ToList<LoginNamesResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public double Interpolation(InterpolationRequest objInterpolation)
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                return Convert.ToDouble(dbObj.Interpolation(objInterpolation));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public double Interpolation_New(Interpolation_NewReq objInterpoNew)
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                // Uses the same conversion as Interpolation; the five extra request members are
                // passed through untouched.
                return Convert.ToDouble(dbObj.Interpolation_New(objInterpoNew));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public TenorDetalsResponse[] GetTenorDetails(TenorDetailRequest ObjTenorReq)
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                dt = dbObj.GetTenorDetails(ObjTenorReq);
                return dt.ToList<TenorDetalsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        public bool Update_FwdMM_Details(FWDMMDetails_SaveRequest[] I_UdtFwdorMMRates_Details)
        {
            DataTable dt = null;
            try
            {
                DB_Common dbObj = new DB_Common();
                // Convert.ToBoolean gives false for null, true for any non-zero number, and for a
                // string accepts only "true" or "false" in any case; any other string throws and
                // is wrapped below.
                return Convert.ToBoolean(dbObj.Update_FwdMM_Details(I_UdtFwdorMMRates_Details));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

    }
}
