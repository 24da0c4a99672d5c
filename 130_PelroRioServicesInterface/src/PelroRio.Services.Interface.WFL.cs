using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;

namespace PelroRio.Services.Interface
{
    /// <summary>
    /// A workflow entry point that takes flat string arguments instead of DTOs, so it can be called
    /// without the shared data contracts.
    /// </summary>
    [ServiceContract]
    interface IWFLToSTP
    {
        [OperationContract]
        bool FileGenServiceWFL(string App_UID,
            string Template_Code,
            string Product_Code,
            string Home_Entity_ID,
            string Deal_No ,
            string UCPTemplateRef,
            string UCPTokenId,
            string UCPButtonId);

        /// <summary>
        /// Same identifying arguments as FileGenServiceWFL plus the external API payload.
        /// InterfaceDealType is a pipe-joined key, for example "Dealtype|Formatype|SubFormatType".
        /// </summary>
        [OperationContract]
        bool FinIQAPIRequestPublisherWFL(string App_UID,
            string Template_Code,
            string Product_Code,
            string Home_Entity_ID,
            string Deal_No,
            string UCPTemplateRef,
            string UCPTokenId,
            string UCPButtonId

            //Pass External Api Request Body Parameter in JSONString 
            ,
            string RequestContent,

            //Pass External Api EventCode for Identify to POST or other 
            string EventCode,

            //Pass External Api InterfaceDealType and other Url and other Api Details Identify extra parameter are Dealtype + "|" + Formatype + "|" + SubFormatType
            string InterfaceDealType
                    
            );
    }
}
