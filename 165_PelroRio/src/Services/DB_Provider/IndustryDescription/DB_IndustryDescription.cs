/*
 * Reads, inserts, updates and deletes code records for one entity in either the
 * Industry_Description table (mode "IND") or the Department_AllocationCode table (mode "DIV"),
 * both in the common database. Each method builds parameterised SQL in the shared SQL builder,
 * runs it through an accessor obtained from the database factory, and clears both fields in its
 * finally block, so neither holds state between calls. Insert and update run inside a transaction
 * that is committed only when ExecuteSQL reports success. Delete accepts a list of codes, which
 * SplitCodeList breaks into values that are bound one per parameter. Any failure reaches the
 * caller as a FaultException carrying the innermost exception's message.
 */
using System.Text;
using PelroRio.DataContracts.IndustryDescription;
using System.Data.SqlClient;
using System.Data;
using System;
using System.ServiceModel;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB_Provider.IndustryDescription
{
    internal class DB_IndustryDescription
    {
        /// <summary>
        /// Holds the statement being built; created at the start of each method and set to null in
        /// its finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Database accessor for the common database; because every method nulls it in finally,
        /// each call normally obtains a fresh one.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Returns every row for the given entity from the table chosen by EXEmode; the Where
        /// clause is appended after either branch.
        /// </summary>
        internal DataTable DB_GetIndustryData(string EntityID, string EXEmode)
        {
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] parameter = new IDbDataParameter[] { new SqlParameter("@EntityID", EntityID) };
                if (EXEmode == "IND")
                {
                    this.SQL.AppendLine("Select [IndustryID],[Code],[Description_TH],[Description_ENG],[Industry_Type],[Created_By],[Created_At],[Updated_By],[Updated_At],[EntityID],[ActualYN]  From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ").Append(DB_Com_Methods.WNLC());
                }
                else if (EXEmode == "DIV")
                {
                    // Department_Name is aliased as Industry_Type so DIV rows expose the same
                    // column name that the insert and update methods read from
                    // IndustryData.Industry_Type.
                    this.SQL.AppendLine("Select [Allocation_ID],[Code],Department_Name as [Industry_Type],[Created_By],[Created_At],[Updated_By],[Updated_At],[EntityID]  From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Department_AllocationCode ").Append(DB_Com_Methods.WNLC());
                }
                this.SQL.AppendLine(" Where EntityID=@EntityID");
                return this.oConn.GetDataTable(this.SQL.ToString(), parameter);
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException to the root cause, so the fault message is
                // the innermost error rather than any wrapper's.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
        /// <summary>
        /// Adds one row in the table chosen by EXEmode and returns the ExecuteSQL result; the write
        /// is committed on true and rolled back on false.
        /// </summary>
        internal bool DB_InsertIndustryDescription(IndustryData indReq, string EXEmode)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The transaction is opened before the statement is built, so both outcomes below
                // must end it explicitly.
                this.oConn.BeginTransaction(OnErrorAction.RollBack);
                int i = 0; bool bResult;
                IDbDataParameter[] parameter = new IDbDataParameter[] {
                new SqlParameter("@Created_By", indReq.Created_By),
                    new SqlParameter("@Code", indReq.Code),
                    new SqlParameter("@Description_TH",indReq.Description_TH),
                    new SqlParameter("@Description_ENG",indReq.Description_ENG),
                    new SqlParameter("@Industry_Type",indReq.Industry_Type),
                    new SqlParameter("@EntityID",indReq.EntityID),
                    new SqlParameter("@ActualYN",indReq.ActualYN)};
                if (EXEmode == "IND")
                {
                    this.SQL.AppendLine("Insert Into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ").Append(DB_Com_Methods.WRLC());
                    // Created_at is filled by the server with GETDATE(), not taken from the
                    // request, so the stored time is the database server's clock.
                    this.SQL.AppendLine("(Code,Description_TH,Description_ENG,Industry_Type,Created_By,Created_at,EntityID,ActualYN)values (");
                    this.SQL.AppendLine(" @Code");
                    this.SQL.AppendLine(",  @Description_TH ");
                    this.SQL.AppendLine(", @Description_ENG");
                    this.SQL.AppendLine(", @Industry_Type");
                    this.SQL.AppendLine(", @Created_By");
                    this.SQL.AppendLine(", GETDATE() ");
                    this.SQL.AppendLine(", @EntityID ");
                    this.SQL.AppendLine(", @ActualYN )");
                }
                else if (EXEmode == "DIV")
                {
                    this.SQL.AppendLine("Insert Into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Department_AllocationCode ").Append(DB_Com_Methods.WRLC());
                    this.SQL.AppendLine("(Code,Department_Name,Created_By,Created_at,EntityID)values (");
                    this.SQL.AppendLine(" @Code");
                    // In DIV mode the request's Industry_Type value is written to Department_Name.
                    this.SQL.AppendLine(", @Industry_Type");
                    this.SQL.AppendLine(", @Created_By");
                    this.SQL.AppendLine(", GETDATE() ");
                    this.SQL.AppendLine(", @EntityID )");
                }
                // The affected-row count is returned through i, but only the boolean result
                // decides commit or rollback.
                bResult = this.oConn.ExecuteSQL(this.SQL.ToString(), parameter, ref i);
                if (bResult)
                {
                    this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    this.oConn.RollBackTransaction(true);
                }
                return bResult;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
        /// <summary>
        /// Overwrites the row matched by Code and EntityID in the chosen table; Code and EntityID
        /// are match keys and are not changed by the update.
        /// </summary>
        internal bool DB_UpdateIndustryDescription(IndustryData indReq, string EXEmode)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                this.oConn.BeginTransaction(OnErrorAction.RollBack);
               bool bResult;
                IDbDataParameter[] parameter = new IDbDataParameter[] {
                    new SqlParameter("@Updated_By", indReq.Updated_By),
                    new SqlParameter("@Code", indReq.Code),
                    new SqlParameter("@Description_TH",indReq.Description_TH),
                    new SqlParameter("@Description_ENG",indReq.Description_ENG),
                    new SqlParameter("@Industry_Type",indReq.Industry_Type),
                    new SqlParameter("@EntityID",indReq.EntityID),
                    new SqlParameter("@ActualYN",indReq.ActualYN)};
                if (EXEmode == "IND")
                {
                    // IND mode rewrites both descriptions, Industry_Type and ActualYN, and stamps
                    // Updated_By and Updated_at.
                    this.SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ").Append(DB_Com_Methods.WRLC());
                    this.SQL.AppendLine(" Set ");
                    this.SQL.AppendLine("Description_TH= @Description_TH  ");
                    this.SQL.AppendLine(", Description_ENG= @Description_ENG ");
                    this.SQL.AppendLine(", Industry_Type= @Industry_Type ");
                    this.SQL.AppendLine(", Updated_By= @Updated_By ");
                    this.SQL.AppendLine(", Updated_at= GETDATE() ");
                    this.SQL.AppendLine(", ActualYN= @ActualYN ");
                    this.SQL.AppendLine(" Where Code =@Code  And EntityID=@EntityID ");
                }
                else if (EXEmode == "DIV")
                {
                    // DIV mode changes only Department_Name, again taken from Industry_Type, plus
                    // the update stamps.
                    this.SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Department_AllocationCode ").Append(DB_Com_Methods.WRLC());
                    this.SQL.AppendLine(" Set ");
                    this.SQL.AppendLine(" Department_Name= @Industry_Type ");
                    this.SQL.AppendLine(", Updated_By= @Updated_By ");
                    this.SQL.AppendLine(", Updated_at= GETDATE() ");
                    this.SQL.AppendLine(" Where Code =@Code  And EntityID=@EntityID ");
                }
              
                // This overload passes no row-count reference, so the result alone decides commit
                // or rollback.
                bResult = this.oConn.ExecuteSQL(this.SQL.ToString(), parameter);
                if (bResult)
                {
                    this.oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    this.oConn.RollBackTransaction(true);
                }
                return bResult;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
        /// <summary>
        /// Returns true when at least one row with this Code already exists for the entity in the
        /// chosen table; an empty result gives false.
        /// </summary>
        internal bool DB_chkDuplicates(string Code, string EntityID, string EXEmode)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] parameter = new IDbDataParameter[] { new SqlParameter("@Code", Code),
                new SqlParameter("@EntityID",EntityID)};
                if (EXEmode == "IND")
                {
                    this.SQL.AppendLine("select  *  From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ").Append(DB_Com_Methods.WNLC());
                }
                else if (EXEmode == "DIV")
                {
                    this.SQL.AppendLine("select  *  From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Department_AllocationCode ").Append(DB_Com_Methods.WNLC());
                }
                    this.SQL.AppendLine(" Where Code = @Code And EntityID = @EntityID");
                // Only the row count is used; the selected columns are discarded.
                if (this.oConn.GetDataTable(this.SQL.ToString(), parameter).Rows.Count > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
        /// <summary>
        /// Deletes every listed code for the entity; code holds a list such as "('A1','B2')" that
        /// SplitCodeList parses into single values.
        /// </summary>
        internal bool DB_DeleteIndustryDescription(string code,string EntityID, string EXEmode)
        {
            try
            {
                this.SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The raw list is also bound as @Code, although the statement below filters only
                // on the numbered parameters.
                List<IDbDataParameter> parameter = new List<IDbDataParameter> { new SqlParameter("@Code", code),
                new SqlParameter("@EntityID",EntityID)};
                List<string> codes = SplitCodeList(code);
                StringBuilder inList = new StringBuilder();
                // Each parsed code gets its own parameter, so "('A1','B2')" yields "Code in
                // (@Code0,@Code1)" with the values A1 and B2 bound to them.
                for (int n = 0; n < codes.Count; n++)
                {
                    if (n > 0)
                        inList.Append(",");
                    inList.Append("@Code").Append(n);
                    parameter.Add(new SqlParameter("@Code" + n, codes[n]));
                }
                if (EXEmode == "IND")
                {
                    this.SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ").Append(DB_Com_Methods.WRLC());
                }
                else if (EXEmode == "DIV")
                {
                    this.SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Department_AllocationCode ").Append(DB_Com_Methods.WRLC());
                }
                    this.SQL.AppendLine(" Where Code in  (" + inList.ToString() + ") And EntityID = @EntityID ");
                // Runs without an explicit transaction and returns the ExecuteSQL result directly.
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), parameter.ToArray()))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
        /// <summary>
        /// Splits a comma-separated list that may be wrapped in parentheses and may contain
        /// single-quoted items, optionally prefixed with N, into plain values. For example "('A1',
        /// N'B''C', D2 )" gives A1, B'C and D2. Null or blank input gives an empty list.
        /// </summary>
        private static List<string> SplitCodeList(string codeList)
        {
            List<string> items = new List<string>();
            string s = (codeList ?? string.Empty).Trim();
            // Only one outer pair of parentheses is removed, and only when both ends are present.
            if (s.Length >= 2 && s.StartsWith("(") && s.EndsWith(")"))
                s = s.Substring(1, s.Length - 2);
            int i = 0;
            while (i < s.Length)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i >= s.Length) break;
                // An N or n directly before a quote is treated as a prefix and skipped; otherwise
                // it begins an unquoted item.
                if ((s[i] == 'N' || s[i] == 'n') && i + 1 < s.Length && s[i + 1] == '\'') i++;
                StringBuilder item = new StringBuilder();
                // Inside quotes, commas and spaces are kept as part of the value and are not
                // trimmed.
                if (s[i] == '\'')
                {
                    i++;
                    while (i < s.Length)
                    {
                        if (s[i] == '\'')
                        {
                            // A doubled quote stands for one literal quote, so 'B''C' reads as
                            // B'C; a single quote ends the item.
                            if (i + 1 < s.Length && s[i + 1] == '\'') { item.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        item.Append(s[i++]);
                    }
                    while (i < s.Length && s[i] != ',') i++;
                    items.Add(item.ToString());
                }
                else
                {
                    while (i < s.Length && s[i] != ',') item.Append(s[i++]);
                    // Unquoted items are read up to the next comma and trimmed, so "A,,B" gives A,
                    // an empty string and B.
                    items.Add(item.ToString().Trim());
                }
                // Steps past the comma, or past the end when the last item has been read.
                i++;
            }
            return items;
        }
    }
}
