/*
 * Builds and runs the SQL behind the customer search and the country list, through an accessor for
 * the common database obtained from PELRORIO_DB_FACTORY. Each query method creates the accessor
 * when oConn is null and clears it and SQL in its finally block, so every call starts with a fresh
 * accessor. The customer search is a UNION of two selects: customers reached through
 * relationship-manager group mappings, tagged Misc3 '0', and customers in groups whose segment has
 * misc3 = 1, tagged '1'. Inputs go in as parameters, while database names are spliced into the
 * text from PELRORIO_DBN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.CustomerLists.V47
{
    public class DB_CustomerLists
    {
        /// <summary>
        /// Query text for DB_Get_Country; both query methods set it back to null when they finish.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Database accessor, created on demand by each query method and dropped in its finally
        /// block.
        /// </summary>
        IFINIQDBAccess oConn;
        static DB_CustomerLists _Instance = null;


        /// <summary>
        /// Creates a new DB_CustomerLists on every call and stores it in _Instance before returning
        /// it, so an earlier instance is never handed out again.
        /// </summary>
        internal static DB_CustomerLists GetInstance()
        {
            try
            {
                _Instance = new DB_CustomerLists();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Instance;
        }

        /// <summary>
        /// I_mode, I_CountryCode and g_EnableMultiEntity must be non-null, since the code calls
        /// ToUpper or Trim on them; a null there surfaces as the plain Exception built in the
        /// catch.
        /// </summary>
        public DataTable DB_Get_CustomerDetails_O(string I_strSearchString, string I_EntityId, string I_allowMultipleDocId, string I_CountryCode, string I_mode, string strRMName, string g_EnableMultiEntity, string strLoginName)
        {
            List<IDbDataParameter> Params = new List<IDbDataParameter>();

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {

                string strSearchQry = string.Empty;
                string strSearchString1 = string.Empty;
                string strSearchQry1 = string.Empty;

                // Wraps the term in % for a contains match with LIKE, so "ab" becomes "%ab%"; a
                // null term becomes "%%".
                string strSearchString = "%" + I_strSearchString + "%";

                // All eight inputs are bound up front, although each branch of the SQL below
                // refers only to some of them.
                Params.Add(oConn.GetINParameter("@I_strSearchString", strSearchString, DbType.String));
                Params.Add(oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String));
                Params.Add(oConn.GetINParameter("@I_allowMultipleDocId", I_allowMultipleDocId, DbType.String));
                Params.Add(oConn.GetINParameter("@I_mode", I_mode, DbType.String));
                Params.Add(oConn.GetINParameter("@g_EnableMultiEntity", g_EnableMultiEntity, DbType.String));
                Params.Add(oConn.GetINParameter("@strRMName", strRMName, DbType.String));
                Params.Add(oConn.GetINParameter("@strLoginName", strLoginName, DbType.String));
                Params.Add(oConn.GetINParameter("@I_CountryCode", I_CountryCode, DbType.String));

                strSearchQry += " Select CustomerName,JointAccountName1,JointAccountName2,";
                strSearchQry += " JAH_Name3,JAH_Name4,JAH_Name5,";
                strSearchQry += " CustomerType,BranchNo,";
                strSearchQry += " ExternalKey,ExternalId,";
                strSearchQry += " CreditRating1,CreditRating2 As Doc_Id,";
                strSearchQry += " CustomerRegisterDate as [Created at],CustomerMisc4 as [Created By],";
                strSearchQry += " CustomerMisc5 As [Verified By], CustomerActivationFlag As Active, CustomerId,'0' as Misc3";
                strSearchQry += " From  " +  PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK), ";
                // Derived table LRC holds trimmed ids of customers whose name has a group mapping
                // with Access_Type 'Y', optionally limited to certain relationship managers.
                strSearchQry += "     (SELECT DISTINCT LTRIM(RTRIM(CD1.CustomerId)) AS [Customer_Id],Customer_Group_Name ";
                strSearchQry += "     FROM   " +  PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RMC WITH (NOLOCK),  " +  PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD1 WITH (NOLOCK) ";
                strSearchQry += "     WHERE";
                // Modes SEN and NLRC, in any letter case, skip the manager filter; any other mode
                // keeps only mappings for the given manager or, with no manager name, the managers
                // mapped to the login.
                if (I_mode.ToUpper() != "SEN" & I_mode.ToUpper() != "NLRC")
                {
                    strSearchQry += "   LTRIM(RTRIM(Rel_Manager_Name)) IN ";
                    if (string.IsNullOrEmpty(strRMName))
                    {
                        strSearchQry += "(SELECT DISTINCT LTRIM(RTRIM(Rel_Manager_Name))";
                        strSearchQry += "                                   FROM  " +  PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH (NOLOCK) ";
                        strSearchQry += "                                   WHERE LoginID= @strLoginName) ";
                    }
                    else
                    {
                        // IN with one parameter compares against the whole string, so a comma list
                        // in strRMName would be matched as one name.
                        strSearchQry += " (@strRMName)";
                    }
                    // The trailing AND joins this filter to the fixed clause below; without the
                    // block, WHERE leads straight into that clause.
                    strSearchQry += "  AND   ";

                }
                strSearchQry += " Customer_Name = CustomerName and Access_Type = 'Y'";
                strSearchQry += " AND RMC.Customer_Name=CD1.CustomerName) LRC," +  PELRORIO_DBN.Instance().CustomerDbName + "..customer_segment cs WITH (NOLOCK)";
                // Only customers whose activation and disabled flags are both '0' are returned, in
                // both halves of the UNION.
                strSearchQry += " where (CD.CustomerActivationFlag='0' AND CD.DisabledFlag = '0')";
                // Both ids are trimmed so padded values still match.
                strSearchQry += " AND LTRIM(RTRIM(CD.CustomerId))=LTRIM(RTRIM(LRC.Customer_Id))";
                strSearchQry += " AND cs.Misc3<>1 ";
                // The first half is always limited to segments of the given entity, whatever
                // g_EnableMultiEntity says.
                strSearchQry += " AND cs.cs_entity_id=  @I_EntityId ";
                // A blank or whitespace-only country code adds no country filter here or in the
                // second half.
                if (I_CountryCode.Trim() != "")
                {
                    strSearchQry += " AND RTRIM(LTRIM(CD.Country)) = @I_CountryCode";
                }
                // An empty term adds no filter; a null term passes this test and filters with
                // "%%", which matches any non-null value.
                if (I_strSearchString != "")
                {
                    strSearchQry += " AND ( CustomerName like @I_strSearchString ";
                    strSearchQry += " OR ExternalKey like @I_strSearchString ";
                    strSearchQry += " OR ExternalId like @I_strSearchString ";
                    strSearchQry += " OR Customer_Id like @I_strSearchString ) ";
                }



                // Second half: customers in groups whose segment has misc3 = 1, tagged Misc3 '1';
                // its columns must match the first select in number and order for the UNION.
                strSearchString1 += " SELECT CD.CustomerName,CD.JointAccountName1,CD.JointAccountName2,";
                strSearchString1 += " CD.JAH_Name3,CD.JAH_Name4,CD.JAH_Name5,";
                strSearchString1 += " CD.CustomerType,CD.BranchNo,";
                strSearchString1 += " CD.ExternalKey,CD.ExternalId,";
                strSearchString1 += " CD.CreditRating1,CreditRating2 As Doc_Id,";
                strSearchString1 += " CD.CustomerRegisterDate as [Created at],CD.CustomerMisc4 as [Created By],";
                strSearchString1 += " CD.CustomerMisc5 as [Verified By],CD.CustomerActivationFlag As Active, CD.CustomerId,'1' as Misc3";
                strSearchString1 += " FROM " +  PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails AS CD WITH (NOLOCK), " +  PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup as CG WITH (NOLOCK)";
                strSearchString1 += " Where CD.CustomerName = cg.CustomerName";
                strSearchString1 += " AND CG.CustomerGroup IN ( SELECT DISTINCT Group_Name";
                strSearchString1 += "                       FROM " +  PELRORIO_DBN.Instance().CustomerDbName + "..customer_segment cs WITH (NOLOCK), " +  PELRORIO_DBN.Instance().DCDDBName + "..customergroup cg WITH (NOLOCK)";
                strSearchString1 += "                       Where cs.Group_Name = cg.CustomerGroup";
                strSearchString1 += "                       AND cs.misc3=1 ";
                // Multi-entity is on only for "YES" or "Y" after trimming, with exact letter case;
                // then the group lookup is limited to the entity, otherwise the subquery is just
                // closed.
                if (g_EnableMultiEntity.Trim() == "YES" | g_EnableMultiEntity.Trim() == "Y")
                {
                    strSearchString1 += "AND cs.cs_entity_id= @I_EntityId)";
                }
                else
                {
                    strSearchString1 += ")";
                }
                strSearchString1 += " AND CD.DisabledFlag='0'";
                strSearchString1 += " AND CD.CustomerActivationFlag='0' ";
                if (g_EnableMultiEntity.Trim() == "YES" | g_EnableMultiEntity.Trim() == "Y")
                {
                    strSearchString1 += " AND CD.Customer_Entity_Id= @I_EntityId ";
                }
                if (I_CountryCode.Trim() != "")
                {
                    strSearchString1 += " AND RTRIM(LTRIM(CD.Country)) = @I_CountryCode";
                }

                if (g_EnableMultiEntity == "Y" | g_EnableMultiEntity == "YES")
                {
                    // Kept separate so it is appended to the first half at the next step, before
                    // the UNION text, and so filters only that half.
                    strSearchQry1 += " AND Customer_Entity_Id IN(  @I_EntityId )";
                }


                strSearchQry = strSearchQry.ToString() + strSearchQry1.ToString();

                // UNION drops duplicate rows, but the Misc3 tag differs between halves, so a
                // customer matched by both appears twice, once with '0' and once with '1'.
                strSearchQry = strSearchQry.ToString() + " UNION " + strSearchString1.ToString();

                return oConn.GetDataTable(strSearchQry.ToString(), Params.ToArray());
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception carrying the inner exception's message when there
                // is one, otherwise the caught one's; the original type and stack are not kept.
                throw new Exception((ex.InnerException ?? ex).Message);
            }
            finally
            {
                // Clearing oConn here makes the next call request a new accessor from the factory.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns active countries, name and code, plus one blank row.
        /// </summary>
        public DataTable DB_Get_Country()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.Append("SELECT ");
                SQL.Append("Country_Name , ");
                SQL.Append("Country_Code  ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master  WITH (NOLOCK) ");
                SQL.Append("WHERE Active_YN_Flag = 'Y' ");
                // The extra row of single spaces gives a blank choice, and ordering by name puts
                // it ahead of the country names.
                SQL.Append("UNION select ' ' as country_Name,' ' as country_code order by country_Name");

                return oConn.GetDataTable(SQL.ToString());


            }
            catch (Exception PayGroupException)
            {
                // Prefixes the method name to the message; the original exception is not attached.
                throw new Exception("Error in : DB_Get_Country : " + PayGroupException.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

    }
}
