/*
 * Builds stored-procedure call descriptions for waiver queue header rows keyed by OffsetID. The
 * layout mirrors the pre-offset queue, with Waiv-named user, date and range columns. SQLParamters
 * switches on the operation kind to set the procedure and parameter list. Filter and GetMaxNum
 * both take their condition text from GetFilterFields, which reads the same Item. All twelve
 * header columns are then added as typed parameters, so Item must be filled before the call.
 */
using System;
using System.Text;
using System.Data;
using DBComTables;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 减免队列
    /// </summary>
    public class RDAHSPROffsetWaiv
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through the property.
        /// </summary>
        private TbHSPROffsetWaiv mItem;

        /// <summary>
        /// Gives Item a default object so both methods run before a caller assigns one. A later
        /// null makes them throw on their first column read.
        /// </summary>
        public RDAHSPROffsetWaiv()
        {
            Item = new TbHSPROffsetWaiv();
        }

        /// <summary>
        /// 减免队列
        /// </summary>
        public TbHSPROffsetWaiv Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 处理 DbParamters
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="Type"></param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSqlEx = new StringBuilder("");
            DbParamters oInputParamters = new DbParamters();
            string sFramSQL = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:		//添加记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaiv_Insert";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one twelve-name list, matching the order of the Add
                    // calls below.
                    oInputParamters.ProcParamters = "@OffsetID,@CommID,@AuditType,@WaivUserCode,@WaivDate,@WaivRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsDelete";
                    break;
                case DbParamtersEnum.Update:		//修改记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaiv_Update";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@OffsetID,@CommID,@AuditType,@WaivUserCode,@WaivDate,@WaivRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:		//删除记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaiv_Delete";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only OffsetID, so the other column values have no part in this
                    // kind.
                    oInputParamters.ProcParamters = "@OffsetID";
                    break;
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaiv_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:		//获取最大编号
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaiv_GetMaxNum";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names CommID plus the filter text. For example, CommID 7, OffsetID
                    // 0 and SQLEx null give CommID 7 with an empty SQLEx.
                    oInputParamters.ProcParamters = "@CommID,@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                // UpdateState sets no command text, type or list, so the result holds only the
                // column parameters below.
                case DbParamtersEnum.UpdateState:		//更新记录状态
                    break;
            }

            // These are added for every kind. A new column must appear here and in the Insert and
            // Update lists to be written.
            oInputParamters.Add("OffsetID", Item.OffsetID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("AuditType", Item.AuditType, SqlDbType.SmallInt);
            // User-code and range columns use the overload that takes a number (20 or 50) in place
            // of a SqlDbType.
            oInputParamters.Add("WaivUserCode", Item.WaivUserCode, 20);
            oInputParamters.Add("WaivDate", Item.WaivDate, SqlDbType.DateTime);
            oInputParamters.Add("WaivRange", Item.WaivRange, 50);
            oInputParamters.Add("CreYear", Item.CreYear, SqlDbType.Int);
            oInputParamters.Add("CreMonth", Item.CreMonth, SqlDbType.Int);
            oInputParamters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            oInputParamters.Add("AuditUserCode", Item.AuditUserCode, 20);
            oInputParamters.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            oInputParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return oInputParamters;
        }

        /// <summary>
        /// 设置过滤字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            Int64 lID = 0;

            StringBuilder sbSqlEx = new StringBuilder("");
            // An OffsetID of 0 adds no key condition. OffsetID 21 with SQLEx null yields " And
            // OffsetID='21'".
            if (mItem.OffsetID != lID)
            {
                sbSqlEx.Append(" And OffsetID='" + mItem.OffsetID.ToString() + "'");
            }

            // The caller's text is appended with no separator, so it needs its own leading " And
            // ".
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}
