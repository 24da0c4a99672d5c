/*
 * Exposes a WCF service that reads rules-and-spread reference data and changes spread and band
 * records, with a data-access class underneath that builds the SQL text. Each public service
 * method delegates to one shared SpreadAndRules instance, which asks PELRORIO_DB_FACTORY for a
 * database accessor on every call and sends the query through it. Read methods return a DataTable
 * that the service turns into arrays of the data-contract classes declared at the end of the file.
 * The band delete removes one row from the band table chosen by a type code and, for delta bands,
 * then writes an audit row whose AuditID is derived from the current maximum.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using PelroRio.Service.RulesAndSpread.Rules_And_Spreads.DB_Provider;
using PelroRio.SVCLib.Core;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads;
using System.Data.SqlClient;

namespace PelroRio.Service.RulesAndSpread.Rules_And_Spreads
{
    /// <summary>
    /// Service implementation of IRulesAndSpread. Most read methods return null both when the
    /// accessor returns no table and when the table has zero rows, so callers must handle null and
    /// never receive an empty array from them.
    /// </summary>
    public class RulesAndSpreadService : IRulesAndSpread
    {
        /// <summary>
        /// Created once in the constructor and used by every service method; SpreadAndRules keeps
        /// no fields of its own, so calls share no query state through it.
        /// </summary>
        SpreadAndRules objDB;
        public RulesAndSpreadService()
        {
            objDB = new SpreadAndRules();
        }

        //SpecialSpread
        public FillAssetsPairControlResponse[] FillAssetsPairControl()
        {
            DataTable dt = null;
            try
            {
                // Distinct codes of active FX crosses; each DataTable row becomes one
                // FillAssetsPairControlResponse through the ToList extension.
                dt = objDB.FillAssetsPairControl();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<FillAssetsPairControlResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Product ids and codes in product_id order, with the same null result for a missing or
        /// empty table.
        /// </summary>
        public GetProductListResponse[] DB_GetProductList()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetProductList();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetProductListResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every AssetDef column is selected, and the rows are converted through ToList into
        /// FillAssetsCodeControlResponse, whose properties list the columns callers read.
        /// </summary>
        public FillAssetsCodeControlResponse[] FillAssetsCodeControl()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.FillAssetsCodeControl();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<FillAssetsCodeControlResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_INSERT_OLDVALUESINTO(int intSpreadId, string strBidType_Old, double dblBidValue_Old, string strOfferType_Old, double dblOfferValue_Old, string strSalesSpread_Old)
        {
            try
            {
                // The data layer turns any exception inside its own method into false, so a failed
                // update normally reaches the caller as false rather than as an exception; this
                // catch rethrows unchanged with the bare throw.
                return objDB.DB_INSERT_OLDVALUESINTO(intSpreadId, strBidType_Old, dblBidValue_Old, strOfferType_Old, dblOfferValue_Old, strSalesSpread_Old);
            }
            catch (Exception)
            {
                throw;
            }
        }




        public misc[] DB_Get_StaffIndicatorFromCommonData(long I_EntityId = 0)
        {
            try
            {
                // Unlike the sibling readers, the table goes straight into ToList with no null or
                // row-count check, so the result for an empty table is whatever that extension
                // returns.
                return objDB.DB_Get_StaffIndicatorFromCommonData(I_EntityId).ToList<misc>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public CustomerRelationship[] DB_Get_RelPackageCode(long I_lngEntityId)
        {
            DataTable dt = null;
            try
            {
                // Active customer relationship codes and types for the given entity; a null or
                // empty table gives null.
                dt = objDB.DB_Get_RelPackageCode(I_lngEntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CustomerRelationship>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Delete_ALLBand_Data(G_DeltaBand[] I_ALLDCDBand_Log, int index,string BandType)
        {
            // No try block here: exceptions from the data layer arrive as a plain Exception whose
            // message starts with the method-name prefix added there.
            return objDB.DB_Delete_ALLBand_Data(I_ALLDCDBand_Log, index, BandType);
        }

    }


}

namespace PelroRio.Service.RulesAndSpread.Rules_And_Spreads.DB_Provider
{
    /// <summary>
    /// Builds SQL strings and runs them through an IFINIQDBAccess accessor. Tables are qualified as
    /// database name, two dots and table name, with the database name taken from
    /// PELRORIO_DBN.Instance(), and DB_Com_Methods.WNLC() is appended after each table name in the
    /// read queries.
    /// </summary>
    internal class SpreadAndRules
    {
        //SpecialSpread
        internal DataTable FillAssetsPairControl()
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The accessor is opened on the definition database and the query names the same
                // database explicitly.
                IFINIQDBAccess objSpecialSpreadDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL.AppendLine(" SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + "");
                // Only FX-market rows with ActivationFlag 1 are kept.
                strSQL.AppendLine(" WHERE TypeMarket='FX' AND ActivationFlag=1");
                // Grouping by Code yields one row per code even when several crosses share it, so
                // the result holds only the Code column.
                strSQL.AppendLine(" GROUP By Code");
                return objSpecialSpreadDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }
        internal DataTable DB_GetProductList()
        {
            IFINIQDBAccess objSpecialSpreadDB;
            StringBuilder strSQL = new StringBuilder();
            try
            {

                objSpecialSpreadDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Rows come back sorted by product_id so callers receive products in id order.
                strSQL.AppendLine("SELECT Product_Id,Product_Code FROM  "
                + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " order by product_id ");
                return objSpecialSpreadDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objSpecialSpreadDB = null;
                strSQL = null;
            }
        }

        internal DataTable FillAssetsCodeControl()
        {
            IFINIQDBAccess objSpecialSpreadDB;
            StringBuilder strSQL = new StringBuilder();
            try
            {

                objSpecialSpreadDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // All columns are selected and sorted by Code ascending; the column set decides
                // which FillAssetsCodeControlResponse properties can be filled.
                strSQL.AppendLine("SELECT * FROM  "
                + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " ORDER BY Code ASC");
                return objSpecialSpreadDB.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objSpecialSpreadDB = null;
                strSQL = null;
            }
        }



        internal DataTable DB_Get_RelPackageCode(long I_lngEntityId = 0)
        {
            string strSql = "";
            IFINIQDBAccess objMatDB = null;
            try
            {
                objMatDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);


                // The entity id is written into the SQL as a quoted literal, so an id of 42
                // becomes CRM_Entity_Id = '42'; only rows with CRM_Active_YN = 'Y' are returned.
                // With the default 0 the literal is '0'.
                strSql = "SELECT CRM_Customer_Code,CRM_Customer_Type " +
                        "FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Relationship_Master " + DB_Com_Methods.WNLC() + " " +
                        "WHERE CRM_Entity_Id = '" + I_lngEntityId.ToString() + "' AND CRM_Active_YN = 'Y'";
                return objMatDB.GetDataTable(strSql);

            }
            catch (Exception exp)
            {
                // The rethrown exception is a plain Exception carrying only the original message
                // after a fixed prefix, so callers cannot tell the original exception type.
                throw new Exception("Error in function DB_Get_RelPackageCode!.." + exp.Message.ToString());
            }
        }
        internal DataTable DB_Get_StaffIndicatorFromCommonData(long I_EntityId = 0)
        {
            StringBuilder strQuery = new StringBuilder("");
            IFINIQDBAccess objMatDB = null;
            try
            {
                objMatDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // The first character of misc1 is upper-cased and the rest kept as stored, so
                // 'staff' is returned as 'Staff'; the alias keeps the column name misc1 for the
                // misc contract. Only rows with Data_Type 'Staff_Indicator' are read.
                strQuery.AppendLine("SELECT UPPER(LEFT(misc1,1))+SUBSTRING(misc1,2,LEN(misc1)) as misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName +
                    "..Common_Data " + DB_Com_Methods.WNLC() + " WHERE Data_Type = 'Staff_Indicator'");

                return objMatDB.GetDataTable(strQuery.ToString());
            }
            catch (Exception exp)
            {
                throw new Exception("Error in function DB_Get_StaffIndicatorFromCommonData!.." + exp.Message.ToString());
            }
        }

        /// <summary>
        /// Two nested try blocks: the inner one rewraps any error with a message prefix and the
        /// outer one turns every exception, including that rewrapped one, into false. The method
        /// therefore returns true only when ExecuteSQL reports success.
        /// </summary>
        internal bool DB_INSERT_OLDVALUESINTO(int intSpreadId, string strBidType_Old, double dblBidValue_Old, string strOfferType_Old, double dblOfferValue_Old, string strSalesSpread_Old)
        {
            try
            {

                StringBuilder strQuery = new StringBuilder("");
                try
                {
                    IFINIQDBAccess objSpecialSpreadDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IDbDataParameter[] parameterList = new IDbDataParameter[3];
                    // Null strings are replaced with an empty string before binding, so the three
                    // text columns receive '' rather than a database null.
                    parameterList[0] = objSpecialSpreadDB.GetINParameter("@SalesSpread_Old", strSalesSpread_Old ?? "", DbType.String);
                    parameterList[1] = objSpecialSpreadDB.GetINParameter("@BidType_Old", strBidType_Old ?? "", DbType.String);
                    parameterList[2] = objSpecialSpreadDB.GetINParameter("@OfferType_Old", strOfferType_Old ?? "", DbType.String);
                    // The ROWLOCK hint asks SQL Server to lock rows rather than pages or the table
                    // during the update.
                    strQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH(ROWLOCK)");
                    strQuery.AppendLine(" SET");
                    strQuery.AppendLine(" SalesSpread_Old=@SalesSpread_Old,");
                    strQuery.AppendLine(" BidType_Old=@BidType_Old,");
                    // The two double values are formatted with double.ToString() and written as
                    // quoted literals, so their text follows the thread's current culture; for
                    // example 1.5 becomes '1.5' under a culture that uses a dot.
                    strQuery.AppendLine(" BidValue_Old='" + dblBidValue_Old.ToString() + "',");
                    strQuery.AppendLine(" OfferType_Old=@OfferType_Old,");
                    strQuery.AppendLine(" OfferValue_Old='" + dblOfferValue_Old.ToString() + "'");
                    // The row is chosen by SpreadId, written as a quoted literal, so 17 becomes
                    // SpreadId='17'.
                    strQuery.AppendLine(" WHERE SpreadId='" + intSpreadId.ToString() + "'");
                    // The accessor's result is passed through unchanged as the method's result.
                    if (objSpecialSpreadDB.ExecuteSQL(strQuery.ToString(), parameterList))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception exp)
                {
                    throw new Exception("Error in function DB_INSERT_OLDVALUESINTO!.." + exp.Message.ToString());
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the band entry at position index of the array from the table picked by BandType,
        /// matching on its entity id and ID. For "DEL" it then inserts a deletion record into
        /// BandDelta_Log; "MAT" and "NOT" write no log. The result is true for "MAT" and "NOT" when
        /// the delete succeeds, and for "DEL" only when both the delete and the log insert succeed.
        /// index must lie inside the array, since every parameter is read from that element.
        /// </summary>
        public bool DB_Delete_ALLBand_Data(G_DeltaBand[] I_ALLDCDBand_Log, int index,string BandType)
        {

            string strTableName = "";
            IFINIQDBAccess objDCDDB = null;
            StringBuilder sbSQL = null;

            try
            {
                objDCDDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Maps the three band codes to their tables: "DEL" to BandDelta, "MAT" to
                // BandMaturity, "NOT" to BandNotional.
                switch (BandType)
                {
                    case "DEL": //Delta BandDelta table name for deletion
                        strTableName = "BandDelta";
                        break;
                    case "MAT": //Maturity BandMaturity table name for deletion
                        strTableName = "BandMaturity";
                        break;
                    case "NOT": //Notional BandNotional table name for deletion
                        strTableName = "BandNotional";
                        break;
                }



                sbSQL = new StringBuilder();

                // The table name is not prefixed with a database name here, unlike the log insert
                // further down.
                sbSQL.Append(" DELETE FROM ").Append(strTableName).Append(" ");

                IDbDataParameter[] deleteParameters = new IDbDataParameter[0];
                if (BandType == "DEL" || BandType == "MAT" || BandType == "NOT")
                {
                    // Both parameters are taken from the selected array element and bound as
                    // strings.
                    deleteParameters = new IDbDataParameter[2];
                    deleteParameters[0] = objDCDDB.GetINParameter("@EntityID", I_ALLDCDBand_Log[index].I_Band_Entity, DbType.String);
                    deleteParameters[1] = objDCDDB.GetINParameter("@ID", I_ALLDCDBand_Log[index].ID, DbType.String);
                }

                // Each band table names its entity column with its own prefix, BD_, BM_ or BN_,
                // while the ID column has the same name in all three.
                if (BandType == "DEL")
                {
                    sbSQL.Append(" WHERE BD_Entity_Id = ")
                          .Append("@EntityID")
                          .Append(" And ID = ")
                          .Append("@ID");
                }
                else if (BandType == "MAT")
                {
                    sbSQL.Append(" WHERE BM_Entity_Id = ")
                          .Append("@EntityID")
                         .Append("  And ID = ")
                          .Append("@ID");
                }
                else if (BandType == "NOT")
                {
                    sbSQL.Append(" WHERE BN_Entity_Id = ")
                          .Append("@EntityID")
                          .Append("  And ID = ")
                          .Append("@ID");
                }

                // The log insert runs only after the delete reports success; a failed delete
                // returns false for every band type.
                if (objDCDDB.ExecuteSQL(sbSQL.ToString(), deleteParameters))
                {
                    if (BandType == "DEL")
                    {
                        {
                            IDbDataParameter[] parameterList = new IDbDataParameter[11];

                            sbSQL = new StringBuilder();

                            // The log row copies the deleted band's own values from the same array
                            // element, so the log records what was removed.
                            parameterList[0] = objDCDDB.GetINParameter("@BandCode", I_ALLDCDBand_Log[index].BandCode, DbType.String);
                            parameterList[1] = objDCDDB.GetINParameter("@BandDescription", I_ALLDCDBand_Log[index].BandDescription, DbType.String);
                            parameterList[2] = objDCDDB.GetINParameter("@LowerBound", I_ALLDCDBand_Log[index].LowerBound, DbType.String);
                            parameterList[3] = objDCDDB.GetINParameter("@UpperBound", I_ALLDCDBand_Log[index].UpperBound, DbType.String);
                            parameterList[4] = objDCDDB.GetINParameter("@ID", I_ALLDCDBand_Log[index].ID, DbType.String);
                            parameterList[5] = objDCDDB.GetINParameter("@EntityID", I_ALLDCDBand_Log[index].I_Band_Entity, DbType.String);
                            parameterList[6] = objDCDDB.GetINParameter("@UserID", I_ALLDCDBand_Log[index].UserID, DbType.String);
                            parameterList[7] = objDCDDB.GetINParameter("@IpAdress", I_ALLDCDBand_Log[index].IpAdress, DbType.String);
                            // A null currency pair or denomination is bound as an empty string
                            // instead of a null value.
                            if (I_ALLDCDBand_Log[index].ProductCcyPair != null)
                            {
                                parameterList[8] = objDCDDB.GetINParameter("@ProductCcy", I_ALLDCDBand_Log[index].ProductCcyPair, DbType.String);
                            }
                            else
                            {
                                parameterList[8] = objDCDDB.GetINParameter("@ProductCcy", "", DbType.String);
                            }
                            if (I_ALLDCDBand_Log[index].DenominationDelta != null)
                            {
                                parameterList[9] = objDCDDB.GetINParameter("@DenominationDelta", I_ALLDCDBand_Log[index].DenominationDelta, DbType.String);
                            }
                            else
                            {
                                parameterList[9] = objDCDDB.GetINParameter("@DenominationDelta", "", DbType.String);
                            }

                            long lngmax = 0;
                            StringBuilder strmax = new StringBuilder();
                            // The next AuditID is found by reading the current maximum from
                            // BandDelta_Log.
                            strmax.AppendLine("Select max(AuditID) from " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log");

                            lngmax = objDCDDB.ExecuteIntegerScalar(strmax.ToString());
                            // The new id is the maximum plus one, so a current maximum of 57 gives
                            // AuditID 58.
                            lngmax++;

                            // After the increment the value is 0 only when the scalar call
                            // returned -1; in that case no log row is written and the method
                            // returns false.
                            if (lngmax == 0)
                                return false;

                            sbSQL.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta_Log(AuditID,");
                            sbSQL.AppendLine("BandCode ,BandDescription ,LowerBound ,UpperBound,ProductCCYPair,DenominationDelta ,BD_Entity_Id ,IUDType ");
                            sbSQL.AppendLine(",AuditActionBy ,AuditActionAt ,Old_New_Flag,SequenceId,AuditIp");

                            // AuditID is written as a literal number, and the row is marked with
                            // IUDType 'D', Old_New_Flag 'O' and SequenceId '1', with the server's
                            // getdate() as the action time.
                            sbSQL.AppendLine(")Values(" + lngmax.ToString() + ",@BandCode,@BandDescription,@LowerBound,@UpperBound,@ProductCcy,@DenominationDelta,@EntityID,'D',@UserID,getdate(),'O','1',@IpAdress)");

                            if (objDCDDB.ExecuteSQL(sbSQL.ToString(), parameterList))
                            {
                                return true;
                            }
                        }
                    }
                    // Reached for "MAT" and "NOT" after a successful delete, giving true, and for
                    // "DEL" when the log insert did not succeed, giving false.
                    return BandType != "DEL";
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                // Any exception, including an index outside the array, reaches the caller as a
                // plain Exception with this prefix before the original message.
                throw new Exception("Error in function DB_Delete_ALLBand_Data!.." + exp.Message.ToString());
            }
            finally
            {
                objDCDDB = null;
            }
        }





    }
}


namespace PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads
{
    //SpecialSpread
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FillAssetsPairControlResponse
    {
        /// <summary>
        /// Holds the single Code column returned by the FX cross query.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
    }
    /// <summary>
    /// Mirrors the Product_Id and Product_Code columns selected from Product_Class.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetProductListResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int64 Product_Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code { get; set; }
    }
    /// <summary>
    /// Target type for the SELECT * on AssetDef; its properties name the AssetDef columns that
    /// callers can read.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FillAssetsCodeControlResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int64 ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LongName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuotedAgainst { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuotationOrder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single DecimalAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single DecimalRate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single YearBasisShortTerm { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single YearBasisLongTerm { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeoCity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeoCountry { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeoRegion { get; set; }
        /// <summary>
        /// Holiday flags are ints, one per weekday; Friday to Sunday are declared here and Monday
        /// to Thursday further down.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidayFriday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidaySaturday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidaySunday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlementCutoff { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlementMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SettlementRealTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc2 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc3 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single DisplayPriority { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single DisplayColor { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateIdentifierAlias { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateIdentifierAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single AlternateIdentifierNumeric { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeMarket { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeAsset { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CategoryRisk { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CategoryGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single RiskIRVol { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single RiskFXVol { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ActivationFlag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single LotSize { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Single Unit { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuoteType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RateInterpolationBasis { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateLongName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Restricted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Equity_Asset_Class { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Equity_Risk_Score { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_Currency_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string logo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float IM { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float MM { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CM { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Updated_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Updated_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AD_NDF_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateDenominationCurrency { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateAssetName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NEWLY_Listed_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bloomberg_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISIN_code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CD_NDF_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Interest_type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tenor_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Suspension_YN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Suspended_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Suspended_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string draft_Suspended_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string draft_Suspended_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset_group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssetExemption { get; set; }
        /// <summary>
        /// Declared as Int64, unlike most numeric members of this class, which are Single or int.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int64 YC_RateFeedDownTimeThreshold { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidayMonday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidayTuesday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidayWednesday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FixedHolidayThursday { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Corporate_Action_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Corporate_Action_Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Corporate_Action_Processed_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Corporate_Action_Processed_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Corporate_Action_Approved_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Corporate_Action_Approved_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public String Corporate_Action_Rejected_At { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Corporate_Action_Rejected_By { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amendment_Ratio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Valoren_Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Byte Country_Flag { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int32 OrderPriority { get; set; }
    }

    /// <summary>
    /// Carries the misc1 alias of the staff indicator query, whose first letter has already been
    /// upper-cased in SQL.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class misc
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string misc1 { get; set; }
        }

    /// <summary>
    /// Holds the two columns read from Customer_Relationship_Master for one entity.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CustomerRelationship
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRM_Customer_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRM_Customer_Type { get; set; }
    }

    /// <summary>
    /// Input element for band deletion. The delete reads I_Band_Entity and ID, and the delta log
    /// insert also reads BandCode, BandDescription, LowerBound, UpperBound, ProductCcyPair,
    /// DenominationDelta, UserID and IpAdress; every value is a string, including the bounds.
    /// </summary>
    public class G_DeltaBand
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BandCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BandDescription { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LowerBound { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpperBound { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCcyPair { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DenominationDelta { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DenominationMat { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BM_ProductCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BN_ProductCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DenominationCcy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string I_Band_Entity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }
        /// <summary>
        /// Written to AuditActionBy in the delta log row.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID { get; set; }
        /// <summary>
        /// Written to AuditIp in the delta log row.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IpAdress { get; set; }
    }


}
