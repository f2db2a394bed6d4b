/*
 * Builds stored-procedure call descriptions for waiver detail rows. Each row is keyed by IID and
 * carries an OffsetID column with the same name and type as the waiver queue header's key.
 * SQLParamters picks the procedure and parameter list by operation kind. Filter and SearchFilter
 * call different procedures but share one condition string from GetFilterFields. All twenty-one
 * columns are then added as typed parameters whatever the kind, so Item must be filled before the
 * call.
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
    /// 减免明细
    /// </summary>
    public class RDAHSPROffsetWaivDetail
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads the
        /// property, so both use one object.
        /// </summary>
        private TbHSPROffsetWaivDetail mItem;

        /// <summary>
        /// Gives Item a default object so both methods can run before the caller assigns one. A
        /// null assigned later makes them throw on the first column read.
        /// </summary>
        public RDAHSPROffsetWaivDetail()
        {
            Item = new TbHSPROffsetWaivDetail();
        }

        /// <summary>
        /// 减免明细
        /// </summary>
        public TbHSPROffsetWaivDetail Item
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
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaivDetail_Insert";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share a list naming all twenty-one columns added below, in
                    // the same order.
                    oInputParamters.ProcParamters = "@IID,@OffsetID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@DebtsAmount,@OldWaivAmount,@NewWaivAmount,@OffsetAmount,@FeesID,@WaivID,@TakeWise,@IsAudit,@IsDelete,@IsWaiv,@WaivDate,@WaivUserCode,@CreYear,@CreMonth";
                    break;
                case DbParamtersEnum.Update:		//修改记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaivDetail_Update";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@IID,@OffsetID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@DebtsAmount,@OldWaivAmount,@NewWaivAmount,@OffsetAmount,@FeesID,@WaivID,@TakeWise,@IsAudit,@IsDelete,@IsWaiv,@WaivDate,@WaivUserCode,@CreYear,@CreMonth";
                    break;
                case DbParamtersEnum.Delete:		//删除记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaivDetail_Delete";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only IID, so the other values on Item do not enter this kind.
                    oInputParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaivDetail_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                // SearchFilter calls a separate procedure but builds SQLEx exactly as Filter does,
                // so one Item gives both the same condition text.
                case DbParamtersEnum.SearchFilter : //新减免查询
                    oInputParamters.CommandText = "Proc_HSPR_OffsetWaivDetail_Filter_NEW";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break ;
                // UpdateState sets no command text, type or list, so only the column parameters
                // below are returned.
                case DbParamtersEnum.UpdateState:		//更新记录状态
                    break;
            }

            // These are added for every kind. A new column must be added here and placed in the
            // Insert and Update lists to be written.
            oInputParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            oInputParamters.Add("OffsetID", Item.OffsetID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            oInputParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            oInputParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            oInputParamters.Add("FeesDueDate", Item.FeesDueDate, SqlDbType.DateTime);
            oInputParamters.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            oInputParamters.Add("OldWaivAmount", Item.OldWaivAmount, SqlDbType.Decimal);
            oInputParamters.Add("NewWaivAmount", Item.NewWaivAmount, SqlDbType.Decimal);
            oInputParamters.Add("OffsetAmount", Item.OffsetAmount, SqlDbType.Decimal);
            oInputParamters.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            oInputParamters.Add("WaivID", Item.WaivID, SqlDbType.BigInt);
            oInputParamters.Add("TakeWise", Item.TakeWise, SqlDbType.SmallInt);
            oInputParamters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            oInputParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            // IsWaiv, WaivDate and WaivUserCode are columns this detail row holds itself,
            // alongside the OffsetID link.
            oInputParamters.Add("IsWaiv", Item.IsWaiv, SqlDbType.SmallInt);
            oInputParamters.Add("WaivDate", Item.WaivDate, SqlDbType.DateTime);
            oInputParamters.Add("WaivUserCode", Item.WaivUserCode, 20);
            oInputParamters.Add("CreYear", Item.CreYear, SqlDbType.Int);
            // This is the last name in both long lists and the last Add. A column appended to one
            // needs appending to the others in the same position.
            oInputParamters.Add("CreMonth", Item.CreMonth, SqlDbType.Int);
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
            // An IID of 0 adds no key condition.
            if (mItem.IID != lID)
            {
                // The key is written without quotes and with spaces around it. For example, IID 42
                // with SQLEx null yields " And IID= 42 ", unlike the quoted form used by the
                // sibling builders.
                sbSqlEx.Append(" And IID= " + mItem.IID.ToString() + " ");
            }

            // The caller's text follows the key condition directly. The trailing space above keeps
            // them apart, but the text still needs its own connector.
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}
