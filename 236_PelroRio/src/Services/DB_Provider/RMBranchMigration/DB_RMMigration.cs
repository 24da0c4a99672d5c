/*
 * Reads trade, customer and group data for an RM and moves an RM's book, customer mappings, trades
 * and group membership to another RM. The read methods each open their own accessor, run one
 * parameterized query and return either a count as a string or a DataTable. The write methods take
 * an accessor: given one, they work inside its transaction; given null, they create an accessor
 * and begin a transaction themselves. DB_MigrateRMBranchCustomer drives the write path, passing
 * one shared accessor to five write methods in a fixed order and committing only when all five
 * return true. Every method replaces the shared SQL builder field, and the read methods and the
 * migration method also replace the accessor field.
 */
#region
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.DataContract.RMBranchMigration;
using PelroRio.SVCLib.Core.DB;


#endregion

namespace PelroRio.Services.DB_Provider.RMBranchMigration
{
    public class DB_RMMigration
    {
        PelroRio.Services.DB_Provider.PelroRio_Dealer.DB_PelroRio_Dealer oDB_PelroRio_Dealer = new PelroRio.Services.DB_Provider.PelroRio_Dealer.DB_PelroRio_Dealer();
       
        /// <summary>
        /// Shared query buffer. Each method assigns a fresh builder on entry and its finally block
        /// sets the field back to null, so the builder is only meaningful during a call.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor used by the read methods and by DB_MigrateRMBranchCustomer. The write methods
        /// declare a parameter with the same name, which hides this field inside them.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Returns, as a string, how many DealsMisc rows with a non-null OptionId have
        /// Business_Unit equal to the given name. COUNT without GROUP BY always yields exactly one
        /// row, so Rows[0] exists, and a name with no trades gives "0".
        /// </summary>
        internal string DB_GetNoOfTradesOfRM(string RMName)
        {
            SQL = new StringBuilder();
            DataTable oDBData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];


                // A null RMName makes ToString throw here. The catch turns that, like any database
                // error, into a FaultException.
                parameters[0] = oConn.GetINParameter("@Business_Unit", RMName.ToString(), DbType.String);

                // The database name is concatenated into the text as a catalog prefix, giving a
                // three-part name with the default schema. The RM name reaches the query only as a
                // bound parameter.
                SQL.AppendLine("SELECT count(OptionId ) as Count FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsMisc " + DB_Com_Methods.WNLC() + " WHERE Business_Unit =@Business_Unit");
                return  oConn.GetDataTable(SQL.ToString(), parameters).Rows[0]["Count"].ToString();
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault carries the root
                // message, such as the database error, rather than a wrapper's text.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and on failure alike, so neither the accessor nor the builder
                // outlives this call.
                oConn = null; SQL = null;
            }
        }

        /// <summary>
        /// Counts every RM_Customer_Group_Map row whose Rel_Manager_Name equals the given name and
        /// returns the number as a string. Unlike the trade count, COUNT(*) includes rows with null
        /// columns.
        /// </summary>
        internal string DB_GetNoCustomerTaggedToRM(string RMName)
        {
            SQL = new StringBuilder();
            DataTable oDBData = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oConn.GetINParameter("@RMName", RMName.ToString(), DbType.String);

                SQL.AppendLine("SELECT count(*) as Count FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_Customer_Group_Map " + DB_Com_Methods.WNLC() + " WHERE Rel_Manager_Name =@RMName");
                return oConn.GetDataTable(SQL.ToString(), parameters).Rows[0]["Count"].ToString();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null; SQL = null;
            }
        }


        /// <summary>
        /// Returns the groups of one RM matched by both name and ID, as RMGroupName, RMID and
        /// RMGroupKey columns. The inner join drops master rows that have no detail row. An RM in
        /// several groups yields several rows. No match yields an empty table rather than an
        /// exception.
        /// </summary>
        internal DataTable DB_GetCurrentRMGroupForRM(string RMName,string RMID)
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@RMName", RMName.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@RMID", RMID.ToString(), DbType.String);


                SQL.AppendLine("SELECT RM.RM_Group_Name as RMGroupName,RGD.RM_ID as RMID,RGD.RM_Group_Key as RMGroupKey from " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_group_master RM " + DB_Com_Methods.WNLC());
                // NOLOCK reads the detail table without taking shared locks, so rows written by
                // uncommitted transactions can appear in the result.
                SQL.AppendLine("inner join " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details" + " RGD with(NOLOCK) on RM.RM_Group_Key =RGD.RM_Group_Key ");
                SQL.AppendLine("WHERE RGD.Rel_Manager_Name = @RMName and RGD.RM_ID =@RMID");

                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null; SQL = null;
            }
        }

        /// <summary>
        /// Uses the same group join as DB_GetCurrentRMGroupForRM and adds each group's customer
        /// mappings. Because the customer join is a left outer join, a group with three mapped
        /// customers returns three rows. A group with no mappings still returns one row, with null
        /// CustomerGroupName and CustomerName.
        /// </summary>
        internal DataTable DB_GetRMCustomerGroup(string RMName, string RMID)
        {
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@RMName", RMName.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@RMID", RMID.ToString(), DbType.String);


                SQL.AppendLine("SELECT RM.RM_Group_Name as RMGroupName,RGD.RM_ID as RMID,RGD.RM_Group_Key as RMGroupKey ,RCG.Customer_Group_Name as CustomerGroupName,RCG.Customer_Name as CustomerName ,Rgd.Rel_Manager_Name as RelManagerName  from " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_group_master RM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details" + " RGD with(NOLOCK) on RM.RM_Group_Key =RGD.RM_Group_Key ");
                // The mapping join matches on group name only, with no filter on the mapping's own
                // manager. Customers mapped to the group under any RM therefore appear against
                // this RM.
                SQL.AppendLine("left outer join " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map" + " RCG with(NOLOCK) on RM.RM_Group_Name =RCG.RM_Group_Name ");
                SQL.AppendLine("WHERE Rgd.Rel_Manager_Name = @RMName and RGD.RM_ID =@RMID");
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null; SQL = null;
            }
        }
        


        /// <summary>
        /// Moves the RM to a new book by setting DealerDetails.BookName on rows that match the old
        /// RM name and the entity ID. Returns whether ExecuteSQL reported success.
        /// </summary>
        internal bool DB_UpdateNewBranchSelected(RMCustomerInfo _RMCustomerInfo, IFINIQDBAccess oConn)
        {
            SQL = new StringBuilder();
            bool isSuccess = false;
            
            try
            {
                // IsnewTransaction records whether this method created the accessor. A transaction
                // is begun only in that case, so a caller's accessor keeps the transaction the
                // caller started.
                bool IsnewTransaction = false;
                if (oConn != null)
                {
                    IsnewTransaction = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IsnewTransaction = true;
                }
                if (IsnewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = oConn.GetINParameter("@RMName", _RMCustomerInfo.RMToBeMigrated, DbType.String);
                parameters[1] = oConn.GetINParameter("@RMID", _RMCustomerInfo.RMIdToBeMigrated.ToString(), DbType.String);
                parameters[2] = oConn.GetINParameter("@NewBookName", _RMCustomerInfo.BookName    , DbType.String);
                parameters[3] = oConn.GetINParameter("@EntityID", _RMCustomerInfo.EntityId.ToString(), DbType.String);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealerDetails SET BookName=@NewBookName where DealerName=@RMName and ");
                SQL.AppendLine(" Dealer_Entity_ID =@EntityID ");
                
                   
                // A false result rolls back the accessor's transaction. With the shared accessor
                // from DB_MigrateRMBranchCustomer, that also undoes the steps that ran before this
                // one.
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {

                    isSuccess = true;

                }
                else
                {
                    isSuccess = false;
                    oConn.RollBackTransaction(true);

                }

                return isSuccess;



            }

            catch (Exception ex)
            {
               
                // Rolls back before converting the error, so a statement that throws leaves no
                // partial change on this accessor's transaction.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                // Only the builder is cleared here. The accessor is either the caller's or a local
                // created in this call.
                SQL = null;

            }

        }
        /// <summary>
        /// Re-points customer mappings from the old RM ID to the new RM name, RM ID and RM group.
        /// The existence check and the UPDATE are sent as one T-SQL batch, so both see the same
        /// database state.
        /// </summary>
        internal bool DB_TagRMCustomerToNewRM(RMCustomerInfo _RMCustomerInfo, IFINIQDBAccess oConn)
        {
            SQL = new StringBuilder();
            bool isSuccess = false;
            
            try
            {
                bool IsnewTransaction = false;
                if (oConn != null)
                {
                    IsnewTransaction = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    IsnewTransaction = true;
                }
                if (IsnewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[7];
                parameters[0] = oConn.GetINParameter("@RMGroupName", _RMCustomerInfo.RMGroupName, DbType.String);
                parameters[1] = oConn.GetINParameter("@NewRMName", _RMCustomerInfo.RMMigrated, DbType.String);
                parameters[2] = oConn.GetINParameter("@NewRMID", _RMCustomerInfo.RMIdMigrated.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@RMID", _RMCustomerInfo.RMIdToBeMigrated.ToString(), DbType.String);
                parameters[4] = oConn.GetINParameter("@OldCustGrp", _RMCustomerInfo.CustomerGroupName, DbType.String);
                parameters[5] = oConn.GetINParameter("@OldCustName", _RMCustomerInfo.CustomerName, DbType.String);
                
                // The NOT EXISTS guard checks one specific mapping: new RM, same customer group,
                // same customer name, same RM group. The UPDATE that follows filters only on the
                // old RM ID. When the guard passes, every mapping row of that old ID is rewritten.
                // For example, an old RM with four mapped customers has all four rows moved. When
                // the guard fails, none are moved.
                SQL.AppendLine(" IF NOT EXISTS (select * from  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map" +
                    " where Rel_Manager_Name =@NewRMName and RM_ID =@NewRMID and Customer_Group_Name=@OldCustGrp and Customer_Name=@OldCustName and RM_Group_Name=@RMGroupName) ");
                SQL.AppendLine(" BEGIN ");
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_Customer_Group_Map" + "  SET RM_Group_Name =@RMGroupName, Rel_Manager_Name=@NewRMName , ");
                SQL.AppendLine(" RM_Id=@NewRMID where RM_ID=@RMID  ");
                SQL.AppendLine(" END ");

                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {

                    isSuccess = true;

                }
                else
                {
                    isSuccess = false;
                    oConn.RollBackTransaction(true);

                }

                return isSuccess;



            }

            catch (Exception ex)
            {
               
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {

                SQL = null;

            }
        }

        /// <summary>
        /// Reassigns the old RM's trades in two statements on the same accessor. Deals rows are
        /// matched by RM ID and DealsMisc rows by Business_Unit name. The second statement runs
        /// only after the first succeeds, and a failure in either rolls back the transaction.
        /// </summary>
        internal bool DB_UpdateTradesToRM(RMCustomerInfo _RMCustomerInfo, IFINIQDBAccess oConn)
        {
            SQL = new StringBuilder();
            bool isSuccess = false;
            
            try
            {
                bool IsnewTransaction = false;
                if (oConn != null)
                {
                    IsnewTransaction = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IsnewTransaction = true;
                }
                if (IsnewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@RMID", _RMCustomerInfo.RMIdToBeMigrated.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@NewRMID", _RMCustomerInfo.RMIdMigrated.ToString(), DbType.String);
               

                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".." + "Deals" + "  SET RM_Id =@NewRMID where RM_Id=@RMID  ");
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {
                    // Empties the builder before reuse. Without this, the first UPDATE's text
                    // would be sent again ahead of the second statement.
                    SQL.Clear();
                    // The second statement binds names rather than IDs, so it gets its own
                    // parameter array matching its own placeholders.
                    IDbDataParameter[] parameters1 = new IDbDataParameter[2];
                    parameters1[0] = oConn.GetINParameter("@NewRM", _RMCustomerInfo.RMMigrated, DbType.String);
                    parameters1[1] = oConn.GetINParameter("@RM", _RMCustomerInfo.RMToBeMigrated, DbType.String);
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".." + "DealsMisc" + " SET Business_Unit =@NewRM where Business_Unit =@RM  ");
                    if (oConn.ExecuteSQL(SQL.ToString(), parameters1))
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        isSuccess = false;
                        oConn.RollBackTransaction(true);
                    }

                    
                }
                else
                {
                    isSuccess = false;
                    oConn.RollBackTransaction(true);

                }

                return isSuccess;



            }

            catch (Exception ex)
            {
                
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                
                SQL = null;

            }

        }

        /// <summary>
        /// Inserts one RM_Group_Details row built only from the first array element; any further
        /// elements are not read. An empty array raises IndexOutOfRangeException, which is rolled
        /// back and reported as a FaultException.
        /// </summary>
        internal bool DB_InsertNewRMGroup(DC_InsertNewRMGroup[] oDC_InsertNewRMGroup, IFINIQDBAccess oConn)
        {
            SQL = new StringBuilder();
            bool isSuccess = false;
           
            try
            {
                bool IsnewTransaction = false;
                if (oConn != null)
                {
                    IsnewTransaction = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    IsnewTransaction = true;
                }
                if (IsnewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[7];
                parameters[0] = oConn.GetINParameter("@RM_Group_Key", oDC_InsertNewRMGroup[0].RM_Group_Key, DbType.String);
                parameters[1] = oConn.GetINParameter("@Rel_Manager_Name", oDC_InsertNewRMGroup[0].Rel_Manager_Name, DbType.String);
                parameters[2] = oConn.GetINParameter("@RMMainGroup_YN", oDC_InsertNewRMGroup[0].RMMainGroup_YN, DbType.String);
                parameters[3] = oConn.GetINParameter("@AutoMap_YN", oDC_InsertNewRMGroup[0].AutoMap_YN, DbType.String);
                parameters[4] = oConn.GetINParameter("@RM_ID", oDC_InsertNewRMGroup[0].RM_ID, DbType.String);
                parameters[5] = oConn.GetINParameter("@Primary_group_YN", oDC_InsertNewRMGroup[0].Primary_group_YN, DbType.String);
                
                SQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_Group_Details" + " (RM_Key ");
                SQL.AppendLine(",RM_Group_Key,Rel_Manager_Name,RMMainGroup_YN,AutoMap_YN,RM_ID,Primary_group_YN ) ");
                // RM_Key is computed in SQL as 'R' plus one more than the largest numeric part of
                // the existing keys. For example, with keys R7 and R12, SUBSTRING from position 2
                // gives 7 and 12, MAX is 12, and the new key is R13. Every existing key must be
                // one character followed by digits, or the int conversion fails and the insert
                // throws.
                SQL.AppendLine("values ( (Select 'R'+ Convert (varchar,( SELECT MAX(convert(int,SUBSTRING(RM_Key,2,len(RTRIM(RM_Key))))) + 1  AS nextVal FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details)))  , ");
                SQL.AppendLine(" @RM_Group_Key,@Rel_Manager_Name,@RMMainGroup_YN,@AutoMap_YN,@RM_ID,@Primary_group_YN )");
              
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {

                    isSuccess = true;
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                }
                else
                {
                    isSuccess = false;
                    oConn.RollBackTransaction(true);

                }

                return isSuccess;



            }

            catch (Exception ex)
            {
                
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                SQL = null;

            }

           
        }


        /// <summary>
        /// Removes the old RM's membership row in its previous group, matched by OldRMGroupKey and
        /// the old RM ID together. Other RMs in that group and the RM's other groups are untouched.
        /// </summary>
        internal bool DB_DeleteRMGroup(RMCustomerInfo _RMCustomerInfo, IFINIQDBAccess oConn)
        {
            SQL = new StringBuilder();
            bool isSuccess = false;
            
            try
            {
                bool IsnewTransaction = false;
                if (oConn != null)
                {
                    IsnewTransaction = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    IsnewTransaction = true;
                }
                if (IsnewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oConn.GetINParameter("@RM_Group_Key", _RMCustomerInfo.OldRMGroupKey, DbType.String);
                parameters[1] = oConn.GetINParameter("@RMID", _RMCustomerInfo.RMIdToBeMigrated.ToString(), DbType.String);
                
                SQL.AppendLine(" delete from " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "RM_Group_Details" + " where rm_Group_Key =@RM_Group_Key and  RM_Id=@RMID  ");

                oConn.BeginTransaction(OnErrorAction.RollBack);

                // A false result from ExecuteSQL rolls back the transaction and makes the method
                // return false, which also stops the migration chain.
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {

                    isSuccess = true;

                }
                else
                {
                    isSuccess = false;
                    oConn.RollBackTransaction(true);

                }

                return isSuccess;



            }

            catch (Exception ex)
            {
              
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);

            }
            finally
            {
                
                SQL = null;

            }
        }

        
        /// <summary>
        /// Runs the migration on a single accessor and transaction. The steps run in order: book
        /// update, customer remap, trade reassignment, removal of the old group row, insertion of
        /// the new one. Returns false when any step reports failure. That step has already rolled
        /// back, and the steps after it never run.
        /// </summary>
        internal bool DB_MigrateRMBranchCustomer(RMCustomerInfo _RMCustomerInfo, DC_InsertNewRMGroup[] oDC_InsertNewRMGroup)
        {
            try
            {
                // One accessor on DBN.CommonDBName serves all five steps. Each step receives it
                // non-null, so none creates its own. Their statements reach the other databases
                // through the fully qualified table names they build.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // && short-circuits, so the first step returning false ends the chain at once. The
                // commit below is reached only when all five steps return true.
                if (DB_UpdateNewBranchSelected(_RMCustomerInfo, oConn) && DB_TagRMCustomerToNewRM(_RMCustomerInfo, oConn) && DB_UpdateTradesToRM(_RMCustomerInfo, oConn)  && DB_DeleteRMGroup(_RMCustomerInfo, oConn) && DB_InsertNewRMGroup(oDC_InsertNewRMGroup, oConn))
                {
                      oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // The steps already throw FaultException built from a message, which has no inner
                // exception. GetBaseException then returns that same fault, so its message passes
                // through unchanged.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
