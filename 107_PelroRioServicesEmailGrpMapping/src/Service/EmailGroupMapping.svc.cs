/*
 * Implements the service contract by forwarding each operation to one DP_EmailGroupMapping created
 * in the constructor. Read operations turn the provider's DataTable into contract arrays through
 * the ToList extension from the imported ExtendedMethods namespace. Write operations pass their
 * arguments and results straight through. Every operation wraps any exception in a FaultException
 * that carries the innermost message, so callers receive a fault rather than a raw exception.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using PelroRio.Services.EmailGrpMapping.DB_DataProvider;
using DataContract = PelroRio.Services.EmailGrpMapping.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.EmailGrpMapping.Service
{
    public class EmailGroupMapping : IEmailGroupMapping
    {

        /// <summary>
        /// Created once in the constructor and used by all eight operations of this instance.
        /// </summary>
        private DP_EmailGroupMapping oDB;

        private EmailGroupMapping()
        {
             oDB = new DP_EmailGroupMapping();
        }


        public DataContract.DC_EmailGroupMapping[] DB_AllGetEmailGroupMappings()            
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // The provider already throws a FaultException on failure. Wrapping it again keeps
                // the same message, because a FaultException without an inner exception is its own
                // base exception.
                return oDB.DB_AllGetEmailGroupMappings().ToList<DataContract.DC_EmailGroupMapping>().ToArray();
 
            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        public bool DB_Insert_UpdateEmailGrpMapping(DataContract.DC_EmailGroupMapping[] arr_EmailGroupMapping)
        {
            try
            {
                return oDB.DB_Insert_UpdateEmailGrpMapping(arr_EmailGroupMapping);
            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }


        public bool DB_Delete_EmailGrpMap(string ID)
        {
            try
            {
                // ID is passed unchanged, so a comma-separated list deletes several rows. The
                // provider rethrows raw exceptions for this call, so this wrapper is what turns
                // them into faults.
                return oDB.DB_Delete_EmailGrpMap(ID);
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_IsDuplicate_Row(string Email_group)
        {
            try
            {
                // The provider rethrows raw exceptions here as well, and the catch below turns
                // them into a fault.
                return oDB.DB_IsDuplicate_Row(Email_group);
            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        // GetEmailIdentifierSetup
        public DataContract.DC_EmailIdentifierSetup[] DB_GetEmailIdentifierSetup()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                return oDB.DB_GetEmailIdentifierSetup().ToList<DataContract.DC_EmailIdentifierSetup>().ToArray();

            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        // DB_Save_IdentiFierSetup
        public string DB_Save_IdentiFierSetup(DataContract.DC_EmailIdentifierSetup[] arr)
        {
            try
            {
                // Returns the provider's "true", "false" or "Duplicate" text unchanged.
                return oDB.DB_Save_IdentiFierSetup(arr);
            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        // DB_Delete_IdentiFierSetup
        public bool DB_Delete_IdentiFierSetup(string ID)
        {
            try
            {
                return oDB.DB_Delete_IdentiFierSetup(ID);
            }
            catch (System.Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        //DB_EmailSource

        public DataContract.DC_EmailSource[] DB_EmailSource()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                // Each row becomes a DC_EmailSource; the provider's query already names the column
                // Email_Source.
                return oDB.DB_EmailSource().ToList<DataContract.DC_EmailSource>().ToArray();

            }
            catch (System.Exception ex)
            {

                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

    }
}
