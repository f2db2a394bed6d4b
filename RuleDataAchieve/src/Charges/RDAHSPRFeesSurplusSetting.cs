/*
 * Builds stored-procedure call descriptions for the rounding-difference setting table. A caller
 * fills Item and then calls SQLParamters with an operation kind. The switch picks the procedure
 * name and its parameter list, and the Filter case also asks GetFilterFields for a condition
 * string built from the same Item. After the switch, every column of Item is added as a typed
 * parameter whatever the kind, so Item must hold the wanted values before the call.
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
    /// 取整差额设置
    /// </summary>
    public class RDAHSPRFeesSurplusSetting
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly while SQLParamters reads
        /// through Item, so both see the same object.
        /// </summary>
        private TbHSPRFeesSurplusSetting mItem;

        /// <summary>
        /// Starts with an empty table object so both methods can run before a caller assigns Item.
        /// Assigning null later makes them throw a NullReferenceException when they read a column.
        /// </summary>
        public RDAHSPRFeesSurplusSetting()
        {
            Item = new TbHSPRFeesSurplusSetting();
        }

        /// <summary>
        /// 取整差额设置
        /// </summary>
        public TbHSPRFeesSurplusSetting Item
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
                    oInputParamters.CommandText = "Proc_HSPR_FeesSurplusSetting_Insert";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@IID,@CommID,@RoundingNum,@SurplusGame";
                    break;
                case DbParamtersEnum.Update:		//修改记录
                    oInputParamters.CommandText = "Proc_HSPR_FeesSurplusSetting_Update";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@IID,@CommID,@RoundingNum,@SurplusGame";
                    break;
                case DbParamtersEnum.Delete:		//删除记录
                    oInputParamters.CommandText = "Proc_HSPR_FeesSurplusSetting_Delete";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key IID in its list, even though all the column
                    // parameters below are still added.
                    oInputParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_FeesSurplusSetting_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    // The filter string becomes the SQLEx parameter, the only name in this
                    // procedure's list. For example, Item.IID 42 with no SQLEx gives " And
                    // IID='42'".
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                case DbParamtersEnum.InsUpdate:		//存在即添加，不存在即修改
                    oInputParamters.CommandText = "Proc_HSPR_FeesSurplusSetting_InsUpdate";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@IID,@CommID,@RoundingNum,@SurplusGame";
                    break;
                // UpdateState sets no command text, command type or list here, so the returned
                // object carries only the column parameters added below.
                case DbParamtersEnum.UpdateState:		//更新记录状态
                    break;
            }

            // These are added for every kind, Filter and Delete included. A new column has to be
            // added here and also named in each list above that should use it.
            oInputParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("RoundingNum", Item.RoundingNum, SqlDbType.SmallInt);
            oInputParamters.Add("SurplusGame", Item.SurplusGame, SqlDbType.SmallInt);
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
            // An IID of 0 means no key condition. IID 42 with SQLEx " And CommID=7" yields " And
            // IID='42' And CommID=7". IID 0 with SQLEx null yields an empty string.
            if (mItem.IID != lID)
            {
                sbSqlEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            // The text is appended with no separator, so text that does not begin with its own
            // space and connector runs straight into the key condition.
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}
