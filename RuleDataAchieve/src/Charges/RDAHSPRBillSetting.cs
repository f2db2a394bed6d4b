/*
 * Builds stored-procedure parameters for a per-community bill setting held in Item, which has only
 * three fields: IID, CommID and BillFlag. The switch names the procedure and its parameter list,
 * and the three values are then added for every operation. Only Filter adds the SQLEx text from
 * GetFilterFields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRBillSetting
	{
		public RDAHSPRBillSetting()
		{
			Item = new DBComTables.Charges.TbHSPRBillSetting();
		}
		DBComTables.Charges.TbHSPRBillSetting mItem;
		public DBComTables.Charges.TbHSPRBillSetting Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_BillSetting_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@CommID,@BillFlag";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_BillSetting_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@CommID,@BillFlag";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_BillSetting_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_BillSetting_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// InsUpdate uses the same three-name list as Insert and Update but its own
				// procedure. This class has no GetMaxNum case, so that value falls through to
				// default and sets no procedure.
				case DbParamtersEnum.InsUpdate:

					pPT.CommandText = "Proc_HSPR_BillSetting_InsUpdate";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@IID,@CommID,@BillFlag";


					break;
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			pPT.Add("IID", Item.IID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			pPT.Add("BillFlag", Item.BillFlag, SqlDbType.SmallInt);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// IID 3 with SQLEx null gives " And IID='3'", while an IID of 0 or null adds nothing
			// for the key.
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
