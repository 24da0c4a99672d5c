using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.SVCLib.Core.DB
{
  public class DB_Com_Methods
  {

    #region Ctor
    public DB_Com_Methods()
    {
    }
    #endregion
    #region Methods


    /// <summary>
    /// Returns the no-lock hint clause from the database support chosen by configuration.
    /// </summary>
    public static string WNLC()
    {//With NO Lock Clause for DB Table Query
      string sWithClause = "";

      // The local starts empty, so this branch is always taken and the clause is fetched on every
      // call.
      if (Operators.CompareString( sWithClause, "", false) <= 0)
      {
        sWithClause = PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause();
      }
      return sWithClause;
    }

    /// <summary>
    /// Returns the row-lock hint clause from the configured database support.
    /// </summary>
    public static string WRLC()
    {//With Row LOck Clause for DB Table Query
      string sWithClause = "";

      if (Operators.CompareString( sWithClause, "", false) <= 0)
      {
        sWithClause = PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHRowLOCKClause();
      }
      return sWithClause;
    }

    /// <summary>
    /// Returns the read-past hint clause from the configured database support.
    /// </summary>
    public static string WRPC()
    {//With Row Pass LOck Clause for DB Table Query
      string sWithClause = "";

      if (Operators.CompareString( sWithClause, "", false) <= 0)
      {
        sWithClause = PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHREADPASTClause();
      }
      return sWithClause;
    }

    /// <summary>
    /// Builds "SPName p1=v1, p2=v2" for audit logs; null parameters are skipped and the separator
    /// is only added once one has been written.
    /// </summary>
    public static string AuditSQLFromSP(string SPName, IDataParameter[] aParams)
    {
      string functionReturnValue = null;
      // Any failure, including a null parameter array, yields an empty string rather than an
      // exception.
      try
      {
        StringBuilder oSBRetVal = new StringBuilder();
        string sComma = "";
        oSBRetVal.Append(SPName);
        oSBRetVal.Append(" ");
        foreach(var oDP in aParams)
        {
          if (!(oDP == null))
          {
            oSBRetVal.Append(sComma);
            oSBRetVal.Append(oDP.ParameterName);
            oSBRetVal.Append("=");
            oSBRetVal.Append(oDP.Value);
            sComma = ", ";
          }
        }
        functionReturnValue = oSBRetVal.ToString();
      }
      catch (Exception ex)
      {
        functionReturnValue = "";
      }
      return functionReturnValue;
    }

    /// <summary>
    /// Gets the value from a data row for the field.
    /// </summary>
    /// <param name="dR">The DataRow</param>
    /// <param name="sFieldName">The Field Name in the data row.</param>
    /// <returns>returns the boolean value if the row table have field, otherwise false</returns>
    public static bool Get_Bool_Record_Value(System.Data.DataRow dR, string sFieldName)
    {
      bool functionReturnValue = false;
      if (dR == null)
      {
        return false;
      }
      try
      {
        if (!dR.Table.Columns.Contains(sFieldName))
        {
          return false;
        }
        else if (dR[sFieldName] is System.DBNull)
        {
          return false;
        }
        else
        {
          functionReturnValue = Conversions.ToBoolean(Strings.Trim(Conversions.ToString(dR[sFieldName])));
        }
      }
      catch (Exception ex)
      {
        return false;
      }
      return functionReturnValue;
    }
    /// <summary>
    /// Gets the value from a data row for the field.
    /// </summary>
    /// <param name="dR">The DataRow</param>
    /// <param name="sFieldName">The Field Name in the data row.</param>
    /// <returns>returns the Trim value if the row table have field, otherwise empty value</returns>
    public static string Get_Record_Value(System.Data.DataRow dR, string sFieldName)
    {
      string functionReturnValue = null;
      if (dR == null)
      {
        return "";
      }
      try
      {
        if (!dR.Table.Columns.Contains(sFieldName))
        {
          return "";
        }
        else if (dR[sFieldName] is System.DBNull)
        {
          return "";
        }
        else
        {
          functionReturnValue = Strings.Trim(Conversions.ToString(dR[sFieldName]));
        }
      }
      catch (Exception ex)
      {
        return "";
      }
      return functionReturnValue;
    }

    /// <summary>
    /// Gets the value from a data row for the field.
    /// </summary>
    /// <param name="dR">The DataRow</param>
    /// <param name="ColIndex">The Column Index in the data row.</param>
    /// <returns>returns the Trim value on the column if the row table for column index exists, otherwise empty value</returns>
    public static string Get_Record_Value(System.Data.DataRow dR, int ColIndex)
    {
      string functionReturnValue = null;
      if (dR == null)
      {
        return "";
      }
      try
      {
        if (ColIndex < 0 | ColIndex >= dR.Table.Columns.Count)
        {
          return "";
        }
        else if (dR[ColIndex] is System.DBNull)
        {
          return "";
        }
        else
        {
          functionReturnValue = Strings.Trim(Conversions.ToString(dR[ColIndex]));
        }
      }
      catch (Exception ex)
      {
        return "";
      }
      return functionReturnValue;
    }
    /// <summary>
    /// Gets the record vlaue based on the row version
    /// </summary>
    /// <param name="dR"></param>
    /// <param name="sFieldName"></param>
    /// <param name="RowVersion"></param>
    /// <returns></returns>
    public static string Get_Record_Value(System.Data.DataRow dR, string sFieldName, System.Data.DataRowVersion RowVersion)
    {
      string functionReturnValue = null;
      if (dR == null)
      {
        return "";
      }
      // The version is checked first because reading a version the row lacks, such as Original on
      // an added row, would throw.
      try
      {
        if (!dR.HasVersion(RowVersion))
        {
          return "";
        }
        else if (!dR.Table.Columns.Contains(sFieldName))
        {
          return "";
        }
        else if (dR[sFieldName, RowVersion] is System.DBNull)
        {
          return "";
        }
        else
        {
          functionReturnValue = Strings.Trim(Conversions.ToString(dR[sFieldName, RowVersion]));
        }
      }
      catch (Exception ex)
      {
        return "";
      }
      return functionReturnValue;
    }
    /// <summary>
    /// Gets the record value based on index and data row version
    /// </summary>
    /// <param name="dR"></param>
    /// <param name="ColIndex"></param>
    /// <param name="RowVersion"></param>
    /// <returns></returns>
    public static string Get_Record_Value(System.Data.DataRow dR, int ColIndex, System.Data.DataRowVersion RowVersion)
    {
      if (dR == null)
      {
        return "";
      }
      try
      {
        // The version check must come before the index read, which would otherwise throw for a
        // missing version.
        if (!dR.HasVersion(RowVersion))
        {
          return "";
        }
        else if (ColIndex < 0 | ColIndex >= dR.Table.Columns.Count)
        {
          return "";
        }
        else if (dR[ColIndex, RowVersion] is System.DBNull)
        {
          return "";
        }
        else
        {
          return Strings.Trim(Conversions.ToString(dR[ColIndex, RowVersion]));
        }
      }
      catch (Exception ex)
      {
        return "";
      }
    }


    /// <summary>
    /// Returns the name of the database server function which returns the current 
    /// database server time.
    /// </summary>
    /// <returns></returns>
    public static string DBServerDateFunction()
    {
      return PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().DBServerDateFunction();
    }

    /// <summary>
    /// Null-safe version of the function and returns the result as string
    /// </summary>
    /// <param name="DBAccessor"></param>
    /// <param name="I_strTable"></param>
    /// <param name="I_strField"></param>
    /// <returns></returns>
    public static string GetNextValueString(IFINIQDBAccess DBAccessor, string I_strTable, string I_strField)
    {
      string functionReturnValue = null;
      string SQL = null;
      // Table and field names are concatenated into the SQL text, so they must be valid
      // identifiers.
      SQL = "SELECT ISNULL(MAX(" + I_strField + "), 0) FROM " + I_strTable + " " + DB_Com_Methods.WNLC();
      try
      {
        // Conversion.Str puts a leading space before non-negative numbers, so a max of 41 gives "
        // 42".
        functionReturnValue = Conversion.Str(checked(DBAccessor.ExecuteIntegerScalar(SQL) + 1));
      }
      catch (Exception ex)
      {
        // Errors, including overflow at Int32.MaxValue, are rethrown with the original message
        // only.
        throw new Exception("GetNextValueString exception : " + ex.Message.ToString());
      }
      return functionReturnValue;
    }

    public static string GetNextValueString(IFINIQDBAccess DBAccessor, string I_strTable, string I_strField, string I_strDBName)
    {
      string functionReturnValue = null;
      string SQL = null;
      // The name "db..table" takes the default schema in the named database.
      SQL = "SELECT ISNULL(MAX(" + I_strField + "), 0) FROM " + I_strDBName + ".." + I_strTable + " " + DB_Com_Methods.WNLC();
      try
      {
        functionReturnValue = Conversion.Str(checked(DBAccessor.ExecuteIntegerScalar(SQL) + 1));
      }
      catch (Exception ex)
      {
        throw new Exception("GetNextValueString Exception : " + ex.Message.ToString());
      }
      return functionReturnValue;
    }

    /// <summary>
    /// Null-safe version of the function and returns the result as int
    /// </summary>
    /// <param name="DBAccessor"></param>
    /// <param name="I_strTable"></param>
    /// <param name="I_strField"></param>
    public static int GetNextValue(IFINIQDBAccess DBAccessor, string I_strTable, string I_strField)
    {
      string SQL = null;
      SQL = "SELECT ISNULL(MAX(" + I_strField + "), 0) AS MAXVAL FROM " + I_strTable + " " + DB_Com_Methods.WNLC();
      try
      {
        int nMaxVal = DBAccessor.ExecuteIntegerScalar(SQL);
        if (nMaxVal <= 0)
        {
          return 1;
        }
        else
        {
          return checked(nMaxVal + 1);
        }
      }
      catch (Exception ex)
      {
      }
      // Any failure, including overflow, is swallowed and 0 is returned, so callers must treat 0
      // as an error.
      return 0;
    }

    public static int GetNextValue(IFINIQDBAccess DBAccessor, string I_strTable, string I_strField, string I_strDBName)
    {
      string SQL = null;
      SQL = "SELECT ISNULL(MAX(" + I_strField + "), 0) AS MAXVAL FROM " + I_strDBName + ".." + I_strTable + " " + DB_Com_Methods.WNLC();
      try
      {
        int nMaxVal = DBAccessor.ExecuteIntegerScalar(SQL);
        if (nMaxVal <= 0)
        {
          return 1;
        }
        else
        {
          return checked(nMaxVal + 1);
        }
      }
      catch (Exception ex)
      {
      }
      // As above, 0 signals failure rather than a valid next value.
      return 0;
    }
    #endregion
  }
}
