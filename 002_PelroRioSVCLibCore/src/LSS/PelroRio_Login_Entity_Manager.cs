/*
 * Loads the entities mapped to one login ID from the common database and answers questions about
 * that login from the loaded rows. The constructor runs the PELRORIO_GET_LOGIN_INFO stored
 * procedure once. It checks that the result belongs to the requested login, then derives the home
 * entity ID and a comma-separated list of every mapped entity ID. The properties that follow read
 * the first loaded row, and GetEntity looks up single rows by entity ID. Nothing reloads the data
 * after construction.
 */
using System;

using PelroRio.NDLib.Core.Com;

using o = PelroRio.SVCLib.Core;
using oDB = PelroRio.SVCLib.Core.DB;

namespace PelroRio.SVCLib.Core.LSS
{
    public class PelroRio_Login_Entity_Manager
    {
        /// <summary>
        /// Static, so every instance shares it: each new manager overwrites it, and the messages in
        /// HomeEntityID and GetEntity show the most recently constructed login ID.
        /// </summary>
        private static string _sLID;
        private Int64 _lHEID;
        private string _CSVMappedEntityIDs;
        private dsEntityLoginMap odsLEMap;

        public PelroRio_Login_Entity_Manager(string LID)
        {
            _lHEID = 0;
            _CSVMappedEntityIDs = "";

            _sLID = LID;

            oDB.IFINIQDBAccess oIDA = null;

            try
            {
                odsLEMap = new dsEntityLoginMap();

                oIDA = oDB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(oDB.DBN.CommonDBName);

                System.Data.IDbDataParameter[] oSPParams = new System.Data.IDbDataParameter[3];

                oSPParams[0] = oIDA.GetINParameter("prmLoginID", LID, System.Data.DbType.String);

                System.Data.DataTable dtEntityMaster = odsLEMap.Entity_Master;
                oIDA.FillDataTableFromStProc(ref dtEntityMaster, "PELRORIO_GET_LOGIN_INFO", oSPParams);

                if (odsLEMap.Entity_Master.Count > 0)
                {

                    // Only the first row is checked. string.Compare with no options is
                    // case-sensitive, so a login ID differing only in letter case is rejected.
                    if (string.Compare(CurrentRow().LoginID, LID) != 0)
                    {
                        throw new Exception("Invalid Login Credentials");
                    }

                    // The separator is empty for the first row and a comma after that. For
                    // example, rows with entity_id 5 and 9 give "5,9".
                    string sCsvIDS = "";
                    foreach (var oRow in odsLEMap.Entity_Master)
                    {
                        // Rows with map type "H" mark the home entity. If several rows have it,
                        // the last one wins. If none do, _lHEID stays 0 and HomeEntityID throws
                        // later.
                        if (oRow.MapType == "H")
                        {
                            _lHEID = oRow.entity_id;
                        }

                        _CSVMappedEntityIDs += sCsvIDS + oRow.entity_id.ToString();

                        sCsvIDS = ",";

                    }
                }
                else
                {
                    throw new Exception("Login Security Shell encountered problems due to all or any of the below mentioned reasons!. " 
                        + Environment.NewLine 
                        + "1). Invalid login credentials. " 
                        + Environment.NewLine 
                        + "2). Login-Entity map not found." + Environment.NewLine + "3). Entity deactivated. " 
                        + Environment.NewLine + "Please call system administrator.");
                }

            }
            catch (Exception Ex)
            {
                Exception InnerEx = Ex;
                // This catch also wraps the two exceptions thrown above, so callers always see
                // this message with the real cause in InnerException.
                throw new Exception("PelroRio Login Entity Manager Creation Failed!", InnerEx);
            }
            finally
            {
                oIDA = null;
            }
        }

        /// <summary>
        /// The first row of the result stands for the login as a whole, and the per-login
        /// properties below read only from it. Returns null when the table is empty.
        /// </summary>
        private dsEntityLoginMap.Entity_MasterRow CurrentRow()
        {
            if (this.odsLEMap.Entity_Master.Rows.Count > 0)
                return this.odsLEMap.Entity_Master[0];
            else
                return null;
        }

        /// <summary>
        /// Gets the role. Can return empty. 
        /// </summary>
        /// <value>The role.</value>
        public string Role
        {
            get
            {
                // A missing row and a database null are both reported as an empty string rather
                // than an exception.
                if ((null == CurrentRow()) == false && CurrentRow().IsRoleNull() == false)
                {
                    return CurrentRow().Role;
                }
                else
                {
                    return "";
                }
            }
        }

        public string GroupID
        {
            get
            {
                if ((null == CurrentRow()) == false 
                    && CurrentRow().Isgroup_idNull() == false)
                {
                    return CurrentRow().group_id;
                }
                else
                {
                    return "";
                }
            }
        }

        public string LoginTime
        {
            get
            {
                if ((null == CurrentRow()) == false && CurrentRow().IsLogin_TimeNull() == false)
                {
                    // The stored timestamp is turned into text through Core_Date.PelroRioDateTime.
                    // A null value gives an empty string.
                    return Core_Date.PelroRioDateTime(CurrentRow().Login_Time);
                }
                else
                {
                    return "";
                }
            }
        }

        public string PreviousLoginTime
        {
            get
            {
                if ((null == CurrentRow()) == false && CurrentRow().IsPrevLoginTimeNull() == false)
                {
                    return Core_Date.PelroRioDateTime(CurrentRow().PrevLoginTime);
                }
                else
                {
                    return "";
                }
            }
        }

        public string PreviousLogoutTime
        {
            get
            {
                if ((null == CurrentRow()) == false && CurrentRow().IsPrevLogoutTimeNull() == false)
                {
                    return Core_Date.PelroRioDateTime(CurrentRow().PrevLogoutTime);
                }
                else
                {
                    return "";
                }
            }
        }

        public Int64 HomeEntityID
        {
            get
            {
                // Zero here means the constructor found no row with map type "H".
                if (_lHEID <= 0)
                {
                    throw new Exception("No active Home-Entity exists for the current user - ["
                        + _sLID + "]. Please call system administrator.");
                }

                return _lHEID;
            }
        }

        public string CSVMappedEntityIDs
        {
            get
            {
                return _CSVMappedEntityIDs;
            }
        }

        /// <summary>
        /// Only entities loaded for this login can be found, so an ID that exists elsewhere but is
        /// not mapped to this login still throws.
        /// </summary>
        public PELRORIO_ENTITY GetEntity(Int64 EntityID)
        {
            if (EntityID <= 0)
            {
                throw new Exception("A non zero positive integer is expected as entity id!");
            }
            
            PELRORIO_ENTITY FEntity;
            // FindBy is the typed table's primary-key lookup, so entity_id is expected to be
            // unique within the loaded rows.
            dsEntityLoginMap.Entity_MasterRow oRow = this.odsLEMap.Entity_Master.FindByentity_id(EntityID);
            if (null == oRow)
            {
                FEntity = new PELRORIO_ENTITY(EntityID, "$UNKNOWN$", "$UNKNOWN$");
                throw new Exception("EntityID '" + EntityID.ToString() + "' either does not exist or is not mapped to '" + _sLID + "' login!");    
            }

            string sEntityName = "";
            // Null name or code columns become empty strings in the returned entity.
            if (oRow.Isentity_nameNull() == false)
            {
                sEntityName = oRow.entity_name;
            }
            string sEntityCode = "";
            if (oRow.Isentity_codeNull() == false)
            {
                sEntityCode = oRow.entity_code;
            }
            FEntity = new PELRORIO_ENTITY(oRow.entity_id, sEntityName, sEntityCode);

            return FEntity;
        }

        public PELRORIO_ENTITY HomeEntity()
        {
            // Throws through HomeEntityID when no home entity was loaded.
            return GetEntity(this.HomeEntityID);
        }
    }
}
