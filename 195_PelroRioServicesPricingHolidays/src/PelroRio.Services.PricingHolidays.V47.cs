/*
 * Serves pricing holiday records over WCF: it lists the channels of an entity, reads its records
 * by mode, saves and verifies or rejects them in batches, checks for clashing time windows,
 * deletes them by ID and reports the audit log. PricingHolidays implements the contract and
 * forwards each call to one DB_PricingHolidays object, then turns each returned DataTable into a
 * data-contract array with the ToList extension. DB_PricingHolidays builds SQL text or names a
 * stored procedure, binds the values as parameters and runs them through an accessor taken from
 * PELRORIO_DB_FACTORY. The accessor and the SQL builder live in shared fields that most methods
 * clear to null in finally, so a later call that finds the accessor null opens a new one. Saves
 * and verify/reject calls send the whole batch as one table-valued parameter.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Runtime.Serialization;

namespace PelroRio.Services.PricingHolidays
{
    /// <summary>
    /// Contract implemented by PricingHolidays. Most operations take the entity ID as a string; the
    /// log report takes it as a long.
    /// </summary>
    [ServiceContract]
    interface IPricingHolidays
    {
        [OperationContract]
        PermissionPricingChannel[] GetPricingPermissionChannel(string EntityID);

        /// <summary>
        /// strMode picks the rows returned: CHECKER gives records neither verified nor rejected,
        /// VIEWER gives verified records, and any other value gives every record of the entity.
        /// </summary>
        [OperationContract]
        DC_PricingHolidaysDetails[] GetPricingPermissionDetail(string EntityID, string strMode);

        [OperationContract]
        Boolean InsertUpdatePricingPermission(string EntityID, DC_PricingHolidaysDetails[] strAddQueue);

        /// <summary>
        /// strMode goes unchanged to the verify/reject stored procedure together with the batch.
        /// </summary>
        [OperationContract]
        Boolean VerifyRejectPricingPermission(string EntityID, string strMode, DC_PricingHolidaysDetails[] strAddQueue);

        /// <summary>
        /// Carries no OperationContract attribute, so WCF does not publish it as a service
        /// operation, though PricingHolidays still implements it as a public method.
        /// </summary>
        Boolean DB_Delete(DCDelete[] price_details);

        /// <summary>
        /// Returns true when another record with the same entity, segment, channel and purpose code
        /// has a time window that overlaps the range from minstartTime to MaxendDate; ID names the
        /// record to leave out of the search.
        /// </summary>
        [OperationContract]
        Boolean CheckDuplicate(string ID, string Segment, string Channel, string PurposeCode, string EntityID, string minstartTime, string MaxendDate);

        /// <summary>
        /// The flags turn on the date range filter and choose which audit row kinds appear (insert,
        /// delete, update old image, update new image); a login of "All" removes the user filter.
        /// </summary>
        [OperationContract]
        PricingHolidaysLog_DTO[] PricingHolidaysLog_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
    }

    #region Data Contracts

    /// <summary>
    /// One source-system row, read from SSM_ID, SSM_Code and SSM_Name of Source_System_Master for
    /// an entity.
    /// </summary>
    [DataContract]
    public class PermissionPricingChannel
    {
        [DataMember(IsRequired = true, Order = 1)]
        public Int64 SSM_ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public String SSM_Code { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public String SSM_Name { get; set; }
    }

    /// <summary>
    /// One pricing holiday record. It is read from the PricingHolidays table, and arrays of it are
    /// sent as a table parameter to the save and verify/reject procedures.
    /// </summary>
    [DataContract]
    public class DC_PricingHolidaysDetails
    {
        [DataMember(IsRequired = true, Order = 1)]
        public String ID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public Int64 Entity_Id { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public String Segment { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public String Channel { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public String Purpose_Code { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public DateTime Start_Date { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public DateTime End_Date { get; set; }

        /// <summary>
        /// Time of day is held as text. The clash query joins the stored time to its date and
        /// converts the result to a datetime on the server.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public String Start_Time { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public String End_Time { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public String Pricing_Mode { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public String AllowManual_RFQ { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public DateTime Created_At { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public String Created_By { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public DateTime Updated_At { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string Updated_By { get; set; }

        /// <summary>
        /// Y/N flag. CHECKER mode lists rows with both Verify_YN and Rejected_YN at 'N'; VIEWER
        /// mode lists rows with Verify_YN at 'Y'.
        /// </summary>
        [DataMember(IsRequired = true, Order = 16)]
        public String Verify_YN { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public DateTime Verified_At { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public String Verified_By { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public String Rejected_YN { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public DateTime Rejected_At { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public String Rejected_By { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public String DeletePendingYN { get; set; }
    }

    [DataContract]
    public class DCDelete
    {
        [DataMember]
        public String ID { get; set; }
    }

    /// <summary>
    /// One audit row from PricingHolidays_Log. The timestamp fields here are nullable, unlike those
    /// in DC_PricingHolidaysDetails.
    /// </summary>
    [DataContract]
    public class PricingHolidaysLog_DTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public Int64 AuditID { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public Int64 SequenceId { get; set; }

        /// <summary>
        /// Raw letter code I, U or D. The report query turns it into a word in the Action column.
        /// </summary>
        [DataMember(IsRequired = true, Order = 3)]
        public string IUDType { get; set; }

        /// <summary>
        /// In report output this holds 'Old' or 'New', because the query replaces the stored O or N
        /// with those words.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public string Old_New_Flag { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string AuditIp { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string AuditActionBy { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public DateTime? AuditActionAt { get; set; }

        /// <summary>
        /// Filled by the report query's CASE on IUDType: Insert, Update or Delete, or NULL for any
        /// other code.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public string Action { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public String ID { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public Int64 Entity_Id { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public String Segment { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public String Channel { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public String Purpose_Code { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public DateTime Start_Date { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public DateTime End_Date { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public String Start_Time { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public String End_Time { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public String Pricing_Mode { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public String AllowManual_RFQ { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public DateTime? Created_At { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public String Created_By { get; set; }

        [DataMember(IsRequired = true, Order = 23)]
        public DateTime? Updated_At { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public string Updated_By { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public String Verify_YN { get; set; }

        [DataMember(IsRequired = true, Order = 26)]
        public DateTime? Verified_At { get; set; }

        [DataMember(IsRequired = true, Order = 27)]
        public String Verified_By { get; set; }

        [DataMember(IsRequired = true, Order = 28)]
        public String Rejected_YN { get; set; }

        [DataMember(IsRequired = true, Order = 29)]
        public DateTime? Rejected_At { get; set; }

        [DataMember(IsRequired = true, Order = 30)]
        public String Rejected_By { get; set; }

        [DataMember(IsRequired = true, Order = 31)]
        public String DeletePendingYN { get; set; }
    }
    #endregion

    /// <summary>
    /// Data-access layer. Each method gets an accessor for the common database, builds a query or
    /// names a stored procedure, and returns a DataTable or a success flag. Errors are rethrown as
    /// their innermost exception, except in DB_Delete.
    /// </summary>
    public class DB_PricingHolidays
    {
        #region Local Variables
        /// <summary>
        /// Command text builder shared by the query methods, created anew in each one. The report
        /// method uses a local string of the same name instead.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor shared across calls. Most methods set it to null in finally, and the methods
        /// that check for null then open a fresh one.
        /// </summary>
        PelroRio.SVCLib.Core.DB.IFINIQDBAccess oConn = null;
        #endregion Local Variables

        #region
        /// <summary>
        /// Returns the source systems of one entity, ordered by SSM_Code ascending.
        /// </summary>
        internal DataTable DB_GetPermissionChannel(string EntityID)
        {
            DataTable dtPermission_Channel = new DataTable("dtPricingPermissionChannel");
            IDbDataParameter[] oParam = null;

            try
            {

                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oParam = new IDbDataParameter[1];

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT SSM_ID,SSM_Code,SSM_Name ");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE SSM_Entity_ID = @EntityID ");
                strSQL.AppendLine(" Order By SSM_Code ASC ");
                // EntityID must not be null: ToString on it throws before the query runs, and that
                // error reaches the caller through the catch.
                oParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                dtPermission_Channel = oConn.GetDataTable(strSQL.ToString(), oParam);

                return dtPermission_Channel;

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so
                // callers see the root error rather than any wrapper around it.
                throw ex.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                strSQL = null;
                dtPermission_Channel.Dispose();
            }
        }
        #endregion

        #region
        /// <summary>
        /// Returns the PricingHolidays rows of one entity, narrowed by strMode.
        /// </summary>
        internal DataTable DB_PricingHolidaysDetail(string EntityID, string strMode)
        {

            DataTable dtEmpDetails = new DataTable("DtFillGridDetail");
            // This accessor is taken before the try, so a failure here escapes without the
            // GetBaseException step.
            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParam = null;

            strSQL = new StringBuilder();


            try
            {


                strSQL.AppendLine("SELECT ");
                strSQL.AppendLine(" ID ,");
                strSQL.AppendLine(" Segment ,");
                strSQL.AppendLine(" Channel ,");
                strSQL.AppendLine(" Purpose_Code,");
                strSQL.AppendLine(" Start_Date,");
                strSQL.AppendLine(" End_Date ,");
                strSQL.AppendLine(" Start_Time  ,");
                strSQL.AppendLine(" End_Time  ,");
                strSQL.AppendLine(" Pricing_Mode ,");
                strSQL.AppendLine(" AllowManual_RFQ ,");
                strSQL.AppendLine(" Created_At  ,");
                strSQL.AppendLine(" Created_By ,");
                strSQL.AppendLine(" Updated_At,");
                strSQL.AppendLine(" Updated_By,");
                strSQL.AppendLine(" Verify_YN, ");
                strSQL.AppendLine(" Verified_At ,");
                strSQL.AppendLine(" Verified_By, ");
                strSQL.AppendLine(" Rejected_YN, ");
                strSQL.AppendLine(" Rejected_At, ");
                strSQL.AppendLine(" Rejected_By, ");
                strSQL.AppendLine(" DeletePendingYN");
                strSQL.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..[PricingHolidays]" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine("Entity_Id =@EntityID ");

                // The match is exact and case-sensitive. For example, "checker" matches neither
                // branch, so every row of the entity comes back unfiltered, and a null mode does
                // the same.
                if (strMode == "CHECKER")
                {
                    strSQL.AppendLine("and Verify_YN = 'N' and Rejected_YN= 'N'  ");
                }

                else if (strMode == "VIEWER")
                {
                    strSQL.AppendLine("and Verify_YN = 'Y' ");
                }

                oParam = new IDbDataParameter[1];
                oParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                dtEmpDetails.Dispose();
            }
        }
        #endregion

        #region

        /// <summary>
        /// Sends the whole batch for one entity to USP_InsertUpdatePricingHolidays in a single
        /// call; the procedure decides which rows are inserted and which are updated.
        /// </summary>
        internal Boolean DB_InsertUpdatePricingHolidays(string EntityID, DC_PricingHolidaysDetails[] strAddQueue)
        {
            Boolean res = false;

            IDbDataParameter[] oParam = null;
            oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable PricingHolidaysData = new DataTable();

            try
            {
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The ToDataTable extension turns the array into one DataTable. A SqlParameter
                // whose value is a DataTable is sent as a structured, table-valued parameter.
                PricingHolidaysData = strAddQueue.ToDataTable<DC_PricingHolidaysDetails>();
                oParam = new IDbDataParameter[2];

                oParam[0] = new SqlParameter("@udtPricingHolidaysData", PricingHolidaysData);
                oParam[1] = new SqlParameter("@EntityID", EntityID);

                // The result is the accessor's success flag. An exception does not produce false;
                // it goes to the catch and on to the caller.
                if (oConn.ExecuteStoredProc("USP_InsertUpdatePricingHolidays", oParam))
                {
                    res = true;
                }
                else
                {
                    res = false;
                }
                if (res == true)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                PricingHolidaysData.Dispose();
            }
        }
        #endregion

        #region

        /// <summary>
        /// Same flow as the save method, with strMode added as a third parameter and
        /// USP_VerifiedRejectedPricingHolidays as the procedure.
        /// </summary>
        internal Boolean DB_VerifyRejectPricingHolidays(string EntityID, string strMode, DC_PricingHolidaysDetails[] strAddQueue)
        {

            Boolean res = false;

            IDbDataParameter[] oParam = null;

            DataTable PricingHolidaysData = new DataTable();

            try
            {
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                PricingHolidaysData = strAddQueue.ToDataTable<DC_PricingHolidaysDetails>();
                oParam = new IDbDataParameter[3];

                oParam[0] = new SqlParameter("@udtPricingHolidaysData", PricingHolidaysData);
                oParam[1] = new SqlParameter("@EntityID", EntityID);
                oParam[2] = new SqlParameter("@strMode ", strMode);

                if (oConn.ExecuteStoredProc("USP_VerifiedRejectedPricingHolidays", oParam))
                {
                    res = true;
                }
                else
                {
                    res = false;
                }

                if (res == true)
                    return true;
                return false;
            }

            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                PricingHolidaysData.Dispose();
            }

        }
        #endregion
        #region DB_CheckDuplicate

        /// <summary>
        /// Runs a single query and reports whether any clashing row exists. It does not return the
        /// clashing rows themselves.
        /// </summary>
        internal Boolean DB_CheckDuplicate(string ID, string Segment, string Channel, string PurposeCode, string EntityID, string minstartTime, string MaxendDate)
        {
            DataTable dtCheckDuplicate = null;
            IDbDataParameter[] oParam = null;
            try
            {

                strSQL = new StringBuilder();
                oParam = new IDbDataParameter[7];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.AppendLine(" select *  from " + PELRORIO_DBN.Instance().CommonDBName + "..[PricingHolidays] ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where Segment = @Segment ");
                strSQL.AppendLine(" AND Channel = @Channel ");
                strSQL.AppendLine(" AND Purpose_Code = @PurposeCode ");
                strSQL.AppendLine(" AND Entity_Id = @EntityID ");
                // Leaves out the record being edited, so saving an unchanged window does not count
                // as a clash with itself. @ID holds one value, so exactly one ID is excluded.
                strSQL.AppendLine(" AND ID NOT IN (@ID) ");
                // Each stored date and time are joined as text and converted to DATETIME. A row
                // clashes unless it starts after both bounds, or ends no later than minstartTime
                // and before MaxendDate. For a request from 10:00 to 12:00: a row from 12:30 to
                // 13:00 is excluded; a row from 08:00 to 10:00 is excluded; a row from 11:00 to
                // 13:00 clashes; a row starting exactly at 12:00 is not excluded, so it also
                // clashes.
                strSQL.AppendLine(" AND NOT((convert(DATETIME, convert(NVARCHAR(17), Start_Date) + ' ' + convert(NVARCHAR(8), Start_Time)) > convert(DATETIME,@minstartTime) AND convert(DATETIME, convert(NVARCHAR(17), Start_Date) + ' ' + convert(NVARCHAR(8), Start_Time)) > convert(DATETIME,@MaxendDate)) OR  (convert(DATETIME, convert(NVARCHAR(17), End_Date) + ' ' + convert(NVARCHAR(8), End_Time)) <= convert(DATETIME,@minstartTime) AND convert(DATETIME, convert(NVARCHAR(17), End_Date) + ' ' + convert(NVARCHAR(8), End_Time)) < convert(DATETIME, @MaxendDate))) ");

                oParam[0] = oConn.GetINParameter("@Segment", Segment.ToString(), DbType.String);
                oParam[1] = oConn.GetINParameter("@Channel", Channel.ToString(), DbType.String);
                oParam[2] = oConn.GetINParameter("@PurposeCode", PurposeCode.ToString(), DbType.String);
                oParam[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                oParam[4] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                // The bounds go in as strings and are converted with CONVERT(DATETIME, ...)
                // without a style, so their text must suit the server's date settings. Every
                // argument must be non-null because ToString is called on each one.
                oParam[5] = oConn.GetINParameter("@minstartTime", minstartTime.ToString(), DbType.String);
                oParam[6] = oConn.GetINParameter("@MaxendDate", MaxendDate.ToString(), DbType.String);

                dtCheckDuplicate = oConn.GetDataTable(strSQL.ToString(), oParam);

                // Any matching row counts as a clash.
                if (dtCheckDuplicate != null && dtCheckDuplicate.Rows.Count > 0)
                    return true;
                return false;

            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oParam = null;
                oConn = null;
                strSQL = null;
                dtCheckDuplicate.Dispose();
            }
        }
        #endregion

        #region

        /// <summary>
        /// Deletes PricingHolidays rows by the IDs given, then commits if every execution succeeded
        /// and rolls back otherwise.
        /// </summary>
        internal Boolean DB_Delete(DCDelete[] price_details)
        {
            Int32 i;

            Boolean result = false;

            IDbDataParameter[] oParam = new IDbDataParameter[1];

            strSQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();




                // On each pass the delete text is appended to strSQL and executed with that
                // element's ID bound to @ID. The first false from ExecuteSQL ends the loop. A null
                // array or a null ID throws inside the try.
                for (i = 0; i <= price_details.Length - 1; i++)
                {

                    strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..PricingHolidays WITH(ROWLOCK)");
                    strSQL.AppendLine(" Where EPP_ID =@ID");

                    oParam[0] = oConn.GetINParameter("@ID", price_details[i].ID.ToString(), DbType.String);


                    if (oConn.ExecuteSQL(strSQL.ToString(), oParam))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
                if (result)
                {
                    // Commit or rollback depends on every statement run, because the loop stops
                    // at the first failure with result false. With an empty array the loop never
                    // runs, result stays false, and the rollback path is taken.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object, not its base exception. With no finally, the
                // accessor field keeps its value after this method.
                throw ex;
            }
        }
        #endregion


        #region DB_RPT_PricingHolidays
        /// <summary>
        /// Builds a report query on PricingHolidays_Log for one entity, filtered by date, by row
        /// kind and by user, and returns the rows. It returns null when no row matches.
        /// </summary>
        internal DataTable DB_PricingHolidays_Rpt(Int64 I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            String strSQL = null;
            String strIUD = null;
            String strUser = null;
            String strInsertFlag = null;
            String strUpdateFlag = null;
            String strDeleteFlag = null;
            String strRInsertFlag = null;
            String strRUpdateFlag = null;
            String strRDeleteFlag = null;
            String strOldFlag = null;
            String strNewFlag = null;
            String strROldFlag = null;
            String strRNewFlag = null;
            DataTable dtPricingHolidaysDetail = null;
            IDbDataParameter[] oParams = new IDbDataParameter[14];


            try
            {
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the exact string "All" removes the user filter. @I_strLogin is bound either
                // way, so I_strLogin must not be null.
                if (I_strLogin == "All")
                {
                    strUser = "";
                }
                else
                {
                    strUser = " AND  AuditActionBy = @I_strLogin ";
                }

                // Each row kind is matched as IUDType followed by Old_New_Flag. For example, with
                // insert and update-new selected the clause becomes IN (' ', 'IN','UN', ' '). The
                // blank entries keep the list valid when no flag is set, and in that case no
                // lettered code matches.
                strIUD = " AND IUDType + Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag == true)
                {
                    strIUD = strIUD + "'IN',";
                }
                if (I_blnDeleteFlag == true)
                {
                    strIUD = strIUD + "'DO',";
                }
                if (I_blnUpdateOldFlag == true)
                {
                    strIUD = strIUD + "'UO',";
                }
                if (I_blnUpdateNewFlag == true)
                {
                    strIUD = strIUD + "'UN',";
                }

                // The closing blank entry absorbs the trailing comma left by the last selected
                // code.
                strIUD = strIUD + " ' ') ";

                // The letter codes and the words they map to are bound as parameters and are not
                // written into the CASE text. A code outside these produces NULL, because neither
                // CASE has an ELSE.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";
                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";
                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";

                strSQL = "";
                strSQL = strSQL + "SELECT [ID] ,[Entity_Id],[Segment],[Channel],[Purpose_Code],[Start_Date],[End_Date],[Start_Time],[End_Time],[Pricing_Mode],[AllowManual_RFQ],[Created_By],[Updated_By],[Verify_YN], [Verified_By], [Rejected_YN], [Rejected_By],[DeletePendingYN],AuditID,";
                strSQL = strSQL + " IUDType , Action = CASE iudtype";
                strSQL = strSQL + " WHEN @strInsertFlag  THEN @strRInsertFlag ";
                strSQL = strSQL + " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQL = strSQL + " WHEN @strDeleteFlag  THEN @strRDeleteFlag END, ";
                strSQL = strSQL + " AuditIp,";
                // The Old_New_Flag column is replaced by its word in the output, so the DTO
                // receives 'Old' or 'New'.
                strSQL = strSQL + " Old_New_Flag = CASE old_new_flag ";
                strSQL = strSQL + " WHEN @strOldFlag THEN @strROldFlag ";
                strSQL = strSQL + " WHEN @strNewFlag  THEN @strRNewFlag END, ";
                strSQL = strSQL + " Rejected_At,";
                strSQL = strSQL + " Verified_At,";
                strSQL = strSQL + " Created_At,";
                strSQL = strSQL + " AuditActionAt,";
                strSQL = strSQL + " AuditActionBy,";
                strSQL = strSQL + "Updated_At";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PricingHolidays_Log " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " WHERE Entity_Id = @I_lngEntity ";

                if (I_blnDateFlag == true)
                {
                    strSQL = strSQL + " AND";
                    // AuditActionAt is cut to its first eleven characters before conversion. Both
                    // bounds are parsed with style 106 (dd mon yyyy), and BETWEEN includes both
                    // ends.
                    strSQL = strSQL + " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date,106) ";
                }

                strSQL = strSQL + strIUD;
                strSQL = strSQL + strUser;
                // Within one audit action, the descending Old_New_Flag puts the Old image before
                // the New one, since 'Old' sorts after 'New'.
                strSQL = strSQL + " ORDER BY AuditActionAt,SequenceId,AuditID,Old_New_Flag desc  ";

                oParams[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                oParams[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                oParams[3] = oConn.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), DbType.String);
                oParams[4] = oConn.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), DbType.String);
                oParams[5] = oConn.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), DbType.String);
                oParams[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                oParams[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                oParams[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                oParams[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
                // The From and To dates are bound even when the date flag is off, so neither may
                // be null.
                oParams[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                oParams[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                oParams[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                // The entity number is bound as a string parameter.
                oParams[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);



                dtPricingHolidaysDetail = oConn.GetDataTable(strSQL, oParams);
                // An empty result becomes null rather than an empty table, which is why
                // PricingHolidaysLog_Rpt checks for null first.
                if (dtPricingHolidaysDetail.Rows.Count != 0)
                {
                    return dtPricingHolidaysDetail;
                }

                else
                {
                    return null;
                }

            }

            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                strSQL = null;
                strIUD = null;
                strUser = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
                oParams = null;
                oConn = null;
            }

        }

        #endregion
    }

    /// <summary>
    /// Service implementation. Every operation delegates to the data-access object and rethrows
    /// failures as their innermost exception.
    /// </summary>
    public class PricingHolidays : IPricingHolidays
    {
        /// <summary>
        /// Created together with the service instance; every operation below calls through it.
        /// </summary>
        DB_PricingHolidays oPricingHolidays = new DB_PricingHolidays();

        #region GetPricingPermissionChannel
        public PermissionPricingChannel[] GetPricingPermissionChannel(string EntityID)
        {

            DataTable dtPricingPermissionChannel = null;
            try
            {

                dtPricingPermissionChannel = oPricingHolidays.DB_GetPermissionChannel(EntityID);

                // The ToList extension turns the rows into PermissionPricingChannel objects, which
                // are then copied into an array for the reply.
                return dtPricingPermissionChannel.ToList<PermissionPricingChannel>().ToArray();

            }

            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oPricingHolidays = null;
                dtPricingPermissionChannel.Dispose();
            }
        }
        #endregion


        #region PricingHolidaysDetails

        /// <summary>
        /// An instance field rather than a local; it holds the table most recently read by
        /// GetPricingPermissionDetail.
        /// </summary>
        DataTable dtGridData;

        public DC_PricingHolidaysDetails[] GetPricingPermissionDetail(string EntityID, string strMode)
        {
            try
            {
                dtGridData = oPricingHolidays.DB_PricingHolidaysDetail(EntityID, strMode);

                // The rows become DC_PricingHolidaysDetails objects for the reply.
                return dtGridData.ToList<DC_PricingHolidaysDetails>().ToArray();


            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oPricingHolidays = null;
                dtGridData.Dispose();

            }
        }
        #endregion

        #region InsertUpdatePricingPermission
        public Boolean InsertUpdatePricingPermission(string EntityID, DC_PricingHolidaysDetails[] strAddQueue)
        {
            try
            {

                // Returns true only when the stored procedure call reports success.
                return oPricingHolidays.DB_InsertUpdatePricingHolidays(EntityID, strAddQueue);
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oPricingHolidays = null;
            }
        }
        #endregion

        #region VerifyRejectPricingPermission
        public Boolean VerifyRejectPricingPermission(string EntityID, string strMode, DC_PricingHolidaysDetails[] strAddQueue)
        {
            try
            {
                // Returns the success flag of the verify/reject procedure call.
                return oPricingHolidays.DB_VerifyRejectPricingHolidays(EntityID, strMode, strAddQueue);
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                oPricingHolidays = null;
            }

        }
        #endregion

        #region
        public Boolean DB_Delete(DCDelete[] price_details)
        {
            try
            {
                // Passes the IDs straight to the data layer, which commits or rolls back the whole
                // set.
                return oPricingHolidays.DB_Delete(price_details);
            }

            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }

        }
        #endregion
        #region CheckDuplicate
        public Boolean CheckDuplicate(string ID, string Segment, string Channel, string PurposeCode, string EntityID, string minstartTime, string MaxendDate)
        {

            try
            {
                // true means a record with an overlapping window already exists.
                return oPricingHolidays.DB_CheckDuplicate(ID, Segment, Channel, PurposeCode, EntityID, minstartTime, MaxendDate);
            }

            catch (Exception ex)
            {

                throw ex.GetBaseException();
            }

            finally
            {

                oPricingHolidays = null;
            }
        }
        #endregion

        #region

        /// <summary>
        /// Returns null both when the data layer returns null and when it returns a table with no
        /// rows. Otherwise it converts each row to a PricingHolidaysLog_DTO.
        /// </summary>
        public PricingHolidaysLog_DTO[] PricingHolidaysLog_Rpt(Int64 I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            DataTable dtPricingHolidays_Rpt = null;

            try
            {
                dtPricingHolidays_Rpt = new DataTable("dtPricingHolidays_Rpt");
                dtPricingHolidays_Rpt = oPricingHolidays.DB_PricingHolidays_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);

                if (dtPricingHolidays_Rpt != null)
                {
                    if ((dtPricingHolidays_Rpt.Rows.Count > 0))
                    {
                       return dtPricingHolidays_Rpt.ToList<PricingHolidaysLog_DTO>().ToArray();
                    }
                    
                    return null;
                }
                return null;
            }

            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }

            finally
            {

                oPricingHolidays = null;
            }
        }
        #endregion
    }

}
