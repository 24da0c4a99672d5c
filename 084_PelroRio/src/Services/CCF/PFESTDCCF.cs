/*
 * WCF service operations for PFE/STD projection data, implemented explicitly against IFXPFESTDCCF.
 * Each call is passed straight to one DB_PFESTDCCF instance that the constructor creates. Grid
 * rows come back as a DataTable and are mapped to PFESTDGridDetails through the ToList extension.
 * Any exception is rethrown to the client as a FaultException that carries only the innermost
 * message.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using PelroRio.Services.CCF.DB_Provider;
using PelroRio.DataContracts.PFESTD;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.DealEntry;

namespace PelroRio.Services.CCF
{
    /// <summary>
    /// Provides service operations to fetch, insert and delete PFE/STD projection details.
    /// </summary>
    public class PFESTDCCF : IFXPFESTDCCF
    {
        /// <summary>
        /// Data-access object created once per service instance and shared by all three operations.
        /// </summary>
        DB_PFESTDCCF objPfestdccf;
        public PFESTDCCF() { objPfestdccf = new DB_PFESTDCCF(); }

        PFESTDGridDetails[] IFXPFESTDCCF.web_FillPFESTDGrid(string CCFType, string CCYPair, string Direction)
        {
            DataTable dtPFESTD = null;

            try
            {
                dtPFESTD = objPfestdccf.DB_FillPFESTDGrid(CCFType,CCYPair,Direction);
                // Both a null table and a table with no rows give the caller null, not an empty
                // array, so clients must check for null.
                if (dtPFESTD != null)
                {

                    if (dtPFESTD.Rows.Count > 0)
                        return dtPFESTD.ToList<PFESTDGridDetails>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }

            catch (Exception ex)
            {
                // GetBaseException walks InnerException to the root cause, so the fault text names
                // the underlying database or conversion error instead of any wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        PFESTDInputDetailsForInsertUpdateResponse IFXPFESTDCCF.web_InsertPFESTD(PFESTDInputDetailsForInsertUpdate PFEData)
        {
            
            try
            {
                return objPfestdccf.DB_InsertPFESTD(PFEData);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        bool IFXPFESTDCCF.web_DeletePFESTD(PFESTDInputDetailsForDelete PFEDataDelete)
        {

            try
            {
                return objPfestdccf.DB_DeletePFESTD(PFEDataDelete);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

    }
}
