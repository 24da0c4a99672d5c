/*
 * Reads and writes the Credit_Officer table in the common database and queries
 * Compliance_Exception_View. Each method opens an accessor from PELRORIO_DB_FACTORY, builds its
 * SQL in a StringBuilder and binds values as named parameters. Insert, update and delete run
 * inside a transaction: it is committed when ExecuteSQL reports true, and rolled back when it
 * reports false or throws, in which case the exception is rethrown. The accessor and builder live
 * in instance fields, and each method's finally block sets both back to null, so the next call
 * starts with a fresh connection and a fresh query.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.CreditOfficer.DB_Provider
{
    #region External Credit Rating Maintenance

	/// <summary>
	/// Insert,Update,Display,delete,check functions are mentioned here
	/// </summary>
    internal class DB_CreditOfficer
    {
        /// <summary>
        /// Holds the query text of the call in progress. Each method creates it at the start and
        /// clears it in its finally block, so text never carries from one call into the next.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Holds the accessor of the call in progress. Methods reuse it only when it is non-null,
        /// but every finally block nulls it, so each call gets a new one from the factory. Calls on
        /// one instance must not overlap, because they share this field.
        /// </summary>
        private IFINIQDBAccess oConn;

		/// <summary>
        /// Insert Method
        /// </summary>
        /// <param name="strAddQueue"></param>
        /// <returns></returns>     
        internal bool InsertCreditOfficer(PelroRio.DataContract.CreditOfficer.CreditOfficerDetail[] strAddQueue)
        {
            // Stays at 0, so only the first element of the array is written and any further
            // elements are ignored. An empty array throws IndexOutOfRangeException inside the try,
            // which rolls back and rethrows.
            int i = 0;
            List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The transaction opens before the query is built, so a failure anywhere below,
                // including reading the input array, is caught and rolled back.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("(officer_code, Officer_Employee_Id, th_name, eng_name, created_by, Phone_No, MobileNumber, Email_Id, created_at )");
                SQL.AppendLine(" Values (");
                SQL.AppendLine("@OfficerCode,");       
                SQL.AppendLine("@OfficerEmployeeId,");
                SQL.AppendLine("@Th_Name,"); // unicode support for thai lang 
                SQL.AppendLine("@Eng_Name,");
                SQL.AppendLine("@CreatedBy,");            
                SQL.AppendLine("@PhoneNo,");
                SQL.AppendLine("@MobileNumber,");
                SQL.AppendLine("@EmailId,");
                // created_at comes from the database server clock through getdate(), not from the
                // caller.
                SQL.AppendLine("getdate())");

                // ToSqlText turns a null property into an empty string, so a missing value is
                // stored as empty text rather than NULL.
                oParamL.Add(oConn.GetINParameter("@OfficerCode", ToSqlText(strAddQueue[i].OfficerCode), DbType.String));
                oParamL.Add(oConn.GetINParameter("@OfficerEmployeeId", ToSqlText(strAddQueue[i].OfficerEmployeeId), DbType.String));
                oParamL.Add(oConn.GetINParameter("@Th_Name", ToSqlText(strAddQueue[i].Th_Name), DbType.String));
                oParamL.Add(oConn.GetINParameter("@Eng_Name", ToSqlText(strAddQueue[i].Eng_Name), DbType.String));
                oParamL.Add(oConn.GetINParameter("@CreatedBy", ToSqlText(strAddQueue[i].CreatedBy), DbType.String));
                oParamL.Add(oConn.GetINParameter("@PhoneNo", ToSqlText(strAddQueue[i].PhoneNo), DbType.String));
                oParamL.Add(oConn.GetINParameter("@MobileNumber", ToSqlText(strAddQueue[i].MobileNumber), DbType.String));
                oParamL.Add(oConn.GetINParameter("@EmailId", ToSqlText(strAddQueue[i].EmailId), DbType.String));

                // ExecuteSQL's boolean decides the outcome. True commits and returns true; false
                // rolls back and returns false without throwing.
                if (oConn.ExecuteSQL(SQL.ToString(), oParamL.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction();
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

		/// <summary>
        /// Update Method
        /// </summary>
        /// <param name="strAddQueue"></param>
        /// <returns></returns>  
        internal bool UpdateCreditOfficer(PelroRio.DataContract.CreditOfficer.CreditOfficerDetail[] strAddQueue)
        {
            // As in the insert, only element 0 of the array is used.
            int i = 0;
            List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Changes the editable columns of the row matched by officer_code. The code itself
                // serves only as the key and is not changed, and created_by and created_at keep
                // their values.
                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("SET ");
                SQL.AppendLine(" Officer_Employee_Id = @OfficerEmployeeId");
                SQL.AppendLine(", eng_name = @Eng_Name");
                SQL.AppendLine(", updated_by = @UpdatedBy");
                SQL.AppendLine(", th_name = @Th_Name");

                SQL.AppendLine(", Phone_No = @PhoneNo");
                SQL.AppendLine(", MobileNumber = @MobileNumber");
                SQL.AppendLine(", Email_Id = @EmailId");
                // updated_at is stamped by the server at the moment of the update.
                SQL.AppendLine(", updated_at = getdate()");
                SQL.AppendLine(" where officer_code = @OfficerCode");

                // Parameters are added in the order they appear in the statement, with
                // @OfficerCode last for the WHERE clause.
                oParamL.Add(oConn.GetINParameter("@OfficerEmployeeId", ToSqlText(strAddQueue[i].OfficerEmployeeId), DbType.String));
                oParamL.Add(oConn.GetINParameter("@Eng_Name", ToSqlText(strAddQueue[i].Eng_Name), DbType.String));
                oParamL.Add(oConn.GetINParameter("@UpdatedBy", ToSqlText(strAddQueue[i].UpdatedBy), DbType.String));
                oParamL.Add(oConn.GetINParameter("@Th_Name", ToSqlText(strAddQueue[i].Th_Name), DbType.String));
                oParamL.Add(oConn.GetINParameter("@PhoneNo", ToSqlText(strAddQueue[i].PhoneNo), DbType.String));
                oParamL.Add(oConn.GetINParameter("@MobileNumber", ToSqlText(strAddQueue[i].MobileNumber), DbType.String));
                oParamL.Add(oConn.GetINParameter("@EmailId", ToSqlText(strAddQueue[i].EmailId), DbType.String));
                oParamL.Add(oConn.GetINParameter("@OfficerCode", ToSqlText(strAddQueue[i].OfficerCode), DbType.String));

                if (oConn.ExecuteSQL(SQL.ToString(), oParamL.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction();
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

		/// <summary>
        /// Display method
        /// </summary>
        /// <returns></returns>  
        internal DataTable DisplayCreditOfficer()
        {
            DataTable dTable = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Column aliases rename database columns to the names the caller reads, for
                // example Officer_Code as OfficerCode and Email_Id as EmailId. JobTitle,
                // Department and the other organisation columns are read here but never set by
                // this class.
                SQL.AppendLine(" Select Officer_ID [OfficerID], Officer_Code [OfficerCode], Officer_Employee_Id [OfficerEmployeeId],");
                SQL.AppendLine(" Th_Name, Eng_Name, Created_By [CreatedBy], Created_At [CreatedAt], Updated_By [UpdatedBy],");
                SQL.AppendLine(" JobTitle, JobTitle_Thai, Department_Code, Department, Department_Thai, Office_Location, WorkPhone, ");
                SQL.AppendLine(" Updated_At [UpdatedAt] , Phone_No [PhoneNo], MobileNumber [MobileNumber], Email_Id [EmailId] , EntityID from " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer ").Append(DB_Com_Methods.WNLC());

                // No transaction and no parameters are used: this reads every row of the table
                // without a filter.
                dTable = oConn.GetDataTable(SQL.ToString());

                // An empty result is turned into null, so callers must test for null rather than
                // for zero rows.
                if (dTable != null && dTable.Rows.Count > 0)
                {
                    return dTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

		/// <summary>
        /// Deletion method
        /// </summary>
        /// <param name="officer_code"></param>
        /// <returns></returns>     
        internal bool DeleteCreditOfficer(string officer_code)
        {
            List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // On a false result the transaction is rolled back, as in insert and update.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Removes rows whose Officer_Code equals the given code. The code passes through
                // ToSqlText first, so a null argument matches rows with an empty code.
                SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer  ").Append(DB_Com_Methods.WRLC());              
                SQL.AppendLine(" where Officer_Code=@Officer_Code");

                oParamL.Add(oConn.GetINParameter("@Officer_Code", ToSqlText(officer_code), DbType.String));

                if (oConn.ExecuteSQL(SQL.ToString(), oParamL.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction();
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

		/// <summary>
        /// To check Given values are present on DB
        /// </summary>
        /// <param name="OfficerID"></param>
        /// <returns></returns>
        internal bool CheckOfficerCode(string OfficerID)
        {
            DataTable dTable = null;
            List<IDbDataParameter> oParamL = new List<IDbDataParameter>();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Counts rows whose officer_Code equals the argument. Despite the parameter name
                // OfficerID, the value is compared with the code column.
                SQL.AppendLine(" Select count (*) from " + PELRORIO_DBN.Instance().CommonDBName + "..Credit_Officer ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where officer_Code = @Officer_Code");

                oParamL.Add(oConn.GetINParameter("@Officer_Code", ToSqlText(OfficerID), DbType.String));

                dTable = oConn.GetDataTable(SQL.ToString(), oParamL.ToArray());

                // The result is true only when the count is above zero; for example, a count of 1
                // gives true. A null table, no rows or a count of 0 give false.
                if (dTable != null && dTable.Rows.Count > 0 && Convert.ToInt32(dTable.Rows[0][0]) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

		/// <summary>
        /// Getting Entity ID value from Compliance_Exception View
        /// </summary> 
        internal DataTable GetComplianceException(string EntityID)
        {            
            List <IDbDataParameter> oParamL = new List<IDbDataParameter>();

            try
            {              
                SQL = new StringBuilder();               
                // Unlike the other methods, this one always takes a new accessor instead of first
                // testing oConn for null.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // EntityID is bound as given, without ToSqlText, so a null argument reaches
                // GetINParameter unchanged.
                oParamL.Add(oConn.GetINParameter("@Entity_Id", EntityID, DbType.String));

                SQL.AppendLine("Select * From " + PELRORIO_DBN.Instance().CommonDBName + "..Compliance_Exception_View  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Entity_Id=@Entity_Id");

                // The table is returned exactly as the accessor gives it, with no null-for-empty
                // conversion like the one in DisplayCreditOfficer.
                return oConn.GetDataTable(SQL.ToString(), oParamL.ToArray());
            }
            catch (Exception exm)
            {
                throw exm;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Text of a value as it is written into a query; null gives an empty text
        /// </summary>
        private static string ToSqlText(object value)
        {
            // For example, an int 42 gives "42", and a string is returned as it is.
            return value == null ? string.Empty : value.ToString();
        }

        #endregion
    }
}
