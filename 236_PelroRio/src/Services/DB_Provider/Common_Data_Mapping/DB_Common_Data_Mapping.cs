/*
 * Reads and edits the common database's Common_Data and Common_Data_Map tables. It can list the
 * distinct data types, list the values of one type, and list the values mapped to a given ID. It
 * can also check, add or delete a left/map ID pair. Each method builds its SQL in the shared
 * strSQl builder and gets a fresh accessor from the factory into the shared oConn field. It then
 * runs the statement with values bound as string parameters and clears both fields in finally. Any
 * exception is rethrown as a WCF FaultException carrying only the innermost exception's message.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Xml.Serialization;


using PelroRio.SVCLib.Core.DB;




namespace PelroRio.Services.DB_Provider.Common_Data_Mapping
{
    class DB_Common_Data_Mapping
    {
        /// <summary>
        /// Holds the SQL text of the call in progress; every method replaces it at the start and
        /// nulls it in finally, so nothing carries over between calls.
        /// </summary>
        StringBuilder strSQl = null;
        /// <summary>
        /// Accessor for the common database, fetched anew from the factory on each call and dropped
        /// in finally.
        /// </summary>
        IFINIQDBAccess oConn = null;

        internal DataTable DB_Get_DataType_From_CommonData()
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT yields one row per Data_Type, so three rows of type X produce a single
                // X row. The database prefix comes from PELRORIO_DBN, while the accessor is chosen
                // by DBN.CommonDBName.
                strSQl.AppendLine("Select distinct Data_Type  from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with (nolock)");
                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (System.Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so the fault
                // text is the root cause's message and the original stack trace is not passed on.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        internal DataTable DB_Get_CommonData_BasedOnDataType(string DataType)
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The type is bound as a parameter, not joined into the text; a type with no rows
                // yields an empty table.
                IDbDataParameter[] para = { oConn.GetINParameter("@DataType", DataType, DbType.String) };
                // Returns the value, ID and Misc1 columns, the same three columns that
                // Get_CommonData_Mapped_Table returns.
                strSQl.AppendLine("Select Data_Value ,CommonData_ID, Misc1   from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with (nolock) where Data_Type =@DataType");
                return oConn.GetDataTable(strSQl.ToString(), para);
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        internal bool Insert_CommonDataIDS_Into_CommonDataMapped(string CommonDataID, string MappedCommonDataID)
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] para = { oConn.GetINParameter("@CommonDataID", CommonDataID, DbType.String),
                                        oConn.GetINParameter("@MappedCommonDataID", MappedCommonDataID, DbType.String)};
                // CommonDataID is stored as Data_Value_Left and MappedCommonDataID as
                // Data_Value_Map. The lookup, existence and delete methods match these columns in
                // the same order, so swapping the arguments targets a different pair.
                strSQl.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + @" ..Common_Data_Map (Data_Value_Left ,Data_Value_Map ) values");
                strSQl.AppendLine("(@CommonDataID,@MappedCommonDataID)");
                // The result is whatever ExecuteSQL reports; an exception it throws becomes a
                // fault instead of false.
                if (oConn.ExecuteSQL(strSQl.ToString(), para))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        internal DataTable Get_CommonData_Mapped_Table(string MainCommondataID)
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] para = { oConn.GetINParameter("@MainCommondataID", MainCommondataID, DbType.String)};
                // The subquery collects every Data_Value_Map stored against the given left ID, and
                // the outer query returns the Common_Data rows whose CommonData_ID is among them.
                // For example, map rows (A,B), (A,C) and (D,B) queried with A give the rows for B
                // and C. The mapping is one-directional, so querying B returns nothing from these
                // rows.
                strSQl.AppendLine("Select Data_Value ,CommonData_ID, Misc1  from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data where CommonData_ID in ");
                strSQl.AppendLine("(select Data_Value_Map from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data_Map where Data_Value_Left = @MainCommondataID)");
                return oConn.GetDataTable(strSQl.ToString(), para);
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        internal bool DB_Is_Mapping_Exist(string CommonDataID, string MappedCommonDataID)
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] para = { oConn.GetINParameter("@CommonDataID", CommonDataID, DbType.String),
                                        oConn.GetINParameter("@MappedCommonDataID", MappedCommonDataID, DbType.String)};
                strSQl.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + @"..Common_Data_Map where Data_Value_Left = @CommonDataID");
                strSQl.AppendLine("and Data_Value_Map =@MappedCommonDataID");
                // Any matching row counts, so a pair stored twice still gives true.
                if(oConn.GetDataTable(strSQl.ToString(), para).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

        internal bool DB_delete_CommonDataIDS_Into_CommonDataMapped(string CommonDataID, string MappedCommonDataID)
        {
            try
            {
                strSQl = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] para = { oConn.GetINParameter("@CommonDataID", CommonDataID, DbType.String),
                                        oConn.GetINParameter("@MappedCommonDataID", MappedCommonDataID, DbType.String)};
                // Removes every row matching both columns, so all duplicates of the pair go in one
                // call; a pair that is absent deletes nothing.
                strSQl.AppendLine("delete from " + PELRORIO_DBN.Instance().CommonDBName + @"..Common_Data_Map where Data_Value_Left = @CommonDataID and Data_Value_Map = @MappedCommonDataID");
                if (oConn.ExecuteSQL(strSQl.ToString(), para))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }

    }
}
