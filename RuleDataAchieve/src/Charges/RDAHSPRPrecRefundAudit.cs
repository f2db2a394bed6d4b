/*
 * Builds the stored-procedure call for a refund request record keyed by IID, covering the
 * submitted amount, memo, user and date, the audit user and date, and the audit, refund and delete
 * flags. The caller sets Item and calls SQLParamters with an operation kind. The switch picks the
 * procedure and its names, and Filter adds an SQLEx fragment from GetFilterFields. All 15 fields
 * are then added as typed parameters for every operation, so Item must not be null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPrecRefundAudit
    {
        /// <summary>
        /// Backing field read by both Item and GetFilterFields.
        /// </summary>
        private TbHSPRPrecRefundAudit mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPrecRefundAudit()
        {
            // Starts with an empty entity so fields can be set before building parameters.
            Item = new TbHSPRPrecRefundAudit();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPrecRefundAudit Item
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
                    sqlParam.CommandText = "Proc_HSPR_PrecRefundAudit_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Insert names only the submission fields plus FeesID, with no IID and no
                    // audit or flag fields.
                    sqlParam.ProcParamters = "@CommID,@PrecID,@CustID,@RoomID,@SubAmount,@SubMemo,@SubUserCode,@SubDate,@FeesID";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PrecRefundAudit_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Update names IID and the audit fields and flags, but not FeesID.
                    sqlParam.ProcParamters = "@IID,@CommID,@PrecID,@CustID,@RoomID,@SubAmount,@SubMemo,@SubUserCode,@SubDate,@AuditUserCode,@AuditDate,@IsAudit,@IsRefund,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PrecRefundAudit_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Delete names only IID.
                    sqlParam.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PrecRefundAudit_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    // Only Filter sends SQLEx, with 1000 as the third argument.
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }
            // Every field is added for every operation, so the FeesID and audit values on Item go
            // out even when the chosen procedure does not name them.
            sqlParam.Add("IID", Item.IID, SqlDbType.BigInt);
            sqlParam.Add("CommID", Item.CommID, SqlDbType.Int);
            sqlParam.Add("PrecID", Item.PrecID, SqlDbType.BigInt);
            sqlParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            sqlParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            sqlParam.Add("SubAmount", Item.SubAmount, SqlDbType.Decimal);
            sqlParam.Add("SubMemo", Item.SubMemo, 200);
            sqlParam.Add("SubUserCode", Item.SubUserCode, 20);
            sqlParam.Add("SubDate", Item.SubDate, SqlDbType.DateTime);
            // AuditUserCode and SubUserCode both use 20 as their size argument, and SubMemo uses
            // 200.
            sqlParam.Add("AuditUserCode", Item.AuditUserCode, 20);
            sqlParam.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            sqlParam.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            sqlParam.Add("IsRefund", Item.IsRefund, SqlDbType.SmallInt);
            sqlParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            sqlParam.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // IID 0 means no key. IID 5 with SQLEx " And IsAudit=0" gives " And IID='5' And
            // IsAudit=0".
            if (mItem.IID != 0)
            { SQLString.Append(" And IID='" + mItem.IID.ToString() + "'"); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
