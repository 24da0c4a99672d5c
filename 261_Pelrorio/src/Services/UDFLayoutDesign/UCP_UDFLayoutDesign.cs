/*
 * Serves template layout-design data by handing each call to a new DB_UDFLayoutDesign instance and
 * shaping what it returns. Read methods take the DataTable from the data layer and convert it row
 * by row into an array of a data-contract type through the ToList extension. Most of them return
 * null when the table has no rows, but a few return an empty array. Write, verify and copy methods
 * pass the data layer's bool or string straight back. Each method that reaches the database first
 * stores its instance in the shared oDB field, and most set it back to null in a finally block, so
 * no call relies on state left by an earlier one. A failure is handled in one of three ways per
 * method: the caught exception is rethrown, it is wrapped in PelroRioServiceException (sometimes
 * with disk-file logging), or it is turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.UDFLayoutDesign
{
    /// <summary>
    /// Implements IUCP_UDFLayoutDesign as a thin pass-through layer over DB_UDFLayoutDesign. Its
    /// only state is oDB, and every method that uses oDB assigns it before reading it, so methods
    /// can be called in any order.
    /// </summary>
    public class UCP_UDFLayoutDesign : IUCP_UDFLayoutDesign
    {

        /// <summary>
        /// Holds the data-layer instance only for the length of one call. Methods with a finally
        /// block reset it to null, while GetTemplate, Save_Tab_Index, Reset_Tab_Index,
        /// GetProductClass, SaveDSNLayout, VerifyDSNLayout, the two zone-master writes and
        /// GetUCPZoneDetails leave their instance in place.
        /// </summary>
        DB_UDFLayoutDesign oDB;

        /// <summary>
        /// Each method creates its own instance before use, so the one built here is replaced.
        /// </summary>
        public UCP_UDFLayoutDesign()
		{ 
            oDB = new DB_UDFLayoutDesign();
        }

        #region"Macrosheet ENV"

        /// <summary>
        /// Returns layout styles as ucp_layoutdesign_data, the same contract type
        /// GetCommonDataValues produces from a different query, so callers can bind both with the
        /// same code.
        /// </summary>
        public ucp_layoutdesign_data[] layout_details()
        {
            // The empty table is only an initial value; it is replaced by the data-layer result
            // before Rows is read, so its columns never matter.
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetLayoutStyle();
                // A result with no rows is reported as null rather than an empty array, so callers
                // must null-check before indexing. For example, two style rows give a two-element
                // array and zero rows give null.
                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_layoutdesign_data>().ToArray() ;
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Any failure in construction, the query or the row conversion reaches the caller
                // as it is; finally still runs while the exception propagates, so oDB is null
                // afterwards.
                throw ex;
            }
            finally { oDB = null; }
        }
	
	/// <summary>
	/// Creates its own oDB before use, so an earlier call that cleared oDB does not affect it.
	/// The finally block then clears oDB for later callers too.
	/// </summary>
	public SchemeData[] GetScheme(string sModuleId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // sModuleId is forwarded unchanged, with no trimming or null check here; an empty
                // or null id gets whatever behaviour DB_GetScheme gives it.
                dt = oDB.DB_GetScheme(sModuleId);
                if (dt.Rows.Count > 0)
                    return dt.ToList<SchemeData>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Like GetScheme, this creates its own oDB, and it clears oDB afterwards.
        /// </summary>
        public Product_Scheme_Template_Data[] GetProdSchemeTemplateForSearch()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Takes no arguments, so the rows returned depend only on
                // DB_getProdSchemeByTemplate; zero rows gives null on the next line.
                dt = oDB.DB_getProdSchemeByTemplate();
                if (dt.Rows.Count > 0)
                    return dt.ToList<Product_Scheme_Template_Data>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Returns the data layer's string untouched; any splitting of the row and column counts it
        /// carries is the caller's job.
        /// </summary>
        public string getRowColumnCount(string strTemplateId,string strApplication,string layoutStyle)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The template id, application and layout style are forwarded in the same order
                // they are received.
                return oDB.DB_getRowColumnCount(strTemplateId, strApplication, layoutStyle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }

        }

        /// <summary>
        /// Same pass-through as getRowColumnCount but keyed by the template id alone, returning the
        /// data layer's string as is.
        /// </summary>
        public string getVisibleRowColumnCount(string strTemplateId)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_getVisibleRowColumnCount(strTemplateId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Takes the template id as an int, unlike most lookups here which take it as a string;
        /// matching rows become UCP_ApplicationStyle, and no rows gives null.
        /// </summary>
        public UCP_ApplicationStyle[] Get_ApplicationLayoutMapping(int iTemplateId,string strApplication)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_ApplicationLayoutMapping(iTemplateId,strApplication);
                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_ApplicationStyle>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion


        #region"Macrosheet"
        #region"Templates"

        /// <summary>
        /// Creates its own oDB. It has no finally block, so it leaves that instance in
        /// oDB. Errors are wrapped in PelroRioServiceException rather than rethrown
        /// as they are.
        /// </summary>
        public TemplateData[] GetTemplate(long I_lngScheme_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetTemplate(I_lngScheme_ID);
                // Zero rows returns null, the same empty-result rule used by the read methods
                // around it.
                if (dt.Rows.Count>0)
                    return dt.ToList<TemplateData>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // Callers of GetTemplate receive a PelroRioServiceException carrying the original
                // as its argument, not the original exception type that most neighbouring read
                // methods rethrow.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        #endregion

        #region "MetaData"

        /// <summary>
        /// Fetches field metadata for a template with UDFsearch and the application type forwarded
        /// in signature order; rows map to ucp_meta_data1.
        /// </summary>
        public ucp_meta_data1[] metadata_details(string templateID, string UDFsearch,string sapplicationType)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_UDFDATA(templateID, UDFsearch,sapplicationType);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_meta_data1>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        /// <summary>
        /// Produces the same ucp_meta_data1 contract as metadata_details but from
        /// DB_Get_UDFDATA_Details with the template id only, so no search text or application type
        /// reaches the query from here.
        /// </summary>
        public ucp_meta_data1[] Get_metadata_details(string templateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_UDFDATA_Details(templateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_meta_data1>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Returns the custom-tab metadata contract from DB_Get_UDFDATA_Custom_Tab; no rows gives
        /// null.
        /// </summary>
        public ucp_meta_data1_Custom_Tab[] metadata_details_Custom_Tab(string templateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_UDFDATA_Custom_Tab(templateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_meta_data1_Custom_Tab>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards four string filters unchanged in signature order; the result shares
        /// ucp_meta_data1 with metadata_details and Get_metadata_details, so one consumer can
        /// handle all three.
        /// </summary>
        public ucp_meta_data1[] Get_UDFLayoutData(string templateID, string MarketClient, string sApplicationtype, string UDFsearch)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_UDFLayoutData(templateID, MarketClient, sApplicationtype, UDFsearch);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_meta_data1>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion

        #region"Sequence"

        /// <summary>
        /// sVerifyYN is passed as a string, whereas Function_Definition_details and get_group take
        /// their verify flag as a bool; the accepted string values are set by Get_Sequence.
        /// </summary>
        public ucp_sequence_data[] sequence_details(string templateID, string sVerifyYN, string sApplicationType, string layoutStyle)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Sequence(templateID, sVerifyYN, sApplicationType, layoutStyle);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_sequence_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Returns the same ucp_sequence_data contract as sequence_details but from
        /// Get_tab_Sequence, which takes no verify argument.
        /// </summary>
        public ucp_sequence_data[] tab_sequence_details(string templateID, string sApplicationType, string layoutStyle)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_tab_Sequence(templateID, sApplicationType, layoutStyle);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_sequence_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Creates its own oDB and does not clear it. Errors are wrapped in PelroRioServiceException.
        /// </summary>
        public bool Save_Tab_Index(UDT_UCP_Layout[] oChangedLayoutFields)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The changed-field array goes to DB_SaveTabIndexing as it is; a null or empty
                // array is not checked here, so its handling is left to the data layer.
                return oDB.DB_SaveTabIndexing(oChangedLayoutFields);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown wrapped in PelroRioServiceException, not as the original
                // exception type.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);

            }
        }

        /// <summary>
        /// Creates its own oDB and does not clear it.
        /// </summary>
        public bool Reset_Tab_Index(int templateID)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The template id arrives here as an int, and the bool result is the data layer's
                // answer returned unchanged.
                return oDB.DB_Reset_Tab_Index(templateID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);

            }
        }

        #endregion

        #region"Function Definition"

        /// <summary>
        /// Forwards the template id, the bool verify flag, the mode and the target field in
        /// signature order; rows become ucp_Function_Definition_data, and no rows gives null.
        /// </summary>
        public ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag, string sMode, string sTargetField)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_UCP_Function_Definition(strTemplateId,verifyFlag,sMode, sTargetField);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Function_Definition_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion

        #region"Intersection Field"
        /// <summary>
        /// Forwards strGrid_Tab exactly as given, unlike Get_IntersectionFields further down, which
        /// replaces it with "Grid" before querying.
        /// </summary>
        public ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId, string strGrid_Tab, string GridName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_IntersectionFields(strTemplateId, strGrid_Tab, GridName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_IntersectionFields_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion
        #region"Groups Tab"

        /// <summary>
        /// The template id is a string here even though it is named with an i prefix; the id and
        /// the bool flag pass through unchanged, and no rows gives null.
        /// </summary>
        public ucp_get_group_data[] get_group(string iTemplateID, string sID, bool verifyFlag)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Group(iTemplateID, sID, verifyFlag);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_get_group_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region "VisibleYN Visible and Display Name update"
        /// <summary>
        /// Returns the bool from the data-layer method of the same name, called with the template
        /// id, the visibleYN value and the field name in that order.
        /// </summary>
        public bool Get_Update_VisibleYN(string templateID, string visibleYN, string fieldname)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Get_Update_VisibleYN(templateID,visibleYN,fieldname);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        /// <summary>
        /// Same pattern as Get_Update_VisibleYN, but the second argument is the display name passed
        /// to the data-layer Get_Update_DisplayName.
        /// </summary>
        public bool Get_Update_DisplayName(string templateID, string dispname, string fieldname)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Get_Update_DisplayName(templateID,dispname, fieldname);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion


        /// <summary>
        /// Forwards the template id and the bool flag; rows map to UCP_Intersection_Mapping_data, a
        /// type dummy_function also lists as a parameter.
        /// </summary>
        public UCP_Intersection_Mapping_data[] Get_Intersection_Fields(string templateID,bool sActiveYN)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Intersection_Fields(templateID, sActiveYN);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Intersection_Mapping_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        /// <summary>
        /// Returns the data layer's bool for the given table and column names. Neither name is
        /// checked or changed before it is forwarded.
        /// </summary>
        public bool CheckColumn(string sTable, string sColumn)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.CheckColumn(sTable, sColumn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }

        }


        #region"List of DealFx Fields"
        /// <summary>
        /// Passes the function name and the database name through; rows map to
        /// FunctionName_ProtoType, and no rows gives null.
        /// </summary>
        public FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_FunctionName_ProtoType(Fnc_Name,DBname);

                if (dt.Rows.Count > 0)
                    return dt.ToList<FunctionName_ProtoType>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Takes no arguments and maps the rows to ucp_information_schema, the same contract
        /// returned by Get_note_DealsFields, Get_DealsFxFields, getDealsIntersectionField and the
        /// two FX table lookups.
        /// </summary>
        public ucp_information_schema[] ucp_Get_note_masterFields()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_note_masterFields();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_information_schema>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion
        /// <summary>
        /// Returns tab sequence rows for one template as Udf_Meta_TabSequence; no rows gives null.
        /// </summary>
        public Udf_Meta_TabSequence[] GetTabsequnce(string strtemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.GetTabSequence(strtemplateId);

                if (dt.Rows.Count > 0)
                    return dt.ToList<Udf_Meta_TabSequence>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        #region"Custom Tab"

        /// <summary>
        /// Reads custom-tab fields through Get_UDFCustomTabFields but returns them as
        /// ucp_meta_data1, the general metadata contract, not the custom-tab type from
        /// metadata_details_Custom_Tab.
        /// </summary>
        public ucp_meta_data1[] Get_UDFCustomTabFields(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_UDFCustomTabFields(strTemplateId);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_meta_data1>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region"Custom Grid Tab"
        public ucp_IntersectionFields_data[] Get_IntersectionFields(string strtemplateId, string strGrid_Tab, string GridName)
        {
            // The caller's strGrid_Tab is overwritten before use, so this method always queries
            // with "Grid" whatever value is passed in; IntersectionFields_details is the variant
            // that uses the given value.
            strGrid_Tab = "Grid";
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_IntersectionFields(strtemplateId, strGrid_Tab, GridName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_IntersectionFields_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Parameterless lookup whose rows map to ucp_information_schema; null when the data layer
        /// returns no rows.
        /// </summary>
        public ucp_information_schema[] Get_note_DealsFields()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_note_DealsFields();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_information_schema>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the mode, the intersection-field array and the user in signature order, and
        /// returns the data layer's bool unchanged.
        /// </summary>
        public bool Insert_Intersection_Field(string strMode,UCP_intersectionFields[] objUCP_Intersection,string sUser)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Insert_Intersection_Field(strMode,objUCP_Intersection,sUser);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion

        #region"Groups"
        /// <summary>
        /// Hands the whole group array to the data layer in one call, with no per-item checks here,
        /// and returns its bool.
        /// </summary>
        public bool Add_Group(ucp_get_group_data[] objUCP_AddGroup)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Add_Group(objUCP_AddGroup);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Service-side wrapper with the same name as the data-layer method it calls; it forwards
        /// an int template id and a string ID and returns the bool result.
        /// </summary>
        public bool DB_Delete_UDFER(int strtemplateID, string ID) {


            try{

                oDB = new DB_UDFLayoutDesign();

                return oDB.DB_Delete_UDFER(strtemplateID, ID);

           }

            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion



        #region"Edit Rights Tab and User Tab "
        //User Tab Data
        public Ucp_users[] Get_GroupID(string sSearch)
        {
            // Looks up user rows for the search text and maps them to Ucp_users; a search that
            // matches nothing gives null, not an empty array.
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_GroupID(sSearch);

                if (dt.Rows.Count > 0)

                    return dt.ToList<Ucp_users>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Takes the same three strings as Get_Mapped_UserGroup and returns the same UCP_TabControl
        /// contract, but from the data layer's Mapped_UserGroup query.
        /// </summary>
        public UCP_TabControl[] Mapped_UserGroup(string RMId, string templateid,string type)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Mapped_UserGroup(RMId,templateid,type);

                if (dt.Rows.Count > 0)

                    return dt.ToList<UCP_TabControl>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        /// <summary>
        /// usr_groupId and usr_groupName are passed as two separate arrays; their lengths are not
        /// compared here, so how entries pair up is decided by the data layer's
        /// Save_RM_User_Mapping.
        /// </summary>
        public bool Save_RM_User_Mapping(string strRMGroupId, string[] usr_groupId, string createdBy, string strTemplateId, string[] usr_groupName,string type)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The argument order matches this method's signature exactly, including
                // strTemplateId placed between createdBy and usr_groupName.
                return oDB.Save_RM_User_Mapping(strRMGroupId, usr_groupId, createdBy, strTemplateId,usr_groupName, type);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion
        #region edit grop

        /// <summary>
        /// Returns button target fields for a tab as ucp_Edit_Rights, the same contract
        /// Get_InterSectionFXFieldsByType produces from a type-based query.
        /// </summary>
        public ucp_Edit_Rights[] Get_ButtonTargetField(string strTabName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_ButtonTargetField(strTabName);

                if (dt.Rows.Count > 0)

                    return dt.ToList<ucp_Edit_Rights>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Parameterless queue lookup mapped to ucp_QueueName; DBGet_QueueMaster_Data and
        /// Get_QueueMaster_Data return the same type from a different query.
        /// </summary>
        public ucp_QueueName[] Get_QueueName()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_QueueName();

                if (dt.Rows.Count > 0)

                    return dt.ToList<ucp_QueueName>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Returns workflow rows for one template as ucp_workflow; no rows gives null.
        /// </summary>
        public ucp_workflow[] Get_Worflow(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_Worflow(strTemplateId);

                if (dt.Rows.Count > 0)

                    return dt.ToList<ucp_workflow>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the function type and the database name; rows map to Function_Name.
        /// </summary>
        public Function_Name[] Get_Function_Name(string Function_Type, string DB_name)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Function_Name(Function_Type, DB_name);

                if (dt.Rows.Count > 0)

                    return dt.ToList<Function_Name>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Same parameters and return type as Mapped_UserGroup, but it calls the data layer's
        /// Get_Mapped_UserGroup, so the two can return different rows for the same input.
        /// </summary>
        public UCP_TabControl[] Get_Mapped_UserGroup(string RMId, string templateid, string type)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Mapped_UserGroup(RMId, templateid, type);

                if (dt.Rows.Count > 0)

                    return dt.ToList<UCP_TabControl>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        #endregion


        #region"Sequence Definition"

        #endregion

        #region "Action Master"

        /// <summary>
        /// Parameterless lookup of action types. Here both failure and an empty result give null.
        /// </summary>
        public UCP_DB_Get_ActionTypes[] Get_ActionTypes()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_ActionTypes();

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_DB_Get_ActionTypes>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // The exception is discarded, so a failed query and a table with no rows look the
                // same to the caller: both are null.
                return null;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Same swallow-to-null handling as Get_ActionTypes, so null may mean either no columns or
        /// a failed query.
        /// </summary>
        public UCP_Get_ROH_Columns[] Get_ROH_Columns()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_ROH_Columns();

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Get_ROH_Columns>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // The caught exception is not logged or rethrown here; the method simply returns
                // null.
                return null;
            }
            finally { oDB = null; }
        }
        #endregion

        #region"defaults login"

        /// <summary>
        /// Service wrapper with the same name as the data-layer method; it fetches entity rows for
        /// one user id and returns null when there are none.
        /// </summary>
        public ucp_layoutoverridemapping_EntityDetails[] DB_Get_Entity(string UserID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_Entity(UserID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_layoutoverridemapping_EntityDetails>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Rows map to ucp_LayoutOverrideMapping_GetDefaultLogins, the same type
        /// Insert_login_defaults accepts, so a caller can read, edit and write back with one
        /// contract.
        /// </summary>
        public ucp_LayoutOverrideMapping_GetDefaultLogins[] Get_defaultLogins(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_defaultLogins(strTemplateId);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_LayoutOverrideMapping_GetDefaultLogins>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region"CustomArray"

        /// <summary>
        /// Returns custom array fields in the same ucp_Get_CustomArray_Fields type that
        /// Insert_CustomArray_Field takes as input.
        /// </summary>
        public ucp_Get_CustomArray_Fields[] Get_CustomArray_Fields(string strTemplateId)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_CustomArray_Fields(strTemplateId);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Get_CustomArray_Fields>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the template id and custom tab name; no matching primary-key rows gives null.
        /// </summary>
        public ucp_Get_CustomArrayPrimarykey[] Get_CustomArrayPrimarykey(string strTemplateId,string CustomTabName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_CustomArrayPrimarykey(strTemplateId,CustomTabName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Get_CustomArrayPrimarykey>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Sends the whole array to DB_Insert_CustomArray_Field and returns its bool; an empty
        /// array is forwarded without a check.
        /// </summary>
        public bool Insert_CustomArray_Field(ucp_Get_CustomArray_Fields[] Struct_CustomArray)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_Insert_CustomArray_Field(Struct_CustomArray);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

    #endregion

        #region Array web service
        /// <summary>
        /// Parameterless login lookup mapped to ucp_Get_logins; null when the data layer returns no
        /// rows.
        /// </summary>
        public ucp_Get_logins[] Get_Logins()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_get_logins();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Get_logins>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }

        }

        /// <summary>
        /// Writes the defaults array in one data-layer call and returns its bool; exceptions are
        /// rethrown as they are, unlike the grid-mapping writes below, which wrap them.
        /// </summary>
        public bool Insert_login_defaults(ucp_LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_Insert_login_defaults(Struct_defaults);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        #region Cust Grid Mapping new
        /// <summary>
        /// Returns customer grid mapping rows for one template as getCustGridMappingResponse, a
        /// type also listed as a parameter of dummy_function.
        /// </summary>
        public getCustGridMappingResponse[] GetcustomerGridMapping(string strTempid)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetcustomerGridMapping(strTempid);

                if (dt.Rows.Count > 0)
                    return dt.ToList<getCustGridMappingResponse>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // Wraps the failure with LogDestination.DISKFILE, which selects where
                // PelroRioServiceException records it; GetTemplate's wrapping passes no
                // destination.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex,SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #endregion


        /// <summary>
        /// Forwards the template id, grid/tab value and grid name unchanged to the customer-grid
        /// variant of the intersection query; unlike Get_IntersectionFields, nothing is replaced.
        /// </summary>
        public Get_IntersectionFields[] GetIntersectionFieldsForCustGridMpping(string strTemplateId, string strGrid_Tab, string GridName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_IntersectionFieldsForCustGridMpping(strTemplateId, strGrid_Tab, GridName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<Get_IntersectionFields>().ToArray() ;
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        public bool InsertintoCustomerGridMapping(CustomerGridMappingDTO[] insertDto,string sUser)
        {
            // This response object is built only so that its ResponseMessage can be passed to the
            // data layer; it is not returned, so the caller sees only the bool.
            PelroRioCommonResponse oRet = new PelroRioCommonResponse();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The if/else returns the same value the data layer gave, true for true and false
                // for false.
                if (oDB.DB_inset_intoCustGridMapping(insertDto, oRet.ResponseMessage, sUser))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #endregion

        #region Save custom tab web service
        /// <summary>
        /// Forwards the template id and tab type; rows map to CustomTabFieldResponse, and failures
        /// are wrapped with disk-file logging.
        /// </summary>
        public CustomTabFieldResponse[] GetCustomTabFields(string strtemplateid, string strtabType)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_CustomTabFields(strtemplateid, strtabType);

                if (dt.Rows.Count > 0)
                    return dt.ToList<CustomTabFieldResponse>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }



        /// <summary>
        /// Returns the data layer's bool for the custom-tab insert; an empty or null array is
        /// forwarded without a check.
        /// </summary>
        public bool InsertintoCustomTabFields(CustomTabFieldDTO[] insertDto)
        {
            
            try
            {
                oDB = new DB_UDFLayoutDesign();
                if (oDB.DB_Insert_into_CustomTabField(insertDto))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #endregion

        /// <summary>
        /// Calls the same DB_Get_TabMasterDetails as Get_TabMasterDetails but maps the rows to
        /// TabMasterDTO and wraps failures, whereas the other maps to TabListData and rethrows.
        /// </summary>
        public TabMasterDTO[] GetTabMasterDetails()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_TabMasterDetails();

                if (dt.Rows.Count > 0)
                    return dt.ToList<TabMasterDTO>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        #region"Save Field_Vs_Tab web service"

        /// <summary>
        /// Returns field-versus-tab rows for one template as FieldvsTabdtoResponse, the same type
        /// InsertField_vs_Tab accepts.
        /// </summary>
        public FieldvsTabdtoResponse[] GetfieldVsTabFields(string strTemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_fieldVsTab_Fields(strTemplateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<FieldvsTabdtoResponse>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the tab name and maps button rows to GetButtonResponse; no rows gives null.
        /// </summary>
        public GetButtonResponse[] Getbutton(string Tabname)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_button(Tabname);

                if (dt.Rows.Count > 0)
                    return dt.ToList<GetButtonResponse>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Unlike the other writes, this returns a PelroRioCommonResponse: its Status is set to
        /// Succeed or Failed from the data layer's bool.
        /// </summary>
        public PelroRioCommonResponse InsertField_vs_Tab(FieldvsTabdtoResponse[] insertDto)
        {
            PelroRioCommonResponse oRet = new PelroRioCommonResponse();
            
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The response's own ResponseMessage is passed as an argument; what it holds when
                // returned depends on how the data layer treats that argument.
                if (oDB.DB_Insert_Field_vs_Tab(insertDto,oRet.ResponseMessage))
                    oRet.Status = PelroRioProcessStatus.Succeed;
                else
                    oRet.Status = PelroRioProcessStatus.Failed ;
                // Returned on both the success path and the failure path; an exception bypasses
                // this line and is wrapped instead.
                return oRet;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #endregion

        /// <summary>
        /// The table starts as null rather than an empty table; it is always assigned from
        /// Customer_Grid_Mapping before Rows is read.
        /// </summary>
        public UCP_Customer_Grid_Mapping[] Get_customerCptyGridMapping(string TemplateID, bool sActiveYN)
        {
            DataTable datatable = null;
            try
            {
                oDB = new DB_UDFLayoutDesign();
                datatable = oDB.Customer_Grid_Mapping(TemplateID, sActiveYN);

                // For example, three mapping rows give a three-element UCP_Customer_Grid_Mapping
                // array; zero rows gives null.
                if (datatable.Rows.Count > 0)
                    return datatable.ToList<UCP_Customer_Grid_Mapping>().ToArray();
                else
                    return null;


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Returns the data layer's string for the highest column sequence unchanged; no number
        /// parsing happens here.
        /// </summary>
        public string GetMaxColumnSequence(string TemplateID)
        {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_GetMaxColumnSequence(TemplateID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        /// <summary>
        /// Forwards the mapping array and user in signature order and returns the bool; the array
        /// type is the same one Get_customerCptyGridMapping returns.
        /// </summary>
        public bool Insert_Customer_GridCpty_Mapping(UCP_Customer_Grid_Mapping[] oCustomerGridMapping, string sUser)
        {
            
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Insert_Customer_GridCpty_Mapping(oCustomerGridMapping, sUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }


        #region ProductRecipe

        /// <summary>
        /// Returns the data layer's bool for the given Id; the table declared above plays no part
        /// in the result.
        /// </summary>
        public bool Check_Building_Blocks(string Id)
        {
            DataTable datatable = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.Check_Building_Blocks(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Declares its table inside the try, so only the data-layer call assigns it; no rows gives
        /// null.
        /// </summary>
        public Sequence_DTO[] GetIntersectionFieldSequence(string iTemplateID)
        {
            try
            {
                DataTable dt = new DataTable();
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetIntersectionFieldSequence(iTemplateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<Sequence_DTO>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        /// <summary>
        /// Same Sequence_DTO contract as GetIntersectionFieldSequence, but keyed by notemaster_id
        /// through DB_GetUDFFieldSeq.
        /// </summary>
        public Sequence_DTO[] GetUDFFieldSeq(string notemaster_id)
        {
            try
            {
                DataTable dt = new DataTable();
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetUDFFieldSeq(notemaster_id);

                if (dt.Rows.Count > 0)
                    return dt.ToList<Sequence_DTO>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the type before the template id, matching the data-layer signature order; rows
        /// map to CommonDataCustGrid.
        /// </summary>
        public CommonDataCustGrid[] GetDynamicCustGrif_SourcingData(string sType,string TemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetDynamicCustGrif_SourcingData(sType, TemplateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<CommonDataCustGrid>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Takes an int template id and returns Application rows from Db_GetAllication; no rows
        /// gives null.
        /// </summary>
        public Application[] GetAllication(int iTemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Db_GetAllication(iTemplateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<Application>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Maps common data values for one data type into ucp_layoutdesign_data, the contract also
        /// returned by layout_details.
        /// </summary>
        public ucp_layoutdesign_data[] GetCommonDataValues(string sDataType)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetCommonDataValues(sDataType);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_layoutdesign_data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Calls Get_InterSectionFXFields with the type string and returns ucp_Edit_Rights, the
        /// contract shared with Get_ButtonTargetField.
        /// </summary>
        public ucp_Edit_Rights[] Get_InterSectionFXFieldsByType(string strType)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_InterSectionFXFields(strType);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_Edit_Rights>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Unlike most lookups here, it has no row-count check: an empty table converts to an empty
        /// array, so callers get a zero-length array rather than null.
        /// </summary>
        public ucp_information_schema[] Get_DealsFxFields()
        {
            try
            {
                DataTable dt = new DataTable();
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_DealsFxFields();

                // Conversion goes straight from the data-layer table to the array; a null table
                // would throw on this line and be rethrown.
                return dt.ToList< ucp_information_schema >().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
           
        }

        /// <summary>
        /// Creates its own oDB and has no finally block, so it leaves that instance in oDB.
        /// Errors are wrapped in PelroRioServiceException.
        /// </summary>
        public ProductClassData[] GetProductClass()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Parameterless lookup mapped to ProductClassData; zero rows gives null.
                dt = oDB.DB_GetProductClass();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ProductClassData>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // Wrapped without a log destination, as in GetTemplate.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Creates its own oDB and does not clear it.
        /// </summary>
        public bool SaveDSNLayout(UDT_UCP_Layout[] oChangedLayoutFields, string templateID, string ApplicationType)
        {
            try
            {

                oDB = new DB_UDFLayoutDesign();
                // The changed fields, template id and application type are forwarded in the same
                // order as this method's parameters.
                return oDB.DB_SaveDSNLayout(oChangedLayoutFields, templateID , ApplicationType);

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);

            }
        }

        #region"Verify Button"
        /// <summary>
        /// Returns the data layer's bool for verification, wrapping any failure in
        /// PelroRioServiceException.
        /// </summary>
        public bool VerifyDSNLayout(string templateID,string ApplicationType,string layoutStyle,string sUserID)
        {
            try
            {

                oDB = new DB_UDFLayoutDesign();
                // The arguments are reordered for DB_VerifyDSNLayout: layoutStyle first, then
                // ApplicationType, templateID and the user. Passing them in this method's own
                // order would send the template id where the layout style is expected.
                return oDB.DB_VerifyDSNLayout(layoutStyle, ApplicationType, templateID, sUserID);

            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);

            }
        }
        #endregion

        /// <summary>
        /// Forwards the template id and mode; rows map to UCP_Db_Get_CM_Templ_Scheme.
        /// </summary>
        public UCP_Db_Get_CM_Templ_Scheme[] GetProductRecipeData(string templateid, string mode)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetProductRecipeData(templateid, mode);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Db_Get_CM_Templ_Scheme>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // Failures turn into null, the same value as an empty result.
                return null;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Calls DB_InsertProductRecipe for the whole array; whether rows are inserted or updated
        /// is decided in the data layer.
        /// </summary>
        public bool InsertUpdateProductRecipe(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                if (oDB.DB_InsertProductRecipe(Struct_Mapping))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any exception becomes false, so callers can't tell a rejected save from a failed
                // one.
                return false;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// GetMappedFieldOfPR, GetMappedParentUDFFieldOfPR and GetMappedChildUDFFieldOfPR take the
        /// same six strings and return the same contract; only the data-layer query differs.
        /// </summary>
        public UCP_Building_Blocks_Get_Data[] GetMappedFieldOfPR(string strTemplateId, string mode, string childTemplateId,
            string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // All six arguments are forwarded in the order received.
                dt = oDB.DB_GetMappedFieldsOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Building_Blocks_Get_Data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Parent-side variant of GetMappedFieldOfPR, calling DB_GetMappedParentUDFFieldOfPR with
        /// the same six arguments in the same order.
        /// </summary>
        public UCP_Building_Blocks_Get_Data[] GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId,
            string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetMappedParentUDFFieldOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Building_Blocks_Get_Data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Child-side variant, calling DB_GetMappedChildUDFFieldOfPR; like its two siblings it
        /// returns null on zero rows and rethrows failures.
        /// </summary>
        public UCP_Building_Blocks_Get_Data[] GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId,
            string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetMappedChildUDFFieldOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_Building_Blocks_Get_Data>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the type and the common data value and maps rows to FieldForDefaultCombo; no
        /// rows gives null.
        /// </summary>
        public FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_FillDefaultCombo(Type, Commondatavalue);

                if (dt.Rows.Count > 0)
                    return dt.ToList<FieldForDefaultCombo>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion

        #region GET ucp_InformationSchema

        /// <summary>
        /// Parameterless query through Get_IntersectionFieldDeal mapped to ucp_information_schema;
        /// unlike Get_DealsFxFields, it returns null when there are no rows.
        /// </summary>
        public ucp_information_schema[] getDealsIntersectionField()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_IntersectionFieldDeal();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_information_schema>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

       #region Queue Screen
             
        /// <summary>
        /// Forwards the tab name and maps rows to the GetIntersectionFieldName contract.
        /// </summary>
        public GetIntersectionFieldName[] GetIntersectionFieldName(string tabName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetIntersectionFieldName(tabName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<GetIntersectionFieldName>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }

        }

        #endregion

        #region Workflow

        /// <summary>
        /// Returns queue-name rows for a workflow template as DC_Get_QueueNameWorkflow; null when
        /// none.
        /// </summary>
        public DC_Get_QueueNameWorkflow[] Get_QueueNameWorkflow(string TemplateIndex)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_QueueNameWorkflow(TemplateIndex);

                if (dt.Rows.Count > 0)
                    return dt.ToList<DC_Get_QueueNameWorkflow>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Same contract as Get_QueueNameWorkflow with an extra long workflow id forwarded after
        /// the template index.
        /// </summary>
        public DC_Get_QueueNameWorkflow[] Get_QueueNameWorkflow_Left(string TemplateIndex,long workflowID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_QueueNameWorkflow_Left(TemplateIndex, workflowID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<DC_Get_QueueNameWorkflow>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion workflow

        #region Tab screen
        /// <summary>
        /// Same query (Get_Tab_Queue_Data), contract and error handling as Get_QueueMaster_Data, so
        /// the two return identical results for the same database state.
        /// </summary>
        public ucp_QueueName[] DBGet_QueueMaster_Data()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Tab_Queue_Data();

                if (dt.Rows.Count > 0)
                    
                    return dt.ToList<ucp_QueueName>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Takes a long id and returns UCP_TabControl rows, the same contract as the user-group
        /// mapping lookups.
        /// </summary>
        public UCP_TabControl[] Get_Tab_Fields(long ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Tab_Fields(ID);

                if (dt.Rows.Count > 0)

                    return dt.ToList<UCP_TabControl>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Shares DB_Get_TabMasterDetails with GetTabMasterDetails but maps to TabListData and
        /// rethrows failures unwrapped.
        /// </summary>
        public TabListData[] Get_TabMasterDetails()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_TabMasterDetails();

                if (dt.Rows.Count > 0)
                    return dt.ToList<TabListData>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Parameterless; reads Get_Tab_Queue_Data and maps the rows to ucp_QueueName.
        /// </summary>
        public ucp_QueueName[] Get_QueueMaster_Data()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_Tab_Queue_Data();

                if (dt.Rows.Count > 0)

                    return dt.ToList<ucp_QueueName>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the tab-control array and user; the if/else returns the data layer's bool
        /// unchanged.
        /// </summary>
        public bool Insert_Tab_Field(UCP_TabControl[] param,string sUser)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                if (oDB.Insert_Tab_Field(param,sUser))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        
        #endregion

        #region"Execute SP"
        /// <summary>
        /// Forwards the procedure name, database name, parameter array, mode, return-result string
        /// and table-valued flag in signature order, and returns the data layer's string as is.
        /// </summary>
        public string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_test_Execute_SP(SpName, strDBName, param, SQLmode, retRes, istablevalue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region"FX Function Definition"
        /// <summary>
        /// Forwards a table name and maps its rows to ucp_information_schema; no rows gives null.
        /// </summary>
        public ucp_information_schema[] Get_EQCTable_Details(string sTableName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_EQCTable_Details(sTableName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_information_schema>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }

        }

        /// <summary>
        /// Same shape as Get_EQCTable_Details but through Get_ColumnNameFields; the table name is
        /// forwarded without checks.
        /// </summary>
        public ucp_information_schema[] Get_ColumnNameFields(string sTableName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.Get_ColumnNameFields(sTableName);

                if (dt.Rows.Count > 0)
                    return dt.ToList<ucp_information_schema>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
           
        }

        /// <summary>
        /// Creates its own oDB. It clears oDB afterwards.
        /// </summary>
        public bool Insert_Update_UCP_Function_Definition(ucp_FunctionDetails_data[] objFunctionDetails, string sUserID)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Returns the data layer's bool unchanged; failures are rethrown, not wrapped.
                if (oDB.Insert_Update_UCP_Function_Definition(objFunctionDetails, sUserID))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region EQL Order (sendAddon_EQLOrder)
        /// <summary>
        /// Returns the order details as an XML string instead of a contract array, so there is no
        /// null-on-empty rule: an empty table still produces XML.
        /// </summary>
        public string GetEQLOrderDetails(string sRFQID)
        {
            DataTable dt = new DataTable();
            System.IO.StringWriter writer = new System.IO.StringWriter();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetEQLOrderDetails(sRFQID);
                // WriteSchema puts the table's XSD schema inline ahead of the rows, so a consumer
                // can rebuild a typed DataTable from the string with ReadXml.
                dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion
        #region "Arraylayout"
        public bool SaveLayoutRowColCount(string templateID, string layoutStyle, string loginuser, string ApplicationType
            , int ApplicationRowCount,int ApplicationColCount,int UDFColCount,int UDFRowCount,int UCPColCnt,
            int UCPRowCount,string Orientation, bool showRider, int ColumnWidth, int LabelWidth,
            string BorderVisibility,string ShowPricingGrid,string HideEmptyFields,string PricingMode,
string TabSeqMode,string DealEntryControlsVisibility, string Tab_Orientation, string FreshInputStyle)
        {
            try
            {
                // After the call the bool is returned as it is; every layout setting is sent in
                // one data-layer call, so a single save covers all of them.
                oDB = new DB_UDFLayoutDesign();
                // The argument order here follows DB_SaveLayoutRowColCount, not this method's
                // parameters. Swapping UCPColCnt/UCPRowCount or UDFRowCount/UDFColCount would
                // silently store rows as columns.
                if (oDB.DB_SaveLayoutRowColCount(ApplicationRowCount, ApplicationColCount,UCPColCnt,UCPRowCount,UDFRowCount, UDFColCount, Orientation, layoutStyle, ApplicationType
                , templateID, loginuser, showRider,ColumnWidth,LabelWidth,BorderVisibility,
                ShowPricingGrid,HideEmptyFields,PricingMode,TabSeqMode,DealEntryControlsVisibility, Tab_Orientation
                , FreshInputStyle))
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region"copy to"

        /// <summary>
        /// Forwards both template ids, the user, the function id and the delete flag; the bool from
        /// DB_CopyFunctionDefinition is returned unchanged.
        /// </summary>
        public bool CopyToFunctionDefinition(string oTemplateID, string nTemplateID, string sUserID,string sFunctionID,bool bDeleteFlag)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyFunctionDefinition(oTemplateID, nTemplateID, sUserID,sFunctionID, bDeleteFlag);
            }
            catch (Exception ex)
            {
                // Every copy method in this group wraps failures the same way, with disk-file
                // logging.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Copies intersection-field settings between the two template ids through the data layer,
        /// returning its bool.
        /// </summary>
        public bool copyToIntersectionField(string oTemplateID, string nTemplateID, string sUserID) {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_copyTo_IntersectionField(oTemplateID, nTemplateID,sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Same copy pattern for tab mapping, through DB_CopyTabMapping.
        /// </summary>
        public bool CopyToTabMapping(string oTemplateID, string nTemplateID, string sUserID)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyTabMapping(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #region WFL

        /// <summary>
        /// There is no row check, so an empty result is an empty array.
        /// </summary>
        public FieldForWFL[] GetFillWFLButton(string TemplateID)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Calls ToList directly on GetFillWFLButton's result, so a null table would throw
                // here and be rethrown.
                return oDB.GetFillWFLButton(TemplateID).ToList<FieldForWFL>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion

        /// <summary>
        /// Copy variant for the custom tab, through DB_CopyCustomTab.
        /// </summary>
        public bool CopyToCustomTab(string oTemplateID, string nTemplateID, string sUserID) {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyCustomTab(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Copy variant for the custom array, through DB_CopyCustomArray.
        /// </summary>
        public bool CopyToCustomArray(string oTemplateID, string nTemplateID, string sUserID)
        {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyCustomArray(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }

        }
        /// <summary>
        /// The response object built first is never read; the result is the bool from
        /// DB_copyTo_DynamicCustomerGirdTab.
        /// </summary>
        public bool copyToDynamicCustomerGirdTab(string oTemplateID, string nTemplateID, string sUserID)
        {

            PelroRioCommonResponse oRet = new PelroRioCommonResponse();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_copyTo_DynamicCustomerGirdTab(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        /// <summary>
        /// Copy variant for the edit-rights tab, through DB_CopyEditRightsTab.
        /// </summary>
        public bool CopyToEditRightsTab(string oTemplateID, string nTemplateID, string sUserID)
        {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyEditRightsTab(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Copy variant for customer grid mapping; like copyToDynamicCustomerGirdTab it builds a
        /// response it does not return.
        /// </summary>
        public bool CopyToCustomerGridMapping(string oTemplateID, string nTemplateID, string sUserID)
        {

            PelroRioCommonResponse oRet = new PelroRioCommonResponse();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_copyto_CustGridMap(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Copy variant for field-versus-tab mapping, through DB_copyTo_fieldvstab.
        /// </summary>
        public bool CopyToFieldTabMapping(string oTemplateID, string nTemplateID, string sUserID)
        {

            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_copyTo_fieldvstab(oTemplateID, nTemplateID, sUserID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }
        #endregion

        #region"Queue"

        /// <summary>
        /// Service wrapper named like the data-layer method it calls; maps tab rows to
        /// IntersectionFieldMaster_DTO and returns null when none.
        /// </summary>
        public IntersectionFieldMaster_DTO[] DB_Get_Tabs()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_Tabs();

                if (dt.Rows.Count > 0)
                    return dt.ToList< IntersectionFieldMaster_DTO >().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the tab name and queue id; rows map to QueueButtonMapping_DTO, the same type
        /// Add_ButtonQueue accepts.
        /// </summary>
        public QueueButtonMapping_DTO[] DB_Get_BUTTONNAMES( string strTabName,string QueueID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_BUTTONNAMES(strTabName,QueueID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<QueueButtonMapping_DTO>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards a template code, not an id, and maps rows to QueueButtonMapping_DTO.
        /// </summary>
        public QueueButtonMapping_DTO[] DB_Get_MappingDetails(string strTemplateCode)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_MappingDetails(strTemplateCode);

                if (dt.Rows.Count > 0)
                    return dt.ToList<QueueButtonMapping_DTO>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Sends the mapping array with the queue name and returns the data layer's bool through
        /// the if/else.
        /// </summary>
        public bool Add_ButtonQueue(QueueButtonMapping_DTO[] struct_QueueButtonMapping, string QueueName)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                if (oDB.Add_ButtonQueue(struct_QueueButtonMapping, QueueName))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
        #endregion

        #region rowwise
        /// <summary>
        /// The row count is read but not used, so no rows gives an
        /// empty array, not null.
        /// </summary>
        public CurrencyFields[] getCurrencyFields(string oTemplateID)
        {
            DataTable dataTable = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // The result goes straight into ToList with no zero-row branch, so three rows give
                // three CurrencyFields and none gives a zero-length array.
                dataTable = oDB.DB_getCurrencyFields(oTemplateID);
                int count = dataTable.Rows.Count;
                return dataTable.ToList<CurrencyFields>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally {
                oDB = null;
            }
        }

        #endregion

        #region "Default Combo"
        /// <summary>
        /// Returns null when there are no
        /// rows.
        /// </summary>
        public Apptable_Column[] Get_AppTableColumn(string oTemplateName)
        {
            DataTable datatable = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Keyed by a template name rather than an id; the name is forwarded unchanged.
                datatable = oDB.DB_Get_AppTableColumn(oTemplateName);
                if (datatable.Rows.Count > 0)
                    return datatable.ToList<Apptable_Column>().ToArray(); 
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }
       
        #endregion

        #region

        /// <summary>
        /// Forwards both template ids, the user, the application, both layout styles, the target
        /// application and the int layout sequence in signature order; failures are wrapped with
        /// disk-file logging.
        /// </summary>
        public bool CopyToLayout(string oTemplateID, string nTemplateID, string sUserID,string sApplication, string oLayoutStyle,string nLayoutStyle,string nLayoutApplication,int sLayoutSequence)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                return oDB.DB_CopyLayout(oTemplateID, nTemplateID, sUserID, sApplication, oLayoutStyle, nLayoutStyle, nLayoutApplication, sLayoutSequence);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally { oDB = null; }
        }

        #endregion

        #region Action Master
        /// <summary>
        /// Parameterless lookup mapped to ActionClass; a failure and an empty result both come back
        /// as null.
        /// </summary>
        public ActionClass[] GetActionClass()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetActionClass();

                if (dt.Rows.Count > 0)
                    return dt.ToList<ActionClass>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                return null;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Has no zero-row branch, so no rule levels gives an empty array, while any exception
        /// gives null; callers can tell the two apart only by that.
        /// </summary>
        public RuleLevel[] GetRuleLevel()
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetRuleLevel();

                int count = dt.Rows.Count;

                return dt.ToList<RuleLevel>().ToArray();

            }
            catch (Exception ex)
            {
                return null;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Forwards the template id and display name; as in GetRuleLevel, no rows gives an empty
        /// array and a failure gives null.
        /// </summary>
        public UCP_Details[] GetUCPDetails(string templateID, string display_name)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetUCPDetails(templateID, display_name);

                int count = dt.Rows.Count;
                return dt.ToList<UCP_Details>().ToArray();

            }
            catch (Exception ex)
            {
                return null;
            }
            finally { oDB = null; }
        }

        public bool dummy_function(ucp_Function_Definition_data p1, UCP_Intersection_Mapping_data p2, FunctionName_ProtoType p3, CustomTabFieldResponse p4, getCustGridMappingResponse p5)
        {
            return true;
        }
        #endregion Action Master
        /// <summary>
        /// Forwards the template id, application and layout style; here null covers both no rows
        /// and a failed query.
        /// </summary>
        public UCP_ApplicationLayout_Mapping_Data[] getTemplate_ApplLayout_MappingDetails(string templateID, string sApplication, string sLayoutStyle)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_GetTemplate_ApplLayout_MappingDetails(templateID, sApplication, sLayoutStyle);

                if (dt.Rows.Count > 0)
                    return dt.ToList<UCP_ApplicationLayout_Mapping_Data>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally { oDB = null; }
        }


        #region"Multicell"
        /// <summary>
        /// Converts the table returned by DB_FillMaster for the given name into GetZoneMaster, the
        /// same contract GetUCPZoneDetails returns; no rows gives null.
        /// </summary>
        public GetZoneMaster[] Fill_ZoneMaster(string Name)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                DataTable datatable = new DataTable();
                datatable = oDB.DB_FillMaster(Name);

                if (datatable.Rows.Count > 0)
                    return datatable.ToList<GetZoneMaster>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        /// <summary>
        /// Creates its own oDB and has no finally block, so it leaves that instance in oDB.
        /// </summary>
        public bool InsertUpdate_ZoneMaster_Records( GetZoneMaster objZoneMasterDetails)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Sends the single zone-master object to DB_Insert_ZoneMaster_Data and returns its
                // bool; failures are rethrown unwrapped.
                return oDB.DB_Insert_ZoneMaster_Data(objZoneMasterDetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates its own oDB and has no finally block, so it leaves that instance in oDB.
        /// </summary>
        public bool Update_ZoneMaster_Records(GetZoneMaster objZoneMasterDetails)
        {
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Update counterpart of InsertUpdate_ZoneMaster_Records, calling
                // DB_Update_ZoneMaster_Data with the same object type.
                return oDB.DB_Update_ZoneMaster_Data(objZoneMasterDetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetTemplateApplID(GetTemplateApplID objGetTemplateApplID)
        {
            DataTable dt = new DataTable();
            System.IO.StringWriter writer = new System.IO.StringWriter();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Reads Template_Id, Application_Type and LayoutStyle from the argument, so a null
                // argument throws a NullReferenceException, which is caught and rethrown.
                return oDB.DB_GetTemplateApplID(objGetTemplateApplID.Template_Id, objGetTemplateApplID.Application_Type, objGetTemplateApplID.LayoutStyle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oDB = null; }
        }

        #endregion
        #region"Events"
        /// <summary>
        /// Returns event dropdown rows for one template; a failure is swallowed and reported as
        /// null, the same as no rows.
        /// </summary>
        public EventsDropdown[] Get_EventsDropdown(string TemplateID)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                dt = oDB.DB_Get_EventsDropdown(TemplateID);

                if (dt.Rows.Count > 0)
                    return dt.ToList<EventsDropdown>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally { oDB = null; }
        }
        #endregion
        #region

        /// <summary>
        /// Creates its own oDB and has no finally block, so it leaves that instance in oDB.
        /// </summary>
        public GetZoneMaster[] GetUCPZoneDetails(string templateid)
        {
            DataTable dt = new DataTable();
            try
            {
                oDB = new DB_UDFLayoutDesign();
                // Forwards the template id and maps zone rows to GetZoneMaster; no rows gives
                // null.
                dt = oDB.DB_GetUCPZoneDetails(templateid);

                if (dt.Rows.Count > 0)
                    return dt.ToList<GetZoneMaster>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                // Wrapped without a log destination, as in GetTemplate and GetProductClass.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #endregion
    }
}
