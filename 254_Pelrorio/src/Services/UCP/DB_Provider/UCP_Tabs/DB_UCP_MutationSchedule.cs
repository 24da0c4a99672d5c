/*
 * Reads data for the mutation schedule tab from the database: a note's mutation history, a
 * template's mutating and metadata fields, and its mutation sub-codes and schedule codes. Each
 * method replaces the shared strSQL, ParamList and oConn fields, runs one SELECT through
 * GetDataTable, and nulls the fields in finally. Because the fields are shared, one instance must
 * not serve overlapping calls. The first two methods pass their int ids as int parameters. The
 * rest write the id into the SQL text and pass an empty parameter list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;


namespace PelroRio.Services.UCP.DB_Provider.UCP_Tabs
{
    public class DB_UCP_MutationSchedule
    {
        StringBuilder strSQL = new StringBuilder();
        List<IDbDataParameter> ParamList;
        IFINIQDBAccess oConn;

      
         /// <summary>
         /// Returns the mutation ladder rows for a note master, ordered by mutation date. Which
         /// table is read depends on UCPMODE, and both branches expose the same UML_ column names
         /// to callers.
         /// </summary>
         public DataTable DB_GetMutationHistory(int iNoteMasterId,string UCPMODE)
        {
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();


                DataTable dt = null;
                strSQL = new StringBuilder();


                // For these four modes the query reads active, unverified rows from the log table
                // and aliases its UMLL_ columns to UML_ names. Any other value, including null,
                // reads the main ladder table. String == is case-sensitive, so lower-case modes
                // take the else branch.
                if (UCPMODE == "FEDCHK" || UCPMODE== "PRDCHK" || UCPMODE== "FEDREJ" || UCPMODE== "PRDREJ")
                {
                    // The log table has no database prefix, so it resolves in the accessor's own
                    // database.
                    strSQL.AppendLine(" SELECT UMLL_Mutution_Date AS UML_Mutution_Date, UMLL_UDF_Field AS UML_UDF_Field, UMLL_New_value  AS UML_New_value, UMLL_PS_ID AS UML_PS_ID, UMLL_Color_YN AS UML_Color_YN FROM UCP_Mutation_Ladder_Log UML WITH(NOLOCK) ");
                    strSQL.AppendLine("WHERE UMLL_NM_ID = @sNoteMasterId AND UMLL_Active_YN = 'Y'  AND UMLL_VerifiedYN='N'");
                    strSQL.AppendLine("order by UML_Mutution_Date");
                }
                else
                {
                    strSQL.AppendLine(" SELECT UML_Mutution_Date,UML_UDF_Field,UML_New_value,UML_PS_ID,UML_Color_YN ");
                    strSQL.AppendLine("	FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Mutuation_Ladder UML WITH (NOLOCK) WHERE UML_NM_ID = @sNoteMasterId AND UML_Active_YN = 'Y'");
                    strSQL.AppendLine(" order by UML_Mutution_Date");
                }

                // One @sNoteMasterId parameter serves both branches, which is why it is added
                // after the if.
                ParamList.Add(oConn.GetIntParameter("@sNoteMasterId", iNoteMasterId));
                dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                return dt;


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

         /// <summary>
         /// Returns every column of UDF metadata for the template's fields that have 'Y' as the
         /// seventh character of Field_Visible_YN (six '_' wildcards, then Y) and Index_Coordinates
         /// equal to 'Deal Entry'.
         /// </summary>
         public DataTable DB_GetMutatingFields(int iTemplateId)
         {
             try
             {
                 oConn = null;
                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                 ParamList = new List<IDbDataParameter>();

                 DataTable dt = null;
                 strSQL = new StringBuilder();

              
                 strSQL.AppendLine("select  * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH(NOLOCK) ");
                 strSQL.AppendLine("where Template_ID = @iTemplateId  and Field_Visible_YN like '______Y%' and Index_Coordinates='Deal Entry' ");
                 // ISNULL makes a null Active_YN count as active; this rule is repeated in the
                 // queries below.
                 strSQL.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                 strSQL.AppendLine("order by Field_Display_Name");

                 ParamList.Add(oConn.GetIntParameter("@iTemplateId", iTemplateId));
                 dt = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());

                 return dt;

             }
             catch (Exception e)
             {
                 throw e;
             }
             finally
             {
                 oConn = null;
                 strSQL = null;
                 ParamList = null;
             }
         }

        /// <summary>
        /// Returns every active metadata row for the template, in report sequence order.
        /// </summary>
        public DataTable DB_Get_MetaDataDetails(int sTemplateID)
        { 
		 
		
		  DataTable objDataTable = new DataTable("Dummy");
            strSQL = new StringBuilder();
            oConn = null;
            // The accessor is created before the try, so an exception from the factory skips the
            // finally block.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();            
            try
            {
                strSQL.AppendLine("select  * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH(NOLOCK) ");
                // The id is written into the SQL as a quoted literal, so ParamList is passed
                // empty. An int cannot carry quotes into the text.
                strSQL.AppendLine("	Where Template_ID ='" + sTemplateID.ToString() + "'");
                strSQL.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                strSQL.AppendLine("order by REPORT_SEQUENCE ");

                objDataTable = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return objDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn =null;
                this.strSQL = null;
                ParamList = null;
            }
        
        }

         /// <summary>
         /// Returns the template's active sub-codes of type Mutation, ordered by id.
         /// TSS_MutationFactor and TSS_MutationFloorLimit are renamed to MutationStep and
         /// MinValueofMutation for callers.
         /// </summary>
         public DataTable DB_GetTemplate_Schedule_SubCodes(int sTemplateID)
        { 
            strSQL = new StringBuilder();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();         
            try
            {
                strSQL.AppendLine("select TSS_Id,TSS_Template_ID,TSS_ParentCode,TSS_SubCode,TSS_SaveDateScheduleYN,TSS_Active_YN,TSS_Fixing_Offset,TSS_Settlement_Offset,TSS_UDF_FieldName,TSS_Subcode_Type,TSS_MutationFactor as MutationStep,TSS_MutationFloorLimit as MinValueofMutation from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_SubCodes WITH(NOLOCK) ");
                strSQL.AppendLine("	Where TSS_Template_ID ='" + sTemplateID.ToString() + "'");
                strSQL.AppendLine(" AND TSS_Subcode_Type='Mutation' AND ISNULL(TSS_Active_YN, 'Y')='Y'  order by  TSS_Id ");
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

         /// <summary>
         /// Returns the template's active schedule master rows with no ORDER BY, so row order is
         /// not fixed.
         /// </summary>
         public DataTable DB_Get_Mutation_Template_ScheduleCodes(int sTemplateid, string[] schedule_codes)
        { 
            strSQL = new StringBuilder();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();

       
          
            try
            {
                // REPLACE strips the commas from DateVisibilityYN; for example, 'Y,N,Y' is
                // returned as 'YNY'.
                strSQL.AppendLine("select TSM_Id,TSM_Template_ID,TSM_ScheduleCode,TSM_Frequency,TSM_Active_YN,TSM_User_Facing_event, REPLACE(DateVisibilityYN,',','') as DateVisibilityYN, TSM_Misc3 from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Master WITH(NOLOCK) ");
                strSQL.AppendLine("	Where TSM_Template_ID ='" + sTemplateid.ToString() + "' ");
                strSQL.AppendLine(" AND ISNULL(TSM_Active_YN, 'Y')='Y' ");

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                this.strSQL = null;
                ParamList = null;
            }
        }

    }
}
