/*
 * Reads and writes per-login trade limit rows in the PERCIFLOGINLIMIT table of the common
 * database, and loads the lookup lists that go with them: products, sub-products, currencies,
 * users and entities. Every public method first puts a new StringBuilder into sbSQL and a new
 * accessor from PELRORIO_DB_FACTORY into oDBAccess, then builds one SQL text and runs it. Read
 * queries pass caller values as named parameters. The insert, update and delete statements put
 * values into quoted literals after SqlText doubles their single quotes. DB_SaveTradeLimit looks
 * for a matching row before it writes anything. Every method rethrows any exception to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PerCIFTradeLimitV45.DBProvider
{
   internal class DBPerCIFTradeLimit
    {
       /// <summary>
       /// Holds the accessor for the database that the current method targets. This is the
       /// definition database for DB_getCcy and the common database for all other methods, and it
       /// is replaced on every call.
       /// </summary>
       private IFINIQDBAccess oDBAccess;
       /// <summary>
       /// Holds the SQL under construction. DB_SaveTradeLimit replaces it a second time, so its
       /// insert text does not start with the duplicate-check query.
       /// </summary>
       private StringBuilder sbSQL;

       /// <summary>
       /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
       /// O'Neil becomes O''Neil. Null stays null, and concatenating null yields nothing, so the
       /// literal becomes ''.
       /// </summary>
       private static string SqlText(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }

       /// <summary>
       /// Returns the distinct Data_Type values of Common_Data, limited to the four listed types,
       /// so there are at most four rows. Other queries in this class join Common_Data.Data_Type to
       /// PRODUCT_CODE.
       /// </summary>
       public DataTable DB_Fill_Product()
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               sbSQL.Append(" SELECT DISTINCT(Data_Type) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE Data_Type in ('NOTES','AQ_DQ','OPTION', 'SWAPS')"
                             );

               return oDBAccess.GetDataTable(sbSQL.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       /// <summary>
       /// Lists the limit rows whose entity LoginID is mapped to in Entity_Member_Map. Each row
       /// gets the entity name and the Misc1 of the matching Common_Data sub-product row.
       /// Product_Code and Sub_Product_Code are trimmed and upper-cased to match the UPPER(...)
       /// comparisons, so either one being null throws here.
       /// </summary>
       public DataTable DB_FillGrid(string LoginID, string Product_Code, string Sub_Product_Code, string UserID, string Currency)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

               IDbDataParameter[] para = new IDbDataParameter[6];
               para[0] = oDBAccess.GetINParameter("@LoginID", LoginID	, DbType.String);
               para[1] = oDBAccess.GetINParameter("@Product_Code", Product_Code.Trim().ToUpper()	, DbType.String);
               para[2] = oDBAccess.GetINParameter("@Sub_Product_Code", Sub_Product_Code.Trim().ToUpper(), DbType.String);
               para[3] = oDBAccess.GetINParameter("@UserID", UserID, DbType.String);
               para[4] = oDBAccess.GetINParameter("@Currency", Currency, DbType.String);

               // Sub-product "ALL" (in any case, after trimming) selects every sub-product listed
               // in Common_Data under the product. For example, Product_Code "notes " with
               // Sub_Product_Code "all" becomes @Product_Code "NOTES" and takes this branch.
               if (Sub_Product_Code.Trim().ToUpper() == "ALL")
               {
                   sbSQL.Append("SELECT ID,PRODUCT_CODE,SUB_PRODUCT_CODE,CD.MISC1 AS Misc1,L_ID,CURRENCY,MIN_LIMIT,DENOMINATION,FXSPREAD,CREATED_AT,CREATED_BY,UPDATE_AT,UPDATE_BY,EM.Entity_Name As Entity");
                   sbSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT PC WITH(NOLOCK) Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK)");
                   sbSQL.AppendLine(" ON PC.Entity_Id = EMM.Entity_Id and Emm.Member_Id =@LoginID Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ON Em.Entity_Id = EMM.entity_Id");
                   sbSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD with(nolock) on UPPER(SUB_PRODUCT_CODE) = Data_Value AND  UPPER(PRODUCT_CODE) = Data_Type");
                   sbSQL.AppendLine(" WHERE UPPER(PRODUCT_CODE) = @Product_Code AND UPPER(SUB_PRODUCT_CODE) IN  ( SELECT Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) Where Data_Type= @Product_Code) ");
                   // An empty UserID or Currency adds no filter. L_ID is matched exactly, but
                   // CURRENCY is upper-cased on the column side only, so @Currency finds rows only
                   // when it is passed in upper case.
                   if (UserID != "")
                   {
                       sbSQL.AppendLine(" AND L_ID = @UserID ");
                   }
                   if (Currency != "")
                   {
                       sbSQL.AppendLine(" AND UPPER(CURRENCY) = @Currency");
                   }
               }
               else
               {
                   // This branch places the product and sub-product filters in the join conditions
                   // instead of a WHERE clause. Because these are inner joins, the rows kept are
                   // the same as with a WHERE filter.
                   sbSQL.Append("SELECT ID,PRODUCT_CODE,SUB_PRODUCT_CODE,CD.MISC1 AS Misc1,L_ID,CURRENCY,MIN_LIMIT,DENOMINATION,FXSPREAD,PC.CREATED_AT,PC.CREATED_BY,PC.UPDATE_AT,PC.UPDATE_BY,EM.Entity_Name As Entity");
                   sbSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT PC WITH(NOLOCK) Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK)");
                   sbSQL.AppendLine(" ON PC.Entity_Id = EMM.Entity_Id and Emm.Member_Id =@LoginID Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ON Em.Entity_Id = EMM.entity_Id AND UPPER(PRODUCT_CODE) = @Product_Code AND UPPER(SUB_PRODUCT_CODE) = @Sub_Product_Code ");
                   // This branch has no WHERE clause, so the optional user and currency filters
                   // below become part of this join's ON condition.
                   sbSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD with(nolock) on UPPER(PRODUCT_CODE) = DATA_Type AND UPPER(SUB_PRODUCT_CODE) = Data_value");
                   if (UserID != "")
                   {
                       sbSQL.AppendLine(" AND L_ID = @UserID ");
                   }
                   if (Currency != "")
                   {
                       sbSQL.AppendLine(" AND UPPER(CURRENCY) = @Currency");
                   }
               }
               // Puts the newest created rows first and breaks ties by the newest update.
               sbSQL.Append(" Order by CREATED_AT DESC, UPDATE_AT desc ");
               return oDBAccess.GetDataTable(sbSQL.ToString(),para);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
       /// <summary>
       /// Returns every Common_Data row whose upper-cased Data_Type equals the trimmed, upper-cased
       /// Product. DISTINCT applies to all three selected columns together, not to Data_Type alone,
       /// so each sub-product (Data_Value) appears once per distinct Misc1.
       /// </summary>
       public DataTable DB_Fill_SubProduct(string Product)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               IDbDataParameter[] para = new IDbDataParameter[1];
               para[0] = oDBAccess.GetINParameter("@Product", Product.Trim().ToUpper(), DbType.String);
               sbSQL.Append("SELECT DISTINCT(Data_Type),Data_Value,Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE UPPER(Data_Type)  =@Product ");
               return oDBAccess.GetDataTable(sbSQL.ToString(), para);
           }
           catch(Exception ex) 
           {
               throw ex;
           }
       }

       /// <summary>
       /// Reads from the definition database, not the common one. It returns the CODE of each asset
       /// flagged as FX in both market and asset type with ActivationFlag '1', sorted ascending.
       /// </summary>
       public DataTable DB_getCcy()
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
               sbSQL.Append(" select CODE from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(nolock) ");
               sbSQL.Append(" where TypeMarket = 'FX' and TypeAsset = 'FX' and ActivationFlag = '1'");
               sbSQL.Append(" order by code ASC ");
               return oDBAccess.GetDataTable(sbSQL.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Returns distinct U_ID values of users with ROLE 'Application', sorted by U_ID. A user
       /// qualifies when its entity is the given entity or is linked to it through the
       /// booking-center rows of Common_Data.
       /// </summary>
       public DataTable DB_getUserList(string EntityID)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               IDbDataParameter[] para = new IDbDataParameter[1];
               para[0] = oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);

               // SELECT @EntityID UNION ... builds the entity set from two parts: the given entity
               // itself, plus every booking-center entity whose Misc1 equals a Misc2 of the given
               // entity's own booking-center row. For example, if E1's row has Misc2 'X', every
               // entity whose row has Misc1 'X' is added next to E1.
               sbSQL.Append(" SELECT distinct(U_ID) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users WITH (NOLOCK) WHERE ROLE = 'Application' AND Users_Entity_Id IN (SELECT @EntityID ");
               sbSQL.Append(" UNION\tSELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) WHERE data_type = 'EQC_LORVIRA_BookingCenters' AND Misc1 IN ");
               sbSQL.Append(" (SELECT Misc2 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) WHERE data_type = 'EQC_LORVIRA_BookingCenters' AND Entity_Id = @EntityID)) Order by U_ID");
               return oDBAccess.GetDataTable(sbSQL.ToString(), para);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }


       /// <summary>
       /// Returns false without writing when a row already exists with the same entity, trimmed and
       /// upper-cased product and sub-product, user and currency. Otherwise it inserts and returns
       /// ExecuteSQL's result. Commas are removed from MinLimit and Denom, so "1,000,000" becomes
       /// "1000000". FXSpread is kept as given, and a null MinLimit or Denom throws at Contains.
       /// </summary>
       public bool DB_SaveTradeLimit(string EntityID, string Product_Code, string Sub_Product_Code, string UserID, string Currency, string MinLimit, string Denom, string FXSpread, string LoginID, DataTable dtAllUserList)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               if (MinLimit.Contains(","))
               { MinLimit = MinLimit.Replace(",", ""); }
               if (Denom.Contains(","))
               { Denom = Denom.Replace(",", ""); }

               IDbDataParameter[] para = new IDbDataParameter[5];
               para[0] = oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);
               para[1] = oDBAccess.GetINParameter("@Product_Code", Product_Code.Trim().ToUpper(), DbType.String);
               para[2] = oDBAccess.GetINParameter("@Sub_Product_Code", Sub_Product_Code.Trim().ToUpper(), DbType.String);
               para[3] = oDBAccess.GetINParameter("@UserID", UserID, DbType.String);
               para[4] = oDBAccess.GetINParameter("@Currency", Currency, DbType.String);
               // This check compares the product codes upper-cased, and L_ID and Currency exactly
               // as passed. When UserID is "ALL", it looks for a row whose L_ID is literally
               // 'ALL'.
               sbSQL.Append(" SELECT ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT WITH(NOLOCK) ");
               sbSQL.Append(" WHERE ENTITY_ID = @EntityID AND UPPER(PRODUCT_CODE) = @Product_Code AND UPPER(SUB_PRODUCT_CODE) = @Sub_Product_Code ");
               sbSQL.Append(" AND L_ID = @UserID AND Currency = @Currency ");
               if (oDBAccess.GetDataTable(sbSQL.ToString(), para).Rows.Count > 0)
               {
                   return false;
               }
               // With "ALL", each row of dtAllUserList adds one guarded INSERT for its U_ID, and
               // the whole batch goes to the database in a single ExecuteSQL call. The table must
               // therefore have a U_ID column.
               if (UserID.Trim().ToUpper() == "ALL")
               {
                   sbSQL = new StringBuilder();
                   for (int i = 0; i <= dtAllUserList.Rows.Count - 1; i++)
                   {
                       // The guard skips a user who already has a row for this product,
                       // sub-product and currency. It ignores ENTITY_ID and compares the codes as
                       // passed, not upper-cased.
                       sbSQL.Append(" if not exists( Select 1 from " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT with (nolock)  where PRODUCT_CODE='" + SqlText(Product_Code) + "' and Sub_Product_Code='" + SqlText(Sub_Product_Code) + "' and L_id='" + SqlText(dtAllUserList.Rows[i]["U_ID"].ToString()) + "' and Currency='" + SqlText(Currency) + "' )BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT WITH(ROWLOCK)");
                       sbSQL.Append(" (PRODUCT_CODE,SUB_PRODUCT_CODE,L_ID,CURRENCY,MIN_LIMIT,DENOMINATION,FXSPREAD,ENTITY_ID,Created_At,Created_By )");
                       sbSQL.Append(" Values( ");
                       sbSQL.Append(" '" + SqlText(Product_Code) + "','" + SqlText(Sub_Product_Code) + "','" + SqlText(dtAllUserList.Rows[i]["U_ID"].ToString()) + "','" + SqlText(Currency) + "','" + SqlText(MinLimit) + "','" + SqlText(Denom) + "','" + SqlText(FXSpread) + "','" + SqlText(EntityID) + "'");
                       // Created_At comes from the database server clock, and Created_By records
                       // LoginID.
                       sbSQL.Append(" ,GETDATE(),'" + SqlText(LoginID) + "' )");
                       sbSQL.Append(" end ");
                   }
               }
               else 
               {
                   // Inserts one row for the named user. Product and sub-product codes are stored
                   // as passed, not in the upper-cased form used by the check above.
                   sbSQL = new StringBuilder();
                   sbSQL.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT WITH(ROWLOCK)");
                   sbSQL.Append(" (PRODUCT_CODE,SUB_PRODUCT_CODE,L_ID,CURRENCY,MIN_LIMIT,DENOMINATION,FXSPREAD,ENTITY_ID,Created_At,Created_By )");
                   sbSQL.Append(" Values( ");
                   sbSQL.Append(" '" + SqlText(Product_Code) + "','" + SqlText(Sub_Product_Code) + "','" + SqlText(UserID) + "','" + SqlText(Currency) + "','" + SqlText(MinLimit) + "','" + SqlText(Denom) + "','" + SqlText(FXSpread) + "','" + SqlText(EntityID) + "'");
                   sbSQL.Append(" ,GETDATE(),'" + SqlText(LoginID) + "' )");
               }
               return oDBAccess.ExecuteSQL(sbSQL.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Returns one entity's limits for a product and sub-product, with columns aliased to User,
       /// Ccy, MinimumLimit, Denomination and FXSpread. UserID "ALL" (in any case, after trimming)
       /// is turned into "", and "" returns every user's rows.
       /// </summary>
       public DataTable DB_PopupFillGrid(string EntityID, string Product_Code, string Sub_Product_Code, string UserID)
       {
           try
           {
               if (UserID.Trim().ToUpper() == "ALL")
               {
                   UserID = "";
               }
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               IDbDataParameter[] para = new IDbDataParameter[4];
               para[0] = oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);
               para[1] = oDBAccess.GetINParameter("@Product_Code", Product_Code.Trim().ToUpper(), DbType.String);
               para[2] = oDBAccess.GetINParameter("@Sub_Product_Code", Sub_Product_Code.Trim().ToUpper(), DbType.String);
               para[3] = oDBAccess.GetINParameter("@UserID", UserID, DbType.String);
               sbSQL.Append("SELECT L_ID as [User],CURRENCY as Ccy,MIN_LIMIT as MinimumLimit ,DENOMINATION as Denomination , FXSPREAD as FXSpread from ");
               sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName +  "..PERCIFLOGINLIMIT WITH(NOLOCK)");
               // The two conditions are exclusive, so exactly one WHERE clause is appended, and
               // the user filter is added only when a user is named.
               if (UserID == "")
               {
                   sbSQL.AppendLine(" WHERE ENTITY_ID = @EntityID AND UPPER(PRODUCT_CODE) = @Product_Code AND UPPER(SUB_PRODUCT_CODE) = @Sub_Product_Code  ");
               }

               if (UserID != "")
               {
                   sbSQL.AppendLine(" WHERE ENTITY_ID = @EntityID AND UPPER(PRODUCT_CODE) = @Product_Code AND UPPER(SUB_PRODUCT_CODE) = @Sub_Product_Code  ");
                   sbSQL.AppendLine(" AND L_ID = @UserID ");
               }
               return oDBAccess.GetDataTable(sbSQL.ToString(), para);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Sets MIN_LIMIT, DENOMINATION and FXSPREAD on the row with the given ID and stamps
       /// Update_at with the server clock and UPDATE_BY with LoginID. Commas are removed from
       /// MinLimit and Denom the same way as in DB_SaveTradeLimit. It does not check that the row
       /// exists, and it returns ExecuteSQL's result.
       /// </summary>
       public bool DB_UpdateTradeLimit(string ID,string LoginID, string MinLimit, string Denom, string FXSpread)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               if (MinLimit.Contains(","))
               { MinLimit = MinLimit.Replace(",", ""); }
               if (Denom.Contains(","))
               { Denom = Denom.Replace(",", ""); }
               sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT WITH(ROWLOCK) SET MIN_LIMIT = '" + SqlText(MinLimit) + "',DENOMINATION = '" + SqlText(Denom) + "',FXSPREAD = '" + SqlText(FXSpread) + "'");
               sbSQL.AppendLine(",Update_at = GETDATE(),UPDATE_BY = '" + SqlText(LoginID) + "'");
               sbSQL.AppendLine(" WHERE ID = '" + SqlText(ID) + "'");
              return oDBAccess.ExecuteSQL(sbSQL.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Removes the row with the given ID with no existence check, and returns ExecuteSQL's
       /// result.
       /// </summary>
       public bool DB_DeleteTradeLimit(string ID)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               sbSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PERCIFLOGINLIMIT ");
               sbSQL.AppendLine(" WHERE ID = '" + SqlText(ID) + "'");
               return oDBAccess.ExecuteSQL(sbSQL.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Returns the name of every entity that LoginID is mapped to, so a login in several
       /// entities gets several rows.
       /// </summary>
       public DataTable DB_getEntity(string LoginID)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               IDbDataParameter[] para = new IDbDataParameter[2];
               para[0] = oDBAccess.GetINParameter("@LoginID", LoginID	, DbType.String);
               sbSQL.Append("Select EM.Entity_Name As Entity from  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM Join " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK)");
               sbSQL.Append(" On  Em.Entity_Id = EMM.entity_Id where EMM.Member_Id=@LoginID");

               return oDBAccess.GetDataTable(sbSQL.ToString(),para);
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }

       /// <summary>
       /// Looks up Entity_id by exact Entity_Name and returns it as a string through
       /// ExecuteStringScalar.
       /// </summary>
       public string DB_getEntityID(string EntityName)
       {
           try
           {
               sbSQL = new StringBuilder();
               oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               List<IDbDataParameter> dbParms = new List<IDbDataParameter>();
               sbSQL.Append(" Select Entity_id from  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EMM WITH(NOLOCK) where Entity_Name =@EntityName");
               dbParms.Add(oDBAccess.GetINParameter("@EntityName", EntityName, DbType.String));
               return (oDBAccess.ExecuteStringScalar(sbSQL.ToString(), dbParms.ToArray(), ""));
           }
           catch (Exception ex)
           {
               throw ex;
           }
       }
    }
}
