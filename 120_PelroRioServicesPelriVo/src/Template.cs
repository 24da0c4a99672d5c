/*
 * Serves template setup data over WCF: scheme aliases and codes, asset classes, template details,
 * identifiers and codes, scheme-to-template links and product records. Template forwards each
 * operation to one DB_Template instance. Lookups receive a DataTable and return an array of the
 * matching contract, or null when no table arrives; zero rows give an empty array. Checks, inserts
 * and updates return the data layer's boolean. Lookups wrap failures in PelroRioServiceException,
 * while boolean operations send a FaultException with only the innermost message.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Each [OperationContract] member becomes a callable WCF operation. The interface has no
    /// access modifier, so it is internal to the assembly.
    /// </summary>
    [ServiceContract]
    interface ITemplate
    {
        [OperationContract]
        DC_GetSchemeAlias[] GetSchemeAlias();

        [OperationContract]
        DC_GetAssetClass[] GetAssetClass();

        [OperationContract]
        DC_GetTemplateDetails[] GetTemplateDetails(string TemplateID);

        [OperationContract]
        DC_GetSchemeCode[] GetSchemeCode(string TemplateID);

        [OperationContract]
        DC_GetSchemeAlias[] GetSchemeAlias_FromSchCode(string Scheme_Code);

        /// <summary>
        /// Checks a code and a name together, whereas CheckTemplateNameDupt pairs a name with a
        /// template identifier.
        /// </summary>
        [OperationContract]
        Boolean CheckTemplateDupt(string TemplateCode, string TemplateName);

        [OperationContract]
        Boolean CheckTemplateNameDupt(string TemplateName, string TemplateID);

        /// <summary>
        /// Returns DC_GetMaxSchemeCode items, not DC_GetSchemeCode, for a scheme alias.
        /// </summary>
        [OperationContract]
        DC_GetMaxSchemeCode[] GetSchemeCode_FrmSchAlias(string Scheme_Alias);

        [OperationContract]
        Boolean InsertNewTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID);

        [OperationContract]
        Boolean UpdateTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID);

        [OperationContract]
        DC_GetTemplateID[] GetTemplateID(string Template_Code);

        [OperationContract]
        DC_GetTemplateCode[] GetTemplateCode(string Template_id);

        /// <summary>
        /// Takes no arguments, and its DC_GetMaxID result type is reused by GetSTID.
        /// </summary>
        [OperationContract]
        DC_GetMaxID[] GetMaxID();

        [OperationContract]
        Boolean Insert_SchemeTemplateMapping(string maxID, string TemplateID, string SchemeCode, string LoginID);

        [OperationContract]
        DC_GetMaxID[] GetSTID(string TemplateID);

        [OperationContract]
        Boolean Update_SchemeTemplateMapping(string ST_ID, string TemplateID, string SchemeCode, string LoginID);

        [OperationContract]
        DC_GetProductId[] GetProductId(string productCode);

        [OperationContract]
        Boolean InsertProductDetails(DC_GetProductDetails structDB, string LoginID);

        [OperationContract]
        DC_GetProductCode[] GetProductCode(string SchemeAlias);

        [OperationContract]
        Boolean CheckProductClass(string productCode);
    }

    /// <summary>
    /// Implements ITemplate; each operation makes exactly one DB_Template call and adds only result
    /// conversion and error wrapping.
    /// </summary>
    class Template : ITemplate
    {
        /// <summary>
        /// Created with the Template instance and used by all of its operations.
        /// </summary>
        DB_Template oDB = new DB_Template();

        public DC_GetSchemeAlias[] GetSchemeAlias()
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                dtTranstype = oDB.DB_GetSchemeAlias();
                if (dtTranstype != null)
                {
                    // A table never has a negative row count, so an empty alias table becomes an
                    // empty array. Null is returned only if DB_GetSchemeAlias gives null.
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        // ToList<T> from the ExtendedMethods namespace builds DC_GetSchemeAlias
                        // objects, and the array form is what the contract exposes.
                        return dtTranstype.ToList<DC_GetSchemeAlias>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // PelroRioServiceException receives the full exception, so inner exceptions stay
                // attached, unlike the FaultException path used by the boolean operations.
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetAssetClass[] GetAssetClass()
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // No filter is applied: the asset class list is whatever DB_GetAssetClass returns,
                // converted to DC_GetAssetClass.
                dtTranstype = oDB.DB_GetAssetClass();
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetAssetClass>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetTemplateDetails[] GetTemplateDetails(string TemplateID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // TemplateID selects the rows. The same DC_GetTemplateDetails type is accepted by
                // InsertNewTemplate and UpdateTemplate.
                dtTranstype = oDB.DB_GetTemplateDetails(TemplateID);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetTemplateDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetSchemeCode[] GetSchemeCode(string TemplateID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Scheme codes for a template come back as DC_GetSchemeCode, a different type from
                // the DC_GetMaxSchemeCode used by the alias lookup.
                dtTranstype = oDB.DB_GetSchemeCode(TemplateID);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetSchemeCode>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetSchemeAlias[] GetSchemeAlias_FromSchCode(string Scheme_Code)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Reverse of GetSchemeCode_FrmSchAlias: a scheme code goes in and alias rows come
                // out, using the same DC_GetSchemeAlias type as GetSchemeAlias.
                dtTranstype = oDB.DB_GetSchemeAliasFromSchCode(Scheme_Code);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetSchemeAlias>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool CheckTemplateDupt(string TemplateCode, string TemplateName)
        {
            try
            {
                // The data layer's answer for the code and name pair is returned unchanged. A
                // failure becomes a FaultException rather than a false result.
                return oDB.DB_CheckTemplateDupt(TemplateCode, TemplateName);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool CheckTemplateNameDupt(string TemplateName, string TemplateID)
        {
            try
            {
                // Forwards the name and TemplateID together and returns the boolean; exceptions
                // never turn into false.
                return oDB.DB_CheckTemplateNameDupt(TemplateName, TemplateID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GetMaxSchemeCode[] GetSchemeCode_FrmSchAlias(string Scheme_Alias)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // An alias goes in and DC_GetMaxSchemeCode rows come out. Null comes back only
                // when DB_GetSchemeCodeFromSchAlias returns no table.
                dtTranstype = oDB.DB_GetSchemeCodeFromSchAlias(Scheme_Alias);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetMaxSchemeCode>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertNewTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID)
        {
            try
            {
                // structDB, TemplateID and LoginID reach DB_InsertNewTemplate unchanged. No
                // duplicate check happens in this method, so any such check has to come from
                // CheckTemplateDupt or the data layer.
                return oDB.DB_InsertNewTemplate(structDB, TemplateID, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool UpdateTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID)
        {
            try
            {
                // Takes the same arguments as the insert but sends them to DB_UpdateTemplate; the
                // returned boolean is passed back as is.
                return oDB.DB_UpdateTemplate(structDB, TemplateID, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GetTemplateID[] GetTemplateID(string Template_Code)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Template_Code goes in and DC_GetTemplateID rows come out; GetTemplateCode
                // performs the opposite lookup.
                dtTranstype = oDB.DB_GetTemplateID(Template_Code);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetTemplateID>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetTemplateCode[] GetTemplateCode(string Template_id)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Template_id goes in and DC_GetTemplateCode rows come out, with the same null and
                // empty-table handling as the other lookups.
                dtTranstype = oDB.DB_GetTemplateCode(Template_id);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetTemplateCode>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetMaxID[] GetMaxID()
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // One of three parameterless lookups, alongside GetSchemeAlias and GetAssetClass;
                // rows come back as DC_GetMaxID.
                dtTranstype = oDB.DB_GetMaxID();
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetMaxID>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Insert_SchemeTemplateMapping(string maxID, string TemplateID, string SchemeCode, string LoginID)
        {
            try
            {
                // maxID, TemplateID, SchemeCode and LoginID are forwarded as strings in this
                // order. maxID comes from the caller, since this method does not call GetMaxID
                // itself.
                return oDB.DB_Insert_SchemeTemplateMapping(maxID, TemplateID, SchemeCode, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GetMaxID[] GetSTID(string TemplateID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Returns DC_GetMaxID rows, the same type GetMaxID uses, but filtered by
                // TemplateID through DB_GetSTID.
                dtTranstype = oDB.DB_GetSTID(TemplateID);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetMaxID>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Update_SchemeTemplateMapping(string ST_ID, string TemplateID, string SchemeCode, string LoginID)
        {
            try
            {
                // Takes ST_ID where the insert takes maxID; otherwise the arguments and
                // FaultException handling match Insert_SchemeTemplateMapping.
                return oDB.DB_Update_SchemeTemplateMapping(ST_ID, TemplateID, SchemeCode, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GetProductId[] GetProductId(string productCode)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // productCode goes in and DC_GetProductId rows come out. An empty table from the
                // data layer gives an empty array.
                dtTranstype = oDB.DB_GetProductId(productCode);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetProductId>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertProductDetails(DC_GetProductDetails structDB, string LoginID)
        {
            try
            {
                // Takes a DC_GetProductDetails, a different contract from the
                // DC_GetTemplateDetails used for templates, plus the login. It returns the data
                // layer's boolean.
                return oDB.DB_InsertProductDetails(structDB, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_GetProductCode[] GetProductCode(string SchemeAlias)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Looks up product codes by scheme alias and returns DC_GetProductCode items.
                dtTranstype = oDB.DB_GetProductCode(SchemeAlias);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetProductCode>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool CheckProductClass(string productCode)
        {
            try
            {
                // Returns DB_CheckProductClass's boolean for the code. Failures surface as a
                // FaultException with the innermost message, never as false.
                return oDB.DB_CheckProductClass(productCode);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
    }
}
