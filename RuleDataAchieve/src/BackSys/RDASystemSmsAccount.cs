/*
 * Builds stored procedure parameters for the SMS account record held in Item. SQLParamters selects
 * the insert, update, delete or filter procedure and its parameter name list from the operation
 * value. Filter also adds a condition from GetFilterFields. Five record fields are then added for
 * every operation.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;

using DBComTables.BackSys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.BackSys
{
    #region 客户参数实现类
    /// <summary>
    /// 客户参数实现类
    /// </summary>
    public class RDASystemSmsAccount
    {
        private TbSystemSmsAccount mItem;
        // 构造函数
        public RDASystemSmsAccount()
        {
            // An empty account object lets both methods run before a caller assigns Item.
            Item = new TbSystemSmsAccount();
        }
        /// <summary>
        /// 设置或获取客户参数对象
        /// </summary>
        public TbSystemSmsAccount Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 生成 DbParamters 通过调用数据库的扩展参数列表实例。
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns>通过调用DbParamters来实现的扩展参数列表实例</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            string tmpFields = "";

            // UpdateState and any value without a case leave CommandText unset, with only the
            // field parameters added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_System_SmsAccount_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name CorpID, Circle, PassWord and WayType in that order;
                    // Delete keys on CorpID.
                    dbparams.ProcParamters = "@CorpID,@Circle,@PassWord,@WayType";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_System_SmsAccount_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@CorpID,@Circle,@PassWord,@WayType";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_System_SmsAccount_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@CorpID";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_SmsAccount_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    // The condition is declared with size 1000 and is the only listed argument of
                    // the filter procedure.
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These run whatever the operation. CorpID goes as Int and WayType as SmallInt; Circle
            // and PassWord use length 20.
            dbparams.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbparams.Add("Circle", Item.Circle, 20);
            dbparams.Add("PassWord", Item.PassWord, 20);
            dbparams.Add("WayType", Item.WayType, SqlDbType.SmallInt);
            // Balance is added as Int alongside the fields named in the lists above.
            dbparams.Add("Balance", Item.Balance, SqlDbType.Int);
            return dbparams;
        }
        #region 得到格式化查询条件
        /// <summary>
        /// 得到格式化查询条件 
        /// </summary>
        /// <returns>格式化查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");

            // A CorpID of 0 is treated as unset. Otherwise the ID is written unquoted: 1001 gives
            // ' And CorpID=1001'.
            if (mItem.CorpID != 0) { SQLEx.Append(" And CorpID=" + mItem.CorpID.ToString()); }

            // If Item.SQLEx is not null it is appended after the ID clause unchanged; with neither
            // set the result is empty.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion

    }
    #endregion
}
