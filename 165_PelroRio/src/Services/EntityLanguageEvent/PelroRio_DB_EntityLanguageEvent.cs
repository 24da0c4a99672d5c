/*
 * Reads and writes Template_Document_Map rows, which tie an entity, language, template, event and
 * product to document source and output settings, and reads the lookup lists used to fill those
 * choices. Each method gets a database accessor from the factory when the shared field is null,
 * builds SQL against the common database with bound parameters, and clears the field in its
 * finally block. Feature switches carried in an EntityLanguageEventStrings object, compared with
 * the literals "YES" and "NO", decide which optional columns and filters the search, insert,
 * update and audit statements include. Inserts, updates and deletes copy the affected map rows
 * into Template_Document_Map_Log through Get_Audit_Trail_EntityLanguageEvent. That method reuses
 * the caller's accessor and, for insert and update, the transaction begun on it, so the data
 * change and its log rows commit or roll back together.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using FINIQDC = PelroRio.DataContracts;

namespace PelroRio.Services.EntityLanguageEvent
{
    /// <summary>
    /// Both fields are shared by every method of an instance, so calls made on the same instance
    /// work with the same accessor and builder.
    /// </summary>
    internal class PelroRio_DB_EntityLanguageEvent
    {
        /// <summary>
        /// Set from the factory at the start of each data method and reset to null in each of their
        /// finally blocks; the audit helper never sets it and uses whatever accessor its caller
        /// left here.
        /// </summary>
        IFINIQDBAccess objDBAccessor;
        /// <summary>
        /// Replaced with a new StringBuilder before each statement is built; the audit helper
        /// builds into its own local string instead, so it does not overwrite a statement its
        /// caller has assembled here.
        /// </summary>
        StringBuilder strSQL;

        /// <summary>
        /// Reports whether Template_Document_Map has an Issuer_Type column, returned as "YES" or
        /// "NO" in strIssuer_Type_Exists; DB_Get_EntityLanguageEvent_Data reads that string to
        /// decide whether an Is Null issuer filter can be added.
        /// </summary>
        internal FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings DB_Check_Issuer_Type_Exists()
        {
            bool ISSUER_TYPE_EXISTS = false;
            FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings I_EntityLangEvent = new FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings();
            try
            {
                if (objDBAccessor == null)
                {
                    // The factory is asked for a common-database accessor only when none is held;
                    // because every finally block clears the field, this in practice runs on every
                    // call.
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                ISSUER_TYPE_EXISTS = objDBAccessor.ColumnExists("Template_Document_Map", "Issuer_Type");

                // The two branches cover true and false, so strIssuer_Type_Exists is always set
                // whenever the column check itself succeeds.
                if (ISSUER_TYPE_EXISTS)
                {
                    I_EntityLangEvent.strIssuer_Type_Exists = "YES";
                }
                else if (ISSUER_TYPE_EXISTS == false)
                {
                    I_EntityLangEvent.strIssuer_Type_Exists = "NO";
                }
                return I_EntityLangEvent;
            }
            
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception whose message starts with the method
                // name followed by the original message; only the message text of the inner
                // exception is carried over.
                throw new Exception("Error while : DB_Check_Issuer_Type_Exists " + ex.Message.ToString());
            }

            finally
            {
                // Clearing the field makes the next method call fetch a new accessor from the
                // factory rather than reuse this one.
                objDBAccessor = null;
            }

        }

        /// <summary>
        /// Lists the languages mapped to an entity as language_name and language_id, joining
        /// entity_master, language_master and entity_language_map on their id columns and sorting
        /// by entity name, then language name.
        /// </summary>
        internal DataTable DB_Get_Language_Details(int I_Entity_Id)
        {
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();

                strSQL.Append("select b.language_name, c.language_id ");
                strSQL.Append("from ");
                // The database name is followed by '..', so each table is addressed in the default
                // schema of the common database.
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..entity_master a, ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                // The nolock hint reads without taking shared locks, so the result can include
                // rows from transactions that have not committed yet.
                strSQL.Append("..language_master b with (nolock) , ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..entity_language_map c with (nolock) ");
                strSQL.Append("Where a.ENTITY_ID = c.ENTITY_ID And b.LANGUAGE_ID = c.LANGUAGE_ID ");
                // The id is passed as text through ParmsToList with a comma separator; here the
                // list holds one value, e.g. entity 12 is sent as "12" and only entity 12's
                // languages are returned.
                strSQL.Append("and c.entity_id in (  SELECT Value FROM [dbo].[ParmsToList](@I_Entity_Id,',') ) ");
                strSQL.Append("order by a.entity_name, b.language_name ");

                IDbDataParameter[] Parm = new IDbDataParameter[1];
                // The int is converted to a string so it can be handed to ParmsToList as a text
                // list.
                Parm[0] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), Parm);
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Language_Details " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns the id, code and name of every product_class row, sorted by product name, with
        /// no filter.
        /// </summary>
        internal DataTable DB_Get_Product_Details()
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                strSQL.Append("select product_id,product_code,product_name from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..product_class with (nolock) order by product_name ");

                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Product_Details " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns every template id and name from template_master, sorted by template name.
        /// </summary>
        internal DataTable DB_Get_Template_Master()
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                strSQL.Append("select template_Id,template_name from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..template_master with (nolock) order by template_name ");

                return objDBAccessor.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Template_Master " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns the id and name of each fixing source whose FSM_Active_YN flag is 'Y'.
        /// </summary>
        internal DataTable DB_Fixing_Source_Master(int I_Entity_Id)
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                strSQL.Append("Select FSM_ID, FSM_Name From ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..Fixing_Source_Master with (nolock) ");
                strSQL.Append("Where FSM_Active_YN='Y' ");
                // Order By 1 sorts on the first selected column, FSM_ID.
                strSQL.Append("Order By 1 ");

                return objDBAccessor.GetDataTable(strSQL.ToString());
            }

            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Fixing_Source_Master " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }

        }

        /// <summary>
        /// Finds the mapping rows for one entity, language, template, event and product
        /// combination. It narrows them further by order entry type, fixing source, issuer type, FX
        /// rate set, underlying object and party, according to the arguments and the switches in
        /// I_EntityLangEvent. Unlike the lookup methods, it returns null instead of throwing when
        /// anything fails.
        /// </summary>
        internal DataTable DB_Get_EntityLanguageEvent_Data(
            int I_Entity_Id, int I_Language_Id, int I_Template_Id
            , int I_Event_Id, int I_Product_Id, string I_Order_Entry_Type, int I_Fixing_Source_Id, string I_Issuer_Type, string I_FX_RateSet_Id, string I_Underlying, string I_Party
            , FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                // select * returns every column the table currently has, so callers see the
                // optional columns wherever they exist in the database.
                strSQL.Append("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..template_document_map with (nolock) where ");
                strSQL.Append("tdp_entity_id = @I_Entity_Id And tdp_language_Id = @I_Language_Id And tdp_template_id = @I_Template_Id");
                strSQL.Append(" And tdp_event_id = @I_Event_Id And tdp_product_id = @I_Product_Id");

                //Issuer Type in Document Generation Mapping
                if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                {
                    // With the switch "YES", only rows whose Issuer_Type equals the argument
                    // match. With "NO" and the column present, only rows with no issuer type
                    // match. Any other switch value, or a table without the column, adds no issuer
                    // filter.
                    strSQL.Append(" And Issuer_Type = @I_Issuer_Type");
                }
                else if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "NO" && I_EntityLangEvent.strIssuer_Type_Exists == "YES")
                {
                    strSQL.Append(" And Issuer_Type Is Null ");
                }

                //CPP-3967 - Blotter Developement - Start
                if (!(string.IsNullOrEmpty(I_Order_Entry_Type) && I_Fixing_Source_Id == 0))
                {
                    // The outer test adds no filter when the order entry type is empty and the
                    // fixing source id is 0. Otherwise ("A", 0) filters on Order_Entry_Type only,
                    // ("", 7) filters on External_Source_Id only, and ("A", 7) filters on both; a
                    // fixing source id of 0 never filters by source.
                    if (!string.IsNullOrEmpty(I_Order_Entry_Type) && I_Fixing_Source_Id == 0)
                    {
                        strSQL.Append(" And Order_Entry_Type=@I_Order_Entry_Type ");
                    }
                    else if (string.IsNullOrEmpty(I_Order_Entry_Type) && I_Fixing_Source_Id != 0)
                    {
                        strSQL.Append(" And External_Source_Id=@I_Fixing_Source_Id ");

                    }
                    else
                    {
                        strSQL.Append(" And Order_Entry_Type=@I_Order_Entry_Type And External_Source_Id=@I_Fixing_Source_Id ");
                    }
                }
                //CPP-3967 - Blotter Developement - End

                //Introduce FX Rate set type for document generation transaction
                if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES" && !string.IsNullOrEmpty(I_FX_RateSet_Id))
                {
                    // The rate set filter needs both the switch and a non-empty id, so an empty
                    // I_FX_RateSet_Id returns rows for every rate set.
                    strSQL.Append(" And FX_RateSet_Id=@I_FX_RateSet_Id");
                }

                //Event Type wise Document Generation Path Maintenance - Start
                if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                {
                    // Underlying object and party filter together under one switch; no case
                    // filters on only one of them.
                    strSQL.Append(" And TDP_Underlying_Object = @I_Underlying");
                    strSQL.Append(" And TDP_DG_Party = @I_Party");
                }
                //Event Type wise Document Generation Path Maintenance - End

                IDbDataParameter[] Parm = new IDbDataParameter[11];
                // All eleven parameters are bound on every call, including ones the built SQL does
                // not reference, so the parameter list stays the same whatever the switches.
                // Integer ids are sent as strings.
                Parm[0] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);
                Parm[1] = objDBAccessor.GetINParameter("@I_Language_Id", I_Language_Id.ToString(), DbType.String);
                Parm[2] = objDBAccessor.GetINParameter("@I_Template_Id", I_Template_Id.ToString(), DbType.String);
                Parm[3] = objDBAccessor.GetINParameter("@I_Event_Id", I_Event_Id.ToString(), DbType.String);
                Parm[4] = objDBAccessor.GetINParameter("@I_Product_Id", I_Product_Id.ToString(), DbType.String);
                Parm[5] = objDBAccessor.GetINParameter("@I_Order_Entry_Type", I_Order_Entry_Type, DbType.String); //CPP-3967 - Blotter Developement
                Parm[6] = objDBAccessor.GetINParameter("@I_Fixing_Source_Id", I_Fixing_Source_Id.ToString(), DbType.String); //CPP-3967 - Blotter Developement
                // ToString is called on I_Issuer_Type here and on I_Underlying below, so a null in
                // either raises an exception that the catch turns into a null result.
                Parm[7] = objDBAccessor.GetINParameter("@I_Issuer_Type", I_Issuer_Type.ToString(), DbType.String); //Issuer Type in Document Generation Mapping
                Parm[8] = objDBAccessor.GetINParameter("@I_FX_RateSet_Id", I_FX_RateSet_Id, DbType.String); //Introduce FX Rate set type for document generation transaction
                Parm[9] = objDBAccessor.GetINParameter("@I_Underlying", I_Underlying.ToString(), DbType.String); //Event Type wise Document Generation Path Maintenance
                Parm[10] = objDBAccessor.GetINParameter("@I_Party", I_Party, DbType.String); //Event Type wise Document Generation Path Maintenance

                return objDBAccessor.GetDataTable(strSQL.ToString(), Parm);
            }
            
            catch (Exception ex)
            {
                // Any failure yields null rather than an exception, so callers have to test for
                // null before using the table.
                return null;
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns event ids and names from event_master, optionally limited to one event and
        /// optionally combined with an extra row.
        /// </summary>
        internal DataTable DB_Get_Event_Master(string I_All, int I_Event_Id)
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();

                strSQL.Append("select event_Id,event_name from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..event_master with (nolock) ");

                // An event id of 0 means no event filter; the parameter is still bound below in
                // either case.
                if (I_Event_Id != 0)
                {
                    strSQL.Append(" Where Event_Id = " + "@I_Event_Id" + "");
                }


                // Only a null or empty I_All gets this ordering; a non-empty value other than
                // "All" produces a query with no ORDER BY.
                if (string.IsNullOrEmpty(I_All))
                {
                    strSQL.Append(" order by event_name");
                }

                // For "All", a synthetic row with id 0 and name 'All' is added to the events
                // through Union All.
                if (I_All == "All")
                {
                    strSQL.Append("Union All ");
                    strSQL.Append("Select ");
                    strSQL.Append("0,'All' ");
                    strSQL.Append("Order By event_name ");
                }

                IDbDataParameter[] Parm = new IDbDataParameter[1];
                Parm[0] = objDBAccessor.GetINParameter("@I_Event_Id", I_Event_Id.ToString(), DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), Parm);
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Event_Master " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Saves one mapping row. I_AppMode with the value 0 inserts it, and 1 updates the row
        /// named by TDP_Id; any other value runs no SQL and returns false. Only element 0 of
        /// I_udtEntityLanguageEvent is read. The data change and its audit rows are committed or
        /// rolled back together.
        /// </summary>
        internal bool DB_InsertUpdate_EntityLanguageEvent
            (string CurrentHostIPAddress, string UserID, FINIQDC.EntityMaster.AppMode I_AppMode, FINIQDC.EntityLanguageEvent.EntityLanguageEvents[] I_udtEntityLanguageEvent
            , FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings I_EntityLangEvent)
        {
            long Next_Value = 0;
            int imax = 0;
            bool check = false;

            try
            {
                strSQL = new StringBuilder();

                // Convert.ToInt16 takes the enum's numeric value; the switch below relies on add
                // being 0 and edit being 1.
                int iAppMode = Convert.ToInt16(I_AppMode);

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // One array serves both the insert and the update. Slots 0 to 12 and slot 21 are
                // always filled, while slots 13 to 20 stay null whenever the matching field is
                // null.
                IDbDataParameter[] Parm = new IDbDataParameter[22];

                int Entity_Id = I_udtEntityLanguageEvent[0].Entity_Id;
                Parm[0] = objDBAccessor.GetINParameter("@Entity_Id", I_udtEntityLanguageEvent[0].Entity_Id.ToString(), DbType.String);

                int Language_Id = I_udtEntityLanguageEvent[0].Language_Id;
                Parm[1] = objDBAccessor.GetINParameter("@Language_Id", I_udtEntityLanguageEvent[0].Language_Id.ToString(), DbType.String);
                Parm[2] = objDBAccessor.GetINParameter("@Template_Id", I_udtEntityLanguageEvent[0].Template_Id.ToString(), DbType.String);
                Parm[3] = objDBAccessor.GetINParameter("@Event_Id", I_udtEntityLanguageEvent[0].Event_Id.ToString(), DbType.String);
                Parm[4] = objDBAccessor.GetINParameter("@Product_Id", I_udtEntityLanguageEvent[0].Product_Id.ToString(), DbType.String);
                // ToString is called on each of these fields, so a null reference in any of them
                // throws before a transaction is begun, and the catch then returns false.
                Parm[5] = objDBAccessor.GetINParameter("@SourceFileExtension", I_udtEntityLanguageEvent[0].SourceFileExtension.ToString(), DbType.String);
                Parm[6] = objDBAccessor.GetINParameter("@OutputFileExtension", I_udtEntityLanguageEvent[0].OutputFileExtension.ToString(), DbType.String);
                Parm[7] = objDBAccessor.GetINParameter("@SourceFilePath", I_udtEntityLanguageEvent[0].SourceFilePath.ToString(), DbType.String);
                Parm[8] = objDBAccessor.GetINParameter("@OutputFilePath", I_udtEntityLanguageEvent[0].OutputFilePath.ToString(), DbType.String);
                Parm[9] = objDBAccessor.GetINParameter("@AutoMailYN", I_udtEntityLanguageEvent[0].AutoMailYN.ToString(), DbType.String);
                Parm[10] = objDBAccessor.GetINParameter("@MailDelivery", I_udtEntityLanguageEvent[0].MailDelivery.ToString(), DbType.String);
                Parm[11] = objDBAccessor.GetINParameter("@MailSentTo", I_udtEntityLanguageEvent[0].MailSentTo.ToString(), DbType.String);
                Parm[12] = objDBAccessor.GetINParameter("@SingleBatch", I_udtEntityLanguageEvent[0].SingleBatch.ToString(), DbType.String);

                //CPP-3967 - Blotter Developement - Start
                if (I_udtEntityLanguageEvent[0].Order_Entry_Type != null)
                {
                    Parm[13] = objDBAccessor.GetINParameter("@Order_Entry_Type", I_udtEntityLanguageEvent[0].Order_Entry_Type.ToString(), DbType.String);
                }
                //CPP-3967 - Blotter Developement - End

                if (I_udtEntityLanguageEvent[0].External_Source_ID != null)
                {
                    Parm[14] = objDBAccessor.GetINParameter("@External_Source_ID", I_udtEntityLanguageEvent[0].External_Source_ID.ToString(), DbType.String);
                }

                //Issuer Type in Document Generation Mapping
                if (I_udtEntityLanguageEvent[0].Issuer_Type != null)
                {
                    Parm[15] = objDBAccessor.GetINParameter("@Issuer_Type", I_udtEntityLanguageEvent[0].Issuer_Type.ToString(), DbType.String);
                }

                //Add email template option for Document generation
                if (I_udtEntityLanguageEvent[0].EMailTemplate != null)
                {
                    Parm[16] = objDBAccessor.GetINParameter("@EMailTemplate", I_udtEntityLanguageEvent[0].EMailTemplate.ToString(), DbType.String);
                }

                //Event Type wise Document Generation Path Maintenance - Start
                if (I_udtEntityLanguageEvent[0].TDP_Underlying_Object != null)
                {
                    Parm[17] = objDBAccessor.GetINParameter("@TDP_Underlying_Object", I_udtEntityLanguageEvent[0].TDP_Underlying_Object.ToString(), DbType.String);
                }

                if (I_udtEntityLanguageEvent[0].TDP_DG_Party != null)
                {
                    Parm[18] = objDBAccessor.GetINParameter("@TDP_DG_Party", I_udtEntityLanguageEvent[0].TDP_DG_Party.ToString(), DbType.String);
                }
                //Event Type wise Document Generation Path Maintenance - End

                if (I_udtEntityLanguageEvent[0].FXRateSet_Id != null)
                {
                    Parm[19] = objDBAccessor.GetINParameter("@FXRateSet_Id", I_udtEntityLanguageEvent[0].FXRateSet_Id.ToString(), DbType.String);
                }

                // TDP_Id identifies the row for the update's Where clause; the insert statement
                // does not reference it.
                if (I_udtEntityLanguageEvent[0].TDP_Id != null)
                {
                    Parm[20] = objDBAccessor.GetINParameter("@TDP_Id", I_udtEntityLanguageEvent[0].TDP_Id.ToString(), DbType.String);
                }

                Parm[21] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);

                switch (iAppMode)
                {
                    #region Add Mode

                    // Add mode inserts the row, then writes its audit row, both inside one
                    // transaction.
                    case 0:

                        // The transaction is begun on the shared accessor, and
                        // Get_Audit_Trail_EntityLanguageEvent uses that same accessor, so the log
                        // insert joins this transaction.
                        objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        // The column list and the values list are built from the same switches in
                        // the same order; a change to one list has to be mirrored in the other, or
                        // values land in the wrong columns.
                        strSQL.Append("Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map with (rowlock) ( ");
                        strSQL.Append("TDP_Entity_Id,TDP_Language_Id,TDP_Template_Id,TDP_Event_Id,TDP_Product_ID,");
                        strSQL.Append("Source_File_Extension,Output_File_Extension,Template_Document_Path,Output_Document_Path,");
                        // TDP_Misc2 to TDP_Misc5 receive AutoMailYN, MailDelivery, MailSentTo and
                        // SingleBatch, matching the value order below, and Created_By and
                        // Created_At receive @UserID and getDate().
                        strSQL.Append("Created_By,Created_At,TDP_Misc2,TDP_Misc3,TDP_Misc4");
                        strSQL.Append(",TDP_Misc5 ");
                        
                        //CPP-3967 - Blotter Developement - Start - Apply configuration check for Order_Entry_Type to display that column
                        if (I_EntityLangEvent.strSP_Use_Amt_Qty_Mode_In_Docgen == "YES")
                        {
                            strSQL.Append(",Order_Entry_Type");
                        }
                        //CPP-3967 - Blotter Developement - End
                        //CPP-3967 - Blotter Developement - Start
                        if (I_EntityLangEvent.strSP_Use_External_Source_In_Docgen == "YES")
                        {
                            strSQL.Append(",External_Source_ID");
                        }
                        //CPP-3967 - Blotter Developement - End
                        //Issuer Type in Document Generation Mapping
                        if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                        {
                            strSQL.Append(" ,Issuer_Type ");
                        }
                        //Add email template option for Document generation
                        if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                        {
                            strSQL.Append(" ,EMailTemplate ");
                        }
                        //Event Type wise Document Generation Path Maintenance - Start
                        if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                        {
                            strSQL.Append(" ,TDP_Underlying_Object ");
                            strSQL.Append(" ,TDP_DG_Party ");
                        }
                        //Event Type wise Document Generation Path Maintenance - End
                        //Introduce FX Rate set type for document generation transaction
                        if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                        {
                            strSQL.Append(",FX_Rateset_Id ");
                        }

                        strSQL.Append(" ) Values ( ");
                        
                        // AppendLine puts line breaks between values, which SQL treats as ordinary
                        // whitespace.
                        strSQL.AppendLine(" @Entity_Id ,");
                        strSQL.AppendLine("@Language_Id ,");
                        strSQL.AppendLine("@Template_Id ,");
                        strSQL.AppendLine("@Event_Id ,");
                        strSQL.AppendLine("@Product_Id ,");
                        strSQL.AppendLine("@SourceFileExtension ,");
                        strSQL.AppendLine("@OutputFileExtension ,");
                        strSQL.AppendLine("@SourceFilePath ,");
                        strSQL.AppendLine("@OutputFilePath ,");
                        strSQL.AppendLine(" @UserID ,");
                        strSQL.AppendLine("getDate(),");
                        strSQL.AppendLine("@AutoMailYN ,");
                        strSQL.AppendLine("@MailDelivery,");
                        strSQL.AppendLine("@MailSentTo,");
                        strSQL.AppendLine("@SingleBatch");

                        //CPP-3967 - Blotter Developement - Start - Apply configuration check for Order_Entry_Type to display that column
                        if (I_EntityLangEvent.strSP_Use_Amt_Qty_Mode_In_Docgen == "YES")
                        {
                            // When the switch is on but the field is null, an empty string literal
                            // is inserted in place of the parameter, so the value count still
                            // matches the column count.
                            if (I_udtEntityLanguageEvent[0].Order_Entry_Type != null)
                            {
                                strSQL.AppendLine(" , @Order_Entry_Type");
                            }
                            else
                            {
                                strSQL.Append(" ,'' ");
                            }
                        }
                        //CPP-3967 - Blotter Developement - End
                        //CPP-3967 - Blotter Developement - Start
                        if (I_EntityLangEvent.strSP_Use_External_Source_In_Docgen == "YES")
                        {
                            // A null or an empty external source id both store an empty string
                            // literal instead of the parameter.
                            if (I_udtEntityLanguageEvent[0].External_Source_ID != null && !string.IsNullOrEmpty(I_udtEntityLanguageEvent[0].External_Source_ID))
                            {
                                strSQL.AppendLine(" , @External_Source_ID");
                            }
                            else
                            {
                                strSQL.Append(",'' ");
                            }
                        }
                        //CPP-3967 - Blotter Developement - End
                        //Issuer Type in Document Generation Mapping
                        if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                        {
                            strSQL.AppendLine(" , @Issuer_Type");
                        }
                        //Add email template option for Document generation
                        if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                        {
                            strSQL.AppendLine(" , @EMailTemplate");
                        }
                        //Event Type wise Document Generation Path Maintenance - Start
                        if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                        {
                            strSQL.AppendLine(" , @TDP_Underlying_Object");
                            strSQL.AppendLine(" ,@TDP_DG_Party");
                        }
                        //Event Type wise Document Generation Path Maintenance - End
                        //Introduce FX Rate set type for document generation transaction
                        if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                        {
                            strSQL.AppendLine(" , @FXRateSet_Id");
                        }

                        strSQL.Append(")");


                        // The audit runs only after the insert succeeds, because the log row is
                        // copied from the newly inserted map row.
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), Parm))
                        {
                            // The id passed to the audit is one less than the value GetNextValue
                            // returns for TDP_Id, e.g. a returned 42 logs the map row with TDP_Id
                            // 41.
                            Next_Value = DB_Com_Methods.GetNextValue(objDBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map", "TDP_Id");
                            Next_Value = Next_Value - 1;
                            check = Get_Audit_Trail_EntityLanguageEvent(UserID, "I", Next_Value.ToString(), CurrentHostIPAddress, I_EntityLangEvent);

                            if (check)
                            {
                                // The commit happens only when both the insert and its audit row
                                // succeeded; the rollback in the other branches also discards the
                                // inserted map row.
                                objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                check = true;
                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                                check = false;
                            }

                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            check = false;
                        }

                        break;

                    #endregion Add Mode

                    #region Edit Mode

                    // Edit mode logs the old values, updates the row, then logs the new values,
                    // all inside one transaction.
                    case 1:

                        objDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        strSQL = new StringBuilder();
                        strSQL.Append(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map with (rowlock) Set ");

                        // Every base column is overwritten, including the identifying ids, so the
                        // caller has to supply the full row and not just the fields that changed.
                        strSQL.Append("TDP_Entity_Id=@Entity_Id,");
                        strSQL.Append("TDP_Language_Id=@Language_Id,");
                        strSQL.Append("TDP_Template_Id=@Template_Id,");
                        strSQL.Append("TDP_Event_Id=@Event_Id,");
                        strSQL.Append("TDP_Product_Id=@Product_Id,");
                        strSQL.Append("Source_File_Extension=@SourceFileExtension,");
                        strSQL.Append("Output_File_Extension=@OutputFileExtension,");
                        strSQL.Append("Template_Document_Path=@SourceFilePath ,");
                        strSQL.Append("Output_Document_Path=@OutputFilePath,");
                        strSQL.Append("TDP_Misc2=@AutoMailYN ,");
                        strSQL.Append("TDP_Misc3=@MailDelivery,");
                        strSQL.Append("TDP_Misc4=@MailSentTo");
                        strSQL.Append(",TDP_Misc5=@SingleBatch");

                        //CPP-3967 - Blotter Developement - Start - Apply configuration check for Order_Entry_Type to display that column
                        if (I_EntityLangEvent.strSP_Use_Amt_Qty_Mode_In_Docgen == "YES")
                        {
                            // A null order entry type sets the column to an empty string rather
                            // than leaving the stored value unchanged.
                            if (I_udtEntityLanguageEvent[0].Order_Entry_Type != null)
                            {
                                strSQL.Append(",Order_Entry_Type=@Order_Entry_Type");
                            }
                            else
                            {
                                strSQL.Append(",Order_Entry_Type='' ");
                            }
                        }
                        //CPP-3967 - Blotter Developement - End
                        //CPP-3967 - Blotter Developement - Start
                        if (I_EntityLangEvent.strSP_Use_External_Source_In_Docgen == "YES")
                        {
                            // A null or empty external source id likewise sets the column to an
                            // empty string.
                            if (I_udtEntityLanguageEvent[0].External_Source_ID != null && !string.IsNullOrEmpty(I_udtEntityLanguageEvent[0].External_Source_ID))
                            {
                                strSQL.Append(",External_Source_ID=@External_Source_ID");
                            }
                            else
                            {
                                strSQL.Append(",External_Source_ID=''");
                            }
                        }
                        //CPP-3967 - Blotter Developement - End
                        //Issuer Type in Document Generation Mapping
                        if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                        {
                            strSQL.Append(",Issuer_Type=@Issuer_Type");
                        }
                        //Add email template option for Document generation
                        if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                        {
                            strSQL.Append(",EMailTemplate=@EMailTemplate");
                        }
                        //Event Type wise Document Generation Path Maintenance - Start
                        if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                        {
                            strSQL.Append(",TDP_Underlying_Object=@TDP_Underlying_Object");
                            strSQL.Append(",TDP_DG_Party=@TDP_DG_Party");
                        }
                        //Event Type wise Document Generation Path Maintenance - End
                        //Introduce FX Rate set type for document generation transaction
                        if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                        {
                            strSQL.Append(",FX_Rateset_Id=@FXRateSet_Id");
                        }

                        // The update changes only the row whose TDP_Id matches the bound id.
                        strSQL.Append(" Where TDP_Id=@TDP_Id");

                        // The "UO" audit runs before the update so the copied row still holds the
                        // old values; imax is 0, so it reads the same element the parameters came
                        // from.
                        check = Get_Audit_Trail_EntityLanguageEvent(UserID, "UO", I_udtEntityLanguageEvent[imax].TDP_Id.ToString(), CurrentHostIPAddress, I_EntityLangEvent);

                        if (check)
                        {
                            if (objDBAccessor.ExecuteSQL(strSQL.ToString(), Parm))
                            {
                                // The "UN" audit copies the row again after the update, giving the
                                // new values the same Sequence_Id as the old-values row written
                                // just before.
                                check = Get_Audit_Trail_EntityLanguageEvent(UserID, "UN", I_udtEntityLanguageEvent[imax].TDP_Id, CurrentHostIPAddress, I_EntityLangEvent);

                                if (check)
                                {
                                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    check = true;
                                }
                                else
                                {
                                    objDBAccessor.RollBackTransaction(true);
                                    check = false;
                                }

                            }
                            else
                            {
                                objDBAccessor.RollBackTransaction(true);
                                check = false;
                            }
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            check = false;
                        }

                        break;

                    #endregion Edit Mode
                }
                // Stays false when the mode is neither 0 nor 1.
                return check;
            }
            
            catch (Exception Msgexcp)
            {
                // An exception returns check as last assigned instead of being rethrown.
                return check;
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Writes rows to Template_Document_Map_Log by copying the current Template_Document_Map
        /// rows whose TDP_Id is in I_TDP_Id, tagged with operation flags, user, time, sequence
        /// number and IP address. It uses objDBAccessor without creating one, so a caller has to
        /// set the field first. It returns false instead of throwing on failure.
        /// </summary>
        internal bool Get_Audit_Trail_EntityLanguageEvent(string UserID, string I_strOperation, string I_TDP_Id, string CurrentHostIPAddress, FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {
                string strIUDFlag;
                string strOldNewFlag;

                // This local string hides the strSQL field, so a statement the caller has placed
                // in the field stays intact while the audit runs.
                string strSQL;
                IDbDataParameter[] Parm = new IDbDataParameter[5];

                switch (I_strOperation.ToUpper().Trim())
                {
                    #region "Insert Audit Trail"

                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;

                    #endregion "Insert Audit Trail"

                    #region "Update Old Audit Trail"

                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;

                    #endregion "Update Old Audit Trail"

                    #region "Delete Audit Trail"

                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;

                    #endregion "Delete Audit Trail"

                    #region "Update New Audit Trail"

                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;

                    #endregion "Update New Audit Trail"

                    default:
                        strIUDFlag = "";
                        strOldNewFlag = "";
                        break;
                }

                strSQL = "";

                // UN has its own branch only because of Sequence_Id: it reuses the highest
                // existing sequence for the id, while the other operations compute theirs in the
                // else branch.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with (rowlock)";
                    // The log column list and the select list must keep the same order and include
                    // the same optional columns, which is why every switch test appears twice.
                    strSQL = strSQL + " (Audit_ID,";
                    strSQL = strSQL + "TDP_Id,TDP_Entity_Id,TDP_Language_Id,TDP_Template_Id,TDP_Event_Id,TDP_Product_ID,Exe_Name, ";
                    strSQL = strSQL + "Source_File_Extension,Output_File_Extension,Template_Document_Path,Output_Document_Path, ";
                    strSQL = strSQL + "Created_By,Created_At,Acknowledge_By,Acknowledge_At,Misc1,Misc2, ";
                    // Order_Entry_Type and External_Source_ID are always copied here, whereas the
                    // insert and update write them only when their switches are on.
                    strSQL = strSQL + "Misc3,Misc4,Misc5,Order_Entry_Type,External_Source_ID, ";
                    //Issuer Type in Document Generation Mapping
                    if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                    {
                        strSQL = strSQL + "Issuer_Type, ";
                    }
                    //Add email template option for Document generation
                    if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                    {
                        strSQL = strSQL + " EMailTemplate,";
                    }
                    //Event Type wise Document Generation Path Maintenance - Start
                    if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                    {
                        strSQL = strSQL + " TDP_Underlying_Object,TDP_DG_Party,";
                    }
                    //Event Type wise Document Generation Path Maintenance - End
                    //Introduce FX Rate set type for document generation transaction
                    if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                    {
                        strSQL = strSQL + "FX_Rateset_Id, ";
                    }

                    strSQL = strSQL + " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL = strSQL + " SELECT";
                    // Audit_ID is the current maximum plus one, or 1 for an empty log; e.g. with a
                    // highest Audit_ID of 57, the new row gets 58.
                    strSQL = strSQL + " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with(NOLOCK)) Audit_ID,";
                    strSQL = strSQL + "TDP_Id,TDP_Entity_Id,TDP_Language_Id,TDP_Template_Id,TDP_Event_Id,TDP_Product_ID,Exe_Name, ";
                    strSQL = strSQL + "Source_File_Extension,Output_File_Extension,Template_Document_Path,Output_Document_Path, ";
                    // The log's Misc1 to Misc5 columns receive the map's TDP_Misc1 to TDP_Misc5.
                    strSQL = strSQL + "Created_By,Created_At,Acknowledge_By,Acknowledge_At,TDP_Misc1,TDP_Misc2, ";
                    strSQL = strSQL + "TDP_Misc3,TDP_Misc4,TDP_Misc5,Order_Entry_Type,External_Source_ID, ";
                    //Issuer Type in Document Generation Mapping
                    if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                    {
                        strSQL = strSQL + "Issuer_Type, ";
                    }
                    //Add email template option for Document generation
                    if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                    {
                        strSQL = strSQL + " EMailTemplate,";
                    }
                    //Event Type wise Document Generation Path Maintenance - Start
                    if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                    {
                        strSQL = strSQL + " TDP_Underlying_Object,TDP_DG_Party,";
                    }
                    //Event Type wise Document Generation Path Maintenance - End
                    //Introduce FX Rate set type for document generation transaction
                    if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                    {
                        strSQL = strSQL + "FX_Rateset_Id, ";
                    }

                    strSQL = strSQL + " @strIUDFlag,@strOldNewFlag, @UserID, GetDate(),";
                    // For UN, the sequence is the highest Sequence_ID already logged for these
                    // ids, or 1 when there is none; after a UO row with sequence 4, the UN row
                    // also gets 4, which pairs the old and new values.
                    strSQL = strSQL + " (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END";
                    strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with(NOLOCK) Where TDP_Id In ( SELECT Value FROM [dbo].[ParmsToList](@I_TDP_Id,',') ) )  , ";
                    strSQL = strSQL + " @CurrentHostIPAddress";
                    // Rows are read from the live map table, so the order of calls decides which
                    // values get logged: the old values when the audit runs before an update or
                    // delete, and the new values when it runs after an insert or update.
                    strSQL = strSQL + " From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map with(NOLOCK) Where TDP_Id In ( SELECT Value FROM [dbo].[ParmsToList](@I_TDP_Id,',') )  ";
                }
                else
                {
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with (rowlock) ";
                    strSQL = strSQL + " (Audit_ID,";
                    strSQL = strSQL + "TDP_Id,TDP_Entity_Id,TDP_Language_Id,TDP_Template_Id,TDP_Event_Id,TDP_Product_ID,Exe_Name, ";
                    strSQL = strSQL + "Source_File_Extension,Output_File_Extension,Template_Document_Path,Output_Document_Path, ";
                    strSQL = strSQL + "Created_By,Created_At,Acknowledge_By,Acknowledge_At,Misc1,Misc2, ";
                    strSQL = strSQL + "Misc3,Misc4,Misc5,Order_Entry_Type,External_Source_ID, ";
                    //Issuer Type in Document Generation Mapping
                    if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                    {
                        strSQL = strSQL + "Issuer_Type, ";
                    }
                    //Add email template option for Document generation
                    if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                    {
                        strSQL = strSQL + " EMailTemplate,";
                    }
                    //Event Type wise Document Generation Path Maintenance - Start
                    if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                    {
                        strSQL = strSQL + " TDP_Underlying_Object,TDP_DG_Party,";
                    }
                    //Event Type wise Document Generation Path Maintenance - End
                    //Introduce FX Rate set type for document generation transaction
                    if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                    {
                        strSQL = strSQL + "FX_Rateset_Id, ";
                    }

                    strSQL = strSQL + " IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ";
                    strSQL = strSQL + " SELECT";
                    strSQL = strSQL + " (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with(NOLOCK) ) Audit_ID,";
                    strSQL = strSQL + "TDP_Id,TDP_Entity_Id,TDP_Language_Id,TDP_Template_Id,TDP_Event_Id,TDP_Product_ID,Exe_Name, ";
                    strSQL = strSQL + "Source_File_Extension,Output_File_Extension,Template_Document_Path,Output_Document_Path, ";
                    strSQL = strSQL + "Created_By,Created_At,Acknowledge_By,Acknowledge_At,TDP_Misc1,TDP_Misc2, ";
                    strSQL = strSQL + "TDP_Misc3,TDP_Misc4,TDP_Misc5,Order_Entry_Type,External_Source_ID, ";
                    //Issuer Type in Document Generation Mapping
                    if (I_EntityLangEvent.strUse_Issuer_Type_In_Docgen == "YES")
                    {
                        strSQL = strSQL + "Issuer_Type, ";
                    }
                    //Add email template option for Document generation
                    if (I_EntityLangEvent.strUseTemplateBaseEmailInDocGen == "YES")
                    {
                        strSQL = strSQL + " EMailTemplate,";
                    }
                    //Event Type wise Document Generation Path Maintenance - Start
                    if (I_EntityLangEvent.strUse_Docgen_UDF_Event == "YES")
                    {
                        strSQL = strSQL + " TDP_Underlying_Object,TDP_DG_Party,";
                    }
                    //Event Type wise Document Generation Path Maintenance - End
                    //Introduce FX Rate set type for document generation transaction
                    if (I_EntityLangEvent.strUseRatesetTypeInDocGenMapping == "YES")
                    {
                        strSQL = strSQL + "FX_Rateset_Id, ";
                    }

                    strSQL = strSQL + " @strIUDFlag,@strOldNewFlag,@UserID, GetDate(),";
                    // An insert starts a new history at sequence 1. UO, D and any other code take
                    // the Sequence_Id of the most recent log row for the ids, by Audit_Action_At,
                    // plus one, e.g. a last logged sequence of 3 gives 4. With no earlier log row,
                    // the subquery yields NULL.
                    if (strIUDFlag == "I" & strOldNewFlag == "N")
                    {
                        strSQL = strSQL + "1,";
                    }
                    else
                    {
                        strSQL = strSQL + " (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ";
                        strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map_Log with(NOLOCK) Where TDP_Id  In ( SELECT Value FROM [dbo].[ParmsToList](@I_TDP_Id,',') ) Order By Audit_Action_At Desc )  , ";
                    }
                    strSQL = strSQL + " @CurrentHostIPAddress";
                    strSQL = strSQL + " From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map  with (nolock) Where TDP_Id In ( SELECT Value FROM [dbo].[ParmsToList](@I_TDP_Id,',') )  ";
                }

                // The same five parameters serve both branches; I_TDP_Id goes through ParmsToList,
                // so a comma-separated string logs several map rows in one statement.
                Parm[0] = objDBAccessor.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                Parm[1] = objDBAccessor.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                Parm[2] = objDBAccessor.GetINParameter("@UserID", UserID, DbType.String);
                Parm[3] = objDBAccessor.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);
                Parm[4] = objDBAccessor.GetINParameter("@I_TDP_Id", I_TDP_Id, DbType.String);
                // Returns ExecuteSQL's result directly; the caller decides whether to commit or
                // roll back.
                return (objDBAccessor.ExecuteSQL(strSQL, Parm));

            }
            
            catch (Exception Msgexcp)
            {
                // Any exception becomes false, which the insert, update and delete paths treat as
                // a failed audit.
                return false;
            }
        }

        /// <summary>
        /// Deletes the map rows whose ids appear in the comma-separated strTDP_Id, writing a "D"
        /// audit row for each id before removing it. The loop continues after a failed id, and the
        /// returned value comes from the last pass of the loop.
        /// </summary>
        internal bool DB_Delete_EntityLanguageEvent(string UserID, string CurrentHostIPAddress, FINIQDC.EntityLanguageEvent.DCI_TDP_Id I_TDP_Id, FINIQDC.EntityLanguageEvent.EntityLanguageEventStrings I_EntityLangEvent)
       
        {
            string[] Query = new string[I_TDP_Id.strTDP_Id.ToString().Split().Length];
            bool bln_result = false;
            int I;
            IDbDataParameter[] Parm = null;

            try
            {
                // Splitting on commas gives one entry per id, e.g. "5,9" processes rows 5 and 9 in
                // that order.
                Query = I_TDP_Id.strTDP_Id.Split(',');

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                I = 0;
                for (; I <= (Query.Length - 1); I++)
                {
                    if (Query[I] != "")
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map " + DB_Com_Methods.WRLC());
                        strSQL.Append(" Where TDP_Id = @TDP_Id");
                        Parm = new IDbDataParameter[1];
                        Parm[0] = objDBAccessor.GetINParameter("@TDP_Id", Query[I], DbType.String);
                        // The audit runs before the delete because it copies the row from
                        // Template_Document_Map, which no longer holds the row afterwards.
                        bln_result = Get_Audit_Trail_EntityLanguageEvent(UserID, "D", Query[I], CurrentHostIPAddress, I_EntityLangEvent);
                    }
                    if (bln_result)
                    {
                        // The delete runs only when its audit row was written, so a failed audit
                        // leaves that map row in place.
                        if (objDBAccessor.ExecuteSQL(strSQL.ToString(), Parm))
                        {
                            bln_result = true;
                        }
                        else
                        {
                            objDBAccessor.RollBackTransaction(true);
                            bln_result = false;
                        }
                    }
                    else
                    {
                        bln_result = false;
                    }
                }

                return bln_result;
            }
            
            catch (Exception ex)
            {
                // Exceptions become false instead of being rethrown.
                return false;
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Lists entities. The administrative branch returns every active, verified entity except
        /// the built-in administrative names, while any other name returns only the entities whose
        /// ids appear in CSV_MappedEntities; both branches sort by entity name.
        /// </summary>
        internal DataTable DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The right side evaluates to "SYSADM", so only that exact upper-case string
                // selects this branch; "SysAdm" in mixed case falls through to the mapped-entities
                // branch.
                if (EntityName == "SysAdm".ToUpper())
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("select Entity_Id,Entity_Name,Entity_Code from ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                    strSQL.Append("..entity_master with (nolock) ");
                    strSQL.Append("where activeyn='y' and verifyyn='y' ");
                    strSQL.Append(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                    strSQL.Append(" order by entity_name");
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("Select Entity_Id,Entity_Code,Entity_Name ");
                    strSQL.Append(" FROM ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                    strSQL.Append("..Entity_Master with (nolock) ");
                    strSQL.Append(" WHERE ");
                    // CSV_MappedEntities is a comma-separated id list expanded by ParmsToList,
                    // e.g. "3,8" returns entities 3 and 8.
                    strSQL.Append(" Entity_ID in ( SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) order by entity_name");
                }
                DataTable dtbEntity;

                // The parameter is bound in both branches, although only the second branch
                // references it.
                IDbDataParameter[] Parm = new IDbDataParameter[1];
                Parm[0] = objDBAccessor.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);

                dtbEntity = objDBAccessor.GetDataTable(strSQL.ToString(),Parm);
                return dtbEntity;

            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Entity : " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Get List Of Underlying Object To Fill In List Box
        /// </summary>
        //Event Type wise Document Generation Path Maintenance
        internal DataTable DB_Get_Fill_UDF_Event_UnderlyingObject()
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.Append("Select * From ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..Underlying_Object with (nolock) ");

                // Only rows with UO_IsActive = 1 are listed; all columns are returned, with no
                // ORDER BY.
                strSQL.Append(" Where UO_IsActive=1");

                DataTable dtbBatchEvents = objDBAccessor.GetDataTable(strSQL.ToString());

                return dtbBatchEvents;
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Fill_UDF_Event_UnderlyingObject " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Get List Of Document Generation Party To Fill In List Box
        /// </summary>
        //Event Type wise Document Generation Path Maintenance
        internal DataTable DB_Get_Fill_UDF_Event_DocumentGenerationParty()
        {
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.Append("Select * From ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..Document_Generation_Party with (nolock) ");

                // Same shape as the underlying-object list: all columns of the active parties
                // (DGP_IsActive = 1), with no ORDER BY.
                strSQL.Append(" Where DGP_IsActive=1");

                DataTable dtbDocgenparty = objDBAccessor.GetDataTable(strSQL.ToString());

                return dtbDocgenparty;
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Fill_UDF_Event_DocumentGenerationParty " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }

        }

        /// <summary>
        /// Get Template Code From Template Master
        /// </summary>
        /// <param name="I_Template_Id"></param>
        //Event Type wise Document Generation Path Maintenance
        internal string DB_Get_Template_Code(string I_Template_Id)
        {
            DataTable dtbTemplateCode = new DataTable();

            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                strSQL.Append("select template_code from ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..template_master with (nolock) where Template_Id = " + "@I_Template_Id" +"");

                IDbDataParameter[] Parm = new IDbDataParameter[1];
                Parm[0] = objDBAccessor.GetINParameter("@I_Template_Id", I_Template_Id, DbType.String);

                dtbTemplateCode = objDBAccessor.GetDataTable(strSQL.ToString(), Parm);
                // Returns the first row's template_code, or an empty string when no template has
                // that id; a NULL code also comes back as an empty string, because DBNull.ToString
                // returns an empty string.
                if (dtbTemplateCode.Rows.Count > 0)
                {
                    return dtbTemplateCode.Rows[0]["template_code"].ToString();
                }
                else
                {
                    return "";
                }
            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_Template_Code " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }

        }

        //Introduce FX Rate set type for document generation transaction
        internal DataTable DB_Get_FX_Rateset_Master(string I_Entity_Id, string I_Product_Id)
        {
            try
            {

                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();

                // Lists the active FX rate sets mapped to one entity and product, joining
                // Rateset_Product_Map to FX_RateSet_Master and Product_Class on their id columns.
                strSQL.Append("Select FRM.FXRateSet_Name, FRM.FXRateSet_Id ");
                strSQL.Append("From ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Rateset_Product_Map RPM with (nolock) , ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master FRM with (nolock) , ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC  with (nolock) ");
                strSQL.Append("Where ");
                strSQL.Append("RPM.RPM_Product_ID = PC.Product_Id ");
                strSQL.Append("And RPM.RPM_Rateset_ID = FRM.FXRateSet_Id ");
                strSQL.Append("And RPM.RPM_Entity_Id= @I_Entity_Id ");
                strSQL.Append("and RPM.RPM_Product_ID =  @I_Product_Id ");
                strSQL.Append("And RPM.RPM_ActiveYN_Flag='Y' ");
                strSQL.Append("Union All ");
                // A fixed 'Default' row with id 0 is always added, so the result has at least one
                // row even when no rate set is mapped.
                strSQL.Append("Select 'Default',0 ");
                // Order by 2 sorts on the id column, so the Default row's 0 comes before any
                // positive rate set id.
                strSQL.Append("order by 2 ");

                IDbDataParameter[] Parm = new IDbDataParameter[2];
                // Both ids arrive as strings and are bound as strings.
                Parm[0] = objDBAccessor.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                Parm[1] = objDBAccessor.GetINParameter("@I_Product_Id", I_Product_Id, DbType.String);

                return objDBAccessor.GetDataTable(strSQL.ToString(), Parm);

            }
            
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_FX_Rateset_Master " + ex.Message.ToString());
            }

            finally
            {
                objDBAccessor = null;
            }

        }
    }
}
