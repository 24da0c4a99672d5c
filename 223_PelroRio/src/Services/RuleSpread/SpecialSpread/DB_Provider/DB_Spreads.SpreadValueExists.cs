/*
 * Reports whether the SpecialSpread table already holds a row whose columns equal every value
 * passed in, so callers can check for an exact duplicate before writing. One method builds a
 * parameterised SELECT in which 24 column comparisons are always present. Nine more comparisons
 * are added only when the live table schema has that column. The result is true when the query
 * returns any row. Any failure reaches the caller as a WCF fault carrying only the innermost
 * exception message.
 */
#region Using Directives
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
using System.Text;



#endregion
namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    partial class DB_Spreads
    {
        /// <summary>
        /// Every argument is a string and is bound as DbType.String, so each comparison runs
        /// against the text the caller supplies. A row counts as a match only if all compared
        /// columns are equal at once, so differing in a single field gives false.
        /// </summary>
        public bool IsSpreadValue_Exist(string Product, string DepositCurrency, string CustomerKey, string CustomerCode, string BookKey, string BookCode, string SalesSpread, string CurrencyPair, string MaturityBand, string NotionalBand, string DeltaBand, string CurrencyKey, string Customer_Type, string DealerGroup, string Min_Spread_Percentage, string Max_Spread_Percentage, string Max_Deal_Notional, string Remarks, string CustomerID_Type, string Relationship_Package_Code, string DealerKey, string DealerCode, string LocationNAme, string SpecialSpread, string SpEntity,string Exchange_Name,string Fundclass,string Blocktype,string SpreadCcy,string PayOff,string Direction ,string SpreadDefault,string Pricethreshold,string Spread_Type)
        {
            StringBuilder strSql = new StringBuilder();
            // Holds the input parameters in the same order they are filled below; all of them are
            // handed to the query whether or not their clause is appended.
            IDbDataParameter[] parameters = new IDbDataParameter[34];
            IFINIQDBAccess dnAccess = null;
            try
            {
               
                // This accessor is both the factory for parameters and the object that runs the
                // final query.
                dnAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Each value is wrapped under the name of its @ placeholder in the SQL text below;
                // SpEntity here feeds the Spread_Entity_Id column.
                parameters[0] = dnAccess.GetINParameter("SpEntity", SpEntity, DbType.String);
                parameters[1] = dnAccess.GetINParameter("Product", Product, DbType.String);
                parameters[2] = dnAccess.GetINParameter("DepositCurrency", DepositCurrency, DbType.String);
                parameters[3] = dnAccess.GetINParameter("CustomerKey", CustomerKey, DbType.String);
                parameters[4] = dnAccess.GetINParameter("CustomerCode", CustomerCode, DbType.String);
                parameters[5] = dnAccess.GetINParameter("BookKey", BookKey, DbType.String);
                parameters[6] = dnAccess.GetINParameter("BookCode", BookCode, DbType.String);
                parameters[7] = dnAccess.GetINParameter("SalesSpread", SalesSpread, DbType.String);
                parameters[8] = dnAccess.GetINParameter("CurrencyKey", CurrencyKey, DbType.String);
                parameters[9] = dnAccess.GetINParameter("CurrencyPair", CurrencyPair, DbType.String);
                parameters[10] = dnAccess.GetINParameter("NotionalBand", NotionalBand, DbType.String);
                parameters[11] = dnAccess.GetINParameter("DeltaBand", DeltaBand, DbType.String);
                parameters[12] = dnAccess.GetINParameter("MaturityBand", MaturityBand, DbType.String);
                parameters[13] = dnAccess.GetINParameter("DealerGroup", DealerGroup, DbType.String);
                parameters[14] = dnAccess.GetINParameter("Customer_Type", Customer_Type, DbType.String);
                parameters[15] = dnAccess.GetINParameter("Min_Spread_Percentage", Min_Spread_Percentage, DbType.String);
                parameters[16] = dnAccess.GetINParameter("Max_Spread_Percentage", Max_Spread_Percentage, DbType.String);
                parameters[17] = dnAccess.GetINParameter("Max_Deal_Notional", Max_Deal_Notional, DbType.String);
                parameters[18] = dnAccess.GetINParameter("Remarks", Remarks, DbType.String);
                parameters[19] = dnAccess.GetINParameter("CustomerID_Type", CustomerID_Type, DbType.String);
                parameters[20] = dnAccess.GetINParameter("Relationship_Package_Code", Relationship_Package_Code, DbType.String);
                parameters[21] = dnAccess.GetINParameter("DealerKey", DealerKey, DbType.String);
                parameters[22] = dnAccess.GetINParameter("DealerCode", DealerCode, DbType.String);
                parameters[23] = dnAccess.GetINParameter("LocationNAme", LocationNAme, DbType.String);
                parameters[24] = dnAccess.GetINParameter("Exchange_Name", Exchange_Name, DbType.String);
                parameters[25] = dnAccess.GetINParameter("Fundclass", Fundclass, DbType.String);
                parameters[26] = dnAccess.GetINParameter("Blocktype", Blocktype, DbType.String);
                parameters[27] = dnAccess.GetINParameter("SpreadCcy", SpreadCcy, DbType.String);
                parameters[28] = dnAccess.GetINParameter("PayOff", PayOff, DbType.String);
                parameters[29] = dnAccess.GetINParameter("Direction", Direction, DbType.String);
                parameters[30] = dnAccess.GetINParameter("SpreadDefault", SpreadDefault, DbType.String);
                parameters[31] = dnAccess.GetINParameter("Pricethreshold", Pricethreshold, DbType.String);
                parameters[32] = dnAccess.GetINParameter("Spread_Type", Spread_Type, DbType.String);
                // The database name comes from the DBN singleton and is joined with two dots, SQL
                // Server's way of reaching the table in that database's default schema without
                // naming a schema.
                strSql.Append("Select * from  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread ");
                // These clauses through LocationName form the mandatory filter of 24 equality
                // tests, each written with its own explicit column and parameter name.
                strSql.Append("where Product=@Product and DepositCurrency =@DepositCurrency ");
                strSql.Append("And Spread_Entity_Id = @SpEntity ");
                strSql.Append("And CustomerKey=@CustomerKey AND CustomerCode=@CustomerCode and BookKey =@BookKey ");
                strSql.Append("And BookCode=@BookCode AND SalesSpread=@SalesSpread and CurrencyKey =@CurrencyKey ");
                strSql.Append("And CurrencyPair=@CurrencyPair ");
                strSql.Append("And MaturityBand=@MaturityBand AND NotionalBand=@NotionalBand AND DeltaBand=@DeltaBand AND Max_Deal_Notional=@Max_Deal_Notional ");
                strSql.Append("And DealerGroup=@DealerGroup AND Customer_Type=@Customer_Type ");
                strSql.Append("And Min_Spread_Percentage=@Min_Spread_Percentage AND Max_Spread_Percentage=@Max_Spread_Percentage AND Remarks=@Remarks  ");
                strSql.Append("And CustomerID_Type=@CustomerID_Type AND Relationship_Package_Code=@Relationship_Package_Code ");
                strSql.Append("And DealerKey=@DealerKey AND DealerCode=@DealerCode ");
                // There is no trailing space here, so each optional clause below must begin with a
                // space to keep the SQL valid; dropping it would fuse the next "And" onto the
                // parameter name.
                strSql.Append("And LocationName=@LocationNAme");
                
                // Each optional column is compared only when the table actually has it, so one
                // query text works against tables with and without these newer columns. When a
                // column is missing, the matching argument has no effect. For example, on a table
                // lacking PayOff and Direction, a row that differs from the input only in those
                // two values still counts as existing. Each check asks the factory for a new
                // accessor rather than reusing dnAccess.
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Exchange_Name"))
                {
                    strSql.Append(" And Exchange_Name=@Exchange_Name ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Fundclass"))
                {
                    strSql.Append(" And Fundclass=@Fundclass ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Blocktype"))
                {
                    strSql.Append(" And Blocktype=@Blocktype ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadCcy"))
                {
                    strSql.Append(" And SpreadCcy=@SpreadCcy ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "PayOff"))
                {
                    strSql.Append(" And PayOff=@PayOff ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Direction"))
                {
                    strSql.Append(" And Direction=@Direction ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "SpreadDefault"))
                {
                    strSql.Append(" And SpreadDefault=@SpreadDefault ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Pricethreshold"))
                {
                    strSql.Append(" And Pricethreshold=@Pricethreshold ");
                }
                if (PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Spread_Type"))
                {
                    strSql.Append(" And Spread_Type=@Spread_Type ");
                }
             
                // The full matching rows are loaded only to be counted. One matching row and five
                // matching rows both return true; zero rows returns false.
                if (dnAccess.GetDataTable(strSql.ToString(), parameters).Rows.Count > 0)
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
                // GetBaseException unwraps to the innermost exception, and only its message text
                // is put into the FaultException. The stack trace and the original exception type
                // do not reach the WCF client, and a failure inside any ColumnExists check
                // surfaces the same way.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
