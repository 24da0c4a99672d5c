/*
 * Records online CIF request and response messages in a tracking table, looks up account holders
 * and relationship-manager names, and exchanges a request string with a socket server configured
 * per entity. Each database method opens the shared oConn accessor only when it is null and
 * otherwise reuses it, so the accessor's database is the one asked for by whichever method opened
 * it first. DB_Get_RM_Group_RMNames_LRC sets oConn and SQL to null on exit, so the next method
 * call opens a new accessor. sendReceiveRequestString drops the first three characters of a
 * non-SIBS response, and DB_Insert_Online_CIF_Tracking_Response likewise drops the first three
 * characters of the response text it stores.
 */
namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    using System;
    using System.Data;
    using System.Text;
    using System.Net.Sockets;
    using System.Linq;

    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.DataContracts.Static.CustomerAccount;
    using PelroRio.SVCLib.Core.LSS;

    internal partial class CustomerManager
    {

        #region Online CIF Tracking

        /// <summary>
        /// Insert Online CIF Response
        /// </summary>
        public bool DB_Insert_Online_CIF_Tracking_Response(string strValuesString, string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo)
        {
            // Writes one inbound row, with direction 'I', holding the trace audit number, the
            // retrieval reference number and the response text. The method returns the ExecuteSQL
            // result, and any failure is rethrown as a new Exception whose message is prefixed
            // with the method name.
            try
            {
                // An accessor left open by an earlier call on this instance is reused; otherwise
                // one is opened against the common database.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] arraySearchParams = new IDbDataParameter[0x1];
                StringBuilder SqlQuery = new StringBuilder();
                string strSQL = null;

                strSQL = "";
                // The statement is built by string concatenation, with each value passed through
                // Core_String.gFixSQLString instead of being bound as a parameter. The table name
                // is qualified with the common database name using the ".." default-schema form.
                strSQL = strSQL + " Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Online_CIF_Tracking" + Environment.NewLine;
                strSQL = strSQL + " (" + Environment.NewLine;
                strSQL = strSQL + " OCT_System_Trace_Audit_No," + Environment.NewLine;
                strSQL = strSQL + " OCT_Retrieval_Reference_No," + Environment.NewLine;
                strSQL = strSQL + " OCT_Message_Direction," + Environment.NewLine;
                strSQL = strSQL + " OCT_Request_Response_String)" + Environment.NewLine;
                strSQL = strSQL + " Values" + Environment.NewLine;
                strSQL = strSQL + " (" + Environment.NewLine;
                // Substring(3) stores the response without its first three characters, so "ABCDEF"
                // is stored as "DEF". A response shorter than three characters makes Substring
                // throw, and the catch block then rewraps that exception.
                strSQL = strSQL + " '" + Core_String.gFixSQLString(I_strSysTrcAudNo) + "'," +
                                       "'" + Core_String.gFixSQLString(I_strRetrivalRefNo) + "'," +
                                       "'I'," +
                                       " '" + Core_String.gFixSQLString(I_strResponse_String.Substring(3)) + "')";
                                                   
                if (this.oConn.ExecuteSQL(strSQL))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Only the message text is carried into the new exception; the original exception
                // is not attached as its inner exception.
                throw new Exception("DB_Insert_Online_CIF_Tracking_Response Exception : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes one outbound row with direction 'E'. The caller supplies the values for the first
        /// twenty columns, OCT_Message_Type through OCT_HexLength, as ready-made SQL text. The
        /// method adds the direction, entity, timestamp, user, five NULL Misc columns, the request
        /// or response text and the ID type and number, then returns the ExecuteSQL result.
        /// </summary>
        public bool DB_Insert_Online_CIF_Tracking(string strValuesString, string I_strCIF_Req_Response, string I_strID_Type, string I_strID_No, 
            string g_EntityId, string UserName)
        {
            try
            {
                string strSQL = "";
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                
                strSQL = strSQL + " Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Online_CIF_Tracking" + Environment.NewLine;
                strSQL = strSQL + " (" + Environment.NewLine;
                strSQL = strSQL + " OCT_Message_Type," + Environment.NewLine;
                strSQL = strSQL + " OCT_Primary_Bitmap," + Environment.NewLine;
                strSQL = strSQL + " OCT_PAN," + Environment.NewLine;
                strSQL = strSQL + " OCT_Processing_Code," + Environment.NewLine;
                strSQL = strSQL + " OCT_Transmission_Date_Time," + Environment.NewLine;
                strSQL = strSQL + " OCT_System_Trace_Audit_No," + Environment.NewLine;
                strSQL = strSQL + " OCT_Local_Transaction_Time," + Environment.NewLine;
                strSQL = strSQL + " OCT_Local_Transaction_Date," + Environment.NewLine;
                strSQL = strSQL + " OCT_Date_Conversion," + Environment.NewLine;
                strSQL = strSQL + " OCT_Point_of_Service_Entry_Mode," + Environment.NewLine;
                strSQL = strSQL + " OCT_Point_of_Service_Condition_Code," + Environment.NewLine;
                strSQL = strSQL + " OCT_Acquiring_Institution_ID," + Environment.NewLine;
                strSQL = strSQL + " OCT_Retrieval_Reference_No," + Environment.NewLine;
                strSQL = strSQL + " OCT_Terminal_ID," + Environment.NewLine;
                strSQL = strSQL + " OCT_Terminal_Name," + Environment.NewLine;
                strSQL = strSQL + " OCT_Msg_Additional_Data," + Environment.NewLine;
                strSQL = strSQL + " OCT_PIN_Block," + Environment.NewLine;
                strSQL = strSQL + " OCT_Security_Info," + Environment.NewLine;
                strSQL = strSQL + " OCT_Header," + Environment.NewLine;
                strSQL = strSQL + " OCT_HexLength," + Environment.NewLine;
                strSQL = strSQL + " OCT_Message_Direction," + Environment.NewLine;
                strSQL = strSQL + " OCT_Entity_ID," + Environment.NewLine;
                
                strSQL = strSQL + " OCT_Created_At," + Environment.NewLine;
                strSQL = strSQL + " OCT_Created_By," + Environment.NewLine;
                strSQL = strSQL + " OCT_Misc1," + Environment.NewLine;
                strSQL = strSQL + " OCT_Misc2," + Environment.NewLine;
                strSQL = strSQL + " OCT_Misc3," + Environment.NewLine;
                strSQL = strSQL + " OCT_Misc4," + Environment.NewLine;
                strSQL = strSQL + " OCT_Misc5,OCT_request_Response_String," + Environment.NewLine;
                strSQL = strSQL + " OCT_ID_Type, OCT_ID_No" + Environment.NewLine;
                strSQL = strSQL + " )" + Environment.NewLine;
                strSQL = strSQL + " Values" + Environment.NewLine;
                strSQL = strSQL + " (" + Environment.NewLine;
                
                // strValuesString is inserted unchanged, without gFixSQLString. It must therefore
                // already be valid SQL literal text for twenty values and must end with a comma,
                // because the next literal starts directly with 'E',.
                strSQL = strSQL + " " + strValuesString + " " + Environment.NewLine;

                strSQL = strSQL + " 'E'," + Environment.NewLine;

                // A null entity id or user name becomes an empty string before escaping. The
                // response text and the ID fields are handled the same way, except that the
                // response has no null fallback.
                strSQL = strSQL + " '" + Core_String.gFixSQLString(g_EntityId ?? "") + "'," + Environment.NewLine;

                // getdate() takes the creation time from the database server clock, not from this
                // process.
                strSQL = strSQL + " getdate()," + Environment.NewLine;
                strSQL = strSQL + " '" + Core_String.gFixSQLString(UserName ?? "") + "'," + Environment.NewLine;
                // The five NULLs fill OCT_Misc1 through OCT_Misc5 in the order the columns are
                // listed above. The value lists must stay aligned with the column list whenever a
                // column is added or removed.
                strSQL = strSQL + " NULL,NULL,NULL,NULL,NULL, '" + Core_String.gFixSQLString(I_strCIF_Req_Response) + "'," + Environment.NewLine;
                strSQL = strSQL + "'" + Core_String.gFixSQLString(I_strID_Type ?? "") + "', '" + Core_String.gFixSQLString(I_strID_No ?? "") + "')";
                
                if(this.oConn.ExecuteSQL(strSQL))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("DB_Insert_Online_CIF_Tracking Exception : " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns the next value for a column by delegating to DB_Com_Methods.GetNextValue. The
        /// table name is trimmed and qualified with the DCD database name, so tableName "Foo "
        /// becomes "&lt;DCD name&gt;..Foo". Unlike the insert methods, this method does not catch
        /// or wrap exceptions.
        /// </summary>
        public Int32 getNextvalue(string tableName, string ColumnName )
        {
            
            SQL = new System.Text.StringBuilder();

            if (this.oConn == null)
            {
                // The DCD database is opened only when no accessor exists yet; an accessor opened
                // earlier for another database is reused as it is.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }

            Int32 iCorpRefNo = 0;
            
            if(iCorpRefNo == 0)
            {
                iCorpRefNo = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(this.oConn, PELRORIO_DBN.Instance().DCDDBName + ".." + tableName.Trim(), ColumnName.Trim());
            }

            return iCorpRefNo;
        }

        #endregion Online CIF Tracking


        /// <summary>
        /// Selects one of three lookups, comparing the mode case-insensitively through ToUpper.
        /// "ONLYDOCTYPE" maps a document id to its Id_Doc_Type. "YES" searches account holders
        /// across all entities. Any other value limits the search to Entity_Id and also returns
        /// AH_Id. A null mode or a null I_docType throws NullReferenceException, which is rethrown.
        /// </summary>
        public DataTable DB_Get_PelroRio_AH_NameDetails(string strUseUniqueCINAcrossEntities, string I_docType, string I_docId, string Entity_Id)
        {
            if (this.oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            string sqlQurey2;
            IDbDataParameter[] arrSQLParams = new IDbDataParameter[3];
            try
            {
                // This branch returns directly and never reaches the shared parameter binding
                // further down.
                if (strUseUniqueCINAcrossEntities.ToString().ToUpper() == "ONLYDOCTYPE")
                {
                    sqlQurey2 = "";
                    sqlQurey2 = "select Id_Doc_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types With (nolock)" +
                                " Where Identity_Doc_Id = @docType";
                    arrSQLParams[0] = this.oConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);
                    arrSQLParams[1] = this.oConn.GetINParameter("@docType", I_docType.Trim(), DbType.String);
                    return this.oConn.GetDataTable(sqlQurey2.ToString(), arrSQLParams);

                }
                else if (strUseUniqueCINAcrossEntities.ToString().ToUpper() == "YES")
                {
                    sqlQurey2 = "";
                    sqlQurey2 = "SELECT AH_Salutation+' '+AH_Name As 'AH_Name', AH_Verified_YN_Flag" +
                                " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder  With (nolock) " +
                                "WHERE ";
                    // A non-empty I_docType is treated as an Identity_Doc_Id and turned into
                    // Id_Doc_Type by a subquery. An empty one is compared directly with
                    // AH_Doc_Type.
                    if(I_docType.Length > 0)
                    {
                        sqlQurey2 = sqlQurey2 + " AH_Doc_Type =  ( select"+
                                                " Id_Doc_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..Identity_Document_Types With (nolock)" +
                                                " Where Identity_Doc_Id = @docType)" +
                                                " And AH_Doc_Id = @docId";
                        arrSQLParams[1] = this.oConn.GetINParameter("@docType", I_docType.Trim(), DbType.String);
                        // In this branch a null I_docId is bound as an empty string.
                        arrSQLParams[2] = this.oConn.GetINParameter("@docId", I_docId ?? "", DbType.String);
                    }
                    else
                    {
                        sqlQurey2 = sqlQurey2 + " AH_Doc_Type = @docType" +
                                                " And AH_Doc_Id = @docId";
                        arrSQLParams[1] = this.oConn.GetINParameter("@docType", I_docType.Trim(), DbType.String);
                        // In this branch I_docId is trimmed, so it must not be null.
                        arrSQLParams[2] = this.oConn.GetINParameter("@docId", I_docId.Trim(), DbType.String);
                    }
                    
                }
                else
                {
                    sqlQurey2 = "";
                    sqlQurey2 = "SELECT AH_Id, AH_Salutation+' '+AH_Name As 'AH_Name', AH_Verified_YN_Flag" +
                                            " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder  With (nolock) " +
                                            "WHERE ";

                    // Both branches build the same filter text, so I_docType changes only the
                    // bound values, not the query shape.
                    if (I_docType.Length > 0)
                    {
                        sqlQurey2 = sqlQurey2 + " AH_Doc_Type = @docType" +
                                               " And AH_Doc_Id = @docId" +
                                               " And AH_Entity_Id = @Entity_Id";
                    }
                    else
                    {
                       sqlQurey2 = sqlQurey2 + " AH_Doc_Type = @docType" +
                                               " And AH_Doc_Id = @docId" + 
                                               " And AH_Entity_Id = @Entity_Id";
                    }
                    arrSQLParams[1] = this.oConn.GetINParameter("@docType", I_docType.Trim(), DbType.String);
                    arrSQLParams[2] = this.oConn.GetINParameter("@docId", I_docId.Trim(), DbType.String);
                }
                // The "YES" branch and the default branch both reach this point. @Entity_Id is
                // bound in both, although only the default query refers to it.
                arrSQLParams[0] = this.oConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);
                return this.oConn.GetDataTable(sqlQurey2.ToString(), arrSQLParams);
                
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Looks up account holders in one entity, with optional filters on customer name and CIF
        /// number. "WHERE 1=1" lets each optional condition be appended with AND. If both filters
        /// are empty, every holder in the entity is returned. Array slots for filters that are
        /// skipped stay null.
        /// </summary>
        internal DataTable DB_Get_AH_ID_Details(string CIFNo, string CustName, string Entity_Id)
        {
            try
            {
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] arrSQLParams = new IDbDataParameter[3];

                StringBuilder SqlQuery = new StringBuilder();

                SqlQuery = new StringBuilder();
                SqlQuery.AppendLine("");
                SqlQuery.AppendLine("SELECT AH_Id," +
                                    "AH_Name,AH_Doc_Type,AH_CIF_NO,AH_Doc_ID," +
                                    "AH_Activation_Flag,AH_Verified_YN_Flag" +
                                    " From " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder With (nolock) WHERE 1=1 ");

                if (!string.IsNullOrEmpty(CustName))
                {
                    SqlQuery.AppendLine(" AND AH_Name = @CustName ");
                    // The name is trimmed and upper-cased before comparison, so "  john smith " is
                    // matched as "JOHN SMITH". The CIF number is bound exactly as passed in.
                    arrSQLParams[1] = this.oConn.GetINParameter("@CustName", CustName.Trim().ToUpper(), DbType.String);
                }

                if (!string.IsNullOrEmpty(CIFNo))
                {
                    SqlQuery.AppendLine(" AND AH_CIF_NO = @CIFNo ");
                    arrSQLParams[0] = this.oConn.GetINParameter("@CIFNo", CIFNo, DbType.String);
                }

                SqlQuery.AppendLine(" AND AH_Entity_Id = @Entity_Id ");
                arrSQLParams[2] = this.oConn.GetINParameter("@Entity_Id", Entity_Id, DbType.String);

                return this.oConn.GetDataTable(SqlQuery.ToString(), arrSQLParams);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds active, enabled customers with a non-empty AccountNote whose external id, either
        /// credit rating field or either JAH ID field equals the given value. Customers are joined
        /// to their segment by BranchNo = Group_Name. DISTINCT collapses the duplicate rows the
        /// multi-table FROM can produce.
        /// </summary>
        internal DataTable DB_Get_AH_ID_BY_AH_Doc_ID(string ExternalID)
        {
            try
            {
                if (this.oConn == null)
                {
                    // The definition database is opened only when no accessor exists; the query
                    // names every table with a full database prefix anyway.
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                IDbDataParameter[] arrSQLParams = new IDbDataParameter[1];
                StringBuilder SqlQuery = new StringBuilder();
                string strSQL = null;

                strSQL = "";
                strSQL = strSQL +
                         "SELECT DISTINCT misc3,CustomerName ,CD.CustomerID ,AccountNote ,CustomerType " +
                         " From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) , " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM WITH (NOLOCK) "
                         + " , " + PELRORIO_DBN.Instance().CustomerDbName + " ..Customer_segment CS WITH (NOLOCK) " +
                         "WHERE CD.BranchNo = CS.Group_Name " + Environment.NewLine;
                strSQL = strSQL + "AND CD.CustomerActivationFlag = 0" + Environment.NewLine;
                strSQL = strSQL + "AND CD.DisabledFlag = 0 AND Access_Type = 'Y'" + Environment.NewLine;
                // Check Account Note is Not Empty 
                strSQL = strSQL + "AND AccountNote <> '' AND NOT AccountNote IS NULL" + Environment.NewLine;
                // One @ExternalID parameter serves all five comparisons. The surrounding
                // parentheses keep the OR group from escaping the AND conditions that come before
                // it.
                strSQL = strSQL + "AND ( ExternalID =  @ExternalID " + 
                    "OR CreditRating1 = @ExternalID  " + Environment.NewLine;
                strSQL = strSQL + "   OR CreditRating2 = @ExternalID OR JAH_ID_NO3 =  @ExternalID OR JAH_ID_NO4 = @ExternalID ) " + Environment.NewLine;

                
                arrSQLParams[0] = this.oConn.GetINParameter("@ExternalID", ExternalID, DbType.String);

                return this.oConn.GetDataTable(strSQL, arrSQLParams);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Lists relationship managers for a login as dealername and dealerid pairs. The entity
        /// setting EnableGroupBasedMapping chooses between the group-based view and a DealerDetails
        /// search through Login_RM_Map. Entity_Id goes through Convert.ToInt32 for that setting, so
        /// a value outside the Int32 range throws OverflowException.
        /// </summary>
        internal DataTable DB_Get_RM_Group_RMNames_LRC(long Entity_Id, string strLoginID)
        {

            #region DECLARATION

            try
            {
                if (this.oConn == null)
                {
                    // The accessor opened here is discarded again in the finally block.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                IDbDataParameter[] arrSQLParams = new IDbDataParameter[2];
                SQL = new System.Text.StringBuilder();


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", Convert.ToInt32(Entity_Id), ""))
                {
                    SQL.AppendLine(
                       " Select Rel_Manager_Name As dealername ,RM_ID As dealerid FROM  "
                       ).Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(
                       "..LRC_List_RM_From_Login_Group_Based ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(
                        " WHERE LoginID =@strLoginID and RM_Entity_Id = @Entity_Id ");
                }
                else
                {
                    SQL.AppendLine(
                        "select dealername,dealerid from  ").Append(PELRORIO_DBN.Instance().DCDDBName
                        ).Append("..DealerDetails " + DB_Com_Methods.WNLC()); 
                    SQL.AppendLine(
                        "Where DealerName in(SELECT REL_Manager_Name FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(
                        "..Login_RM_Map With (NoLock) WHERE LoginID= @strLoginID)");
                    SQL.AppendLine(
                        "And dealer_entity_id= @Entity_Id ");
                }

                // The UNION adds a blank row ('', 0), so the result always contains at least one
                // row. UNION also removes duplicate rows. An empty name sorts before any non-empty
                // one, so the blank row normally comes first.
                SQL.AppendLine(
                " union ");
                SQL.AppendLine(
                 " select '' as 'DealerName',0 ");
                SQL.AppendLine(
                   " order by dealername ");

                // Entity_Id is bound as a string, so the comparison with RM_Entity_Id or
                // dealer_entity_id depends on the database's own type conversion.
                arrSQLParams[0] = this.oConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), DbType.String);
                arrSQLParams[1] = this.oConn.GetINParameter("@strLoginID", strLoginID.ToString(), DbType.String);

                return this.oConn.GetDataTable(SQL.ToString(), arrSQLParams);


            }
            catch (Exception exn)
            {
                // "throw exn" rethrows the same exception object, and its stack trace restarts at
                // this line.
                throw exn;
            }
            finally
            {
                // Runs on every exit, including a successful return. The next database call on
                // this instance therefore opens a new accessor against whichever database that
                // method requests.
                this.oConn = null;
                SQL = null;
            }
            #endregion DECLARATION
        }

        /// <summary>
        /// Only element 0 of the input array is read. Connection details come from entity
        /// configuration. The request is encoded and written, a fixed-size block is read back and
        /// decoded, and the decoded text is trimmed. Any exception is logged and copied into
        /// strErrMsg, and the method still returns the output object.
        /// </summary>
        internal DC_sendReceiveRequestStringOutput sendReceiveRequestString( DC_sendReceiveRequestStringInput[] objDC_sendReceiveRequestStringInput)
        {
            DC_sendReceiveRequestStringOutput objSendReceiveRequestStringOutput = new DC_sendReceiveRequestStringOutput();
            string strIPAddress = "";
            string strPortNumber = "";
            string strOnlineCIFSystem = "";
            string strLogFile = "";
            string strNoOfBytesToRead = "";
            TcpClient tcpClient = null;
            try
            {
                // int.Parse throws FormatException for a non-numeric entity id; the catch below
                // turns that into strErrMsg.
                strIPAddress = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ServerIPAddress", int.Parse(objDC_sendReceiveRequestStringInput[0].I_EntiyID), "");
                strPortNumber = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ServerPortNumber", int.Parse(objDC_sendReceiveRequestStringInput[0].I_EntiyID), "");
                strOnlineCIFSystem = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OnlineCIFSystem", int.Parse(objDC_sendReceiveRequestStringInput[0].I_EntiyID), "");
                strLogFile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OnlineCIFLogFile", int.Parse(objDC_sendReceiveRequestStringInput[0].I_EntiyID), "");
                strNoOfBytesToRead = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OnlineCIFNoOFBytes", int.Parse(objDC_sendReceiveRequestStringInput[0].I_EntiyID), "");
                oLogger.LogInformationMessage("Request sending process start for CIN-" + objDC_sendReceiveRequestStringInput[0].strHexaLen);
                oLogger.LogInformationMessage("ServerIPAddress-" + strIPAddress);
                oLogger.LogInformationMessage("ServerPortNumber-" + strPortNumber);

                // Set before any network step, so a failure after this point returns an empty
                // response string together with strErrMsg.
                objSendReceiveRequestStringOutput.strResponseString = "";
                tcpClient = new TcpClient();
                tcpClient.Connect(strIPAddress, System.Convert.ToInt32(strPortNumber));
                NetworkStream clientStream = tcpClient.GetStream();

                System.Text.Encoding encAscii = System.Text.Encoding.ASCII;
                // SIBS requests and responses use code page 37. Every other system uses ASCII,
                // where characters outside ASCII become '?'.
                if (strOnlineCIFSystem == "SIBS")
                    encAscii = System.Text.Encoding.GetEncoding(37);
                else
                    encAscii = System.Text.Encoding.ASCII;

                byte[] messageBytes;

                messageBytes = encAscii.GetBytes(objDC_sendReceiveRequestStringInput[0].strRequestString);
                oLogger.LogInformationMessage("Request message length-" + messageBytes.Length.ToString());
                System.Text.Encoding encUnicode = System.Text.Encoding.Unicode;

                if (strOnlineCIFSystem != "SIBS")
                {
                    var bytes = encUnicode.GetBytes(objDC_sendReceiveRequestStringInput[0].strHexaLen);
                    messageBytes[50] = bytes[1];
                    messageBytes[51] = bytes[0];
                }

                clientStream.Write(messageBytes, 0, messageBytes.Length);

                // Without a configured byte count, the read size defaults to 10240 bytes. A
                // non-numeric setting makes Convert.ToInt64 throw.
                long bytesToRead = 0;
                if (strNoOfBytesToRead.Length > 0)
                    bytesToRead = Convert.ToInt64(strNoOfBytesToRead);
                else 
                    bytesToRead = 10240;

                // The buffer is one byte larger than bytesToRead. The loop ends when totalRead
                // reaches bytesToRead or when Read returns 0 because the peer closed the stream,
                // so up to bytesToRead + 1 bytes can be filled.
                byte[] byteArray = new byte[bytesToRead + 1];
                string strReceiveResult = null;
                // If the stream cannot be read, strReceiveResult stays null. The Length check
                // below then throws NullReferenceException, which ends up in strErrMsg.
                if (clientStream.CanRead)
                {
                    int totalRead = 0;
                    int bytesRead;
                    while (totalRead < bytesToRead
                        && (bytesRead = clientStream.Read(byteArray, totalRead, byteArray.Length - totalRead)) > 0)
                    {
                        totalRead += bytesRead;
                    }
                    // The whole buffer is decoded, including unfilled bytes, which become '\0'
                    // characters. The decoded text therefore always has the buffer's length, for
                    // example 10241 characters with the default size.
                    if (strOnlineCIFSystem == "SIBS")
                        strReceiveResult = System.Text.Encoding.GetEncoding(37).GetString(byteArray, 0, byteArray.Length);
                    else
                        strReceiveResult = System.Text.Encoding.ASCII.GetString(byteArray, 0, byteArray.Length);
                }
                oLogger.LogInformationMessage("Response: " + strReceiveResult);
                objSendReceiveRequestStringOutput.strResponseString = strReceiveResult;
                // '\0' characters are removed only when the decoded length exceeds 170. With the
                // default size this is always true, but a configured size below 170 leaves the
                // zero padding in place.
                if (strReceiveResult.Length > 170)
                {
                    objSendReceiveRequestStringOutput.strResponseString = strReceiveResult.Replace("\0", "");
                    oLogger.LogInformationMessage("Response after NULL char replace: " + objSendReceiveRequestStringOutput.strResponseString);
                }
                if (strOnlineCIFSystem == "SIBS")
                    return objSendReceiveRequestStringOutput;
                else
                {
                    // A non-SIBS response loses its first three characters; a result shorter than
                    // three characters throws here and is reported through strErrMsg.
                    objSendReceiveRequestStringOutput.strResponseString = objSendReceiveRequestStringOutput.strResponseString.Substring(3);
                    return objSendReceiveRequestStringOutput;
                }


            }
            catch (Exception exn)
            {
                oLogger.LogErrorMessage("Error: " + exn.Message.ToString());
                objSendReceiveRequestStringOutput.strErrMsg = exn.Message.ToString();
            }
            finally
            {
                // The client is closed on every path, including after a failed Connect.
                if (tcpClient != null)
                    tcpClient.Close();
            }
            return objSendReceiveRequestStringOutput;
        }
    }
}
