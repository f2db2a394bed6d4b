/*
 * Builds stored-procedure parameters for one room-level record in Item. It combines room and
 * customer IDs, areas, a floor number, and a standard with its amount, formula and rounding.
 * SQLParamters picks a procedure and name list, keyed on RoomID for Delete, then adds all twelve
 * fields for every operation. Filter gets SQLEx from GetFilterFields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.Charges
{
	public class RDAHSPRChargeTypeSearch
	{
		public RDAHSPRChargeTypeSearch()
		{
			Item = new DBComTables.Charges.TbHSPRChargeTypeSearch();
		}
		DBComTables.Charges.TbHSPRChargeTypeSearch mItem;
		public DBComTables.Charges.TbHSPRChargeTypeSearch Item { get => mItem; set => mItem = value; }
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sSQL = new StringBuilder("");
			DbParamters pPT = new DbParamters();
			string sSQLEx = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:

					pPT.CommandText = "Proc_HSPR_ChargeTypeSearch_Insert";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@RoomID,@CommID,@ChargeTypeID,@CustID,@BuildArea,@InteriorArea,@FloorSNum,@StanID,@StanAmount,@FeesAmount,@StanFormula,@RoundingNum";

					break;
				case DbParamtersEnum.Update:

					pPT.CommandText = "Proc_HSPR_ChargeTypeSearch_Update";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@RoomID,@CommID,@ChargeTypeID,@CustID,@BuildArea,@InteriorArea,@FloorSNum,@StanID,@StanAmount,@FeesAmount,@StanFormula,@RoundingNum";

					break;
				case DbParamtersEnum.Delete:

					pPT.CommandText = "Proc_HSPR_ChargeTypeSearch_Delete";
					pPT.CommandType = CommandType.StoredProcedure;
					// Delete lists only @RoomID, so RoomID serves as the key even though the
					// record also carries ChargeTypeID.
					pPT.ProcParamters = "@RoomID";

					break;
				case DbParamtersEnum.Filter:

					pPT.CommandText = "Proc_HSPR_ChargeTypeSearch_Filter";
					pPT.CommandType = CommandType.StoredProcedure;
					pPT.ProcParamters = "@SQLEx";
					sSQLEx = GetFilterFields();
					pPT.Add("SQLEx", sSQLEx, 1000);
					break;
				// UpdateState, GetMaxNum and any other value set no procedure, yet still receive
				// all twelve fields.
				case DbParamtersEnum.UpdateState:


					break;
				default:
					break;
			}

			pPT.Add("RoomID", Item.RoomID, SqlDbType.BigInt);

			pPT.Add("CommID", Item.CommID, SqlDbType.Int);

			pPT.Add("ChargeTypeID", Item.ChargeTypeID, SqlDbType.BigInt);

			pPT.Add("CustID", Item.CustID, SqlDbType.BigInt);

			// BuildArea, InteriorArea, StanAmount and FeesAmount go as Decimal, while StanFormula
			// and RoundingNum go as SmallInt.
			pPT.Add("BuildArea", Item.BuildArea, SqlDbType.Decimal);

			pPT.Add("InteriorArea", Item.InteriorArea, SqlDbType.Decimal);

			pPT.Add("FloorSNum", Item.FloorSNum, SqlDbType.Int);

			pPT.Add("StanID", Item.StanID, SqlDbType.BigInt);

			pPT.Add("StanAmount", Item.StanAmount, SqlDbType.Decimal);

			pPT.Add("FeesAmount", Item.FeesAmount, SqlDbType.Decimal);

			pPT.Add("StanFormula", Item.StanFormula, SqlDbType.SmallInt);

			pPT.Add("RoundingNum", Item.RoundingNum, SqlDbType.SmallInt);

			return pPT;

		}
		private string GetFilterFields()
		{
			StringBuilder sSQL = new StringBuilder("");

			// RoomID 301 gives " And RoomID='301'" before any SQLEx. A null or 0 RoomID leaves
			// only SQLEx, and the result is an empty string when SQLEx is also null.
			if (mItem.RoomID != null && mItem.RoomID != 0)
			{
				sSQL.Append(" And RoomID='" + mItem.RoomID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
				sSQL.Append(mItem.SQLEx.ToString());
			return sSQL.ToString();

		}
	}
}
