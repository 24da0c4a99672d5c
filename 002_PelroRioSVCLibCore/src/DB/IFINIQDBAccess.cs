/*
 * Declares one database access surface: running SQL text or stored procedures, building
 * provider-neutral parameters, reading schema and driving a transaction. The parameter helpers
 * return IDbDataParameter objects that callers gather into the aParams arrays taken by the
 * execute, scalar, table, reader and fill overloads. BeginTransaction, CommitTransaction,
 * RollBackTransaction and TransactionInfo all give back a PelroRioTransaction. Two events pass
 * connection state changes and credential changes to subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace PelroRio.SVCLib.Core.DB
{
    public interface IFINIQDBAccess
    {
        /// <summary>
        /// Nested in the interface, so outside code names it
        /// IFINIQDBAccess.ConnStateChangedEventHandler; StateChangeEventArgs carries the
        /// connection's OriginalState and CurrentState.
        /// </summary>
        public delegate void ConnStateChangedEventHandler(StateChangeEventArgs e);
        event ConnStateChangedEventHandler ConnStateChanged;
        string  ConStrFromParams(bool bWinAuth, string sDBName, string sServerName, string sUserName, string sWrkStn, string sPWD);
        IDbConnection FINIQDBConnection();
        void ChangeDBConnection(string DBName);
        Int32 ExecuteIntegerScalar(string sSQL);
        Int32 ExecuteIntegerScalar(string sSQL, IDbDataParameter[] aParams);
        object ExecuteScalar(string sSQL, String sDefault);
        object ExecuteScalar(string sSQL, IDbDataParameter[] aParams, String sDefault);
        string ExecuteStringScalar(string sSQL, string sDefault );
        string ExecuteStringScalar(string sSQL, IDbDataParameter[] aParams, string sDefault);
        DataTable GetDataTable(string sSQL);
        DataTable GetDataTable(string sSQL, IDbDataParameter[] aParams);
        bool ExecuteSP(string sSPName);
        bool ExecuteStoredProc(string sProcName, object[] aParams); 
        /// <summary>
        /// With the default CommandBehavior.CloseConnection, closing or disposing the returned
        /// reader also closes its connection, so callers must dispose the reader.
        /// </summary>
        IDataReader GetDataReader(string sSQL, CommandBehavior behaviour = CommandBehavior.CloseConnection);
        IDataReader GetDataReader(string sSQL, IDbDataParameter[] aParams, CommandBehavior behaviour = CommandBehavior.CloseConnection);
        bool ExecuteSQL(string sCmdTxt);
        bool ExecuteSQL(string sCmdTxt, IDbDataParameter[] aParams);
        /// <summary>
        /// ref, not out, so the caller must assign nAffectedRecordCount before calling; the
        /// parameterised overload below works the same way.
        /// </summary>
        bool ExecuteSQL(string sCmdTxt, ref int nAffectedRecordCount);
        bool ExecuteSQL(string sCmdTxt, IDbDataParameter[] aParams, ref int nAffectedRecordCount);
        /// <summary>
        /// Without sTableName the filled table is called DUMMY, the name to use when looking it up
        /// in the returned DataSet.
        /// </summary>
        DataSet NewTempDataSet(string sSQL, string sTableName = "DUMMY" );
        DataSet NewTempDataSet( string sSQL, IDbDataParameter[] aParams, string sTableName = "DUMMY");
        void FillDataSet(DataSet ds, string sSQL, string sTableName);
        void FillDataSet(DataSet ds, string sSQL, IDbDataParameter[] aParams, string sTableName);
        /// <summary>
        /// Takes IDataParameter[], the base of the IDbDataParameter used elsewhere, so arrays built
        /// from the helpers below still fit through array covariance.
        /// </summary>
        void FillDataSet(DataSet ds, IDbCommand dbCmd, IDataParameter[] aParams, string sTableName);
        void FillDataSet(DataSet ds, IDbCommand dbCmd, string sTableName);
        IDbDataParameter MSGParameter(string pN, int nSZ);
        IDbDataParameter GetIntParameter(string pN, int pV);
        /// <summary>
        /// String input helpers default to DbType.String and object ones to DbType.Object;
        /// overloads with an Int32 argument also set the parameter size.
        /// </summary>
        IDbDataParameter GetINParameter(string pN, string pV, DbType oDBType = DbType.String);
        IDbDataParameter GetINParameter(string pN, string pV, Int32 pSZ, DbType oDBType = DbType.String);
        IDbDataParameter GetINObjectParameter(string pN, object pV, DbType oDBType = DbType.Object);
        IDbDataParameter GetINObjectParameter(string pN, object pV, Int32 pSZ, DbType oDBType = DbType.Object);
        IDbDataParameter GetUdtParameter(string pN, DataTable pV, ParameterDirection Direction);
        /// <summary>
        /// A size is demanded because a variable-length output such as DbType.String needs room
        /// declared for the value it returns.
        /// </summary>
        IDbDataParameter GetOUTParameter(string pN, Int32 pSZ, DbType oDBType = DbType.String);
        IDbDataParameter GetDateParameter(string pN, DateTime pV);
        IDbDataParameter GetDoubleParameter(string pN, double pV);

        IDbCommand GetDBCommand(string sSQL);
        IDbCommand GetDBCommand(string sSQL, IDbDataParameter[] aParams);
        DateTime GetServerDateTime();

        /// <summary>
        /// Begin a new transaction
        /// </summary>
        /// <param name="ActionOnError">What should happen if 'BeginTransaction' fails</param>
        /// <returns>PelroRioTransaction object</returns>
        PelroRioTransaction BeginTransaction(OnErrorAction ActionOnError = OnErrorAction.DoNothing);

        /// <summary>
        /// Commits a transaction
        /// </summary>
        /// <param name="ActionOnError">What should happen if 'CommitTransaction' fails</param>
        /// <returns>PelroRioTransaction object</returns>
        PelroRioTransaction CommitTransaction(OnErrorAction ActionOnError = OnErrorAction.DoNothing, bool CloseConnection = true);

        /// <summary>
        /// RollBack a transaction
        /// </summary>
        /// <returns>PelroRioTransaction object</returns>
        PelroRioTransaction RollBackTransaction(bool CloseConnection = true);

    
        /// <summary>
        /// Reflects the last Begin, Commit or RollBack outcome as a PelroRioTransactionState.
        /// </summary>
        PelroRioTransaction TransactionInfo { get;  }
        /// <summary>
        /// Returns a non-generic ArrayList whose items need casting, while the database-qualified
        /// overload returns List&lt;string&gt;.
        /// </summary>
        ArrayList GetColumnNames(string TableName);
        List<string> GetColumnNames(string DatabaseName, string TableName);

        bool IsIdentitySet(string TableName, string FieldName);
        bool ColumnExists(string TableName, string ColumnName);
        bool ColumnExists(string DatabaseName, string TableName, string ColumnName);
        bool IsTableExists(string TableName);
        bool IsTableExists(string DatabaseName, string TableName);
        /// <summary>
        /// ref lets the call replace the caller's DataTable instance, not only fill it; omitting
        /// aParams passes null.
        /// </summary>
        void FillDataTableFromStProc(ref DataTable oDataTable, string sSPName, IDbDataParameter[] aParams = null);
        DataTable GetDataTableFromStProc(string sSPName, IDbDataParameter[] aParams = null); 

        /// <summary>
        /// EditorBrowsableState.Never only hides the member from IntelliSense; it stays callable
        /// like any other interface member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        bool IsConnected();

        [EditorBrowsable(EditorBrowsableState.Never)] 
        void ChangeDBUserCredentials(string DBUserName, string DBUserPassword);

        /// <summary>
        /// Subscribers receive the user name and password as plain strings.
        /// </summary>
        public delegate void OnDBCredentialsChangedEventHandler(string DBUserName, string DBUserPassword);

        event OnDBCredentialsChangedEventHandler OnDBCredentialsChanged;

        bool IsIdentitySet(string DatabaseName, string TableName, string FieldName);

        bool BulkCopyFromDataTable(DataTable DataTable, string DestinationTableName, string[,] ColumnMapping);

    }
}
