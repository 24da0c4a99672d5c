/*
 * Serves canned responses from a set of POST endpoints instead of computing real results. The
 * alert and open-order handlers pick a success or error payload from appSettings flags. Open-order
 * and basket replies are built as data-contract DTOs and turned into JSON text by the WriteFrom
 * helpers. Most other endpoints read a file whose path comes from an appSettings key and return
 * its text with line breaks and tabs stripped. No state is kept between requests, and each call
 * reads configuration afresh, so what clients receive depends on the configuration and the files
 * it points to.
 */
using ADEInterfaceAPI.Models;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using HttpGetAttribute = System.Web.Http.HttpGetAttribute;
using HttpPostAttribute = System.Web.Http.HttpPostAttribute;
using RouteAttribute = System.Web.Http.RouteAttribute;

namespace ADEInterfaceAPI.Controllers
{
    public class ADEController : ApiController
    {

        /// <summary>
        /// Has no Route attribute, so it is reached through the conventional
        /// api/{controller}/{action} template registered in WebApiConfig, and it always returns the
        /// fixed greeting.
        /// </summary>
        [HttpGet]
        public string OpenOrderGetProcessor()
        {
            string a = "Hello !!!";
            return a;
        }

        [HttpPost]
        [Route("GetADEAlert")]
        public dynamic GetADEAlert([FromBody] dynamic parameters)
        {
            var headers = Request.Headers;
            // The key is checked only for presence and a first value that is not blank after
            // trimming. Its content is never compared with anything, so any non-whitespace value
            // passes.
            if (headers.Contains("apikey") && headers.GetValues("apikey").First().Trim().Length > 0)
            {
                // Setting this appSetting to "false" forces the error payload. Any other value, or
                // a missing key, falls through to the success payload.
                if (ConfigurationManager.AppSettings["Response_True_False"] == "false")
                {
                    // All three branches send HTTP 200. The intended status travels only in the
                    // body's code field, which Json.NET writes as the enum's number by default,
                    // for example 500 here.
                    return Content(HttpStatusCode.OK, new
                    {
                        success = "",
                        code = HttpStatusCode.InternalServerError,
                        message = "Error while fetching data"
                    });
                }

                return Content(HttpStatusCode.OK, new
                {
                    success = "Deal added successfully",
                    code = HttpStatusCode.OK,
                    message = ""
                });
            }
            else
            {
                // A missing or blank apikey header still gets HTTP 200, with 401 carried in the
                // body's code field.
                return Content(HttpStatusCode.OK, new
                {
                    success = "",
                    code = HttpStatusCode.Unauthorized,
                    message = "API key not present"
                });
            }
        }

        /// <summary>
        /// Serializes the DTO with DataContractJsonSerializer into a memory stream and decodes the
        /// UTF-8 bytes into a string. The JSON keys therefore follow the DataMember property names,
        /// and null members such as errors are written as null.
        /// </summary>
        public String WriteFromObject(OpenOrderResponseDTO orderResponseDTO)
        {
            MemoryStream stream1 = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(OpenOrderResponseDTO));

            ser.WriteObject(stream1, orderResponseDTO);

            // ToArray copies exactly the bytes written, so the decode below covers the whole JSON
            // text and nothing past its end.
            byte[] json = stream1.ToArray();

            stream1.Close();

            return Encoding.UTF8.GetString(json, 0, json.Length);
        }

        [HttpPost]
        [Route("OpenOrderRequestProcess")]
        public dynamic OpenOrderRequestProcess([FromBody] dynamic parameters)
        {
            OpenOrderResponseDTO orderResponseDTO = new OpenOrderResponseDTO();
            string strDealId = string.Empty;
            string strErrorMsg = string.Empty;
            JsonResult result = new JsonResult();
            string strErrorCode = string.Empty;
            string strErrorDescription = string.Empty;
            string stHttpResponsePostCode = string.Empty;
            string status = string.Empty;
            HttpStatusCode HTTPCode = HttpStatusCode.OK;
            // When this appSetting is "false", the reply is an error built from the ErrorCode,
            // ErrorDescription and HTTPPostResponseCode settings. Otherwise a fixed success
            // message is returned.
            if (ConfigurationManager.AppSettings["Response_true_false"] == "false")
            {
                 strErrorCode = Convert.ToString(ConfigurationManager.AppSettings["ErrorCode"]);
                 strErrorDescription = Convert.ToString(ConfigurationManager.AppSettings["ErrorDescription"]);
                 stHttpResponsePostCode = Convert.ToString(ConfigurationManager.AppSettings["HTTPPostResponseCode"]);

                orderResponseDTO.errorCode = strErrorCode;
                orderResponseDTO.message = strErrorDescription;
                orderResponseDTO.code = "";
                // The timestamp uses day-month-year order with a 24-hour time, read from the
                // server's local clock.
                orderResponseDTO.timestamp = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
                JavaScriptSerializer js = new JavaScriptSerializer();
                string orderReq = js.Serialize(orderResponseDTO);


                // Only "500", "400" and "503" map to an error status. Any other value, including
                // an empty setting, leaves HTTPCode at 200 OK, so an error body can still go out
                // with a success status.
                switch (stHttpResponsePostCode)
                {
                    case "500":
                        HTTPCode = HttpStatusCode.InternalServerError;
                        break;
                    case "400":
                        HTTPCode = HttpStatusCode.BadRequest;
                        break;
                    case "503":
                        HTTPCode = HttpStatusCode.ServiceUnavailable;
                        break;
                    default:
                        break;
                }
                // The JSON text is handed to content negotiation as a string, so a JSON formatter
                // writes it as a quoted, escaped string literal rather than as a nested object.
                return Request.CreateResponse<String>(HTTPCode, WriteFromObject(orderResponseDTO));
            }
            else
            {
                HttpRequestMessage request = this.Request;
                HttpRequestHeaders headers = request.Headers;
                orderResponseDTO.message = "Message posted successfully";
                orderResponseDTO.code = "200";
                orderResponseDTO.timestamp = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
                // GetValues throws InvalidOperationException when the header is absent, so this
                // branch requires an x-request-id header. Its first value is echoed back as
                // requestId.
                orderResponseDTO.requestId = headers.GetValues("x-request-id").First();
                orderResponseDTO.errors = null;
                JavaScriptSerializer js = new JavaScriptSerializer();
                string orderReq = js.Serialize(orderResponseDTO);
                result.Data = orderReq;
                result.ContentType = "application/json";

                // Returning a plain string lets Web API wrap it in a 200 response through content
                // negotiation, as in the error branch but with no explicit status.
                return WriteFromObject(orderResponseDTO);
            }
        }

        /// <summary>
        /// Like the other file-backed endpoints below, this reads a path from one appSettings key
        /// and returns that file's text with every \n, \t and \r removed. It takes no parameters,
        /// so any request body has no effect.
        /// </summary>
        [HttpPost]
        [Route("GetIssueDate")]
        public dynamic GetIssueDate()
        {

            try
            {
                string str = "";
                // A missing key leaves the path null, and File.ReadAllText then throws an
                // ArgumentException or its null-argument subtype.
                str = Convert.ToString(ConfigurationManager.AppSettings["ClientReportingIssueDate"]);
                // Stripping applies to the whole text, including inside string values, while
                // spaces are kept. For example, a file holding {, a line break, a tab, "id": 1, a
                // line break and } comes back as {"id": 1}.
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                // throw; rethrows the original exception with its stack trace, so a missing or
                // unreadable file reaches Web API as an unhandled error and becomes a 500
                // response.
                throw;
            }
        }


        /// <summary>
        /// Same file-read pattern as GetIssueDate, using the
        /// ClientReportingResIncreaseDecreaseNotional setting.
        /// </summary>
        [HttpPost]
        [Route("GetClientReportingNotionalChange")]
        public dynamic GetClientReportingNotionalChange()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["ClientReportingResIncreaseDecreaseNotional"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Same file-read pattern, using the ClientReportingResFullBookingInfo setting.
        /// </summary>
        [HttpPost]
        [Route("GetClientReportingFullBookingInfo")]
        public dynamic GetClientReportingFullBookingInfo()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["ClientReportingResFullBookingInfo"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Same file-read pattern, using the IndicativeTS setting.
        /// </summary>
        [HttpPost]
        [Route("GetClientReportingResponse_IndicativeTS")]
        public dynamic GetClientReportingResponse_IndicativeTS()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["IndicativeTS"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same file-read pattern, using the FinalTermsAndTS setting.
        /// </summary>
        [HttpPost]
        [Route("GetClientReportingResponse_FinalTermsAndTS")]
        public dynamic GetClientReportingResponse_FinalTermsAndTS()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["FinalTermsAndTS"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Same file-read pattern, using the QuotepadResponse setting.
        /// </summary>
        [HttpPost]
        [Route("Quotepad_Pricing")]
        public dynamic Quotepad_Pricing()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["QuotepadResponse"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Same file-read pattern, using the QuotepadCpty setting.
        /// </summary>
        [HttpPost]
        [Route("Quotepad_Counterparty")]
        public dynamic Quotepad_Counterparty()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["QuotepadCpty"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same file-read pattern, using the QuotepadUnderlying setting.
        /// </summary>
        [HttpPost]
        [Route("Quotepad_Underlying")]
        public dynamic Quotepad_Underlying()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["QuotepadUnderlying"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same file-read pattern, using the AnalyticaRes setting.
        /// </summary>
        [HttpPost]
        [Route("GetAnalyticaResponse")]
        public dynamic GetAnalyticaResponse()
        {

            try
            {
                string str = "";
                str = Convert.ToString(ConfigurationManager.AppSettings["AnalyticaRes"]);
                return File.ReadAllText(str).Replace("\n", "").Replace("\t", "").Replace("\r", "");

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Ignores the body's contents and returns a freshly generated basket name as JSON text.
        /// </summary>
        [HttpPost]
        [Route("GetBasketResponse")]
        
        public dynamic GetBasketResponse([FromBody] dynamic parameters)
        {
            BasketResponseDTO basketResponseDTO = new BasketResponseDTO();
            string strDealId = string.Empty;
            string strErrorMsg = string.Empty;
            string strErrorCode = string.Empty;
            string strErrorDescription = string.Empty;
            string stHttpResponsePostCode = string.Empty;
            string status = string.Empty;

            HttpStatusCode HTTPCode = HttpStatusCode.OK;

            // The name is "B-" followed by three millisecond digits, then seconds, minutes and
            // hours, then the date as yyyyMMdd. For example, at 14:07:09.123 it starts B-123090714
            // and ends with the eight-digit date.
            basketResponseDTO.BaketName = "B-" + System.DateTime.Now.ToString("fff") + System.DateTime.Now.ToString("ssmmHH") + System.DateTime.Now.ToString("yyyyMMdd");
            JavaScriptSerializer js = new JavaScriptSerializer();
            string orderReq = js.Serialize(basketResponseDTO);


            switch (stHttpResponsePostCode)
            {
                case "500":
                    HTTPCode = HttpStatusCode.InternalServerError;
                    break;
                case "400":
                    HTTPCode = HttpStatusCode.BadRequest;
                    break;
                case "503":
                    HTTPCode = HttpStatusCode.ServiceUnavailable;
                    break;
                default:
                    break;
            }
            // The body is {"BaketName":"..."}, keeping the property's own spelling as the JSON
            // key.
            return Request.CreateResponse<String>(HTTPCode, WriteFromBasketObject(basketResponseDTO));

        }

        /// <summary>
        /// Uses the same stream-and-decode steps as WriteFromObject, bound to BasketResponseDTO's
        /// contract.
        /// </summary>
        public String WriteFromBasketObject(BasketResponseDTO orderResponseDTO)
        {
            MemoryStream stream1 = new MemoryStream();
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(BasketResponseDTO));

            ser.WriteObject(stream1, orderResponseDTO);

            byte[] json = stream1.ToArray();

            stream1.Close();

            return Encoding.UTF8.GetString(json, 0, json.Length);
        }
    }   
}
