/*
 * Builds stored-procedure parameters for one charge type held in Item: its ID, community, sign
 * text and name. SQLParamters chooses a procedure per operation, including a GetSNum case that
 * lists only @CommID, then adds all four fields regardless. Filter and GetMaxNum call
 * GetFilterFields for the SQLEx text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRChargeType
	{
		/// <summary>
		/// The constructor's empty record keeps Item usable before a caller assigns one.
		/// </summary>
		public RDAHSPRChargeType()
		{
			Item = new DBComTables.Charges.TbHSPRChargeType();
		}
		DBComTables.Charges.TbHSPRChargeType mItem;
		public DBComTables.Charges.TbHSPRChargeType Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_ChargeType_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ChargeTypeID,@CommID,@ChargeTypeSign,@ChargeTypeName";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_ChargeType_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ChargeTypeID,@CommID,@ChargeTypeSign,@ChargeTypeName";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_ChargeType_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@ChargeTypeID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_ChargeType_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				case DbParamtersEnum.GetMaxNum:

					pPT.CommandText = "Proc_HSPR_ChargeType_GetMaxNum";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@CommID,@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// GetSNum adds no SQLEx, so its parameters are just the four fields. There is no
				// UpdateState case here, so that value falls to default.
				case DbParamtersEnum.GetSNum:

					pPT.CommandText = "Proc_HSPR_ChargeType_GetSNum";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@CommID";

					break;
				default:
					break;
			}

			pPT.Add("ChargeTypeID", Item.ChargeTypeID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			// ChargeTypeSign and ChargeTypeName pass 20 and 30 in place of an SqlDbType.
			pPT.Add("ChargeTypeSign", Item.ChargeTypeSign, 20);

			pPT.Add("ChargeTypeName", Item.ChargeTypeName, 30);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// ChargeTypeID 9 with SQLEx " And CommID=7" gives " And ChargeTypeID='9' And
			// CommID=7", while an ID of 0 leaves only SQLEx.
			if (mItem.ChargeTypeID != null && mItem.ChargeTypeID != 0)
			{
				sSQL.Append(" And ChargeTypeID='" + mItem.ChargeTypeID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
