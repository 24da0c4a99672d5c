/*
 * Reads the authorization rows for one deal and product from the database and turns each row into
 * an AuthorizationResponse. GenerateFile calls this on its AUTHORIZE_TRADE path and treats a null
 * result and an empty array alike, falling back to the request's own deal, event and template
 * codes.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.Services.InterfaceCaller.DBProvider;
using PelroRio.Services.InterfaceCaller.Properties;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.InterfaceCaller
{
    public partial class ICaller : IICaller
    {
        /// <summary>
        /// Returns an empty array when the table is null or has no columns. Returns null when any
        /// step throws, including the database call.
        /// </summary>
        internal AuthorizationResponse[] GetAuthorizationStatus(Logger logger, string dealNo,string produtCode)
        {
            List<AuthorizationResponse> ObjResponse = new List<AuthorizationResponse>();
            DataTable dt = new DataTable();
            try
            {
                Database dbService = new Database(logger);
                dt = dbService.DB_GetAuthorizationData(dealNo, produtCode);

                // A table that has columns but no rows also yields an empty array.
                if (dt != null && dt.Columns.Count > 0)
                {
                    foreach (DataRow drRow in dt.Rows)
                    {
                        // IsAuthorizedRequst is true only when FIM_ID holds non-blank text, so a
                        // row with a blank FIM_ID leads GenerateFile to queue an AUTHORIZE_TRADE
                        // entry for it. StatusCode and Trade_Authorization_Status are both read
                        // from the same status column.
                        ObjResponse.Add(
                                        new AuthorizationResponse
                                        {
                                            IsAuthorizedRequst = string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(drRow, "FIM_ID")) == true ? false : true,
                                            StatusCode = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Trade_Authorization_Status"),
                                            Active_YN = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Active_YN"),
                                            Deal_No = DB_Com_Methods.Get_Record_Value(drRow, "Deal_No"),
                                            Event_ID = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Event_ID"),
                                            FIM_ID = DB_Com_Methods.Get_Record_Value(drRow, "FIM_ID"),
                                            Leg_Authorized_YN = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Leg_Authorized_YN"),
                                            Template_ID = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Template_ID"),
                                            Trade_Authorization_Status = DB_Com_Methods.Get_Record_Value(drRow, "FIM_Trade_Authorization_Status"),
                                            Event_Code = DB_Com_Methods.Get_Record_Value(drRow, "TELVODEX_Event_Code"),
                                            Product_Code = DB_Com_Methods.Get_Record_Value(drRow, "Product_Code"),
                                            Template_Code = DB_Com_Methods.Get_Record_Value(drRow, "TELVODEX_Template_Code")
                                        }
                                      );
                    }
                }

                return ObjResponse.ToArray();
            }
            catch (Exception)
            {
                // Any failure returns null rather than an empty array. The logger passed in is not
                // written on this path.
                return null;
            }
        }
    }
}
