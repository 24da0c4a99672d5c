/*
 * Builds the parameter arrays that the RFQ service passes to its stored procedures. Each method
 * creates SqlParameter objects whose names must match the parameters the procedure declares. Most
 * of them also append the five database names from PELRORIO_DBN.Instance(), so the procedure can
 * reach tables in each database. The booking and queue methods add an output parameter created by
 * the caller's IFINIQDBAccess, and its value is read after the call. Any exception raised while
 * building is rethrown as a new Exception whose message carries the method name and the original
 * exception text.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PelroRio.Services.UCP_RFQ
{
    internal class StoredProcedureParameters
    {
        /// <summary>
        /// Held from the constructor; none of the methods here write to it.
        /// </summary>
        private LogMessages OLogMessages;
        public StoredProcedureParameters(LogMessages PLogMessages)
        {
            this.OLogMessages = PLogMessages;
        }

        internal IDbDataParameter[] InitializeSpParam_GenerateRFQ(UcpRfqRequestParam OUcpRfqRequestParam)
        {
            // The fixed size of 18 matches the assignments below: 13 request values at indexes 0
            // to 12, and five database names at 13 to 17. Adding a parameter means enlarging the
            // array as well; otherwise the assignment throws IndexOutOfRangeException, which the
            // catch then wraps.
            IDbDataParameter[] spParam = new IDbDataParameter[18];
            try
            {
                spParam[0] = new SqlParameter("@HomeEntityId", OUcpRfqRequestParam.HomeEntityId);
                spParam[1] = new SqlParameter("@HomeEntityCode", OUcpRfqRequestParam.HomeEntityCode);
                spParam[2] = new SqlParameter("@HomeEntityName", OUcpRfqRequestParam.HomeEntityName);
                spParam[3] = new SqlParameter("@LoginId", OUcpRfqRequestParam.LoginId);
                spParam[4] = new SqlParameter("@Param5", OUcpRfqRequestParam.Param5);
                spParam[5] = new SqlParameter("@Param6", OUcpRfqRequestParam.Param6);
                spParam[6] = new SqlParameter("@Param7", OUcpRfqRequestParam.Param7);
                spParam[7] = new SqlParameter("@Param8", OUcpRfqRequestParam.Param8);
                spParam[8] = new SqlParameter("@Param9", OUcpRfqRequestParam.Param9);
                spParam[9] = new SqlParameter("@Param10", OUcpRfqRequestParam.Param10);
                spParam[10] = new SqlParameter("@Param11", OUcpRfqRequestParam.Param11);
                spParam[11] = new SqlParameter("@Param12", OUcpRfqRequestParam.Param12);
                spParam[12] = new SqlParameter("@Param13", OUcpRfqRequestParam.Param13);
                // The five database-name parameters come from the shared PELRORIO_DBN instance, so
                // the procedure can address each database by name.
                spParam[13] = new SqlParameter("@PelroRioCommonDBName", PELRORIO_DBN.Instance().CommonDBName);
                spParam[14] = new SqlParameter("@DefinitioinDBName", PELRORIO_DBN.Instance().DefinitionDBName);
                spParam[15] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                spParam[16] = new SqlParameter("@DcdBName", PELRORIO_DBN.Instance().DCDDBName);
                spParam[17] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                return spParam;
            }
            catch (Exception ex)
            {
                // The new exception keeps the original only as text in its message, not as
                // InnerException, so ErrorLog's inner-chain entries will not list it separately.
                throw new Exception(" Error while InitializeSpParam() " + ex.ToString());

            }
        }


        internal IDbDataParameter[] InitializeSpParam_GetBuyerIssuerMapping(int EntityId, string HomeEntityName, string LoginId, string ProductCode)
        {
            // Nine parameters: the four lookup inputs, including the product code, followed by the
            // five database names.
            IDbDataParameter[] spParam = new IDbDataParameter[9];
            try
            {

                spParam[0] = new SqlParameter("@HomeEntityName", HomeEntityName);
                spParam[1] = new SqlParameter("@LoginId", LoginId);
                spParam[2] = new SqlParameter("@EntityId", EntityId);
                spParam[3] = new SqlParameter("@ProductCode", ProductCode);
                spParam[4] = new SqlParameter("@PelroRioCommonDBName", PELRORIO_DBN.Instance().CommonDBName);
                spParam[5] = new SqlParameter("@DefinitioinDBName", PELRORIO_DBN.Instance().DefinitionDBName);
                spParam[6] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                spParam[7] = new SqlParameter("@DcdBName", PELRORIO_DBN.Instance().DCDDBName);
                spParam[8] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                return spParam;
            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_GetBuyerIssuerMapping() " + ex.ToString());

            }
        }


        internal IDbDataParameter[] InitializeSpParam_GetProductDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId)
        {
            // Nine parameters: four inputs that identify the entity, login and note, followed by
            // the five database names.
            IDbDataParameter[] spParam = new IDbDataParameter[9];
            try
            {

                spParam[0] = new SqlParameter("@HomeEntityName", HomeEntityName);
                spParam[1] = new SqlParameter("@LoginId", LoginId);
                spParam[2] = new SqlParameter("@EntityId", EntityId);
                // NoteMasterId is sent as its decimal text, so 42 becomes "42", and the parameter
                // type is inferred from a string rather than from an int.
                spParam[3] = new SqlParameter("@NoteMasterId", Convert.ToString(NoteMasterId));
                spParam[4] = new SqlParameter("@PelroRioCommonDBName", PELRORIO_DBN.Instance().CommonDBName);
                spParam[5] = new SqlParameter("@DefinitioinDBName", PELRORIO_DBN.Instance().DefinitionDBName);
                spParam[6] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                spParam[7] = new SqlParameter("@DcdBName", PELRORIO_DBN.Instance().DCDDBName);
                spParam[8] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                return spParam;
            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_GetProductDetails() " + ex.ToString());

            }
        }


        /// <summary>
        /// InitializeSpParam_InitializeGetBookingCenterDetails
        /// </summary>
        internal IDbDataParameter[] InitializeSpParam_InitializeGetBookingCenterDetails(int EntityId, string HomeEntityName, string LoginId)
        {
            // Eight parameters: entity name, login and entity id, followed by the five database
            // names; no branch or customer filter is sent.
            IDbDataParameter[] spParam = new IDbDataParameter[8];
            try
            {
                spParam[0] = new SqlParameter("@HomeEntityName", HomeEntityName);
                spParam[1] = new SqlParameter("@LoginId", LoginId);
                spParam[2] = new SqlParameter("@EntityId", EntityId);
                spParam[3] = new SqlParameter("@PelroRioCommonDBName", PELRORIO_DBN.Instance().CommonDBName);
                spParam[4] = new SqlParameter("@DefinitioinDBName", PELRORIO_DBN.Instance().DefinitionDBName);
                spParam[5] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                spParam[6] = new SqlParameter("@DcdBName", PELRORIO_DBN.Instance().DCDDBName);
                spParam[7] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                return spParam;
            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_InitializeGetBookingCenterDetails() " + ex.ToString());

            }
        }

        internal IDbDataParameter[] InitializeSpParam_GetCustomerDetails(int EntityId, string HomeEntityName, string LoginId, string BookingBranch, string CustomerName)
        {
            // Ten parameters: the three entity and login inputs, then the booking branch and
            // customer name, then the five database names.
            IDbDataParameter[] spParam = new IDbDataParameter[10];
            try
            {
                spParam[0] = new SqlParameter("@HomeEntityName", HomeEntityName);
                spParam[1] = new SqlParameter("@LoginId", LoginId);
                spParam[2] = new SqlParameter("@EntityId", EntityId);
                spParam[3] = new SqlParameter("@BookingBranch", BookingBranch);
                spParam[4] = new SqlParameter("@CustomerName", CustomerName);
                spParam[5] = new SqlParameter("@PelroRioCommonDBName", PELRORIO_DBN.Instance().CommonDBName);
                spParam[6] = new SqlParameter("@DefinitioinDBName", PELRORIO_DBN.Instance().DefinitionDBName);
                spParam[7] = new SqlParameter("@CustomerDbName", PELRORIO_DBN.Instance().CustomerDbName);
                spParam[8] = new SqlParameter("@DcdBName", PELRORIO_DBN.Instance().DCDDBName);
                spParam[9] = new SqlParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName);
                return spParam;
            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_GetCustomerDetails() " + ex.ToString());

            }
        }


        /// <summary>
        /// <para>
        /// For casting ProductLegDetails.
        /// </para>
        /// </summary>
        internal IDbDataParameter[] InitializeSpParam_BookNewOrder(IFINIQDBAccess OIFINIQDBAccess, int EntityId, string LoginId, int NoteMasterId, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, ProductLegDetails[] oProductLegDetails)
        {
            try
            {
                // Leg details travel to the procedure as a table-valued parameter, built by the
                // ToDataTable extension from the leg array. @UDT_UCPDealData gets a C# null rather
                // than DBNull.Value, and SqlClient sends a null-valued parameter as not supplied,
                // so the procedure's default for it applies. Upfront and Price are sent as the
                // text "0", QCode as "Electronic", and the referral, account, remark and portfolio
                // fields as empty strings.
                List<IDbDataParameter> SpParams = new List<IDbDataParameter>()
                {
                    new SqlParameter("@UDT_UCPDealData",null),
                    new SqlParameter("@UDT_OrderData",oProductLegDetails.ToDataTable<ProductLegDetails>()),
                    new SqlParameter("@NoteMasterId",NoteMasterId),
                    new SqlParameter("@InsertUpdate","INSERT"),
                    new SqlParameter("@Upfront","0"),
                    new SqlParameter("@Price","0"),
                    new SqlParameter("@QCode","Electronic"),
                    new SqlParameter("@UserName",LoginId),
                    new SqlParameter("@AdvReason",AdvRsn),
                    new SqlParameter("@Referral_YN",""),
                    new SqlParameter("@CashSettlementAccount",""),
                    new SqlParameter("@CashSettlementCcy",""),
                    new SqlParameter("@ELIAccount",""),
                    new SqlParameter("@SecuritiesAccount",""),
                    new SqlParameter("@Remark",""),
                    new SqlParameter("@PICOP",""),
                    new SqlParameter("@USDequiv",""),
                    new SqlParameter("@PortfolioID",""),
                    new SqlParameter("@PortfolioName",""),
                    new SqlParameter("@NonBestPriceTrancheRemark",NonBestPriceRsn+"||"+ NonBestPriceOtherRsn),
                    OIFINIQDBAccess.GetOUTParameter("@NoteDealID", 500, DbType.String)
                };
                // The tranche remark joins both reasons with "||": "Late" and "Other" give
                // "Late||Other", and two null reasons give just "||". @NoteDealID is a string
                // output of size 500 that holds whatever the procedure sets, and the caller reads
                // it after execution.
                return SpParams.ToArray();

            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_BookNewOrder() " + ex.ToString());

            }
        }


        internal IDbDataParameter[] InitializeSpParam_PushNextQueue(IFINIQDBAccess OIFINIQDBAccess, string LoginId, int TokenId, int ButtonId)
        {
            try
            {
                // The token and button ids are passed as given, the remark is fixed to "Book
                // Building", and @return_queue_name is a string output of size 500 that is read
                // back after the call.
                List<IDbDataParameter> SpParams = new List<IDbDataParameter>()
                {
                    new SqlParameter("@tokenid",TokenId),
                    new SqlParameter("@button_id",ButtonId),
                    new SqlParameter("@Remark","Book Building"),
                    new SqlParameter("@login_ID",LoginId),
                    OIFINIQDBAccess.GetOUTParameter("@return_queue_name", 500, DbType.String)
                };
                return SpParams.ToArray();

            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_BookNewOrder() " + ex.ToString());
            }
        }

        /// <summary>
        /// For getting the Order Type
        /// </summary>
        internal IDbDataParameter[] InitializeSpParam_OrderType(IFINIQDBAccess OIFINIQDBAccess
             , int EntityId
             , string HomeEntityName
             , string LoginId
             , int NoteMasterId
             , string OrderType
             , string Share
             , string OrderTypeAmount
             )
        {
            try
            {
                // Seven input parameters with no database names and no output parameter; Share and
                // OrderTypeAmount are passed as strings exactly as received.
                List<IDbDataParameter> SpParams = new List<IDbDataParameter>()
                {
                    new SqlParameter("@OrderType",OrderType),
                    new SqlParameter("@NoteMasterId",NoteMasterId) ,
                    new SqlParameter("@Share",Share) ,
                    new SqlParameter("@OrderTypeAmount",OrderTypeAmount) ,
                    new SqlParameter("@EntityId",EntityId),
                    new SqlParameter("@HomeEntityName",HomeEntityName),
                    new SqlParameter("@LoginId",LoginId)

                };
                return SpParams.ToArray();

            }
            catch (Exception ex)
            {
                throw new Exception(" Error while InitializeSpParam_OrderType() " + ex.ToString());

            }
        }
    }
}
