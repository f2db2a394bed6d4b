/*
 * Builds the stored-procedure call for one detail record keyed by RecdID, which carries customer,
 * room and cost ids, an amount, a date, user and billing codes, flags, and four text lists. The
 * caller sets Item and calls SQLParamters with an operation kind. The switch chooses the procedure
 * and its name list. Filter, SearchFilter and GetMaxNum each also send an SQLEx fragment that
 * GetFilterFields builds from the same Item. All 21 fields of Item are then added as typed
 * parameters for every operation, so Item must be set and non-null first.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPreCostsDetail
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        private TbHSPRPreCostsDetail mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPreCostsDetail()
        {
            // An empty entity lets callers set individual fields on Item right away.
            Item = new TbHSPRPreCostsDetail();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPreCostsDetail Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region 生成sql参数
        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="Type">（枚举）修改类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            DbParamters sqlParam = new DbParamters();
            string strFilterFields = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // The 21 names listed for Insert and Update match the 21 Add calls after the
                    // switch one for one. A new column needs an entry in both lists and in the Add
                    // block.
                    sqlParam.ProcParamters = "@RecdID,@PrecID,@CommID,@CustID,@RoomID,@CostID,@PrecAmount,@PrecDate,@PrecMemo,@UserCode,@BillsSign,@ChargeMode,@AccountWay,@IsAudit,@IsDelete,@ReceID,@HandID,@CostIDs,@CostNames,@HandIDs,@ParkNames";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@RecdID,@PrecID,@CommID,@CustID,@RoomID,@CostID,@PrecAmount,@PrecDate,@PrecMemo,@UserCode,@BillsSign,@ChargeMode,@AccountWay,@IsAudit,@IsDelete,@ReceID,@HandID,@CostIDs,@CostNames,@HandIDs,@ParkNames";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key RecdID.
                    sqlParam.ProcParamters = "@RecdID";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                // SearchFilter differs from Filter only in the procedure it calls. Both send the
                // same fragment from GetFilterFields.
                case DbParamtersEnum.SearchFilter:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_SearchFilter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
				case DbParamtersEnum.GetMaxNum:
					sqlParam.CommandText = "Proc_HSPR_PreCostsDetail_GetMaxNum";
					sqlParam.CommandType = CommandType.StoredProcedure;
					// GetMaxNum names CommID besides the fragment, so the CommID on Item also
					// reaches that procedure.
					sqlParam.ProcParamters = "@CommID,@SQLEx";
                    strFilterFields = GetFilterFields();
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
					break;
            }
            // This block runs for every operation, including filters, so each parameter takes its
            // current value from Item.
            sqlParam.Add("RecdID", Item.RecdID, SqlDbType.BigInt);
            sqlParam.Add("PrecID", Item.PrecID, SqlDbType.BigInt);
            sqlParam.Add("CommID", Item.CommID, SqlDbType.Int);
            sqlParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            sqlParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            sqlParam.Add("CostID", Item.CostID, SqlDbType.BigInt);
            sqlParam.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            sqlParam.Add("PrecDate", Item.PrecDate, SqlDbType.DateTime);
            // Text fields pass a number in place of a SqlDbType: 200 for PrecMemo and 20 for the
            // code fields.
            sqlParam.Add("PrecMemo", Item.PrecMemo, 200);
            sqlParam.Add("UserCode", Item.UserCode, 20);
            sqlParam.Add("BillsSign", Item.BillsSign, 20);
            sqlParam.Add("ChargeMode", Item.ChargeMode, 20);
            sqlParam.Add("AccountWay", Item.AccountWay, SqlDbType.SmallInt);
            sqlParam.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            sqlParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            sqlParam.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
			sqlParam.Add("HandID", Item.HandID, SqlDbType.BigInt);
			// The four list-like text fields are sent as NText with no number attached.
			sqlParam.Add("CostIDs", Item.CostIDs, SqlDbType.NText);
			sqlParam.Add("CostNames", Item.CostNames, SqlDbType.NText);
			sqlParam.Add("HandIDs", Item.HandIDs, SqlDbType.NText);
			sqlParam.Add("ParkNames", Item.ParkNames, SqlDbType.NText);
			return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // A RecdID of 0 means no key. For RecdID 15 and a null SQLEx, the fragment is " And
            // RecdID = 15 ", unquoted and with a trailing space, unlike the quoted IID form used
            // for the link rows.
            if (mItem.RecdID != 0)
            { SQLString.Append(" And RecdID = " + mItem.RecdID.ToString() + " "); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
