/*
 * Reads and saves product recipe data, including building blocks, scheme codes, metadata,
 * templates and parent and child field mappings, through DB_Product_Recipe. Each method stores a
 * new DB_Product_Recipe in the oDB field, uses it, and sets the field and its locals to null in
 * finally, so the field is null between calls. Readers map a DataTable to a typed array with
 * ToList. Failure handling differs by method: most rethrow the caught exception as it is,
 * GetProductRecipeData returns null, and the two insert-update methods return false.
 */
using System;

using System.Linq;

using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;


namespace PelroRio.Services.PelriVo
{
    class Product_Recipe : IProduct_Recipe
    {
        /// <summary>
        /// No constructor sets this field; each method assigns it first, and each finally block
        /// resets it to null.
        /// </summary>
        DB_Product_Recipe oDB;

        /// <summary>
        /// All five arguments go to DB_Get_Building_Blocks in the same order, with nothing checked
        /// here; a zero-row table still maps to an array, and null means the data layer returned a
        /// null table.
        /// </summary>
        public UCP_Building_Blocks_Get_Data[] Get_Building_Blocks(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode)
        {
            DataTable dtBuildingData = new DataTable();
            Array arrBuildingBlocksData = null;
            try
            {
                // Because the object is created inside try, a failure in its constructor is caught
                // and rethrown by this method's catch as well.
                oDB = new DB_Product_Recipe();
                dtBuildingData = oDB.DB_Get_Building_Blocks(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode);

                if (dtBuildingData != null)
                {
                    if (dtBuildingData.Rows.Count >= 0)
                    {
                        arrBuildingBlocksData = dtBuildingData.ToList<UCP_Building_Blocks_Get_Data>().ToArray();
                        return (UCP_Building_Blocks_Get_Data[])arrBuildingBlocksData;
                    }
                    else { return null; }
                }
                else
                { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtBuildingData = null; arrBuildingBlocksData = null; }
        }

        /// <summary>
        /// Filters by moduleid only and returns ucp_Scheme_codes records under the same null rule.
        /// </summary>
        public ucp_Scheme_codes[] Get_Scheme_Codes(string moduleid)
        {
            DataTable dtSchemeCodes = new DataTable();
            Array arrSchemeCodes = null;
            try
            {
                oDB = new DB_Product_Recipe();
                dtSchemeCodes = oDB.DB_Get_Scheme_Codes(moduleid);

                if (dtSchemeCodes != null)
                {
                    if (dtSchemeCodes.Rows.Count >= 0)
                    {
                        arrSchemeCodes = dtSchemeCodes.ToList<ucp_Scheme_codes>().ToArray();
                        return (ucp_Scheme_codes[])arrSchemeCodes;
                    }
                    else { return null; }
                }
                else
                { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtSchemeCodes = null; arrSchemeCodes = null; }
        }

        /// <summary>
        /// Calls DB_Get_UDFDATA1 with templateID, sApplicationtype and UDFsearch in that order and
        /// maps rows to ucp_meta_data1.
        /// </summary>
        public ucp_meta_data1[] Metadata1_Details(string templateID, string sApplicationtype, string UDFsearch)
        {
            DataTable dtBusinessRulesData = new DataTable();
            Array arrBusinessRulesData = null;

            try
            {
                oDB = new DB_Product_Recipe();
                dtBusinessRulesData = oDB.DB_Get_UDFDATA1(templateID, sApplicationtype, UDFsearch);

                if (dtBusinessRulesData != null)
                {
                    if (dtBusinessRulesData.Rows.Count >= 0)
                    {
                        arrBusinessRulesData = dtBusinessRulesData.ToList<ucp_meta_data1>().ToArray();
                        return (ucp_meta_data1[])arrBusinessRulesData;
                    }
                    else { return null; }
                }
                else
                { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtBusinessRulesData = null; arrBusinessRulesData = null; }
        }

        /// <summary>
        /// Maps rows to UCP_Db_Get_CM_Templ_Scheme for one templateid.
        /// </summary>
        public UCP_Db_Get_CM_Templ_Scheme[] GetProductRecipeData(string templateid)
        {
            DataTable dtProductRecipeData = new DataTable();
            Array ProductRecipeData = null;
            try
            {
                oDB = new DB_Product_Recipe();

                // Any exception from here on is caught below and turned into a null return, the
                // same result as a null table, so a null result may mean either a null table or a
                // failure.
                dtProductRecipeData = oDB.DB_GetProductRecipeData(templateid);

                if (dtProductRecipeData != null)
                {
                    if (dtProductRecipeData.Rows.Count >= 0)
                    {

                        ProductRecipeData = dtProductRecipeData.ToList<UCP_Db_Get_CM_Templ_Scheme>().ToArray();
                        return (UCP_Db_Get_CM_Templ_Scheme[])ProductRecipeData;
                    }
                    else { return null; }

                }
                else
                { return null; }
            }
            catch (Exception ex) { return null; }
            finally { oDB = null; dtProductRecipeData = null; ProductRecipeData = null; }
        }

        /// <summary>
        /// Takes no arguments and reads through the data layer's Get_Templates, mapping rows to
        /// UCPTMBuildingBlock.
        /// </summary>
        public UCPTMBuildingBlock[] Get_Templates()
        {
            DataTable dtTemplates = new DataTable();
            Array arrTemplate = null;
            try
            {
                oDB = new DB_Product_Recipe();

                dtTemplates = oDB.Get_Templates();

                if (dtTemplates != null)
                {
                    if (dtTemplates.Rows.Count >= 0)
                    {
                        arrTemplate = dtTemplates.ToList<UCPTMBuildingBlock>().ToArray();
                        return (UCPTMBuildingBlock[])arrTemplate;
                    }
                    else { return null; }

                }
                else
                { return null; }

            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtTemplates = null; arrTemplate = null; }
        }

        /// <summary>
        /// Takes the same five arguments as Get_Building_Blocks plus sID, all forwarded in order to
        /// DB_GetMappedFieldsOfPR.
        /// </summary>
        public DC_GetMappedFieldsOfPR[] GetMappedFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dtGetMappedFieldOfPR = new DataTable();
            Array arrGetMappedFieldOfPR = null;

            try
            {
                oDB = new DB_Product_Recipe();
                dtGetMappedFieldOfPR = oDB.DB_GetMappedFieldsOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);
                if (dtGetMappedFieldOfPR != null)
                {
                    if (dtGetMappedFieldOfPR.Rows.Count >= 0)
                    {
                        arrGetMappedFieldOfPR = dtGetMappedFieldOfPR.ToList<DC_GetMappedFieldsOfPR>().ToArray();
                        return (DC_GetMappedFieldsOfPR[])arrGetMappedFieldOfPR;
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtGetMappedFieldOfPR = null; arrGetMappedFieldOfPR = null; }

        }

        /// <summary>
        /// Reads through DB_GetMappedParentUDFFieldOfPR but maps rows to
        /// DC_GetMappedChildUDFFieldOfPR, the type GetMappedChildUDFFieldOfPR also returns; zero
        /// rows still produce an array here.
        /// </summary>
        public DC_GetMappedChildUDFFieldOfPR[] GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dtGetMappedParentUDFFieldOfPR = new DataTable();
            Array arrGetMappedParentUDFFieldOfPR = null;

            try
            {
                oDB = new DB_Product_Recipe();
                dtGetMappedParentUDFFieldOfPR = oDB.DB_GetMappedParentUDFFieldOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);
                if (dtGetMappedParentUDFFieldOfPR != null)
                {
                    if (dtGetMappedParentUDFFieldOfPR.Rows.Count >= 0)
                    {
                        arrGetMappedParentUDFFieldOfPR = dtGetMappedParentUDFFieldOfPR.ToList<DC_GetMappedChildUDFFieldOfPR>().ToArray();
                        return (DC_GetMappedChildUDFFieldOfPR[])arrGetMappedParentUDFFieldOfPR;
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtGetMappedParentUDFFieldOfPR = null; arrGetMappedParentUDFFieldOfPR = null; }
        }

        public DC_GetMappedChildUDFFieldOfPR[] GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID)
        {
            DataTable dtGetMappedChildUDFFieldOfPR = new DataTable();
            Array arrGetMappedChildUDFFieldOfPR = null;

            try
            {
                oDB = new DB_Product_Recipe();
                dtGetMappedChildUDFFieldOfPR = oDB.DB_GetMappedChildUDFFieldOfPR(strTemplateId, mode, childTemplateId, childTemplateSeq, ROHmode, sID);
                if (dtGetMappedChildUDFFieldOfPR != null)
                {
                    // This test uses > 0, unlike the other readers in this class, so a table with
                    // 0 rows returns null, while the other readers pass zero-row tables on to
                    // ToList.
                    if (dtGetMappedChildUDFFieldOfPR.Rows.Count > 0)
                    {
                        arrGetMappedChildUDFFieldOfPR = dtGetMappedChildUDFFieldOfPR.ToList<DC_GetMappedChildUDFFieldOfPR>().ToArray();
                        return (DC_GetMappedChildUDFFieldOfPR[])arrGetMappedChildUDFFieldOfPR;
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception ex) { throw ex; }
            finally { oDB = null; dtGetMappedChildUDFFieldOfPR = null; arrGetMappedChildUDFFieldOfPR = null; }
        }

        /// <summary>
        /// Returns true only when DB_InsertProductRecipeParent reports success; any exception is
        /// caught and also gives false, so false covers both a refused save and an error.
        /// </summary>
        public bool InsertUpdateProductRecipeParent(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping)
        {
            DataTable dtGetMappedChildUDFFieldOfPR = new DataTable();

            try
            {
                oDB = new DB_Product_Recipe();
                // The if/else passes the data layer's flag through unchanged.
                if (oDB.DB_InsertProductRecipeParent(Struct_Mapping))
                { return true; }
                else { return false; }
            }
            catch (Exception ex) { return false; }
            finally { oDB = null; dtGetMappedChildUDFFieldOfPR = null; }
        }

        /// <summary>
        /// The child counterpart, with the same rules, calling DB_InsertProductRecipeChild with an
        /// array of UCP_Building_Blocks_Insert_Update_Data_Child.
        /// </summary>
        public bool InsertUpdateProductRecipeChild(UCP_Building_Blocks_Insert_Update_Data_Child[] Struct_Mapping)
        {
            DataTable dtGetMappedChildUDFFieldOfPR = new DataTable();

            try
            {
                oDB = new DB_Product_Recipe();
                // As in the parent method, the data layer's flag is returned unchanged and
                // exceptions become false.
                if (oDB.DB_InsertProductRecipeChild(Struct_Mapping))
                {return true;}
                else { return false; }
            }
            catch (Exception ex) { return false; }
            finally { oDB = null; dtGetMappedChildUDFFieldOfPR = null; }
        }
    }
}
