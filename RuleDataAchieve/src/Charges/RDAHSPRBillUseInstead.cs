/*
 * Builds stored-procedure parameters for one record in Item that has the bill-use fields but
 * replaces BillUseCase and IsCheck with SourceID and SourceType. The switch chooses the procedure
 * and name list for Insert, Update, Delete or Filter. All thirteen fields are then added for every
 * operation, and Filter takes its SQLEx text from GetFilterFields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillUseInstead
	{
		public RDAHSPRBillUseInstead()
		{
			Item = new DBComTables.Charges.TbHSPRBillUseInstead();
		}
		DBComTables.Charges.TbHSPRBillUseInstead mItem;
		public DBComTables.Charges.TbHSPRBillUseInstead Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillUseInstead_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@BillTypeID,@BillID,@CommID,@OldBillsSign,@BillsSign,@BillMemo,@BillAmount,@PaidAmount,@UserCode,@BillUseDate,@SourceID,@SourceType";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillUseInstead_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@BillTypeID,@BillID,@CommID,@OldBillsSign,@BillsSign,@BillMemo,@BillAmount,@PaidAmount,@UserCode,@BillUseDate,@SourceID,@SourceType";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillUseInstead_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillUseInstead_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// UpdateState, GetMaxNum and any other value get no command text here, only the
				// field values below.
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

			pPT.Add("BillMemo", Item.BillMemo, 500);

			pPT.Add("BillAmount", Item.BillAmount, SqlDbType.Decimal);

			pPT.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);

			pPT.Add("UserCode", Item.UserCode, 20);

			pPT.Add("BillUseDate", Item.BillUseDate, SqlDbType.DateTime);

			// SourceID goes as BigInt and SourceType as SmallInt, and both appear in the Insert
			// and Update name lists.
			pPT.Add("SourceID", Item.SourceID, SqlDbType.BigInt);

			pPT.Add("SourceType", Item.SourceType, SqlDbType.SmallInt);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			if (mItem.IID != null && mItem.IID != 0)
			{
				// Unlike the sibling classes, the key is written unquoted with spaces on both
				// sides: IID 7 gives " And IID= 7 ", then SQLEx follows. A null or 0 IID adds
				// nothing.
				sSQL.Append(" And IID= " + mItem.IID.ToString() + " ");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
