/*
 * Reads, inserts, updates and deletes quote validity time rows (RFQ, spot rate and swap point
 * times per entity, deal type and channel) in the common database, checks whether such a row
 * already exists, and lists FX products. Every method builds parameterized SQL in the shared `SQL`
 * field and runs it through the shared `oConn` accessor, which it creates only when the field is
 * null. The `finally` block of every method sets both fields back to null, so each call starts
 * with a fresh builder and a fresh accessor from the factory. Insert and update wrap their
 * statement in a transaction that is committed when `ExecuteSQL` returns true and rolled back when
 * it returns false; delete runs without one. Any exception reaches the caller as a
 * `FaultException` that carries only the innermost exception's message.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.DB_Provider.QuoteValidityTimer
{
    /// <summary>
    /// Data access class for quote validity times; it has no constructor, so both fields start as
    /// null.
    /// </summary>
    class DB_QuoteValidityTimer
    {
        /// <summary>
        /// Holds the statement text during one call only; each method creates it at the start and
        /// nulls it in `finally`.
        /// </summary>
        System.Text.StringBuilder SQL;
        /// <summary>
        /// Created lazily inside each method and cleared in each `finally`, so one call never
        /// reuses another call's accessor or transaction.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns every deal type row for one entity and channel, with the entity's name added
        /// from Entity_Master as [Entity Name]. The inner join leaves out timer rows whose EntityID
        /// has no matching entity_id in Entity_Master.
        /// </summary>
        internal DataTable DB_GetQuoteTimerData(string EntityID, string Channel)
        {
            try
            {
                 SQL = new StringBuilder();                 
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                oParams[0] = new SqlParameter("@EntityID", EntityID);
                oParams[1] = new SqlParameter("@Channel", Channel);                                                     
                SQL.AppendLine("select  EntityID,ENTMST.entity_name As [Entity Name] ,DealType, RFQ_Time, SpotRate_ValidityTime,SwapPoints_ValidityTime,Channel,QVT.CreatedBy,QVT.CreatedAt,UpdatedBy,UpdatedAt from  " );
                // The database name is prefixed with "..", which in SQL Server means the default
                // schema of that database.
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Quote_Validity_Time_By_DealType QVT  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine( " Inner Join " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ENTMST   ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine( " On QVT.EntityID =ENTMST.entity_id" );
                SQL.AppendLine(" Where EntityID=@EntityID");
                SQL.AppendLine("  And  QVT.Channel=@Channel");
                
                return oConn.GetDataTable(SQL.ToString(), oParams);
            }
            catch (Exception  ex)
            {
                // The type and stack of the original exception are dropped; WCF clients see only
                // the base exception's message text.
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                // Runs on success and on failure, so the next call always asks the factory for a
                // new accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Adds one row. CreatedAt comes from the server's GETDATE(), and UpdatedBy and UpdatedAt
        /// are not in the column list. This method does not check for an existing row;
        /// DB_chkDuplicateQuoteValidityTime runs that query separately.
        /// </summary>
        internal bool DB_insertQuoteValidityTimer(PelroRio.DataContracts.QuoteValidityTimer.QuoteValidityTimerData QVTData)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The transaction begins before the statement, so the commit or rollback below
                // covers exactly this insert.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                bool zblnSetData;
                
                IDbDataParameter[] oParams = new IDbDataParameter[7];
                oParams[0] = new SqlParameter( "@EntityID", QVTData.EntityID);
                oParams[1] = new SqlParameter( "@Dealtype", QVTData.DealType);
                oParams[2] = new SqlParameter( "@SpotRate_ValidityTime", QVTData.SpotRate_ValidityTime);
                oParams[3] = new SqlParameter( "@SwapPoints_ValidityTime", QVTData.SwapPoints_ValidityTime);
                oParams[4] = new SqlParameter( "@Channel", QVTData.Channel);
                oParams[5] = new SqlParameter( "@Createdby", QVTData.CreatedBy);
                oParams[6] = new SqlParameter( "@RFQ_Time", QVTData.RFQ_Time);
                SQL.AppendLine("Insert into "  ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Quote_Validity_Time_By_DealType ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" (EntityID,DealType,RFQ_Time,SpotRate_ValidityTime,SwapPoints_ValidityTime,Channel,CreatedBy,CreatedAt) values (");
                SQL.AppendLine(" @EntityID "); SQL.AppendLine(", @Dealtype "); SQL.AppendLine(", @RFQ_Time ");
                SQL.AppendLine(", @SpotRate_ValidityTime " ); SQL.AppendLine(", @SwapPoints_ValidityTime "); SQL.AppendLine(", @Channel ");
                SQL.AppendLine(", @Createdby "); SQL.AppendLine(",  GETDATE()  )");
                // The accessor's success flag decides between commit and rollback, and the method
                // returns it unchanged.
                zblnSetData = oConn.ExecuteSQL(SQL.ToString(), oParams);
                if (zblnSetData == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }
                return zblnSetData;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Changes the three time values and the update audit fields of the row matched by
        /// EntityID, DealType and Channel. This is the same triple that the duplicate check tests.
        /// CreatedBy and CreatedAt are left as they are.
        /// </summary>
        internal bool DB_UpdateQuoteValidityTimer(PelroRio.DataContracts.QuoteValidityTimer.QuoteValidityTimerData QVTData)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Same begin, commit and rollback pattern as the insert, driven by the flag from
                // `ExecuteSQL`.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                bool zblnSetData;
                IDbDataParameter[] oParams = new IDbDataParameter[7];
                oParams[0] = new SqlParameter( "@EntityID", QVTData.EntityID);
                oParams[1] = new SqlParameter( "@Dealtype", QVTData.DealType);
                oParams[2] = new SqlParameter( "@SpotRate_ValidityTime", QVTData.SpotRate_ValidityTime);
                oParams[3] = new SqlParameter( "@SwapPoints_ValidityTime", QVTData.SwapPoints_ValidityTime);
                oParams[4] = new SqlParameter( "@Channel", QVTData.Channel);
                oParams[5] = new SqlParameter( "@UpdatedBy", QVTData.UpdatedBy);
                oParams[6] = new SqlParameter("@RFQ_Time", QVTData.RFQ_Time);
                SQL.AppendLine("Update  " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Quote_Validity_Time_By_DealType ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Set ");
                SQL.AppendLine(" SpotRate_ValidityTime=@SpotRate_ValidityTime");         
                SQL.AppendLine(" ,RFQ_Time=@RFQ_Time"); 
                SQL.AppendLine(" , SwapPoints_ValidityTime=@SwapPoints_ValidityTime");                
                SQL.AppendLine(", Updatedby=@UpdatedBy"); 
                // UpdatedAt uses the database server's clock, not the caller's.
                SQL.AppendLine(", UpdatedAt=GETDATE()"); 
                SQL.AppendLine(" Where "); 
                SQL.AppendLine(" EntityID=@EntityID"); 
                SQL.AppendLine(" And DealType=@Dealtype"); 
                SQL.AppendLine(" And Channel=@Channel"); 
                zblnSetData = oConn.ExecuteSQL(SQL.ToString(), oParams);
                if (zblnSetData == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }
                return zblnSetData;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal bool DB_DeleteQuoteValidityTime(PelroRio.DataContracts.QuoteValidityTimer.QuoteValidityTimerData QVTData)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // SplitDealTypes never returns an empty array, so at least one @DealType parameter
                // is always added.
                string[] dealTypes = SplitDealTypes(QVTData.DealType);
                // Channel and entity always take slots 0 and 1; deal type i goes into slot 2 + i.
                IDbDataParameter[] oParams = new IDbDataParameter[2 + dealTypes.Length];
                oParams[0] = new SqlParameter( "@Channel", QVTData.Channel);                
                oParams[1] = new SqlParameter( "@EntityID", QVTData.EntityID);

                StringBuilder dealTypeList = new StringBuilder();
                for (int i = 0; i < dealTypes.Length; i++)
                {
                    // Only generated parameter names go into the SQL text; the deal type values
                    // themselves travel as parameters.
                    string name = "@DealType" + i;
                    oParams[2 + i] = new SqlParameter(name, dealTypes[i]);
                    // A comma goes before every name except the first, for example
                    // "@DealType0,@DealType1,@DealType2".
                    if (i > 0)
                    {
                        dealTypeList.Append(",");
                    }
                    dealTypeList.Append(name);
                }

                SQL.AppendLine("Delete from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Quote_Validity_Time_By_DealType ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where "); 
                SQL.AppendLine("  DealType in   (" + dealTypeList.ToString() + ")");
                SQL.AppendLine(" And EntityID=@EntityID");
                SQL.AppendLine(" And Channel=@Channel");

                bool zblnSetData = oConn.ExecuteSQL(SQL.ToString(), oParams);
                if (zblnSetData == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Turns a deal type list into separate values. Null is treated as empty, one pair of
        /// surrounding parentheses is removed, the text is split on every comma, and each item is
        /// trimmed and unquoted. Example: " ('A','O''B') " becomes "'A','O''B'", then "A" and
        /// "O'B". An empty or null input gives a single empty string. Commas inside quotes still
        /// split the item.
        /// </summary>
        private static string[] SplitDealTypes(string dealTypes)
        {
            string list = (dealTypes ?? "").Trim();
            if (list.StartsWith("(") && list.EndsWith(")"))
            {
                list = list.Substring(1, list.Length - 2);
            }
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // The length check keeps a lone "'" from reaching Substring(1, -1), which would
                // throw; such an item is kept as it is.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    // Doubled single quotes, as written in SQL literals, go back to one quote
                    // after the outer quotes are removed.
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                items[i] = item;
            }
            return items;
        }

        /// <summary>
        /// Returns true when any row already exists for this entity, channel and single deal type.
        /// Only the row count matters, so the query selects the constant 1.
        /// </summary>
        internal bool DB_chkDuplicateQuoteValidityTime(PelroRio.DataContracts.QuoteValidityTimer.QuoteValidityTimerData QVTData)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParams = new IDbDataParameter[3];
                oParams[0] = new SqlParameter( "@EntityID", QVTData.EntityID);
                oParams[1] = new SqlParameter( "@Channel", QVTData.Channel);
                oParams[2] = new SqlParameter( "@DealType", QVTData.DealType);
                SQL.AppendLine("select  1 from  " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Quote_Validity_Time_By_DealType QVT  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where EntityID=@EntityID");
                SQL.AppendLine("  And  QVT.Channel=@Channel");
                SQL.AppendLine("  And  QVT.DealType=@DealType");
                DataTable Dt = oConn.GetDataTable(SQL.ToString(), oParams);

                if (Dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists FX products, adding a display column such as "FX1  ( Spot )" for code "FX1" and
        /// name "Spot". When Product_Name is null, the inner + chain is null and CONCAT treats it
        /// as empty, so only the code remains. No parameters are needed, so the overload without a
        /// parameter array is used.
        /// </summary>
        internal DataTable DB_GetFxProductCode()
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }                
                SQL.AppendLine("select Product_ID ,Product_Code,Concat(Product_Code , +'  ( '+ Product_Name +' )' ) as Product from " ).Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class   ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Internal_Product_Class ='FX'");
                DataTable Dt = oConn.GetDataTable(SQL.ToString());

                return Dt;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
