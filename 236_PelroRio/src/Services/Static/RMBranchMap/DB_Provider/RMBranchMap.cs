/*
 * Reads and rewrites the mapping between dealers, stored as RM_ID, and books in the RM_Branch_Map
 * table. Lookups build SQL text with database names from PELRORIO_DBN, prefixed as "Name..Table"
 * so they can join across databases. They bind values as string parameters and return the raw
 * DataTable. The two insert methods replace one dealer's or one book's mappings as a unit: they
 * delete the existing rows, insert one row per DetailSave inside one transaction, and commit only
 * when every statement succeeds. The two delete methods remove the mappings of one dealer or one
 * book within an entity. strSQL and intCounter are instance fields reused by the write methods, so
 * one instance must not run those methods at the same time.
 */
using PelroRio.DataContracts.Static.RMBranchMap;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace PelroRio.Services.Static.RMBranchMap.DB_Provider
{
	internal class RMBranchMap
	{
		/// <summary>
		/// SQL text being built by the write methods. Each one creates it anew and sets it to null
		/// in its finally block.
		/// </summary>
		private StringBuilder strSQL;

		/// <summary>
		/// Accessor that DB_GetDealerName_ByBookName stores here instead of in a local. It stays
		/// set after that call returns.
		/// </summary>
		public IFINIQDBAccess objdbaccessor;

		/// <summary>
		/// Loop index shared by the insert loops of both mapping-replace methods.
		/// </summary>
		private int intCounter;

		/// <summary>
		/// Lists dealers whose DealerActivationFlag is '0', ordered by DealerName. I_EntityId 0
		/// means no entity filter. Any other value, for example 4, keeps only dealers with
		/// Dealer_Entity_Id 4.
		/// </summary>
		internal DataTable DB_GetAllActiveDealers(int I_EntityId)
		{
			StringBuilder stringBuilder = null;
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[1];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
				if (I_EntityId != 0)
				{
					stringBuilder = new StringBuilder();
					stringBuilder.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails With (NOLOCK) ");
					stringBuilder.AppendLine(" Where DealerActivationFlag = '0' AND Dealer_Entity_Id=@I_Entity_Id  Order By DealerName");
				}
				else
				{
					stringBuilder = new StringBuilder();
					stringBuilder.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails  With (NOLOCK)");
					stringBuilder.AppendLine(" Where DealerActivationFlag = '0' Order By DealerName");
				}
				// The entity parameter is bound in both branches. The query for entity 0 does not
				// refer to it.
				array[0] = iFINIQDBAccess.GetINParameter("@I_Entity_Id", I_EntityId.ToString(), DbType.String);
				return iFINIQDBAccess.GetDataTable(stringBuilder.ToString(), array);
			}
			catch (Exception ex)
			{
				// The wrapper adds context to the message and keeps the original exception as its
				// inner exception.
				throw new Exception("Error occurred while getting all active delers : " + ex.Message, ex);
			}
			finally
			{
				iFINIQDBAccess = null;
				stringBuilder = null;
			}
		}

		/// <summary>
		/// Book counterpart of DB_GetAllActiveDealers: active books are those with
		/// BookActivationFlag '0', and an entity id of 0 means every entity.
		/// </summary>
		internal DataTable DB_GetAllActiveBooks(int I_EntityId)
		{
			StringBuilder stringBuilder = null;
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[1];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
				if (I_EntityId != 0)
				{
					stringBuilder = new StringBuilder();
					stringBuilder.AppendLine(" Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails  With (NOLOCK)");
					stringBuilder.AppendLine(" Where BookActivationFlag = '0' AND Book_Entity_Id =@I_Entity_Id  Order By BookName");
				}
				else
				{
					stringBuilder = new StringBuilder();
					stringBuilder.AppendLine(" Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails With (NOLOCK)");
					stringBuilder.AppendLine(" Where BookActivationFlag = '0' Order By BookName");
				}
				array[0] = iFINIQDBAccess.GetINParameter("@I_Entity_Id", I_EntityId.ToString(), DbType.String);
				return iFINIQDBAccess.GetDataTable(stringBuilder.ToString(), array);
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred while getting all active books : " + ex.Message, ex);
			}
			finally
			{
				iFINIQDBAccess = null;
				stringBuilder = null;
			}
		}

		/// <summary>
		/// Returns the book ids mapped to one dealer within one entity. The inner join with
		/// BookDetails drops mapped ids that have no BookDetails row, and the result is ordered by
		/// book name, descending.
		/// </summary>
		internal DataTable DB_GetBookId(string dealerid, int iEntityID)
		{
			StringBuilder stringBuilder = null;
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[2];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				stringBuilder = new StringBuilder();
				stringBuilder.AppendLine(" Select Book_Id as BookId From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Branch_Map RBM With (NOLOCK) ");
				stringBuilder.AppendLine("inner join  ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BookDetails  BD  With (NOLOCK) on rbm.Book_ID =bd.BookId");
				stringBuilder.AppendLine(" Where RM_ID = @dealerid and Entity_ID =@iEntityID ");
				stringBuilder.AppendLine("order by bd.BookName desc ");
				array[0] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString(), DbType.String);
				// A null dealerid is bound as an empty string, not as a database null.
				array[1] = iFINIQDBAccess.GetINParameter("@dealerid", dealerid ?? string.Empty, DbType.String);
				return iFINIQDBAccess.GetDataTable(stringBuilder.ToString(), array);
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred at DB_GetBookId() : " + ex.Message, ex);
			}
			finally
			{
				iFINIQDBAccess = null;
				stringBuilder = null;
			}
		}

		/// <summary>
		/// Takes a book id and returns the RM_ID values of the dealers mapped to it, not their
		/// names. It joins to DealerDetails and orders by DealerName, descending. The id passes
		/// through Core_String.gFixSQLString before it is bound.
		/// </summary>
		internal DataTable DB_GetDealerName_ByBookName(string BookId)
		{
			StringBuilder stringBuilder = null;
			IDbDataParameter[] array = new IDbDataParameter[1];
			try
			{
				objdbaccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
				stringBuilder = new StringBuilder();
				stringBuilder.AppendLine("Select RM_ID From RM_Branch_Map RBM With (NOLOCK) ");
				stringBuilder.AppendLine("inner join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD With (NOLOCK) on RBM.RM_ID=dd.DealerId ");
				stringBuilder.AppendLine("Where Book_Id= @BookId ");
				stringBuilder.AppendLine("order by DealerName desc ");
				array[0] = objdbaccessor.GetINParameter("@BookId", Core_String.gFixSQLString(BookId), DbType.String);
				return objdbaccessor.GetDataTable(stringBuilder.ToString(), array);
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred at DB_GetDealerName_ByBookName() : " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Replaces every book mapping of dealer iDealerID. With multi-entity enabled, the delete
		/// is limited to iEntityID and the new rows carry Entity_ID. Otherwise the delete removes
		/// the dealer's rows in all entities, and the inserts leave Entity_ID out. An empty
		/// I_Details commits the delete alone, which leaves the dealer with no books. A null
		/// I_Details throws after the delete, and the catch rolls the transaction back.
		/// </summary>
		internal bool DB_InsertDealerBookMapping(int iDealerID, DetailSave[] I_Details, bool blnIsMultiEntityEnabled, int iEntityID)
		{
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[2];
			IDbDataParameter[] array2 = new IDbDataParameter[2];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				strSQL.AppendLine("DELETE FROM RM_Branch_Map WHERE RM_ID = @iDealerID");
				array[0] = iFINIQDBAccess.GetINParameter("@iDealerID", iDealerID.ToString(), DbType.String);
				array[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString(), DbType.String);
				if (blnIsMultiEntityEnabled)
				{
					// AppendLine put a line break after the DELETE line, so this clause forms a
					// valid continuation of the WHERE condition.
					strSQL.AppendLine("AND Entity_ID = @iEntityID");
				}
				// The transaction starts before the delete, so the delete and all the inserts are
				// committed or rolled back together.
				iFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
				if (iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array))
				{
					strSQL = null;
					if (blnIsMultiEntityEnabled)
					{
						for (intCounter = 0; intCounter <= I_Details.Length - 1; intCounter++)
						{
							strSQL = new StringBuilder();
							array2 = new IDbDataParameter[5];
							array2[0] = iFINIQDBAccess.GetINParameter("@iDealerID", iDealerID.ToString().Trim(), DbType.String);
							array2[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString().Trim(), DbType.String);
							// Each detail's Id becomes the Book_ID. CreatedAt passes through
							// Core_Date.PelroRioDateTime and is sent as a string.
							array2[2] = iFINIQDBAccess.GetINParameter("@Book_ID", Convert.ToString(I_Details[intCounter].Id) ?? string.Empty, DbType.String);
							array2[3] = iFINIQDBAccess.GetINParameter("@Created_By", Convert.ToString(I_Details[intCounter].Createdby) ?? string.Empty, DbType.String);
							array2[4] = iFINIQDBAccess.GetINParameter("@Created_AT", Convert.ToString(Core_Date.PelroRioDateTime(I_Details[intCounter].CreatedAt)) ?? string.Empty, DbType.String);
							strSQL.AppendLine("INSERT INTO RM_Branch_Map with (ROWLOCK) (RM_ID,Book_ID, Entity_ID,Created_By,Created_AT)  ");
							strSQL.AppendLine(" Values(@iDealerID,@Book_ID,@iEntityID,@Created_By,@Created_AT)");
							// A failed insert rolls back the delete and any earlier inserts, and
							// the method returns false without trying the remaining details.
							if (!iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array2))
							{
								iFINIQDBAccess.RollBackTransaction();
								return false;
							}
						}
					}
					else
					{
						// Without multi-entity, the insert column list leaves Entity_ID out,
						// though the entity parameter is still bound.
						for (intCounter = 0; intCounter <= I_Details.Length - 1; intCounter++)
						{
							strSQL = new StringBuilder();
							array2 = new IDbDataParameter[5];
							array2[0] = iFINIQDBAccess.GetINParameter("@iDealerID", iDealerID.ToString().Trim(), DbType.String);
							array2[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString().Trim(), DbType.String);
							array2[2] = iFINIQDBAccess.GetINParameter("@Book_ID", Convert.ToString(I_Details[intCounter].Id) ?? string.Empty, DbType.String);
							array2[3] = iFINIQDBAccess.GetINParameter("@Created_By", Convert.ToString(I_Details[intCounter].Createdby) ?? string.Empty, DbType.String);
							array2[4] = iFINIQDBAccess.GetINParameter("@Created_AT", Convert.ToString(Core_Date.PelroRioDateTime(I_Details[intCounter].CreatedAt)) ?? string.Empty, DbType.String);
							strSQL.AppendLine("INSERT INTO RM_Branch_Map (RM_ID,Book_ID,Created_By,Created_AT) ");
							strSQL.AppendLine(" Values(@iDealerID,@Book_ID,@Created_By,@Created_AT)");
							if (!iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array2))
							{
								iFINIQDBAccess.RollBackTransaction();
								return false;
							}
						}
					}
					// This point is reached only when the delete and every insert have succeeded.
					iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack);
					return true;
				}
				// A failed delete rolls back before any insert is tried.
				iFINIQDBAccess.RollBackTransaction();
				return false;
			}
			catch (Exception ex)
			{
				iFINIQDBAccess.RollBackTransaction();
				// The message uses the innermost exception's text, while the wrapped exception
				// keeps the full chain.
				throw new Exception("Exception while DB_InsertDealerBookMapping : " + ex.GetBaseException().Message, ex);
			}
			finally
			{
				iFINIQDBAccess = null;
				strSQL = null;
			}
		}

		/// <summary>
		/// Mirror of DB_InsertDealerBookMapping for one book. It deletes the book's mappings,
		/// within iEntityID when multi-entity is enabled, and then inserts one row per detail with
		/// the detail's Id as RM_ID, all in one transaction.
		/// </summary>
		internal bool DB_InsertBookDealerMapping(int Book_ID, DetailSave[] I_Details, bool blnIsMultiEntityEnabled, int iEntityID)
		{
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[3];
			IDbDataParameter[] array2 = new IDbDataParameter[2];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				strSQL.AppendLine("DELETE FROM RM_Branch_Map WHERE Book_ID = @Book_ID");
				array[0] = iFINIQDBAccess.GetINParameter("@Book_ID", Book_ID.ToString(), DbType.String);
				array[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString(), DbType.String);
				if (blnIsMultiEntityEnabled)
				{
					strSQL.AppendLine("AND Entity_ID = @iEntityID");
				}
				iFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
				if (iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array))
				{
					strSQL = null;
					if (blnIsMultiEntityEnabled)
					{
						for (intCounter = 0; intCounter <= I_Details.Length - 1; intCounter++)
						{
							strSQL = new StringBuilder();
							array2 = new IDbDataParameter[5];
							array2[0] = iFINIQDBAccess.GetINParameter("@Book_ID", Book_ID.ToString().Trim(), DbType.String);
							array2[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString().Trim(), DbType.String);
							// Here the detail's Id is the dealer id, the reverse of the
							// dealer-side method, where it is the book id.
							array2[2] = iFINIQDBAccess.GetINParameter("@RM_ID", Convert.ToString(I_Details[intCounter].Id) ?? string.Empty, DbType.String);
							array2[3] = iFINIQDBAccess.GetINParameter("@Created_By", Convert.ToString(I_Details[intCounter].Createdby) ?? string.Empty, DbType.String);
							array2[4] = iFINIQDBAccess.GetINParameter("@Created_AT", Convert.ToString(Core_Date.PelroRioDateTime(I_Details[intCounter].CreatedAt)) ?? string.Empty, DbType.String);
							strSQL.AppendLine("INSERT INTO RM_Branch_Map with (ROWLOCK) (Book_ID,RM_ID, Entity_ID,Created_By,Created_AT)  ");
							strSQL.AppendLine(" Values(@Book_ID,@RM_ID,@iEntityID,@Created_By,@Created_AT)");
							if (!iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array2))
							{
								iFINIQDBAccess.RollBackTransaction();
								return false;
							}
						}
					}
					else
					{
						for (intCounter = 0; intCounter <= I_Details.Length - 1; intCounter++)
						{
							strSQL = new StringBuilder();
							array2 = new IDbDataParameter[5];
							array2[0] = iFINIQDBAccess.GetINParameter("@Book_ID", Book_ID.ToString().Trim(), DbType.String);
							array2[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString().Trim(), DbType.String);
							array2[2] = iFINIQDBAccess.GetINParameter("@RM_ID", Convert.ToString(I_Details[intCounter].Id) ?? string.Empty, DbType.String);
							array2[3] = iFINIQDBAccess.GetINParameter("@Created_By", Convert.ToString(I_Details[intCounter].Createdby) ?? string.Empty, DbType.String);
							array2[4] = iFINIQDBAccess.GetINParameter("@Created_AT", Convert.ToString(Core_Date.PelroRioDateTime(I_Details[intCounter].CreatedAt)) ?? string.Empty, DbType.String);
							strSQL.AppendLine("INSERT INTO RM_Branch_Map with (ROWLOCK) (Book_ID,RM_ID,Created_By,Created_AT)  ");
							strSQL.AppendLine(" Values(@Book_ID,@RM_ID,@Created_By,@Created_AT)");
							if (!iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array2))
							{
								iFINIQDBAccess.RollBackTransaction();
								return false;
							}
						}
					}
					// Commits only after the delete and every insert have succeeded. An empty
					// I_Details leaves the book with no dealers.
					iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack);
					return true;
				}
				iFINIQDBAccess.RollBackTransaction();
				return false;
			}
			catch (Exception ex)
			{
				iFINIQDBAccess.RollBackTransaction();
				throw new Exception("Exception while DB_InsertDealerBookMapping : " + ex.GetBaseException().Message, ex);
			}
			finally
			{
				iFINIQDBAccess = null;
				strSQL = null;
			}
		}

		/// <summary>
		/// Deletes the dealer's mapping rows for the given entity. The Entity_ID filter is applied
		/// whatever blnIsMultiEntityEnabled says. On success it calls CommitTransaction and returns
		/// true. When ExecuteSQL returns false, it calls RollBackTransaction and returns false.
		/// Exceptions are wrapped and rethrown.
		/// </summary>
		internal bool DB_DeleteDealerBookMapping(int iDealerID, bool blnIsMultiEntityEnabled, int iEntityID)
		{
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[3];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				array[0] = iFINIQDBAccess.GetINParameter("@iDealerID", iDealerID.ToString(), DbType.String);
				array[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString(), DbType.String);
				strSQL = new StringBuilder();
				strSQL.AppendLine(" DELETE FROM RM_Branch_Map WHERE RM_ID =@iDealerID ");
				strSQL.AppendLine(" AND Entity_ID = @iEntityID ");
				if (iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array))
				{
					iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack);
					return true;
				}
				iFINIQDBAccess.RollBackTransaction();
				return false;
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred while DB_DeleteDealerBookMapping " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Book-side counterpart of DB_DeleteDealerBookMapping. It removes the rows whose Book_ID
		/// and Entity_ID match and uses the same commit and rollback calls.
		/// </summary>
		internal bool DB_DeleteBookDealerMapping(int iBookId, bool blnIsMultiEntityEnabled, int iEntityID)
		{
			IFINIQDBAccess iFINIQDBAccess = null;
			IDbDataParameter[] array = new IDbDataParameter[3];
			try
			{
				iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				array[0] = iFINIQDBAccess.GetINParameter("@iBookId", iBookId.ToString(), DbType.String);
				array[1] = iFINIQDBAccess.GetINParameter("@iEntityID", iEntityID.ToString(), DbType.String);
				strSQL = new StringBuilder();
				strSQL.AppendLine("DELETE FROM RM_Branch_Map WHERE Book_ID =@iBookId ");
				strSQL.AppendLine(" AND Entity_ID = @iEntityID ");
				if (iFINIQDBAccess.ExecuteSQL(strSQL.ToString(), array))
				{
					iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack);
					return true;
				}
				iFINIQDBAccess.RollBackTransaction();
				return false;
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred while DB_DeleteBookDealerMapping " + ex.Message, ex);
			}
		}
	}
}
