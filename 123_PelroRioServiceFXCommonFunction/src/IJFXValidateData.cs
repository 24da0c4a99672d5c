/*
 * Declares a WCF contract of validation checks exposed over HTTP GET with unwrapped JSON
 * responses. Each operation takes one request object and returns its own response type.
 * SpecialSpreadValidation and ExceptionRulesValidation both take DCReq_RuleValidation, so a change
 * to that type affects both checks.
 */
using PelroRio.Service.FXCommonFunction.DataContract;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.FXCommonFunction
{
    [ServiceContract]
    interface IJFXValidateData
    {
        /// <summary>
        /// The request and response follow a DCReq_/DCRes_ naming pair, which keeps the inputs and
        /// the outcome of each check in separate types.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_ValidateInTheMoneyStrike ValidateInTheMoneyStrike(DCReq_ValidateInTheMoneyStrike ObjValidatePara);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_Validate_SpreadYield_RatioLimit Validate_SpreadYield_RatioLimit(DCReq_Validate_SpreadYield_RatioLimit ObjValidatePara);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_SpreadValidation SpecialSpreadValidation(DCReq_RuleValidation ObjReq);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_MinMaxSpecialSpreadValidation MinMaxSpecialSpreadValidation(DCReq_MinMaxSpecialSpreadValidation ObjReq);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_ValidateSystemState ValidateSystemState(DCReq_ValidateSystemState ObjReq);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_ValidatePairOnlineOffline ValidatePairOnlineOffline(DCReq_ValidatePairOnlineOffline ObjReq);

        /// <summary>
        /// This operation shares its request type with SpecialSpreadValidation but returns a
        /// different response type, so one request can be passed to both checks.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_RuleExceptionValidation ExceptionRulesValidation(DCReq_RuleValidation ObjReq);

        /// <summary>
        /// A bare body style makes the DCRes_CheckHoliday object itself the whole JSON reply.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DCRes_CheckHoliday CheckHolidayOnSelectedDate(DCReq_CheckHoliday ObjReq);
    }
}
