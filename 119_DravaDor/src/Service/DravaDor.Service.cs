/*
 * Gives a service layer its dashboard database operations. Each public method gets an accessor
 * from PELRORIO_DB_FACTORY, binds its arguments as string input parameters and runs a stored
 * procedure in the database that PELRORIO_DBN.Instance().DCDDBName names. The method either
 * executes the procedure for its effect or returns its result set as a DataTable.
 * PELRORIO_CLSFUN_GetProductTypes and DB_getProudctID instead build SELECT text against the common
 * database and run it through GetDataTable. Every method turns any exception into a FaultException
 * carrying only the innermost exception's message, and each assigns the accessor field at entry
 * and clears it in finally, so no call relies on an accessor left by another.
 * DBCallStoreProcMaster and DBRadioButtonList_SelectedIndexChanged_Check_Scenario run a procedure
 * whose name comes from the caller or from a lookup procedure's first row.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace DravaDor.Service
{
    /// <summary>
    /// Each method takes every value it needs as an argument. Methods return void when they only
    /// execute a procedure and DataTable when they read rows. No connection is held between calls:
    /// oConn is fetched from the factory inside each try block, so a factory failure is caught and
    /// reported as a FaultException like any database error.
    /// </summary>
    public class DB_PelroRioDashboard
    {
        /// <summary>
        ///  Call the database access routine, open the connection and create
        /// the SQL object, execute the sql and get the required output
        /// or to update to the database, based on its execution send the
        /// return strings or alert messages.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// PELRORIO_CLSFUN_GetProductTypes uses this as the buffer for its SELECT text. Most
        /// methods give it a fresh builder at entry and set it to null in finally, so text from one
        /// call never carries into the next.
        /// </summary>
        StringBuilder strSQL = null;

        /// <summary>
        /// Stores one dashboard entry by executing USP_Dashboard_InsertDashBoardData with twelve
        /// named string inputs. Nothing is read back, so success shows only as a return without a
        /// FaultException. The dates, day range, year and month arrive as strings and are bound as
        /// DbType.String without any parsing or validation here.
        /// </summary>
        public void Insert_DB_Dashboard_Data(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType, string FromDate,
            string ToDate, string DayRange, string SelectedDate, string SelectedYear, string SelectedMonth, string LayoutID)
        {

            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // UserType is trimmed before binding, so "RM " becomes "RM". A null UserType throws
            // inside this try and reaches the caller as a FaultException holding the
            // null-reference message, not as a database error.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@SequenceNo",SequenceNo,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@ScenarioID",ScenarioID,DbType.String),
                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            oConn.GetINParameter("@UserType",UserType.Trim(),DbType.String),
                                            oConn.GetINParameter("@FromDate",FromDate,DbType.String),
                                             oConn.GetINParameter("@ToDate",ToDate,DbType.String),
                                            oConn.GetINParameter("@DayRange",DayRange,DbType.String),
                                            oConn.GetINParameter("@SelectedDate",SelectedDate,DbType.String),
                                            oConn.GetINParameter("@SelectedYear",SelectedYear,DbType.String),
                                            oConn.GetINParameter("@SelectedMonth",SelectedMonth,DbType.String),
                                            oConn.GetINParameter("@LayoutID",LayoutID,DbType.String),
                                            null, null, null
                                            
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_InsertDashBoardData]", aParam);





            }
            catch (Exception Ex)
            {

                // GetBaseException follows InnerException to the innermost exception, so if the
                // accessor wraps a database error, that error's own text is what the caller sees.
                // The exception type and stack trace are dropped, and WCF delivers only the
                // message to the client as a fault.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing the accessor reference in finally runs after success, after a return
                // and after a throw alike, so the next call on this instance starts without one
                // and fetches its own.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Executes USP_Dashboard_UpdateLayout with sequence number, entity, scenario, user name
        /// and trimmed user type. As in the insert, a null UserType fails inside try and is
        /// returned to the caller as a fault.
        /// </summary>
        public void DB_WM_UpdateLayout(string SequenceNo, string EntityID, string ScenarioID, string UserName, string UserType)
        {

            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // The procedure is named as database..procedure. The empty schema part makes SQL
            // Server resolve it in the default schema, and the database name is read from
            // PELRORIO_DBN on every call rather than cached here.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@SequenceNo",SequenceNo,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@ScenarioID",ScenarioID,DbType.String),
                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            oConn.GetINParameter("@UserType",UserType.Trim(),DbType.String)
                                            
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_UpdateLayout]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        public DataTable Get_DB_UserType(string LoginID)
        {

            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // The return inside try still runs the finally block, so oConn is cleared only after
            // the DataTable has been produced and handed back.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@LoginID",LoginID,DbType.String),
                                            null, null, null, null
                                            
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_UserType]", aParam);





            }
            catch (Exception Ex)
            {

                // A failure in the lookup, for example a missing procedure, reaches the caller as
                // a fault with the innermost exception's message rather than as an empty table.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the dashboard detail rows for a user name, user type and entity from
        /// USP_Dashboard_GetDashboardDetails. UserType is passed untrimmed here, unlike in the
        /// insert and layout update, so any trailing spaces reach the procedure.
        /// </summary>
        public DataTable Get_DB_Dashboard_Details(string UserName, string UserType, string EntityID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // The array binds user type, entity and user name in that order, which differs from
            // the argument order of the method. Check both lists when adding or moving a
            // parameter.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@UserType",UserType,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@UserName",UserName,DbType.String)
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_GetDashboardDetails]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the rows of USP_Dashboard_GetDashboardMaster for a user type and an entity.
        /// Unlike Get_DB_Dashboard_Details, it sends no user name parameter.
        /// </summary>
        public DataTable Get_DB_Dashboard_Master(string UserType, string EntityID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@UserType",UserType,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String)
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_GetDashboardMaster]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable Get_DB_Dashboard_ScenarioHeader(string UserName, string UserType, string EntityID,string LayoutID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // The parameters are created through the accessor obtained just above, which is why
            // the factory call must come before the array is built.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@UserType",UserType,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            oConn.GetINParameter("@LayoutID",LayoutID,DbType.String)
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_Dashboard_ScenarioHeader]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// Executes USP_Dashboard_Delete_Dashboard_Data for a user name, entity, user type and
        /// layout. No scenario is named, in contrast with DB_WS_Delete_Dashboard_Data, which also
        /// sends a scenario to a single-row procedure.
        /// </summary>
        public void Delete_DB_Dashboard_Data(string UserName, string EntityID, string UserType,string LayoutID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@UserType",UserType,DbType.String),
                                            oConn.GetINParameter("@LayoutID",LayoutID,DbType.String)
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Delete_Dashboard_Data]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Takes the same key values as Delete_DB_Dashboard_Data plus scenarioToDelete and executes
        /// USP_Dashboard_Delete_Single_Row_Dashboard_Data with them.
        /// </summary>
        public void DB_WS_Delete_Dashboard_Data(string scenarioToDelete, string UserName, string EntityID, string UserType, string LayoutID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // scenarioToDelete is the first argument of the method but is bound fourth as
            // @scenarioToDelete, after user name, entity and user type.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {

                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            oConn.GetINParameter("@EntityID",EntityID,DbType.String),
                                            oConn.GetINParameter("@UserType",UserType,DbType.String),
                                            oConn.GetINParameter("@scenarioToDelete",scenarioToDelete,DbType.String),
                                            oConn.GetINParameter("@LayoutID",LayoutID,DbType.String)
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Delete_Single_Row_Dashboard_Data]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }






        public DataTable BookName_DB_Dashboard_Data(string EntityID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@Book_Entity_Id",EntityID,DbType.String)
                                            
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_BookName_Dashboard_Data]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable RMName_DB_Dashboard_Data(string EntityID)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@Dealer_Entity_Id",EntityID,DbType.String),
                                            null, null, null, null, null, null, null, null, null
                                            
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_RMName_Dashboard_Data]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public void Get_BeforeUpdate_DB_Mapping(string user)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@User",user,DbType.String),
                                            null, null, null, null, null, null, null, null, null
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_BeforeUpdate_Mapping]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public void Get_Update_DB_Mapping(string user, string sceneHead)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                            oConn.GetINParameter("@User",user,DbType.String),
                                            oConn.GetINParameter("@sceneHead",sceneHead,DbType.String),
                                            null, null, null, null, null, null, null, null
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_Update_Mapping]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Takes no input and passes null instead of a parameter array to
        /// USP_Dashboard_Get_Mapping, then returns its whole result set.
        /// </summary>
        public DataTable Get_DB_Mapping()
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");



                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_Mapping]", null);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Executes USP_Dashboard_updateControlType with chart type, user type, entity and scenario
        /// number. The chart type goes through as free text with no check on its value here.
        /// </summary>
        public void DBDashboard_Update_ControlType(string charttype, string usertype, string entity, string ScenarioNo)
        {
            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                        oConn.GetINParameter("@charttype",charttype,DbType.String),
                        oConn.GetINParameter("@usertype",usertype,DbType.String),
                        oConn.GetINParameter("@entity",entity,DbType.String),
                        oConn.GetINParameter("@ScenarioNo",ScenarioNo,DbType.String),
                        null, null, null, null, null, null
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_updateControlType]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public void DB_UpdateDashBoardDetails(string ScenarioNo, string EntityID, string UserType, string UserName,
            string fromDate, string toDate, string DayRange, string DateP,string Year,string Month)
        {
            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                        oConn.GetINParameter("@ScenarioNo",ScenarioNo,DbType.String),
                        oConn.GetINParameter("@UserType",UserType,DbType.String),
                        oConn.GetINParameter("@EntityId",EntityID,DbType.String),
                        oConn.GetINParameter("@UserName",UserName,DbType.String),
                        oConn.GetINParameter("@FromDate",fromDate,DbType.String),
                        oConn.GetINParameter("@ToDate",toDate,DbType.String),
                        oConn.GetINParameter("@DayRange",DayRange,DbType.String),
                        oConn.GetINParameter("@Date",DateP,DbType.String),
                        oConn.GetINParameter("@Year",Year,DbType.String),
                        oConn.GetINParameter("@Month",Month,DbType.String),
                                           
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_updateDashboardDetails]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the result of USP_Dashboard_GetMasterTable. The parameter array is allocated
        /// with ten slots, but none is filled in, so no input value from this method reaches the
        /// procedure.
        /// </summary>
        public DataTable Get_DB_Get_DashBoardMasterTable()
        {
            strSQL = new StringBuilder();
            DataTable dt = new DataTable("dt");

            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                IDbDataParameter[] aParam = new IDbDataParameter[10];

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_GetMasterTable]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns product rows limited to the fifteen internal product classes listed in the IN
        /// clause. With AllowDynamicCustomerProductMapping, only products actively mapped to
        /// EntityId are kept, optionally also requiring auto-subscription. Otherwise every listed
        /// class in Product_Class is read. If the first query yields no rows, a second query falls
        /// back to the class-filtered Product_Class list.
        /// </summary>
        public DataTable PELRORIO_CLSFUN_GetProductTypes(string EntityId, Boolean DCDDEN_CheckForProductAutoSubscriptionFlag, bool AllowDynamicCustomerProductMapping)
        {
            DataTable dtProductType = new DataTable();
            strSQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                dtProductType = new DataTable("dtProductType");

                // This flag decides whether the result depends on EntityId at all. In the else
                // branch, EntityId and DCDDEN_CheckForProductAutoSubscriptionFlag are both
                // ignored.
                if (AllowDynamicCustomerProductMapping)
                {
                    strSQL.AppendLine(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    // The PC column joins id and code: Product_Id 12 with Product_Code 'DCD' gives
                    // '12_DCD'. The CONVERT is needed because SQL Server would otherwise try to
                    // turn the string into a number when adding it to the integer id.
                    strSQL.AppendLine(" (CONVERT(NVARCHAR(5),Product_Id) + '_' + Product_Code) AS PC ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Product_Mapping EPM , ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    // This line is the join condition for the comma-separated FROM list above.
                    // Without it, every mapping row would pair with every product row.
                    strSQL.AppendLine(" WHERE PC.Product_Id = EPM.EPM_ProductId");
                    // EntityId is embedded as a literal, so each single quote is doubled to keep
                    // it inside the string: ab'c becomes ab''c. A null EntityId becomes an empty
                    // string, which matches only mappings whose EPM_EntityId is empty.
                    strSQL.AppendLine(" AND EPM_EntityId = '" + (EntityId ?? string.Empty).Replace("'", "''") + "'");
                    strSQL.AppendLine(" AND PC.Internal_Product_Class IN ('CLD','DCD','DCX','TCD','CLF','TCX','DCF', 'TWX', 'PPTWX', 'DCDP', 'DCDPI', 'CLDP', 'CLDPI', 'iDCDP', 'iDCDPI')");
                    strSQL.AppendLine(" AND EPM.EPM_ActiveYN = 'Y'");
                    // When this flag is set, a mapping must also be marked for auto-subscription,
                    // which narrows the first result further and makes the fallback more likely.
                    if (DCDDEN_CheckForProductAutoSubscriptionFlag)
                    {
                        strSQL.AppendLine(" AND EPM.EPM_AutoSubscribeYN = 'Y'");
                    }
                }
                else
                {
                    // Append adds no line break, so each fragment begins with a space to keep
                    // keywords such as FROM and WHERE from running into the previous text.
                    strSQL.Append(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    strSQL.Append(" (CONVERT(NVARCHAR(5),PC.Product_Id) + '_' + Product_Code) AS PC ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    strSQL.Append(" WHERE PC.Internal_Product_Class IN ('CLD','DCD','DCX','TCD','CLF','TCX','DCF', 'TWX', 'PPTWX', 'DCDP', 'DCDPI', 'CLDP', 'CLDPI', 'iDCDP', 'iDCDPI')");
                }

                // GetDataTable runs the composed text directly rather than a stored procedure, so
                // the column list above is exactly what the caller receives.
                dtProductType = oConn.GetDataTable(strSQL.ToString());

                // An empty first result triggers the unfiltered second query. In the mapping
                // branch, this means an entity with no active or auto-subscribed mappings still
                // gets every listed product class.
                if (dtProductType.Rows.Count > 0)
                {
                    return dtProductType;
                }
                else
                {
                    // The builder is cleared before reuse; without this, the fallback text would
                    // be appended to the first query and the combined statement would run.
                    strSQL.Clear();
                    strSQL.AppendLine(" SELECT DISTINCT PC.Product_Name, PC.Product_Id, Product_Code, PC.Internal_Product_Class,  ");
                    strSQL.AppendLine(" (CONVERT(NVARCHAR(5),PC.Product_Id) + '_' + Product_Code) AS PC ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    strSQL.AppendLine(" WHERE PC.Internal_Product_Class IN ('CLD','DCD','DCX','TCD','CLF','TCX','DCF', 'TWX', 'PPTWX', 'DCDP', 'DCDPI', 'CLDP', 'CLDPI', 'iDCDP', 'iDCDPI')");

                    dtProductType = new DataTable("dtProductType2");
                    // The fallback rows are returned directly, even when this second query is
                    // empty as well.
                    return oConn.GetDataTable(strSQL.ToString());
                }
            }
            catch (Exception Ex)
            {

                // A failure in either the first query or the fallback query ends here and reaches
                // the caller as a FaultException.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Runs a procedure named by the caller in the DCD database with eleven filter values: day
        /// range, entity, login, product, mode, date, product id, from and to dates, month and
        /// year. This lets one method serve any procedure that accepts that same set of inputs.
        /// </summary>
        public DataTable DBCallStoreProcMaster(string ScenarioNo, string UserType, string EntityID, string DayRange, string StoreProcName, string loginID, string Product,string ProductId,string Mode,string DateP,string fromDate,string toDate,string Month,string Year)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            // The procedure name is wrapped in square brackets with each ']' doubled, so a]b
            // becomes [a]]b] and stays one identifier. A null name becomes an empty string and
            // yields [].
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                    oConn.GetINParameter("@DayRange",DayRange,DbType.String),
                                    oConn.GetINParameter("@EntityId",EntityID,DbType.String),
                                    oConn.GetINParameter("@LoginID",loginID,DbType.String),
                                    oConn.GetINParameter("@Product",Product,DbType.String),
                                    oConn.GetINParameter("@Mode",Mode,DbType.String),
                                    oConn.GetINParameter("@date",DateP,DbType.String),
                                    oConn.GetINParameter("@ProductId",ProductId,DbType.String),
                                    oConn.GetINParameter("@FromDate",fromDate,DbType.String),
                                    oConn.GetINParameter("@ToDate",toDate,DbType.String),
                                    oConn.GetINParameter("@Month",Month,DbType.String),
                                    oConn.GetINParameter("@Year",Year,DbType.String),
                                    null, null, null, null, null, null, null, null, null

                                        };

                // //Execute the stored proc and write exception if any at SQL level

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[" + (StoreProcName ?? string.Empty).Replace("]", "]]") + "]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the full result of USP_Get_DashboardMasterForSetup without parameters. The local
        /// strSQL string hides the field of the same name, so this method never touches the field,
        /// and its finally clears only oConn.
        /// </summary>
        public DataTable DBgetDashboardMasterForSetup()
        {
            DataTable dtDashboardSetupTable = new DataTable();
            string strSQL = string.Empty;
            try
            {
             
               
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                
                DataTable dtTemp = new DataTable("dt");

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Get_DashboardMasterForSetup]", null);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Has the same shape as DBgetDashboardMasterForSetup but reads
        /// USP_Get_DashboardMasterEntityNames. Its local strSQL also hides the field, so only oConn
        /// is cleared afterwards.
        /// </summary>
        public DataTable DBgetEntityMaster()
        {
            DataTable dtEntityNameTable = new DataTable();
            string strSQL = string.Empty;
            try
            {
                
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                 
                DataTable dtTemp = new DataTable("dt");

                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Get_DashboardMasterEntityNames]", null);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Resolves which procedure backs a selected link and then runs it.
        /// USP_Get_DashboardMasterOnIndexChange is called with link name, user type and entity, and
        /// the StoreProcName column of its first row names the second procedure. That procedure
        /// receives the same eleven filter values as DBCallStoreProcMaster, and both calls use the
        /// one accessor, one after the other.
        /// </summary>
        public  DataTable DBRadioButtonList_SelectedIndexChanged_Check_Scenario(string selectedlinkName,string UserType,
                string EntityID,  string DayRange, string loginID, string ProductId, string Product,
string Mode,string DateP,string fromDate,string toDate,string Month,string Year)
        {
            DataTable dtLogin = new DataTable();

            // This local builder hides the field, which is why the finally block must write
            // this.strSQL to reach the field.
            StringBuilder strSQL = new StringBuilder();
            DataTable DTStoreprocname = new DataTable("DTStoreprocname");
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters
                IDbDataParameter[] aParam = {
                                    oConn.GetINParameter("@DayRange",DayRange,DbType.String),
                                    oConn.GetINParameter("@EntityId",EntityID,DbType.String),
                                    oConn.GetINParameter("@LoginID",loginID,DbType.String),
                                    oConn.GetINParameter("@Product",Product,DbType.String),
                                    oConn.GetINParameter("@Mode",Mode,DbType.String),
                                    oConn.GetINParameter("@date",DateP,DbType.String),
                                    oConn.GetINParameter("@ProductId",ProductId,DbType.String),
                                    oConn.GetINParameter("@FromDate",fromDate,DbType.String),
                                    oConn.GetINParameter("@ToDate",toDate,DbType.String),
                                    oConn.GetINParameter("@Month",Month,DbType.String),
                                    oConn.GetINParameter("@Year",Year,DbType.String),
                                    null, null, null, null, null, null, null, null, null

                                        };

                // These are the parameters for the lookup call only. aParam, built above, is the
                // set passed to the procedure the lookup names.
                IDbDataParameter[] aParam2 = {
                                      oConn.GetINParameter("@selectedlinkName",selectedlinkName,DbType.String),
                                        oConn.GetINParameter("@UserType",UserType,DbType.String),
                                        oConn.GetINParameter("@EntityId",EntityID,DbType.String)
                                        };

                // If the lookup returns no rows, Rows[0] throws IndexOutOfRangeException, which
                // the catch turns into a fault. A DBNull StoreProcName converts to an empty string
                // and yields [].
                DTStoreprocname = oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Get_DashboardMasterOnIndexChange]", aParam2);

                // //Execute the stored proc and write exception if any at SQL level
                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[" + DTStoreprocname.Rows[0]["StoreProcName"].ToString() + "]", aParam);




            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                // The this. prefix is required; without it, the assignment would target the local
                // builder and leave the field as it was.
                this.strSQL = null;
            }
        }

        /// <summary>
        /// Sends twenty-two string values describing a dashboard configuration row, and btnInsert
        /// chooses the procedure. True executes USP_DashBoardGroupMapping, while false executes
        /// USP_DeleteRow_DashBoardGroupMapping with the same parameter set.
        /// </summary>
        public void Get_DB_DashBoardGroupMapping(bool btnInsert,string LinkName, string UserType, string ScenarioHeader, string ControlType, 
        string ActiveYN, string Misc1, string ChartFilterLabel, string ChartTypeFilter, string FromAndToDateFilter, 
        string CreateFilterPara4, string DateFilter, string MethodName, string Entity, string StoreProcName, string CreateFilterPara6, 
        string CreateFilterPara7, string YearFilter, string CreateFilterPara9, string TimePeriodFilterLbl, string TimePeriodFilter, 
        string PanelWidth, string PanelHeight)
        {
            DataTable dtLogin = new DataTable();

            strSQL = new StringBuilder();
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                                   oConn.GetINParameter("@LinkName",LinkName,DbType.String),
                                   oConn.GetINParameter("@UserType",UserType,DbType.String),
                                   oConn.GetINParameter("@ScenarioHeader",ScenarioHeader,DbType.String),
                                   oConn.GetINParameter("@ControlType",ControlType,DbType.String),
                                   oConn.GetINParameter("@ActiveYN",ActiveYN,DbType.String),
                                   oConn.GetINParameter("@Misc1",Misc1,DbType.String),
                                   oConn.GetINParameter("@ChartFilterLabel",ChartFilterLabel,DbType.String),
                                   oConn.GetINParameter("@ChartTypeFilter",ChartTypeFilter,DbType.String),
                                   oConn.GetINParameter("@FromAndToDateFilter",FromAndToDateFilter,DbType.String),
                                   oConn.GetINParameter("@CreateFilterPara4",CreateFilterPara4,DbType.String),
                                   oConn.GetINParameter("@DateFilter",DateFilter,DbType.String),
                                   oConn.GetINParameter("@MethodName",MethodName,DbType.String),
                                   oConn.GetINParameter("@Entity",Entity,DbType.String),
                                   oConn.GetINParameter("@StoreProcName",StoreProcName,DbType.String),
                                   oConn.GetINParameter("@CreateFilterPara6",CreateFilterPara6,DbType.String),
                                   oConn.GetINParameter("@CreateFilterPara7",CreateFilterPara7,DbType.String),
                                   oConn.GetINParameter("@YearFilter",YearFilter,DbType.String),
                                   oConn.GetINParameter("@CreateFilterPara9",CreateFilterPara9,DbType.String),
                                   oConn.GetINParameter("@TimePeriodFilterLbl",TimePeriodFilterLbl,DbType.String),
                                   oConn.GetINParameter("@TimePeriodFilter",TimePeriodFilter,DbType.String),
                                   oConn.GetINParameter("@PanelWidth",PanelWidth,DbType.String),
                                   oConn.GetINParameter("@PanelHeight",PanelHeight,DbType.String),
                                   null, null, null, null, null, null, null, null
                                    
                                        };

                // The two branches cover both values of btnInsert, so exactly one procedure runs
                // per call.
                if (btnInsert)
                {
                    // //Execute the stored proc and write exception if any at SQL level

                    oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_DashBoardGroupMapping]", aParam);
                }
                else if (!btnInsert)
                {
                    // //Execute the stored proc and write exception if any at SQL level

                    oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_DeleteRow_DashBoardGroupMapping]", aParam);
                }



            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable DB_getGridViewForDatapoint(string linkname, string UserType, string EntityID, string datapointlbl, string  datapointvalue)
        {
            DataTable dtLogin = new DataTable();

            // This local builder hides the field, so the finally below writes this.strSQL to clear
            // the field itself.
            StringBuilder strSQL = new StringBuilder();
            DataTable DTStoreprocname = new DataTable("DTStoreprocname");

            try
            {
               

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                DataTable dtTemp = new DataTable("dt");

                //Declare the input parameters
                IDbDataParameter[] aParam = {
                                    oConn.GetINParameter("@DCD",PELRORIO_DBN.Instance().DCDDBName,DbType.String),
                                    oConn.GetINParameter("@DEFINITION",PELRORIO_DBN.Instance().DefinitionDBName,DbType.String),
                                    oConn.GetINParameter("@Common",PELRORIO_DBN.Instance().CommonDBName,DbType.String),
                                    oConn.GetINParameter("@Customer",PELRORIO_DBN.Instance().CustomerDbName,DbType.String),
                                        oConn.GetINParameter("@ScenarioNo",linkname,DbType.String),

                                          oConn.GetINParameter("@UserType",UserType,DbType.String),
                                        oConn.GetINParameter("@ScenarioNo",datapointlbl,DbType.String),
                                    oConn.GetINParameter("@UserType",datapointvalue,DbType.String)
                                        };

                IDbDataParameter[] aParam2 = {
                                  oConn.GetINParameter("@ScenarioNo",linkname,DbType.String),
                                    oConn.GetINParameter("@UserType",UserType,DbType.String),
                                    oConn.GetINParameter("@EntityId",EntityID,DbType.String),
                                    null, null, null, null, null, null, null
                                    };

               
                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_drawGridFromDatapoint]", aParam2);

            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                this.strSQL = null;
            }
        }

        /// <summary>
        /// Executes USP_Dashboard_Delete_Row for a link name, user type and entity. This method
        /// never assigns strSQL, so its finally only ensures the field is null afterwards.
        /// </summary>
        public void DBdeleteDashboardMasterRow(string linkname,string usertype, string entity)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                IDbDataParameter[] aParam = { oConn.GetINParameter("@linkname", linkname, DbType.String),
                                            oConn.GetINParameter("@usertype", usertype, DbType.String),
                                            oConn.GetINParameter("@entity", entity, DbType.String),
                                            null, null };
                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Delete_Row]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public DataTable DB_Get_UID(string EntityId)
        {
            try
            {
                DataTable dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
               
                IDbDataParameter[] aParam = { oConn.GetINParameter("@EntityId", EntityId, DbType.String), null, null, null, null };
                   return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_UID]", aParam);

            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the rows of USP_Dashboard_Get_Group, passing null in place of a parameter array.
        /// </summary>
        public DataTable DB_Get_Group()
        {
            try
            {
                DataTable dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_Group]", null);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Sends a UID, a group and IUflag to USP_Dashboard_Save_DashboardGroupMapping. IUflag goes
        /// through untouched, so this method makes no insert-or-update choice of its own.
        /// </summary>
        public void DB_Save_DashboardGroupMapping(string u_Id, string group,string IUflag)
        {
            try
            {
                DataTable dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                IDbDataParameter[] aParam = { oConn.GetINParameter("@UID", u_Id, DbType.String),
                                            oConn.GetINParameter("@GROUP", group, DbType.String) ,
                     oConn.GetINParameter("@IUflag", IUflag, DbType.String),
                     null, null
                     };


                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Save_DashboardGroupMapping]", aParam);

            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the result of USP_Dashboard_Get_Dashboard_Group_Mapping_DGM, passing null in
        /// place of a parameter array.
        /// </summary>
        public DataTable DB_Get_Dashboard_Group_Mapping_DGM()
        {
            try
            {
                DataTable dt = new DataTable("dt");

               oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                    return oConn.GetDataTableFromStProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Get_Dashboard_Group_Mapping_DGM]", null);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up Product_Id for a product code with an ad-hoc query against Product_Class in the
        /// common database. A code with no match yields an empty table, and a code matching several
        /// rows returns all of them.
        /// </summary>
        public DataTable DB_getProudctID(string productCode )
        {
            try
            {
                DataTable dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                // NOLOCK lets the read skip shared locks, so it does not wait on writers but may
                // see uncommitted rows. Quotes in the code are doubled, so ab'c becomes ab''c, and
                // a null code becomes an empty string.
                string productCodeStr = "Select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with (NOLOCK) where Product_Code ='" + (productCode ?? string.Empty).Replace("'", "''") + "'";
                // The text runs as given, so the returned table has the single Product_Id column
                // selected above.
                return oConn.GetDataTable(productCodeStr);
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Executes USP_Dashboard_Update_DD_Before_Unload for an entity, user type and user name.
        /// Nothing is returned, so the caller learns only whether the call failed.
        /// </summary>
        public void Update_DB_DashboardDetails_Unload(string Entity, string Usertype, string UserName)
        {
            try
            {
                DataTable dt = new DataTable("dt");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                IDbDataParameter[] aParam = {oConn.GetINParameter("@EntityID",Entity,DbType.String),
                                            oConn.GetINParameter("@Usertype",Usertype,DbType.String),
                                            oConn.GetINParameter("@UserName",UserName,DbType.String),
                                            null, null
                                            };
                 oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_Update_DD_Before_Unload]", aParam);

                
            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

       
        public void DBupdateDashboardMasterRow(string scenarioNo, string ActiveYN, string controltype, string datefilter, string entity, string scenarioHeader,
            string panelwidth, string panelheight, string Usertype, string fromandtodatefilter, string Storeprocname, string yearfilter, string timeperiodfilterlbl,
            string timeperiodfilter, string InsertUpdateFlag, string ExistingUserType, string MethodName, string Misc1, string CreatedBy)
        {
            // The array order differs from the signature, with panelheight before panelwidth and
            // scenarioHeader second, so match entries by parameter name when editing either list.
            try
            {
                //Get database object based on database type

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Initialize the dataset / datatable to hold the data from SQL

                //Declare the input parameters

                IDbDataParameter[] aParam = {
                   
                                    oConn.GetINParameter("@linkname",scenarioNo,DbType.String),
                                    oConn.GetINParameter("@scenarioHeader",scenarioHeader,DbType.String),
                                    oConn.GetINParameter("@panelheight",panelheight,DbType.String),
                                    oConn.GetINParameter("@panelwidth",panelwidth,DbType.String),
                                    oConn.GetINParameter("@ActiveYN",ActiveYN,DbType.String),
                                    oConn.GetINParameter("@controltype",controltype,DbType.String),
                                    oConn.GetINParameter("@datefilter",datefilter,DbType.String),
                                    oConn.GetINParameter("@entity",entity,DbType.String),
                                    oConn.GetINParameter("@Usertype",Usertype,DbType.String),
                                    oConn.GetINParameter("@fromandtodatefilter",fromandtodatefilter,DbType.String),
                                    oConn.GetINParameter("@Storeprocname",Storeprocname,DbType.String),
                                    oConn.GetINParameter("@yearfilter",yearfilter,DbType.String),
                                    oConn.GetINParameter("@timeperiodfilterlbl",timeperiodfilterlbl,DbType.String),
                                    oConn.GetINParameter("@timeperiodfilter",timeperiodfilter,DbType.String),
                                    oConn.GetINParameter("@InsertUpdateFlag",InsertUpdateFlag,DbType.String),
                                    oConn.GetINParameter("@ExistingUserType",ExistingUserType,DbType.String),
                                    oConn.GetINParameter("@MethodName",MethodName,DbType.String),
                                    oConn.GetINParameter("@Misc1",Misc1,DbType.String),
                                    oConn.GetINParameter("@CreatedBy",CreatedBy,DbType.String)

                                    
                                        };

                // //Execute the stored proc and write exception if any at SQL level

                oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().DCDDBName + ".." + "[USP_Dashboard_UpdateDashboardMaster_Setup]", aParam);





            }
            catch (Exception Ex)
            {

                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }



    }
}
