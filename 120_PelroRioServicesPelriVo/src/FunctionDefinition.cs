/*
 * Exposes function-definition lookups and writes as a WCF service. Each operation forwards its
 * arguments to one shared DB_FunctionDefinition instance. Read operations receive a DataTable and
 * turn a non-null table into an array of a data-contract type through the ToList<T> extension;
 * they return null when no table comes back. String and boolean results pass through unchanged.
 * Array lookups and the code lookup rethrow failures as PelroRioServiceException around the
 * original exception. Inserts, updates and the two function operations throw a FaultException
 * carrying only the innermost exception's message.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// [ServiceContract] publishes this interface as a WCF contract, and only members marked
    /// [OperationContract] are callable by clients. A new operation needs both the attribute and an
    /// implementation in FunctionDefinition.
    /// </summary>
    [ServiceContract]
    public interface IFunctionDefinition
    {

        [OperationContract]
        FunctionDefinition_Details[] Get_FunctionDefinition(string Template_ID);

        [OperationContract]
        string DB_FunctionCodeExists(string FunctionName);

        [OperationContract]
        DC_GetSchCode[] DB_GetSchemeCode(string templateID);

        [OperationContract]
        DC_GetSchName[] DB_GetSchemeNames( string schemeCode);

        [OperationContract]
        DC_GetDataType[] DB_GetDataType( string templateID, string fieldName);

        [OperationContract]
        DC_FieldName[] DB_GetFieldName( string templateID, string fieldName);

        [OperationContract]
        FunctionDefinition_Details[] DB_GetudfVal( string templateID, string udfID);

        [OperationContract]
        bool DB_InsertFunctionDef(FunctionDefinition_Details structDB, string LoginID);

        [OperationContract]
        bool DB_UpdateFunctionDef(FunctionDefinition_Details structDB, string LoginID);

        [OperationContract]
        bool checkFunctions(string functionName);

        /// <summary>
        /// The three strings reach DB_CreateAlterFunctions untouched; nothing in this layer
        /// inspects code, DB_name or type first.
        /// </summary>
        [OperationContract]
        bool CreateAlterFunctions(string code, string DB_name, string type);
    }

    /// <summary>
    /// Holds no state besides oDB. Each operation makes exactly one data-layer call and adds only
    /// result conversion and error wrapping around it.
    /// </summary>
    class FunctionDefinition : IFunctionDefinition
    {
        /// <summary>
        /// Created with each FunctionDefinition instance and shared by all its operations; no
        /// method replaces it.
        /// </summary>
        DB_FunctionDefinition oDB = new DB_FunctionDefinition();

        public FunctionDefinition_Details[] Get_FunctionDefinition(string Template_ID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                dtTranstype = oDB.DB_Get_FunctionDefinition(Template_ID);
                if (dtTranstype != null)
                {
                    // Rows.Count is never negative, so any non-null table is converted, even one
                    // with zero rows. A template with no definitions therefore yields an empty
                    // array, and null reaches the caller only when the data layer returns no
                    // table.
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        // ToList<T> from the ExtendedMethods namespace builds
                        // FunctionDefinition_Details objects from the rows, and ToArray gives the
                        // array shape the contract declares.
                        return dtTranstype.ToList<FunctionDefinition_Details>().ToArray();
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
                // Wraps the whole exception, inner exceptions included, in
                // PelroRioServiceException rather than reducing it to a message as the write
                // operations below do.
                throw new PelroRioServiceException(ex);
            }
        }

        public string DB_FunctionCodeExists(string functionName)
        {
            try
            {
                // The lookup's string is returned as is, so whatever the data layer yields for an
                // unknown function name is exactly what the client sees.
                return oDB.DB_Get_FunctionCode(functionName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_GetSchCode[] DB_GetSchemeCode(string templateID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                dtTranstype = oDB.DB_GetSchemeCode( templateID);
                if (dtTranstype != null)
                {
                    // Same null-versus-empty rule as Get_FunctionDefinition: only a null table
                    // gives null, and zero rows give an empty DC_GetSchCode array.
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetSchCode>().ToArray();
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

        public DC_GetSchName[] DB_GetSchemeNames(string schemeCode)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Keyed by scheme code rather than by template; result shape and error wrapping
                // match the template-keyed lookups.
                dtTranstype = oDB.DB_GetSchemeName(schemeCode);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetSchName>().ToArray();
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

        public DC_GetDataType[] DB_GetDataType(string templateID, string fieldName)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // templateID and fieldName go to the data layer in that order, and the rows come
                // back as DC_GetDataType items.
                dtTranstype = oDB.DB_GetDataType(templateID, fieldName);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_GetDataType>().ToArray();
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

        public DC_FieldName[] DB_GetFieldName(string templateID, string fieldName)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Takes the same (templateID, fieldName) pair as DB_GetDataType but reads a
                // separate data-layer query and returns DC_FieldName items.
                dtTranstype = oDB.DB_GetFieldName(templateID, fieldName);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<DC_FieldName>().ToArray();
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

        public FunctionDefinition_Details[] DB_GetudfVal(string templateID, string udfID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Returns FunctionDefinition_Details like Get_FunctionDefinition, but the data
                // layer also receives udfID alongside templateID.
                dtTranstype = oDB.DB_GetudfVal(templateID, udfID);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<FunctionDefinition_Details>().ToArray();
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

        public bool DB_InsertFunctionDef(FunctionDefinition_Details structDB, string LoginID)
        {
            try
            {
                // The data layer's boolean is returned directly, and LoginID is forwarded
                // unchanged with the details.
                return oDB.DB_InsertFunctionDef(structDB, LoginID);
            }
            catch (Exception Ex)
            {
                // GetBaseException walks to the innermost exception, so the fault holds only that
                // message. For example, a database error wrapped inside a data-layer exception
                // arrives as the database error text alone.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool DB_UpdateFunctionDef(FunctionDefinition_Details structDB, string LoginID)
        {
            try
            {
                // Mirrors the insert, with the same arguments and the same FaultException
                // wrapping, but calls DB_UpdateFunctionDef.
                return oDB.DB_UpdateFunctionDef(structDB, LoginID);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool checkFunctions( string functionName)
        {
            try
            {
                // Returns DB_checkFunctions's boolean for the name. A failure surfaces as a
                // FaultException, never as false.
                return oDB.DB_checkFunctions(functionName);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool CreateAlterFunctions(string code, string DB_name, string type)
        {
            try
            {
                // code, DB_name and type reach DB_CreateAlterFunctions in exactly the order
                // received.
                return oDB.DB_CreateAlterFunctions(code, DB_name, type);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

    }
}
