/*
 * Reads and writes customer reference data in the PelroRio databases: account-holder
 * classification and additional fields, limits, contact persons, the login host, customer groups,
 * industry codes, credit officers and issuer agreements. Each method builds a parameterised SQL
 * string and runs it through an accessor from PELRORIO_DB_FACTORY. Tables are qualified with
 * database names from PELRORIO_DBN.Instance(), so one accessor can join tables across the common,
 * customer, definition and DCD databases. Most methods share the class fields oConn and SQL, and
 * each method's finally block sets oConn back to null. So after any of these methods finishes, the
 * next call starts with no accessor. Failures mostly surface as PelroRioServiceException, and the
 * write methods report their outcome as a bool built from ExecuteSQL results.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        /// <summary>
        /// This Method Returns the Allocation Code , Risk Profile , Risk Reason from the Account Holder Table for assigning to the 
        /// Customer from the Account holder Table at the Time of Creating Customer Account.
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <returns></returns>
        internal DataTable Get_AhClassificationFields(string I_CustomerID)
        {
            try
            {

                // The accessor is created only when oConn is null. The finally block resets it, so
                // the next call starts from null again.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder oSb = new StringBuilder();
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                // Returns the account holder's risk, allocation, officer and industry fields for
                // the customer. The table is empty when the customer has no holder linked at
                // sequence 1.
                oSb.AppendLine(" Select AH_Risk_Profile_Level, AH_Risk_Reason,AH_Allocation_Code,AH_Officer_Name,AH_Officer_Name1,AH_Officer_Name2,AH_Officer_Name3,AH_Industry_code");
                // Each table is written as database..table with names from PELRORIO_DBN, so one
                // query can join the common and customer databases through a single accessor. The
                // DB_Com_Methods.WNLC() text is appended after every table name.
                oSb.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").Append(DB_Com_Methods.WNLC());
                oSb.AppendLine(",").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC());
                oSb.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").Append(DB_Com_Methods.WNLC());
                // The join reaches Account_Holder from CustomerDetails through
                // Customer_Account_Holder, and CAH_Sequence_Id = 1 keeps only the holder linked at
                // sequence 1. For example, a customer linked to holders at sequences 1 and 2 gets
                // only the sequence-1 holder's fields.
                oSb.AppendLine(" WHERE AH.AH_ID = CAH.CAH_Account_Holder_Id AND CD.CustomerID = CAH.CAH_Customer_Id AND CAH.CAH_Sequence_Id = 1 AND CD.CustomerId = @I_CustomerID ");
                prmParameter[0] = oConn.GetINParameter("@I_CustomerID", I_CustomerID, DbType.String);
                return oConn.GetDataTable(oSb.ToString(), prmParameter);

            }
            catch (Exception e)
            {
                // Any failure, including a database error, reaches callers as a
                // PelroRioServiceException that wraps the original exception.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Both shared fields are cleared whether the method returned or threw, so nothing
                // from this call carries over into the next method call.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        ///  This Method Returns the Limit ID , Limit Description ,Denomination, Limit Amount,Limit Available
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Get_Limit_Details(int CustomerID)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder oSb = new StringBuilder();
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                // Column names that contain spaces are bracketed and aliased to underscore names,
                // so callers read Limit_Id, Limit_Amt and so on instead of the raw names.
                oSb.AppendLine(" Select [Limit Id] as Limit_Id,[Limit Desc] as Limit_Desc,[Denomination],[Limit Amt] as Limit_Amt,[Limit Usage] as Limit_Usage,[Limit Available] as Limit_Available ");
                oSb.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Limit").Append(DB_Com_Methods.WNLC());
                oSb.AppendLine(" WHERE [Customer Id]= @CustomerID");
                // The integer id is bound as a string parameter. For example, 42 is sent as "42"
                // and compared with [Customer Id].
                prmParameter[0] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);
                return oConn.GetDataTable(oSb.ToString(), prmParameter);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        ///  This Method Returns the Contact Detail 
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Get_ContactDetails(int CustomerID)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // When oConn.IsTableExists reports Profile_Contact_Fields missing, the method
                // returns null instead of an empty table. Callers must check for null before
                // reading rows.
                if (oConn.IsTableExists("Profile_Contact_Fields"))
                {
                    SQL.AppendLine("  Select Name,SurName,Email,HomePH,MobilePH,OfficePH  ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Profile_Contact_Fields").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE CustomerID= @CustomerID");
                    prmParameter[0] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);
                    return oConn.GetDataTable(SQL.ToString(), prmParameter);
                }
                else
                {
                    return null;
                }


            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        ///  This Method Returns the Host 
        /// </summary>
        /// <param name="I_strUserID"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Read_User_Name(string I_strUserID)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                // Reads the Host column of the Login row whose L_ID equals the user id. The table
                // is empty when no login matches.
                SQL.AppendLine("  Select Host  ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE L_ID= @I_strUserID ");
                // A null I_strUserID throws on ToString here and leaves the method as a
                // PelroRioServiceException.
                prmParameter[0] = oConn.GetINParameter("@I_strUserID", I_strUserID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), prmParameter);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This Method Returns the Customer Registration date, Tax ID , Alt Tax ID , Country of Registration 
        /// Tax 3 , Customer Type,Involved Party Type,Business Type,Doc Type, Doc ID
        /// from the Account Holder Table for assigning to the 
        /// Customer from the Account holder Table at the Time of Modify Customer Account.
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_AhAdditionalFields(string I_CustomerID, string AH_ID)
        {
            // Uses a local accessor instead of the shared oConn, so this method neither reads nor
            // clears oConn. The null check below always passes, because LConn has just been set to
            // null.
            IFINIQDBAccess LConn = null;
            try
            {

                if (LConn == null)
                {
                    LConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("  Select AH_Registration_Date,AH_Tax_ID,AH_Alt_Tax_ID,AH_Country_Registration,AH_Tax_3,AH_Customer_Type,AH_Involved_Party_Type,AH_Business_Type,AH_Doc_Type ,AH_Doc_ID ");
                // A non-empty I_CustomerID reads the customer's optional fields, with CustomerID
                // aliased as AH_ID so both branches return the same column set. An empty one reads
                // Account_Holder directly. A null value throws here and is wrapped.
                if (I_CustomerID.Length > 0)
                {
                    SQL.AppendLine(" ,CustomerID as AH_ID ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CUSTOMER_OPTIONAL_FIELDS COF ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE COF.CustomerId = @I_CustomerID ");
                }
                else
                {
                    SQL.AppendLine(" ,AH_ID ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE AH.AH_ID = @I_CustomerID ");
                }
                // The single @I_CustomerID parameter takes AH_ID when it is non-empty, otherwise
                // I_CustomerID. For example, I_CustomerID "105" with AH_ID "" reads the optional
                // fields of customer 105, while I_CustomerID "" with AH_ID "77" reads account
                // holder 77.
                if (AH_ID.Length > 0)
                {
                    prmParameter[0] = LConn.GetINParameter("@I_CustomerID", AH_ID, DbType.String);
                }
                else
                {
                    prmParameter[0] = LConn.GetINParameter("@I_CustomerID", I_CustomerID, DbType.String);
                }
                return LConn.GetDataTable(SQL.ToString(), prmParameter);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // Only the local accessor and the shared SQL builder are reset; oConn is left as
                // it was.
                LConn = null;
                SQL = null;
            }
        }

        /// <summary>
        ///  This Method Returns the Group Id Group Name
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Get_Customer_Group_Details(int CustomerID)
        {
            try
            {

                if (oConn == null)
                {
                    // The accessor is opened on the DCD database. CustomerDetails and
                    // Customer_Segment are still reached in the customer database through their
                    // qualified names.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT CS.Group_ID,CS.Group_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerGroup CG ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment CS").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CD.CustomerID = CG.CustomerID");
                // CustomerGroup stores the group by name, so joining to Customer_Segment on
                // Group_Name supplies Group_ID. A group name with no Customer_Segment row drops
                // out of the result.
                SQL.AppendLine(" AND CG.CustomerGroup = CS.Group_Name ");
                SQL.AppendLine(" AND CD.CustomerID= @CustomerID");
                // One row comes back per group the customer is mapped to, sorted by Group_ID.
                SQL.AppendLine(" Order by CS.Group_ID");
                prmParameter[0] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), prmParameter);
            }
            catch (Exception e)
            {
                // Unlike most methods in this file, the exception is rethrown without wrapping it
                // in PelroRioServiceException.
                throw e;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This Method Returns the Industry Code and its English Description for the given Allocation Code and Entity.
        /// </summary>
        /// <param name="AllocCode"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Get_Industry_Code(string AllocCode, string EntityID)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prmParameter = new IDbDataParameter[2];
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT Code,Description_Eng ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_description").Append(DB_Com_Methods.WNLC());
                // SQL Server SubString is 1-based, so only the first five characters of the
                // allocation code are compared with Code. For example, "4711099" looks up Code
                // "47110". Codes shorter than five characters are compared whole.
                SQL.AppendLine(" WHERE Code = SubString(@AllocCode ,1,5) ");
                // Filtering by EntityID returns only the description rows of that entity. The rows
                // are then sorted by English description.
                SQL.AppendLine(" AND EntityID = @EntityID ");
                SQL.AppendLine("  ORDER BY Description_Eng ASC");
                prmParameter[0] = oConn.GetINParameter("@AllocCode", AllocCode, DbType.String);
                prmParameter[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), prmParameter);


            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// This Method Returns the Credit Officer details for the given Officer Code.
        /// </summary>
        /// <param name="AllocCode"></param>
        /// <returns>DataTable</returns>
        internal DataTable DB_Get_Credit_Officer(string AllocCode)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT Officer_Id,Officer_Code,Eng_Name,Th_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..credit_officer").Append(DB_Com_Methods.WNLC());
                // Unlike the industry lookup, the whole code is compared with Officer_Code without
                // truncation. Matching officers are sorted by English name.
                SQL.AppendLine(" WHERE Officer_Code = @AllocCode");
                SQL.AppendLine("  ORDER BY Eng_Name ASC");
                prmParameter[0] = oConn.GetINParameter("@AllocCode", AllocCode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), prmParameter);


            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the id and name of every issuer, with no filter and no parameters.
        /// </summary>
        internal DataTable DB_Get_Issuer_Names()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT Issuer_Id,Issuer_Name ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master").Append(DB_Com_Methods.WNLC());
                // This overload takes no parameter array, because the query has no placeholders.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_Read_Customer_Issuer_Data(string I_strCustomerID)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT CIM.Issuer_Id,IM.Issuer_Name,CIM.Agreement_Date,CIM.Active_YN,SCA_Agreement_Date,CIM.SCA_Active_YN ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master IM").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Issuer_Map CIM ").Append(DB_Com_Methods.WNLC());
                // The inner join on Issuer_Id keeps only issuers that have a Customer_Issuer_Map
                // row for this customer. Each row adds the issuer name to the map's agreement
                // dates and active flags.
                SQL.AppendLine(" WHERE CustomerId = @CustomerID AND CIM.Issuer_Id = IM.Issuer_Id Order By CustomerId ");
                // The customer id is bound exactly as given, as a string.
                prmParameter[0] = oConn.GetINParameter("@CustomerID", I_strCustomerID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), prmParameter);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_Get_Issuer_Details(string strCustomerId)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                StringBuilder strBuild = new StringBuilder();
                // With a customer id, every issuer is returned through a left outer join, and the
                // agreement dates are null for issuers this customer has no map row for. Keeping
                // the customer filter in the ON clause rather than in WHERE is what keeps those
                // unmapped issuers in the result. With an empty id, only issuer ids and names are
                // read. A null id throws here and is reported as a FaultException.
                if (strCustomerId.Length > 0)
                {
                    strBuild.AppendLine("select IM.Issuer_Id,Issuer_Name,SCA_Agreement_Date ,Agreement_Date ");
                    strBuild.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master IM").Append(DB_Com_Methods.WNLC());
                    strBuild.AppendLine(" Left Outer join  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Issuer_Map CIM ").Append(DB_Com_Methods.WNLC());
                    strBuild.AppendLine(" On  IM.Issuer_id  = CIM.issuer_ID ");
                    strBuild.AppendLine("AND  CIM.customerid = @CustomerID ");
                }
                else
                {
                    strBuild.AppendLine(" Select Issuer_Id,Issuer_Name From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master With (nolock)  ");
                }
                prmParameter[0] = oConn.GetINParameter("@CustomerID", strCustomerId, DbType.String);
                return oConn.GetDataTable(strBuild.ToString(), prmParameter);
            }
            catch (Exception oEx)
            {
                // Only the innermost exception message is passed on, as a WCF FaultException, so a
                // service client sees the root cause text. This differs from the
                // PelroRioServiceException used elsewhere.
                throw new System.ServiceModel.FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                // Only oConn is cleared, because this method builds its SQL in a local builder and
                // never uses the shared SQL field.
                oConn = null;
              
            }
        }

        /// <summary>
        /// Replaces the customer's contact persons. The existing Profile_Contact_Fields rows are
        /// deleted, then one row is inserted per array element, inside a transaction begun on the
        /// same accessor.
        /// </summary>
        internal bool InsertContactPersonInfo(string CustomerID, Profile_Contact_Fields[] ProfileContactFields)
        {
            StringBuilder strBuild = new StringBuilder();
            bool b_flag = false;
            try
            {
                strBuild = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmDeletContactDetails = new IDbDataParameter[1];
                IDbDataParameter[] prmParameter = new IDbDataParameter[8];
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                // Deleting first means that afterwards the table holds, for this customer, only
                // the rows written by this call.
                strBuild.AppendLine(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Profile_Contact_Fields With(RowLock) ");
                strBuild.AppendLine(" WHERE CustomerId=@CustomerID");
                prmDeletContactDetails[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                // Inserts are attempted only when ExecuteSQL reports that the delete succeeded.
                if (oConn.ExecuteSQL(strBuild.ToString(), prmDeletContactDetails))
                {
                    // A null array commits the delete on its own, which clears all of the
                    // customer's contacts, and the method then returns false.
                    if (ProfileContactFields != null)
                    {
                        foreach (Profile_Contact_Fields obj in ProfileContactFields)
                        {
                            SQL = new StringBuilder();
                            // The insert target is not database-qualified, so it resolves in the
                            // database the accessor from DBN.CommonDBName is connected to.
                            SQL.AppendLine("Insert Into Profile_Contact_Fields WITH (ROWLOCK) (CustomerId,Name,SurName,Email,HomePH,MobilePH,OfficePH)  ");
                            SQL.AppendLine(" Values(@CudtId ,@Name,@SurName,@Email,");
                            SQL.AppendLine(" @HomePH,@MobilePH,@OfficePH ) ");
                            // Every contact property is bound as a string. The customer id goes in
                            // as @CudtId, matching the placeholder name in the VALUES list.
                            prmParameter[0] = oConn.GetINParameter("@CudtId", CustomerID, DbType.String);
                            prmParameter[1] = oConn.GetINParameter("@Name", obj.Name, DbType.String);
                            prmParameter[2] = oConn.GetINParameter("@SurName", obj.SurName, DbType.String);
                            prmParameter[3] = oConn.GetINParameter("@Email", obj.Email, DbType.String);
                            prmParameter[4] = oConn.GetINParameter("@HomePH", obj.HomePH, DbType.String);
                            prmParameter[5] = oConn.GetINParameter("@MobilePH", obj.MobilePH, DbType.String);
                            prmParameter[6] = oConn.GetINParameter("@OfficePH", obj.OfficePH, DbType.String);
                            // b_flag is overwritten on each pass, so the returned value reflects
                            // the outcome of the last element processed.
                            if (oConn.ExecuteSQL(SQL.ToString(), prmParameter))
                            {
                                oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                                b_flag = true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                b_flag = false;
                            }
                        }
                    }
                    else
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                        b_flag = false;
                    }

                }
            }
            catch (Exception e)
            {
                // On an exception the transaction is rolled back before the error is wrapped and
                // rethrown. Thrown failures therefore never come back as a false result.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return b_flag;
        }

        /// <summary>
        /// Removes all contact-person rows of the customer in a transaction of its own. Returns
        /// true only when ExecuteSQL reports success; a false report rolls the delete back.
        /// </summary>
        internal bool DeleteContactPersonInfo(string CustomerID)
        {
            StringBuilder strBuild = new StringBuilder();
            bool b_flag = false;
            try
            {
                strBuild = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] prmDeletContactDetails = new IDbDataParameter[1];
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                strBuild.AppendLine(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Profile_Contact_Fields With(RowLock) ");
                strBuild.AppendLine(" WHERE CustomerId=@CustomerID");
                prmDeletContactDetails[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                if (oConn.ExecuteSQL(strBuild.ToString(), prmDeletContactDetails))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    b_flag = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    b_flag = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions also trigger a rollback before they are rethrown as
                // PelroRioServiceException.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return b_flag;
        }

        /// <summary>
        /// Maps a customer to every active customer group assigned to its industry, which is taken
        /// as the first five characters of the allocation code. It inserts one CustomerGroup row
        /// per matching group into the DCD database.
        /// </summary>
        internal bool DB_CustomerGroupMappingBasedOnAllocationCode(string CustomerID, string CustName, string AlocCode, DateTime GlobalServerDate, string Created_By)
        {
            bool sFlag = false;
            DataTable _dt = new DataTable();

            StringBuilder SQLInsert = null;
            StringBuilder SQLSelect = null;

            try
            {

                SQLSelect = new StringBuilder();
                // Unlike the read methods, this method always replaces the accessor without
                // checking oConn, and opens it on the definition database. The DCD table is
                // reached by its qualified name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] prmParameter = new IDbDataParameter[1];
                // Active_YN='Y' limits the lookup to active mappings. For allocation code
                // "4711099", only rows with IndustryCode "47110" are considered.
                SQLSelect.AppendLine("Select CustomerGroup FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CustomerGroup_Industry_Map WITH(NOLOCK) WHERE IndustryCode= SubString(@AlocCode,1,5) AND Active_YN='Y' ");
                prmParameter[0] = oConn.GetINParameter("@AlocCode", AlocCode, DbType.String);
                _dt = oConn.GetDataTable(SQLSelect.ToString(), prmParameter);

                // When no group is mapped, nothing is inserted and the method returns false.
                if (_dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= _dt.Rows.Count - 1; i++)
                    {
                        SQLInsert = new StringBuilder();
                        // Each row carries the customer's id and name, the group name from the
                        // lookup, and the creation time and user. Rows are inserted one statement
                        // at a time, with no transaction begun here, so rows already written stay
                        // if a later insert throws.
                        SQLInsert.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup,Created_At,Created_By)");
                        SQLInsert.AppendLine(" VALUES( @CustomerId ,@CustName ");
                        SQLInsert.AppendLine("  ,@CustomerGroup ,@Created_At ,@Created_By ) ");
                        // Array.Resize grows the one-element lookup array to six slots. It keeps
                        // the old first element, which is overwritten on the next line.
                        Array.Resize(ref prmParameter, 6);
                        prmParameter[0] = oConn.GetINParameter("@CustomerId", CustomerID, DbType.String);
                        prmParameter[1] = oConn.GetINParameter("@CustName", CustName, DbType.String);
                        prmParameter[2] = oConn.GetINParameter("@AlocCode", AlocCode, DbType.String);
                        // The group name is read from the first column of the lookup row, which is
                        // CustomerGroup.
                        prmParameter[3] = oConn.GetINParameter("@CustomerGroup", _dt.Rows[i].ItemArray[0].ToString(), DbType.String);
                        // The server date passes through Core_Date.PelroRioDateTime and is sent as
                        // a string. Its stored format therefore depends on that conversion.
                        prmParameter[4] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(GlobalServerDate), DbType.String);
                        prmParameter[5] = oConn.GetINParameter("@Created_By", Created_By, DbType.String);
                        // sFlag only ever turns true, so the result is true when at least one
                        // insert succeeded. For example, with two groups where the first insert
                        // fails and the second succeeds, the method returns true.
                        if (oConn.ExecuteSQL(SQLInsert.ToString(), prmParameter))
                        {
                            sFlag = true;
                        }
                    }
                }
                else
                {
                    sFlag = false;
                }
            }
            #region Catch
            catch (Exception e)
            {
                // The exception is rethrown as it is, without wrapping.
                throw e;
            }
            #endregion
            finally
            {
                // The local builders are cleared along with oConn; this method does not use the
                // shared SQL field.
                oConn = null;
                SQLSelect = null;
                SQLInsert = null;
            }
            return sFlag;
        }

        /// <summary>
        /// Maps the customer to every customer group flagged as mass market.
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <param name="CustName"></param>
        /// <param name="GlobalServerDate"></param>
        /// <param name="Created_By"></param>
        /// <returns></returns>
        public bool DB_CustomerMapToMassMarketCustomerGroup(string CustomerID, string CustName, DateTime GlobalServerDate, string Created_By)
        {
            bool sFlag = false;
            DataTable _dt = new DataTable();

            StringBuilder SQLInsert = null;
            StringBuilder SQLSelect = null;

            try
            {
                SQLSelect = new StringBuilder();
                // The accessor is opened on the DCD database and replaces any existing oConn
                // without checking it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] prmParameter = new IDbDataParameter[5];
                // Groups are chosen by Misc3 = 1 in Customer_Segment, and each group's name is the
                // value stored in CustomerGroup.
                SQLSelect.AppendLine("Select Group_Name FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Segment WITH(NOLOCK) WHERE Misc3 = 1 ");
                _dt = oConn.GetDataTable(SQLSelect.ToString(), prmParameter);

                if (_dt.Rows.Count > 0)
                {
                    // One CustomerGroup row is inserted per selected group, and the same five-slot
                    // parameter array is refilled for every insert.
                    for (int i = 0; i <= _dt.Rows.Count - 1; i++)
                    {
                        SQLInsert = new StringBuilder();
                        SQLInsert.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup,Created_At,Created_By)");
                        SQLInsert.AppendLine(" VALUES( @CustomerId ,@CustName ");
                        SQLInsert.AppendLine("  ,@CustomerGroup ,@Created_At ,@Created_By ) ");

                        prmParameter[0] = oConn.GetINParameter("@CustomerId", CustomerID, DbType.String);
                        prmParameter[1] = oConn.GetINParameter("@CustName", CustName, DbType.String);
                        prmParameter[2] = oConn.GetINParameter("@CustomerGroup", _dt.Rows[i].ItemArray[0].ToString(), DbType.String);
                        prmParameter[3] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(GlobalServerDate), DbType.String);
                        prmParameter[4] = oConn.GetINParameter("@Created_By", Created_By, DbType.String);
                        // As in the allocation-code mapping, the result is true if at least one
                        // insert succeeded, and false when no group qualifies.
                        if (oConn.ExecuteSQL(SQLInsert.ToString(), prmParameter))
                        {
                            sFlag = true;
                        }
                    }
                }
                else
                {
                    sFlag = false;
                }
            }
            #region Catch
            catch (Exception e)
            {
                throw e;
            }
            #endregion
            finally
            {
                oConn = null;
                SQLSelect = null;
                SQLInsert = null;
            }
            return sFlag;
        }
    }
}
