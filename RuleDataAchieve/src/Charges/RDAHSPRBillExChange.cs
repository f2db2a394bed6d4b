/*
 * Builds the stored-procedure parameters for one bill exchange record in Item, in the same shape
 * as the other charge classes: the switch chooses the procedure name and parameter-name list, then
 * every field is added. Update lists only ExID plus the succession fields and IsChange. Delete
 * lists the deleting user and time alongside ExID. GetFilterFields supplies the SQLEx text for
 * Filter and GetMaxNum.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillExChange
	{
		public RDAHSPRBillExChange()
		{
			Item = new DBComTables.Charges.TbHSPRBillExChange();
		}
		DBComTables.Charges.TbHSPRBillExChange mItem;
		public DBComTables.Charges.TbHSPRBillExChange Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillExChange_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ExID,@CommID,@BillType,@BeginNum,@EndNum,@ExChangeUserCode,@ExChangeDateTime,@ExMemo";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillExChange_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ExID,@SuccessionUserCode,@SuccessionDateTime,@SuccessionMemo,@IsChange";

					break;
				// Delete carries DelUserCode and DelDateTime with the key, so those Item fields
				// travel with a delete request.
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillExChange_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ExID,@DelUserCode,@DelDateTime";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillExChange_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.GetMaxNum:

					pPT.CommandText = "Proc_HSPR_BillExChange_GetMaxNum";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@CommID,@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			pPT.Add("ExID", Item.ExID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			// BillType, BeginNum and EndNum pass the number 20, like the text fields, and not an
			// SqlDbType as the numeric fields do.
			pPT.Add("BillType", Item.BillType, 20);

			pPT.Add("BeginNum", Item.BeginNum, 20);

			pPT.Add("EndNum", Item.EndNum, 20);

			pPT.Add("ExChangeUserCode", Item.ExChangeUserCode, 10);

			pPT.Add("SuccessionUserCode", Item.SuccessionUserCode, 10);

			pPT.Add("ExChangeDateTime", Item.ExChangeDateTime, SqlDbType.DateTime);

			pPT.Add("ExMemo", Item.ExMemo, 200);

			pPT.Add("DelUserCode", Item.DelUserCode, 10);

			pPT.Add("DelDateTime", Item.DelDateTime, SqlDbType.DateTime);

			// IsDelete is added even though no case's name list includes it.
			pPT.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);

			pPT.Add("SuccessionDateTime", Item.SuccessionDateTime, SqlDbType.DateTime);

			pPT.Add("SuccessionMemo", Item.SuccessionMemo, 200);

			pPT.Add("IsChange", Item.IsChange, SqlDbType.SmallInt);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// Adds " And ExID='<id>'" only for a non-null, non-zero ExID, then appends SQLEx
			// unchanged. For example, ExID 5 with no SQLEx gives " And ExID='5'".
			if (mItem.ExID != null && mItem.ExID != 0)
			{
				sSQL.Append(" And ExID='" + mItem.ExID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
