/*
 * Exposes the INoteExchange operations by forwarding each call to the single DP_NoteExchange
 * instance created in the constructor. Read operations turn the returned DataTable into an array
 * of data contract objects through DataExtendedMethods.ToList and ToArray; write operations return
 * the provider's bool unchanged. Every method catches any exception and rethrows a FaultException
 * carrying the innermost message.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.NoteExchange.DB_DataProvider;
using PelroRio.Services.NoteExchange.DataContract;

namespace PelroRio.Services.NoteExchange.Services
{
    /// <summary>
    /// NoteExchange
    /// </summary>
    public class NoteExchange : INoteExchange
    {
        /// <summary>
        /// Common DB Provider
        /// </summary>
        DP_NoteExchange oDB;
        /// <summary>
        /// The constructor is private, so the class cannot be created with new from outside it.
        /// Each instance gets its own provider, whose strSQL and Con fields belong to that instance
        /// alone.
        /// </summary>
        private NoteExchange()
        {
            oDB = new DP_NoteExchange();
        }

        /// <summary>
        /// Returns Assetdef
        /// </summary>
        public DC_Read_AssetDef[] Read_AssetDef(string strCompatiblityCfg)
        {
            DataTable dt = new DataTable();
            try
            {
                // The provider already throws FaultException. Rewrapping keeps the same text,
                // because a FaultException built from a message has no inner exception and is its
                // own base exception. Errors raised by the ToList conversion also arrive here.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DC_Read_AssetDef>(oDB.DB_Read_AssetDef(strCompatiblityCfg)).ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Returns Fill_Exchange_SN
        /// </summary>
        public DC_Fill_Exchange_SN[] Fill_Exchange_SN(string I_ExName, string I_ExCCy)
        {
            DataTable dt = new DataTable();
            try
            {
                // Passes the name and currency filters through unchanged; the provider treats null
                // or empty values as no filter.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DC_Fill_Exchange_SN>(oDB.DB_Fill_Exchange_SN(I_ExName, I_ExCCy)).ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns Insert_Default_Exchange
        /// </summary>
        public bool Insert_Default_Exchange()
        {
            try
            {
                return oDB.DB_Insert_Default_Exchange();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns Read_DocTemplate
        /// </summary>
        public DC_Fill_Exchange_SN[] Read_DocTemplate(int I_Template_Id)
        {
            DataTable dt = new DataTable();
            try
            {
                // Template_Master rows are mapped onto DC_Fill_Exchange_SN, not onto a
                // template-specific contract. Pass 0 to get every template.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DC_Fill_Exchange_SN>(oDB.DB_Read_DocTemplate(I_Template_Id)).ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns Delete_Exchange
        /// </summary>
        public bool Delete_Exchange(DC_Delete_Exchange[] I_DC_Delete_Exchange)
        {
            try
            {
                return oDB.DB_Delete_Exchange(I_DC_Delete_Exchange);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns Find_Duplicate
        /// </summary>
        public DC_Fill_Exchange_SN[] Find_Duplicate(DC_Delete_Exchange[] I_DC_Delete_Exchange)
        {
            DataTable dt = new DataTable();
            try
            {
                // The provider's query uses only the first element of the array, and an empty
                // array ends in a FaultException.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DC_Fill_Exchange_SN>(oDB.DB_Find_Duplicate(I_DC_Delete_Exchange)).ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Returns Insert_Update_Note_Exchange
        /// </summary>
        public bool Insert_Update_Note_Exchange(DC_Insert_Update_Note_Exchange[] I_DC_Insert_Update_Note_Exchange)
        {
            try
            {
                // False means a statement failed or no element carried flag "I" or "U". Statements
                // already run for earlier elements stay applied.
                return oDB.DB_Insert_Update_Note_Exchange(I_DC_Insert_Update_Note_Exchange);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
