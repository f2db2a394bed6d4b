/*
 * Builds stored-procedure parameters for one bill type held in Item. The fields include text
 * Prefix and Postfix, DigitCount, and the fixed-amount fields IsFixed and FixedAmount.
 * SQLParamters picks a procedure and name list per operation, then adds all eleven fields for
 * every operation. Filter and GetMaxNum both call GetFilterFields for the SQLEx text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillType
	{
		/// <summary>
		/// A fresh empty record keeps Item non-null, since every case of SQLParamters reads its
		/// fields.
		/// </summary>
		public RDAHSPRBillType()
		{
			Item = new DBComTables.Charges.TbHSPRBillType();
		}
		DBComTables.Charges.TbHSPRBillType mItem;
		public DBComTables.Charges.TbHSPRBillType Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillType_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillTypeID,@OrganCode,@CommID,@BillTypeName,@Prefix,@Postfix,@DigitCount,@IsDelete,@IsFixed,@FixedAmount,@BillKind";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillType_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillTypeID,@OrganCode,@CommID,@BillTypeName,@Prefix,@Postfix,@DigitCount,@IsDelete,@IsFixed,@FixedAmount,@BillKind";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillType_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@BillTypeID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillType_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.GetMaxNum:

					// GetMaxNum here lists only @SQLEx, unlike the other charge classes whose
					// GetMaxNum also lists @CommID, though CommID is still added below.
					pPT.CommandText = "Proc_HSPR_BillType_GetMaxNum";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			pPT.Add("BillTypeID", Item.BillTypeID, SqlDbType.BigInt);

			// OrganCode, BillTypeName, Prefix and Postfix pass 20, 30, 10 and 10 in place of an
			// SqlDbType.
			pPT.Add("OrganCode", Item.OrganCode, 20);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			pPT.Add("BillTypeName", Item.BillTypeName, 30);

			pPT.Add("Prefix", Item.Prefix, 10);

			pPT.Add("Postfix", Item.Postfix, 10);

			pPT.Add("DigitCount", Item.DigitCount, SqlDbType.Int);

			pPT.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);

			pPT.Add("IsFixed", Item.IsFixed, SqlDbType.SmallInt);

			pPT.Add("FixedAmount", Item.FixedAmount, SqlDbType.Decimal);

			pPT.Add("BillKind", Item.BillKind, SqlDbType.Int);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// Adds a key clause only for a non-null, non-zero BillTypeID, with the ID quoted as
			// text. For example, BillTypeID 12 gives " And BillTypeID='12'", followed by SQLEx as
			// given.
			if (mItem.BillTypeID != null && mItem.BillTypeID != 0)
			{
				sSQL.Append(" And BillTypeID='" + mItem.BillTypeID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
