/*
 * Turns one pay-mode record into the settings for a stored-procedure call. SQLParamters picks the
 * procedure and its parameter names for each operation, then adds all seven fields of Item.
 * Filter, GetMaxNum and GetOrderID each call GetFilterFields for the same condition fragment and
 * differ only in the procedure they name. Item must be set first, because both methods read it.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
    /// 数据访问层
	/// </summary>
	public class RDAPersonnelPayGetMode
	{
        /// <summary>
        /// This record is shared by SQLParamters and GetFilterFields. A null value makes both of
        /// them throw.
        /// </summary>
        private TbPersonnelPayGetMode mItem;
        public RDAPersonnelPayGetMode()
		{
            this.Item = new TbPersonnelPayGetMode();
		}

        public TbPersonnelPayGetMode Item
		{
            set { this.mItem = value; }
            get { return this.mItem; }
		}

        /// <summary>
        /// Each call returns a new collection, built only from the current Item.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			DbParamters mDbParamters = new DbParamters();
			string mFilterFields = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update list all seven fields, in the order of the Add calls
					// below. Delete lists only GetModeCode.
					mDbParamters.ProcParamters = "@GetModeCode,@GetModeName,@GetModeOrderId,@GetModeSign,@GetModeKind,@IsEdit,@CalculateWay";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@GetModeCode,@GetModeName,@GetModeOrderId,@GetModeSign,@GetModeKind,@IsEdit,@CalculateWay";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@GetModeCode";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
                // GetMaxNum and GetOrderID pass the same SQLEx fragment as Filter, so they receive
                // whatever condition Item describes at call time.
                case DbParamtersEnum.GetMaxNum:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_GetMaxNum";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", mFilterFields, 1000);
                    break;
                case DbParamtersEnum.GetOrderID:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetMode_GetOrderID";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", mFilterFields, 1000);
                    break;
			}
            // Each field is added for every operation. GetModeCode, GetModeName and GetModeSign
            // carry a numeric size, and the four integer-like fields pass SqlDbType.SmallInt.
            mDbParamters.Add("GetModeCode", mItem.GetModeCode, 20);
            mDbParamters.Add("GetModeName", mItem.GetModeName, 50);
            mDbParamters.Add("GetModeOrderId", mItem.GetModeOrderId, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("GetModeSign", mItem.GetModeSign, 40);
            mDbParamters.Add("GetModeKind", mItem.GetModeKind, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("IsEdit", mItem.IsEdit, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("CalculateWay", mItem.CalculateWay, System.Data.SqlDbType.SmallInt);
			return mDbParamters;
		}

		/// <summary>
		/// Example: GetModeCode X'2 gives " And GetModeCode='X''2'". When GetModeCode and SQLEx are
		/// both null the result is "", so the procedure gets an empty condition.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
            if (mItem.GetModeCode != null)
			{
                SfQuery.Append(" And GetModeCode='" + mItem.GetModeCode.ToString().Replace("'", "''") + "'");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
