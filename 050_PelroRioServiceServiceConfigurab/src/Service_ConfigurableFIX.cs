/*
 * Implements the service contract by delegating to DB_ConfigurableFIX and turning each returned
 * DataTable into an array of the matching data contract through the ToList extension. The
 * constructor builds one logger and hands it to the shared db helper, so both write to the same
 * log. Read operations use that shared helper, while the two saves build their own helper on each
 * call. Errors from the read methods are logged twice, once in the data layer and again here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;


using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.Service_ConfigurableFIX
{
    /// <summary>
    /// WCF entry point; each operation logs begin and end markers and wraps failures in
    /// PelroRioServiceException.
    /// </summary>
    public class Service_ConfigurableFIX : IService_ConfigurableFIX
    {
        /// <summary>
        /// The field is still null when InitializeClassObject runs in the constructor, so each
        /// service instance gets a newly created logger.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Shared by the read operations; each read resets its dbConn field afterwards.
        /// </summary>
        private DB_ConfigurableFIX db;

        public Service_ConfigurableFIX()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);

            db = new DB_ConfigurableFIX(oLogger);
        }
       
        public DropDownSessionCode[] FillDropDownSessionCode()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return db.FillDropDownSessionCode().ToList<DropDownSessionCode>().ToArray();
            }

            catch (Exception e1)
            {
                // Exceptions from the read methods of DB_ConfigurableFIX carry no inner exception,
                // so the whole rethrown exception is logged here, with a stack trace that starts
                // in the data layer's catch.
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                // Runs on success and on failure, so every call that enters the try writes an end
                // marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DropDownProductType[] FillDropDownProductType(long ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ID is the SD_ID that the session list returned.
                return db.FillDropDownProductType(ID).ToList<DropDownProductType>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DropDownDirection[] FillDropDownDirection(long ID, string ProductType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return db.FillDropDownDirection(ID, ProductType).ToList<DropDownDirection>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DropDownMessageType[] FillDropDownMessageType(long ID, string ProductType, string Direction)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return db.FillDropDownMessageType(ID, ProductType, Direction).ToList<DropDownMessageType>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DropDownMessageSubType[] FillDropDownMessageSubType(long ID, string ProductType, string Direction, string MsgType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return db.FillDropDownMessageSubType(ID, ProductType, Direction, MsgType).ToList<DropDownMessageSubType>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        /// <summary>
        /// Returns one contract per row of the message-and-tag join, so a message with several tags
        /// gives several entries with the same dictionary texts.
        /// </summary>
        public DataDictionary[] getDataDictionary(long ID, string productType, string Direction, string msgType, string msgsubtype)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return db.DB_getDataDictionary(ID, productType, Direction, msgType, msgsubtype).ToList<DataDictionary>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

      
        public bool save_modifiedDataDictionary(string Modified_Data, long ID, string ProductType, string Direction, string msgType, string msgsubtype)
        {
           // Uses a new helper per call instead of the shared db field, so this save's dbConn is
           // separate from the one the reads use.
           DB_ConfigurableFIX doObj = new DB_ConfigurableFIX(oLogger);
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                // The client receives ExecuteStoredProc's boolean unchanged.
                return doObj.Save_modifieddictionary(Modified_Data, ID, ProductType, Direction, msgType, msgsubtype);
              
            }
            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }


        public bool save_modifiedXSD(string XSD_Data, string TagNo, string TagName, string ID, string ProductType, string MessageType, string Direction, string MsgSubType)
        {
            // Uses a separate per-call helper, as the dictionary save does.
            DB_ConfigurableFIX doObj = new DB_ConfigurableFIX(oLogger);
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return doObj.Save_modifiedXSD(XSD_Data, TagNo, TagName, ID, ProductType, MessageType, Direction, MsgSubType);
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Turns the single comma-separated name cell into a list. Returns null when view_type is
        /// not one of the three accepted spellings, when no row comes back, or when the first cell
        /// is empty or DBNull, whose ToString is empty.
        /// </summary>
        public List<string> getAliasNames(long ID, string productType, string Direction, string msgType, string msgsubtype, string view_type)
        {
           
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                var datatable =db.DB_getAliasNames(ID, productType, Direction, msgType, msgsubtype, view_type);
                List<string> functionlist = null;
                // Only the first row's first column is used; any further rows are ignored.
                if ((view_type == "View" || view_type == "AppTable" || view_type=="App Table") && datatable.Rows.Count > 0)
                {
                    var functionName = datatable.Rows[0][0].ToString();
                    if (!string.IsNullOrEmpty(functionName))
                    {
                        functionlist = new List<string>();
                        // Split does not trim, so "fnA, fnB" yields "fnA" and " fnB", and
                        // "fnA,,fnB" yields an empty middle entry.
                        functionlist = functionName.Split(',').ToList();
                    }
                   
                }

                
                return functionlist;
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        public ColumnNames[] getColumnNames(string FunctionName, string view_type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // FunctionName and view_type reach the stored procedure as given, after the data
                // layer trims them.
                return db.DB_getColumnNames(FunctionName, view_type).ToList<ColumnNames>().ToArray();
            }

            catch (Exception e1)
            {
                oLogger.LogErrorMessage("Error" + (e1.InnerException ?? e1).ToString());
                throw new PelroRioServiceException(e1);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
