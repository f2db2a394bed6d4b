/*
 * Maps one bill-data record held in Item onto a DbParamters set for a named stored procedure. A
 * caller fills Item, then calls SQLParamters with an operation. The switch picks the procedure
 * name and the list of parameter names, and afterwards every field of Item is added as a value
 * whatever the operation was. Filter and GetMaxNum also build an extra SQLEx text through
 * GetFilterFields, which reads the same Item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillData
	{
		/// <summary>
		/// Starts with an empty record so Item is not null before a caller assigns one, since every
		/// path of SQLParamters reads Item's fields.
		/// </summary>
		public RDAHSPRBillData()
		{
			Item = new DBComTables.Charges.TbHSPRBillData();
		}
		DBComTables.Charges.TbHSPRBillData mItem;
		public DBComTables.Charges.TbHSPRBillData Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillData_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillID,@BillTypeID,@CommID,@BeginNum,@EndNum,@ShareCount,@SumAmount,@FixedAmount,@RigUserCode,@IssueUserCode,@IssueDate,@BillPurpose,@BillMemo,@CheckUserCode,@CheckDate,@ReceiveUserCode,@IsDelete,@LimitUserCode,@UseRange";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillData_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillID,@BillTypeID,@CommID,@BeginNum,@EndNum,@ShareCount,@SumAmount,@FixedAmount,@RigUserCode,@IssueUserCode,@IssueDate,@BillPurpose,@BillMemo,@CheckUserCode,@CheckDate,@ReceiveUserCode,@IsDelete,@LimitUserCode,@UseRange";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillData_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillData_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					// SQLEx is the only value added inside the switch, so it comes before the
					// field values added below.
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.GetMaxNum:

					pPT.CommandText = "Proc_HSPR_BillData_GetMaxNum";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@CommID,@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// UpdateState and any value without a case set no CommandText, CommandType or name
				// list, yet still get all the field values below.
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			// Each Add below runs for every operation. Numeric and date fields pass an SqlDbType,
			// while text fields pass a number (20, 30 or 50) in its place.
			pPT.Add("BillID", Item.BillID, SqlDbType.BigInt);

			pPT.Add("BillTypeID", Item.BillTypeID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			pPT.Add("BeginNum", Item.BeginNum, SqlDbType.BigInt);

			pPT.Add("EndNum", Item.EndNum, SqlDbType.BigInt);

			pPT.Add("ShareCount", Item.ShareCount, SqlDbType.BigInt);

			pPT.Add("SumAmount", Item.SumAmount, SqlDbType.Decimal);

			pPT.Add("FixedAmount", Item.FixedAmount, SqlDbType.Decimal);

			pPT.Add("RigUserCode", Item.RigUserCode, 20);

			pPT.Add("IssueUserCode", Item.IssueUserCode, 20);

			pPT.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);

			pPT.Add("BillPurpose", Item.BillPurpose, SqlDbType.SmallInt);

			pPT.Add("BillMemo", Item.BillMemo, 30);

			pPT.Add("CheckUserCode", Item.CheckUserCode, 20);

			pPT.Add("CheckDate", Item.CheckDate, SqlDbType.DateTime);

			pPT.Add("ReceiveUserCode", Item.ReceiveUserCode, 20);

			pPT.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);

			pPT.Add("LimitUserCode", Item.LimitUserCode, 20);

			pPT.Add("UseRange", Item.UseRange, 50);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// Filters on the key only when it is neither null nor 0, so a blank Item leaves just
			// SQLEx. For example, BillID 42 with SQLEx " And CommID=7" yields " And BillID='42'
			// And CommID=7", and with neither set the result is an empty string.
			if (mItem.BillID != null && mItem.BillID != 0)
			{
				sSQL.Append(" And BillID='" + mItem.BillID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
