/*
 * Reads and writes threshold rules in ThresholdRule and rule-ID headers in Threshold_RuleID_Setup.
 * It also serves two lookup lists: active rate sets, and the user IDs of two groups. Every method
 * gets an accessor from PELRORIO_DB_FACTORY and stores it in the shared oConn field, and most of
 * them also rebuild the shared SQL builder. Because of this shared state, calls on one instance
 * must not overlap. The save path decides per row between UPDATE and INSERT by probing
 * ThresholdRule for the row's ID, then runs all rows as one parameterised batch inside a
 * transaction. Creating a rule ID checks for a duplicate, inserts the row, then reloads the table
 * to find and return the new row's first column.
 */
using PelroRio.DataContracts.Threshold;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.DB_Provider.Threshold_Setup
{
    public class DB_ThresholdSetup
    {

        /// <summary>
        /// Shared query text. Each method that uses it assigns a new StringBuilder before
        /// appending, so no text carries over from an earlier call.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call. Every query method reassigns it from the factory, and
        /// AddParam needs it to be set already.
        /// </summary>
        IFINIQDBAccess oConn;


        /// <summary>
        /// Returns ThresholdRule rows ordered by RuleID: all of them when RuleID is null or empty,
        /// otherwise only the matching ones. Any exception reaches the caller as a FaultException
        /// carrying just the base exception's message.
        /// </summary>
        public DataTable DB_Get_ThresholdData(string RuleID)
        {
            
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] ip = new IDbDataParameter[1];

                // The table name is prefixed with the database name from PELRORIO_DBN. The output
                // of DB_Com_Methods.WNLC() goes right after the table name, so the WHERE and ORDER
                // BY clauses must be appended after it.
                SQL.AppendLine("select * From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..ThresholdRule ")
                   .Append(DB_Com_Methods.WNLC());

                if (!string.IsNullOrEmpty(RuleID))
                {
                    SQL.AppendLine(" WHERE RuleID = @RuleID");

                }
                SQL.AppendLine(" ORDER BY RuleID ");
                // The @RuleID parameter is supplied whether or not the WHERE clause above refers
                // to it.
                ip[0] = oConn.GetINParameter("@RuleID", RuleID, DbType.String);

                
                return oConn.GetDataTable(SQL.ToString(), ip);


            }
            catch (Exception IOdtException)
            {
                throw new FaultException(IOdtException.GetBaseException().Message);
            }
        }
        
        /// <summary>
        /// Turns a value into the string form used for comparisons in this class. Null, or a value
        /// whose ToString() is empty, gives "". Anything else goes through
        /// Core_String.gFixSQLString, and a null result from that is also mapped to "". Callers
        /// here test the result against "" and against the literal text "NULL".
        /// </summary>
        internal string GetDBString(object Value)
        {
            try
            {
                if (Value == null || Value.ToString() == string.Empty)
                {
                    return "";
                }
                return Core_String.gFixSQLString(Value.ToString()) ?? "";

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Adds a string-typed input parameter to ip and returns its name, so the caller can put
        /// the placeholder straight into the SQL text. Null becomes "" and every other value its
        /// ToString(), so numbers are sent as strings. Within one command each name must be unique,
        /// which is why the save loop suffixes names with the row index.
        /// </summary>
        private string AddParam(List<IDbDataParameter> ip, string Name, object Value)
        {
            ip.Add(oConn.GetINParameter(Name, Value == null ? "" : Value.ToString(), DbType.String));
            return Name;
        }


        /// <summary>
        /// Reports whether ThresholdRule has a row with this ID. An empty ID returns false before
        /// any query runs, and a null or empty result table also gives false. The call replaces the
        /// shared oConn.
        /// </summary>
        internal bool CheckThresholdID(string ID)
        {
            try
            {
                StringBuilder strQuery = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] ip = new IDbDataParameter[1];


                strQuery.AppendLine(" SELECT  * FROM ThresholdRule " + DB_Com_Methods.WNLC());
                if (ID != "")
                {
                    strQuery.AppendLine(" WHERE ID = @ID");
                }
                else
                {
                    return false;
                }
                ip[0] = oConn.GetINParameter("@ID", ID, DbType.String);


                DataTable t = oConn.GetDataTable(strQuery.ToString(), ip);

                if (t != null && t.Rows.Count > 0)
                {
                    return true;
                }
                return false;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Lists active rate sets from FX_RateSet_Master in the common database. Sets named Default
        /// are excluded, as are sets whose FXRateSet_THRSTP is not 'Y'; ISNULL makes a NULL flag
        /// count as 'N'. RateType is returned under the alias FXRateSet_Name, while the WHERE
        /// filter still tests the table's own FXRateSet_Name column, since WHERE cannot see select
        /// aliases.
        /// </summary>
        public DataTable DB_Get_Rateset()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" Select RateType as FXRateSet_Name ");
                SQL.AppendLine(",FXRateSet_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE FXActiveYN = 'Y' ");
                SQL.AppendLine(" AND FXRateSet_Name <> 'Default' ");
                SQL.AppendLine(" AND ISNULL(FXRateSet_THRSTP,'N') = 'Y'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception IOdtException)
            {
                throw new FaultException(IOdtException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reports whether RuleID already exists in Threshold_RuleID_Setup by loading that whole
        /// table and filtering it in memory. An empty table or an empty RuleID gives false.
        /// </summary>
        internal bool Check_DuplicateRecords(string RuleID)
        {
            DataTable dtThreshold_RuleID = new DataTable();
            DataRow[] dr = null;
            try
            {
                bool blnResult = DB_Get_Threshold_RuleID(ref dtThreshold_RuleID);
                if (blnResult)
                {

                    if (RuleID != "")
                    {

                        // The value is spliced into the DataTable filter without quotes, so it is
                        // read as a numeric literal. For example, "12" produces the filter "
                        // THR_RuleID = 12".
                        if ((dtThreshold_RuleID.Select(" THR_RuleID = " + RuleID)).Length != 0)
                        {
                            dr = (dtThreshold_RuleID.Select(" THR_RuleID = " + RuleID));
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                        return false;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Loads every Threshold_RuleID_Setup row, ordered by THR_RuleID, into the caller's table
        /// through the ref parameter. It returns true only when at least one row came back, and the
        /// caller's table is replaced even when the result is false.
        /// </summary>
        public bool DB_Get_Threshold_RuleID(ref DataTable dtThreshold_RuleID)
        {
            try
            {
                StringBuilder strQuery = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strQuery.AppendLine(" Select * ");
                strQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Threshold_RuleID_Setup ").Append(DB_Com_Methods.WNLC()).Append(" Order by THR_RuleID ");

                dtThreshold_RuleID = oConn.GetDataTable(strQuery.ToString());
                if (dtThreshold_RuleID != null && dtThreshold_RuleID.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Writes every element of objThreshold in one batch. An element whose ID is non-empty and
        /// already present in ThresholdRule becomes an UPDATE keyed on that ID; every other element
        /// becomes an INSERT. Statements accumulate in strQuery and parameters in ip, and the whole
        /// batch runs once after the loop.
        /// </summary>
        public bool DB_Save_ThresholdDetails(Threshold_Data[] objThreshold)
        {
            try
            {

                StringBuilder strQuery = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                List<IDbDataParameter> ip = new List<IDbDataParameter>();
                // The transaction opens before any statement is built. The commit or rollback
                // after ExecuteSQL closes it.
                oConn.BeginTransaction(OnErrorAction.RollBack);


                for (int i = 0; i < objThreshold.Length; i++)
                {
                    // The single & evaluates both sides. CheckThresholdID therefore runs even for
                    // an empty ID, where it returns false without querying.
                    if (GetDBString(objThreshold[i].ID) != "" & CheckThresholdID(GetDBString(objThreshold[i].ID))==true)
                    {

                        // Each statement starts on a new line so that consecutive rows stay
                        // separate inside the single batch.
                        strQuery.AppendLine("");
                        strQuery.AppendLine(" UPDATE ");
                        strQuery.AppendLine(" ThresholdRule WITH(ROWLOCK)");
                        strQuery.AppendLine(" SET");
                        // Parameter names carry the row index, for example @Parameter0 and
                        // @Parameter1, so rows do not collide inside the shared parameter list.
                        strQuery.AppendLine(" Parameter =" + AddParam(ip, "@Parameter" + i, objThreshold[i].Parameter));
                        strQuery.AppendLine(" ,Sequence =" + AddParam(ip, "@Sequence" + i, objThreshold[i].Sequence));
                        strQuery.AppendLine(" ,Condition1 =" + AddParam(ip, "@Condition1" + i, objThreshold[i].Condition1));
                        strQuery.AppendLine(" ,Value =" + Convert.ToDouble(GetDBString(objThreshold[i].Value)).ToString());
                        strQuery.AppendLine(" ,Unit =" + AddParam(ip, "@Unit" + i, objThreshold[i].Unit));
                        strQuery.AppendLine(" ,Condition2 =" + AddParam(ip, "@Condition2" + i, objThreshold[i].Condition2));
                        strQuery.AppendLine(" ,ActionType =" + AddParam(ip, "@ActionType" + i, objThreshold[i].ActionType));
                        strQuery.AppendLine(" ,Product =" + AddParam(ip, "@Product" + i, objThreshold[i].Product));
                        strQuery.AppendLine(" ,UID =" + AddParam(ip, "@UID" + i, objThreshold[i].UID));
                        strQuery.AppendLine(" ,RuleID =" + AddParam(ip, "@RuleID" + i, objThreshold[i].RuleID));
                        // When GetDBString returns the text "NULL", THR_RateSet_ID is left out of
                        // the SET list and keeps its stored value.
                        if (GetDBString(objThreshold[i].THR_RateSet_ID) != "NULL")
                        {
                            strQuery.AppendLine(" ,THR_RateSet_ID =" + AddParam(ip, "@THR_RateSet_ID" + i, objThreshold[i].THR_RateSet_ID));
                        }
                        strQuery.AppendLine(" ,THR_RateSet_Name = " + AddParam(ip, "@THR_RateSet_Name" + i, objThreshold[i].THR_RateSet_Name));
                        strQuery.AppendLine(" ,THR_GroupName = " + AddParam(ip, "@THR_GroupName" + i, objThreshold[i].THR_GroupName));
                        strQuery.AppendLine(" ,Active_YN = " + AddParam(ip, "@Active_YN" + i, objThreshold[i].Active_YN));
                        strQuery.AppendLine("  WHERE ID = " + AddParam(ip, "@ID" + i, objThreshold[i].ID));

                    }
                    else
                    {
                        // The INSERT names its columns explicitly, so the VALUES entries below
                        // must follow the same order, from Sequence through UID.
                        strQuery.AppendLine("");
                        strQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..ThresholdRule ");
                        strQuery.AppendLine(" ( Sequence ");
                        strQuery.AppendLine(" ,Parameter ");
                        strQuery.AppendLine(" ,Condition1 ");
                        strQuery.AppendLine(" ,Value");
                        strQuery.AppendLine(" ,Unit ");
                        strQuery.AppendLine(" ,Condition2 ");
                        strQuery.AppendLine(" ,ActionType ");
                        strQuery.AppendLine(" ,Product ");
                        strQuery.AppendLine(" ,RuleID ");
                        strQuery.AppendLine(" ,THR_RateSet_ID ");
                        strQuery.AppendLine(" ,THR_RateSet_Name ");
                        strQuery.AppendLine(" ,THR_GroupName");
                        strQuery.AppendLine(" ,Active_YN");
                        strQuery.AppendLine(" ,UID )");
                        strQuery.AppendLine("  VALUES (  ");
                        strQuery.AppendLine(" " + AddParam(ip, "@Sequence" + i, objThreshold[i].Sequence));
                        strQuery.AppendLine(" ," + AddParam(ip, "@Parameter" + i, objThreshold[i].Parameter));
                        strQuery.AppendLine(" ," + AddParam(ip, "@Condition1" + i, objThreshold[i].Condition1));
                        strQuery.AppendLine(" ," + Convert.ToDouble(GetDBString(objThreshold[i].Value)).ToString());
                        strQuery.AppendLine(" ," + AddParam(ip, "@Unit" + i, objThreshold[i].Unit));
                        strQuery.AppendLine(" ," + AddParam(ip, "@Condition2" + i, objThreshold[i].Condition2));
                        strQuery.AppendLine(" ," + AddParam(ip, "@ActionType" + i, objThreshold[i].ActionType));
                        strQuery.AppendLine(" ," + AddParam(ip, "@Product" + i, objThreshold[i].Product));
                        strQuery.AppendLine(" ," + AddParam(ip, "@RuleID" + i, objThreshold[i].RuleID));
                        if (GetDBString(objThreshold[i].THR_RateSet_ID) != "NULL")
                        {
                            strQuery.AppendLine(" ," + AddParam(ip, "@THR_RateSet_ID" + i, objThreshold[i].THR_RateSet_ID));
                        }
                        else
                        {
                            // A literal NULL keeps the VALUES list the same length as the column
                            // list when the rate-set ID is the text "NULL".
                            strQuery.AppendLine(" ,NULL");
                        }
                        strQuery.AppendLine(" ," + AddParam(ip, "@THR_RateSet_Name" + i, objThreshold[i].THR_RateSet_Name));
                        strQuery.AppendLine(" ," + AddParam(ip, "@THR_GroupName" + i, objThreshold[i].THR_GroupName));
                        strQuery.AppendLine(" ," + AddParam(ip, "@Active_YN" + i, objThreshold[i].Active_YN));
                        strQuery.AppendLine(" ," + AddParam(ip, "@UID" + i, objThreshold[i].UID) + ")");
                    }
                }
                // One round trip runs every statement with the combined parameter array. True
                // commits and false rolls back.
                if (oConn.ExecuteSQL(strQuery.ToString(), ip.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception Ex)
            {
                throw Ex;

            }
        }

        /// <summary>
        /// Inserts a Threshold_RuleID_Setup row, then reloads the table and returns the first
        /// column of the first row matching the new action type, product, UID and rate set name. It
        /// returns null when the rule ID already exists, and "" when the insert fails or no row
        /// matches.
        /// </summary>
        public string DB_Insert_Threshold_RuleID(Threshold_RuleData objThresholdRule)
        {
            try
            {
                DataTable dtThreshold_RuleID = new DataTable("dtThreshold_RuleID");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                DataRow[] dr = null;
                // The duplicate check runs before the INSERT. Null here, unlike the "" returned on
                // the other failure paths, marks a rule ID that already exists.
                if (Check_DuplicateRecords(GetDBString(objThresholdRule.THR_RuleID)))
                {

                    return null;

                }

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Threshold_RuleID_Setup ");
                // No column list is given, so the five values are matched to the table's columns
                // by position.
                SQL.AppendLine("  VALUES (  ");
                List<IDbDataParameter> ip = new List<IDbDataParameter>();
                SQL.AppendLine(" " + AddParam(ip, "@THR_RuleID", objThresholdRule.THR_RuleID));
                SQL.AppendLine(" ," + AddParam(ip, "@THR_ActionType", objThresholdRule.THR_ActionType));
                SQL.AppendLine(" ," + AddParam(ip, "@THR_Product", objThresholdRule.THR_Product));
                SQL.AppendLine(" ," + AddParam(ip, "@THR_UID", objThresholdRule.THR_UID));
                SQL.AppendLine(" ," + AddParam(ip, "@THR_RateSet_Name", objThresholdRule.THR_RateSet_Name) + ")");


                // The table is reloaded only after a successful insert, to find the row just
                // written.
                if (oConn.ExecuteSQL(SQL.ToString(), ip.ToArray()))
                {
                    bool blnResult = DB_Get_Threshold_RuleID(ref dtThreshold_RuleID);
                    if (blnResult)
                    {
                        // Each value goes through GetDBString and is wrapped in single quotes in
                        // the filter. For example, action A and product P give THR_ActionType ='A'
                        // AND THR_Product ='P', followed by the UID and rate-set terms.
                        if ((dtThreshold_RuleID.Select(" THR_ActionType ='" + GetDBString(objThresholdRule.THR_ActionType) + "' AND THR_Product ='" + GetDBString(objThresholdRule.THR_Product) + "' AND THR_UID ='" + GetDBString(objThresholdRule.THR_UID) + "' AND THR_RateSet_Name ='" + GetDBString(objThresholdRule.THR_RateSet_Name) + "'")).Length != 0)
                        {
                            dr = (dtThreshold_RuleID.Select(" THR_ActionType ='" + GetDBString(objThresholdRule.THR_ActionType) + "' AND THR_Product ='" + GetDBString(objThresholdRule.THR_Product) + "' AND THR_UID ='" + GetDBString(objThresholdRule.THR_UID) + "' AND THR_RateSet_Name ='" + GetDBString(objThresholdRule.THR_RateSet_Name) + "'"));

                            return dr[0].ItemArray[0].ToString();

                        }
                        else
                            return "";
                    }
                    else
                        return "";
                }
                else
                {
                    return "";
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        
        /// <summary>
        /// Deactivates rules rather than deleting them, by setting Active_YN to 'N' for every ID in
        /// dealeteList. The whole list is sent as one parameter to the ParmsToList function along
        /// with ','. For example, "4,9,12" updates the rows with those three IDs.
        /// </summary>
        public bool DB_Delete_ThresholdDetails(string dealeteList)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] ip = new IDbDataParameter[1];

                SQL.AppendLine("");
                SQL.AppendLine(" Update ThresholdRule WITH(ROWLOCK) ");
                SQL.AppendLine(" SET Active_YN = 'N'");
                SQL.AppendLine(" WHERE ID in (SELECT * FROM [dbo].[ParmsToList] ( @ID,',' )) ");
                ip[0] = oConn.GetINParameter("@ID", dealeteList, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), ip))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Returns U_ID for every user whose group is TFC or GPSD. The column name is bracketed
        /// because GROUP is a reserved word in SQL.
        /// </summary>
        public DataTable DB_Get_UserName()
        {
            try
            {
                // This is the only method here whose accessor targets CommonDBName rather than
                // DCDDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                SQL.AppendLine(" SELECT U_ID ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..users " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE [group] IN ( ");
                SQL.AppendLine(" 'TFC' ");
                SQL.AppendLine(",'GPSD'");
                SQL.AppendLine("  ) ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Deletes the Threshold_RuleID_Setup rows whose THR_RuleID equals RuleID. It commits when
        /// ExecuteSQL reports success and rolls back otherwise, and leaves ThresholdRule untouched.
        /// </summary>
        public bool DB_RemoveRuleID(string RuleID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] ip = new IDbDataParameter[1];

                SQL.AppendLine(" Delete From ");
                SQL.AppendLine(" Threshold_RuleID_Setup WITH(ROWLOCK)");
                SQL.AppendLine("  WHERE THR_RuleID = @ID");

                ip[0] = oConn.GetINParameter("@ID", RuleID, DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), ip))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

    }
}
