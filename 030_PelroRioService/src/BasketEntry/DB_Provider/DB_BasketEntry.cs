/*
 * Reads and writes basket-entry data in the common database. Each method builds SQL text, gets a
 * fresh accessor from PELRORIO_DB_FACTORY and returns either a DataTable or a success flag. Column
 * metadata for a template and the entry rows for a note master are read as tables. Insert replaces
 * all of a note's rows inside one transaction and numbers them from 1, while update rewrites rows
 * one by one by BAE_ID with no transaction. The sql and oConn fields are set at the start of every
 * method and cleared in finally, so calls on one instance have to run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.BasketEntry.DB_Provider
{
	internal class DB_BasketEntry
	{
		/// <summary>
		/// Builder for the statement text; each method starts a new one, and finally sets it to
		/// null.
		/// </summary>
		private StringBuilder sql;
		/// <summary>
		/// Accessor for the common database, obtained anew in each method and set to null again in
		/// finally.
		/// </summary>
		private IFINIQDBAccess oConn;

		/// <summary>
		/// Returns one row per configured column of the template, ordered by layout sequence. The
		/// join with Template_Master means a template id with no master row yields no columns.
		/// Aliases match the member names of BasketEntryUIColumns.
		/// </summary>
		internal DataTable getBasketEntryColumnDetails(long templateId)
		{
			DataTable dtreturn = null;
			sql = new StringBuilder();
			try
			{
				sql.Append("SELECT BACM_ID [ID] ");
				sql.Append("	,BACM_Column_Name [ColumnName] ");
				sql.Append("	,BACM_Column_Display_Header [ColumnHeader] ");
				sql.Append("	,BACM_Data_Type [DataType] ");
				sql.Append("	,BACM_Sourcing_Link [SourcingLink] ");
				sql.Append("	,BACM_Default_Value [DefaultValue] ");
				// 'Y' gives 1; any other value, NULL included, falls to the else branch and gives
				// 0.
				sql.Append("	,case BACM_Visible_YN when 'Y' then 1 else 0 end [VisibleYN] ");
				sql.Append("	,case BACM_ReadOnly_YN when 'Y' then 1 else 0 end [ReadOnlyYN] ");
				sql.Append("	,case BACM_Mandatory_YN when 'Y' then 1 else 0 end [Mandatory] ");
				sql.Append("	,BACM_Formula [Formulae] ");
				sql.Append("	,BACM_Layout_Sequence_no [SequenceNo] ");
				sql.Append("	,BACM_IS_Vector [IsVector] ");
				sql.Append("	,BACM_Template_ID [TemplateID] ");
				// Prefixes the formula with a tilde, so formula F comes back as ~F; a NULL formula
				// stays NULL under the default null-concatenation setting.
				sql.Append("    ,'~' + BACM_Formula AS tildaSepFormulaColumns ");
				sql.Append("	,ISNULL(BACM_Color,'')  [Color] ");
				sql.Append("	,ISNULL(BACM_Feature1,'')  [Feature1] ");
				sql.Append("	,ISNULL(BACM_Feature2,'')  [Feature2] ");
				// NULL and empty width both become '0'; any other stored value passes through
				// unchanged. The sort index below uses the same rule.
				sql.Append("	,case ISNULL(BACM_Width,'')  when '' then '0' else BACM_Width end [Width] ");
				sql.Append("	,case ISNULL(BACM_SortingSequence,'') when '' then '0' else BACM_SortingSequence end [SortIndex] ");
                // Tables are named as database..table, using the database's default schema. NOLOCK
                // reads take no shared locks and may return uncommitted rows.
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Column_Metadata WITH (NOLOCK) ");
				sql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH (NOLOCK) ON Template_Id = BACM_Template_ID ");
				// templateId is a long, so it is appended as plain digits with no quoting.
				sql.Append(" where Template_Id=").Append(templateId);
				sql.Append(" ORDER BY BACM_Layout_Sequence_no ASC ");

				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				dtreturn = oConn.GetDataTable(sql.ToString());

				return dtreturn;
			}
			catch(Exception ex)
			{
				throw new Exception("Exception while fetching column details for Template id '" + templateId.ToString() + "' :" + ex.GetBaseException().Message);
			}
			finally
			{
				sql = null;
				oConn = null;
			}
		}

		/// <summary>
		/// Returns the note's stored rows with the raw A–Z columns and serial number, in BAE_ID
		/// order.
		/// </summary>
		internal DataTable getBasketEntryDeatils(long notemasterid)
		{
			DataTable dtreturn = null;
			sql = new StringBuilder();
			try
			{
				sql.Append("SELECT BAE_ID [Id] ");
				sql.Append("	,BAE_NM_ID [NoteMasterID] ");
				sql.Append("	,A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z");
				sql.Append("	,BAE_Sr_No [srno] ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Entry WITH (NOLOCK) ");
				sql.Append(" WHERE BAE_NM_ID = ").Append(notemasterid);
				sql.Append(" ORDER BY BAE_ID ASC ");
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				dtreturn = oConn.GetDataTable(sql.ToString());

				return dtreturn;
			}
			catch(Exception ex)
			{
				throw new Exception("Exception while fetching basket entry details for notemaster id '" + notemasterid.ToString() + "' : " + ex.GetBaseException().Message);
			}
			finally
			{
				sql = null;
				oConn = null;
			}
		}

		/// <summary>
		/// Replaces every row of the note with the given list. For example, three entries delete
		/// all old rows and then insert rows with BAE_Sr_No 1, 2 and 3. Any srno, Id or
		/// NoteMasterID in the entries is ignored. An empty list only deletes and commits. A null
		/// list throws in the loop, which rolls back the transaction.
		/// </summary>
		internal bool insertBasketDetails(long noteMasterid,List<BasketEntryDetails> basketDetails,string user)
		{
			bool isSuccess = false;
			sql = new StringBuilder();
			IDbDataParameter[] parameters;
			// Serial number for the next inserted row; it is written with each insert and then
			// advanced.
			int srcount = 1;
			try
			{
				// to clear the existing basket entry details
				sql.Append(" DELETE from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Entry ");
				sql.Append(" where BAE_NM_ID=").Append(noteMasterid);
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				// The delete and the inserts run in one transaction, so a failed insert rolls the
				// delete back and the note keeps its old rows.
				oConn.BeginTransaction(OnErrorAction.RollBack);
				// Runs the DELETE inside the transaction opened just above.
				oConn.ExecuteSQL(sql.ToString());
				// Empties the builder so the INSERT text does not get appended to the DELETE
				// already executed.
				sql.Remove(0,sql.Length);

				sql.Append("INSERT INTO ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Entry(BAE_NM_ID,");
				sql.Append("A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,");
				sql.Append("BAE_Sr_No,BAE_Created_At,BAE_Created_By,BAE_Updated_At,BAE_Updated_By) ");
				// Both timestamps come from the server clock via GETDATE, so created and updated
				// times are equal on insert.
				sql.Append("VALUES(@BAE_NM_ID,@A,@B,@C,@D,@E,@F,@G,@H,@I,@J,@K,@L,@M,@N,@O,@P,@Q,@R,@S,@T,@U,@V,@W,@X,@Y,@Z,@BAE_Sr_No,GETDATE(),@BAE_Created_By,GETDATE(),@BAE_Updated_By)");
				
				// Thirty slots: the note id, the 26 letter columns, the serial number, and the
				// creating and updating user.
				parameters=new IDbDataParameter[30];

				foreach (BasketEntryDetails dt in basketDetails)
				{
					// Fresh parameter objects are created for every row; the statement text stays
					// the same across iterations.
					parameters[0] = new SqlParameter("@BAE_NM_ID", noteMasterid);
					parameters[1] = new SqlParameter("@A", dt.A);
					parameters[2] = new SqlParameter("@B", dt.B);
					parameters[3] = new SqlParameter("@C", dt.C);
					parameters[4] = new SqlParameter("@D", dt.D);
					parameters[5] = new SqlParameter("@E", dt.E);
					parameters[6] = new SqlParameter("@F", dt.F);
					parameters[7] = new SqlParameter("@G", dt.G);
					parameters[8] = new SqlParameter("@H", dt.H);
					parameters[9] = new SqlParameter("@I",  dt.I);
					parameters[10] = new SqlParameter("@J",  dt.J);
					parameters[11] = new SqlParameter("@K",  dt.K);
					parameters[12] = new SqlParameter("@L", dt.L);
					parameters[13] = new SqlParameter("@M", dt.M);
					parameters[14] = new SqlParameter("@N",dt.N);
					parameters[15] = new SqlParameter("@O",dt.O);
					parameters[16] = new SqlParameter("@P", dt.P);
					parameters[17] = new SqlParameter("@Q",  dt.Q);
					parameters[18] = new SqlParameter("@R",  dt.R);
					parameters[19] = new SqlParameter("@S", dt.S);
					parameters[20] = new SqlParameter("@T", dt.T);
					parameters[21] = new SqlParameter("@U",dt.U);
					parameters[22] = new SqlParameter("@V",dt.V);
					parameters[23] = new SqlParameter("@W",dt.W);
					parameters[24] = new SqlParameter("@X",dt.X);
					parameters[25] = new SqlParameter("@Y",dt.Y);
					parameters[26] = new SqlParameter("@Z",dt.Z);
					parameters[27] = new SqlParameter("@BAE_Sr_No", srcount);
					parameters[28] = new SqlParameter("@BAE_Created_By", user);
					parameters[29] = new SqlParameter("@BAE_Updated_By", user);
					
					oConn.ExecuteSQL(sql.ToString(),parameters);
					
					srcount++;
				}

				// Reached only after every row inserted; deletes and inserts become visible
				// together.
				oConn.CommitTransaction(OnErrorAction.RollBack, true);
				isSuccess = true;

				return isSuccess;
			}
			catch(Exception ex)
			{
				// oConn is still null if the failure happened before the accessor was obtained.
				if (oConn != null)
					oConn.RollBackTransaction(true);
				// Only the base exception's message survives; its type and stack are not carried
				// into the new exception.
				throw new Exception("Exception while inserting basket entry details for note master id '" + noteMasterid.ToString() + "': " + ex.GetBaseException().Message);
			}
			finally
			{
				sql = null;
				parameters = null;
				oConn = null;
			}
		}

		/// <summary>
		/// Updates each entry's row, matched by its Id, writing A–Z, srno and the updating user;
		/// creation fields are left untouched. noteMasterid is used only in the error message.
		/// Without a transaction, a failure on the third entry leaves the first two already
		/// updated. An Id that matches no row changes nothing and raises no error.
		/// </summary>
		internal bool updateBasketDetails(long noteMasterid, List<BasketEntryDetails> basketDetails,string user)
		{
			bool isSuccess = false;
			sql = new StringBuilder();
			IDbDataParameter[] parameters;
			SqlParameter param;
			try
			{
				sql.Append("UPDATE ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Entry SET ");
				sql.Append("A=@A,B=@B,C=@C,D=@D,E=@E,F=@F,G=@G,H=@H,I=@I,J=@J,K=@K,L=@L,M=@M,N=@N,O=@O,P=@P,Q=@Q,R=@R,S=@S,T=@T,U=@U,V=@V,W=@W,X=@X,Y=@Y,Z=@Z ");
				sql.Append(",BAE_Sr_No=@BAE_Sr_No,BAE_Updated_By=@BAE_Updated_By,BAE_Updated_At=GETDATE()");
				sql.Append(" WHERE BAE_ID = @id");
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				// Slot 0 holds @id, filled last in the loop; slots 1–28 hold the letters, serial
				// number and user.
				parameters = new IDbDataParameter[29];

				foreach (BasketEntryDetails dt in basketDetails)
				{
					param = new SqlParameter("@A", dt.A);
					parameters[1] = param;
					param = new SqlParameter("@B", dt.B);
					parameters[2] = param;
					param = new SqlParameter("@C", dt.C);
					parameters[3] = param;
					param = new SqlParameter("@D", dt.D);
					parameters[4] = param;
					param = new SqlParameter("@E", dt.E);
					parameters[5] = param;
					param = new SqlParameter("@F", dt.F);
					parameters[6] = param;
					param = new SqlParameter("@G", dt.G);
					parameters[7] = param;
					param = new SqlParameter("@H", dt.H);
					parameters[8] = param;
					param = new SqlParameter("@I", dt.I);
					parameters[9] = param;
					param = new SqlParameter("@J", dt.J);
					parameters[10] = param;
					param = new SqlParameter("@K", dt.K);
					parameters[11] = param;
					param = new SqlParameter("@L", dt.L);
					parameters[12] = param;
					param = new SqlParameter("@M", dt.M);
					parameters[13] = param;
					param = new SqlParameter("@N", dt.N);
					parameters[14] = param;
					param = new SqlParameter("@O", dt.O);
					parameters[15] = param;
					param = new SqlParameter("@P", dt.P);
					parameters[16] = param;
					param = new SqlParameter("@Q", dt.Q);
					parameters[17] = param;
					param = new SqlParameter("@R", dt.R);
					parameters[18] = param;
					param = new SqlParameter("@S", dt.S);
					parameters[19] = param;
					param = new SqlParameter("@T", dt.T);
					parameters[20] = param;
					param = new SqlParameter("@U", dt.U);
					parameters[21] = param;
					param = new SqlParameter("@V", dt.V);
					parameters[22] = param;
					param = new SqlParameter("@W", dt.W);
					parameters[23] = param;
					param = new SqlParameter("@X", dt.X);
					parameters[24] = param;
					param = new SqlParameter("@Y", dt.Y);
					parameters[25] = param;
					param = new SqlParameter("@Z", dt.Z);
					parameters[26] = param;
					// srno is written exactly as supplied, unlike insert, which renumbers.
					param = new SqlParameter("@BAE_Sr_No", dt.srno);
					parameters[27] = param;
					param = new SqlParameter("@BAE_Updated_By", user);
					parameters[28] = param; 
					param = new SqlParameter("@id", dt.Id);
					parameters[0] = param;
					
					oConn.ExecuteSQL(sql.ToString(),parameters);
				}

				// True once the loop has finished; an empty list returns true without running any
				// statement.
				isSuccess = true;

				return isSuccess;
			}
			catch(Exception ex)
			{
				throw new Exception("Exception while updating basket entry details for note master id '" + noteMasterid.ToString() + "': " + ex.GetBaseException().Message);
			}
			finally
			{
				sql = null;
				parameters = null;
				oConn = null;
			}
		}
	}
}
