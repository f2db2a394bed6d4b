/*
 * Builds stored-procedure parameters for one bill-use record in Item, which links a bill type and
 * a bill with amounts, a user and a use date. SQLParamters sets the procedure and name list for
 * Insert, Update, Delete or Filter, then adds all thirteen fields regardless of operation. Filter
 * gets its SQLEx text from GetFilterFields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillUse
	{
		public RDAHSPRBillUse()
		{
			Item = new DBComTables.Charges.TbHSPRBillUse();
		}
		DBComTables.Charges.TbHSPRBillUse mItem;
		public DBComTables.Charges.TbHSPRBillUse Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillUse_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@BillTypeID,@BillID,@CommID,@OldBillsSign,@BillsSign,@BillMemo,@BillAmount,@PaidAmount,@UserCode,@BillUseDate,@BillUseCase,@IsCheck";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillUse_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@BillTypeID,@BillID,@CommID,@OldBillsSign,@BillsSign,@BillMemo,@BillAmount,@PaidAmount,@UserCode,@BillUseDate,@BillUseCase,@IsCheck";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillUse_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillUse_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// There is no GetMaxNum case here, so GetMaxNum, like UpdateState, leaves the
				// command unset while still getting every field.
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			pPT.Add("IID", Item.IID, SqlDbType.BigInt);

			pPT.Add("BillTypeID", Item.BillTypeID, SqlDbType.BigInt);

			pPT.Add("BillID", Item.BillID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			pPT.Add("OldBillsSign", Item.OldBillsSign, 20);

			pPT.Add("BillsSign", Item.BillsSign, 20);

			// BillMemo passes 500 here, larger than the 30 the bill-data class passes for its own
			// BillMemo.
			pPT.Add("BillMemo", Item.BillMemo, 500);

			pPT.Add("BillAmount", Item.BillAmount, SqlDbType.Decimal);

			pPT.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);

			pPT.Add("UserCode", Item.UserCode, 20);

			pPT.Add("BillUseDate", Item.BillUseDate, SqlDbType.DateTime);

			pPT.Add("BillUseCase", Item.BillUseCase, SqlDbType.SmallInt);

			pPT.Add("IsCheck", Item.IsCheck, SqlDbType.SmallInt);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// With IID 100 and SQLEx " And CommID=7" the text becomes " And IID='100' And
			// CommID=7". SQLEx is appended with nothing in between, so any condition it carries
			// needs its own leading connector.
			if (mItem.IID != null && mItem.IID != 0)
			{
				sSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
