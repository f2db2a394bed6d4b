/*
 * Maps the help entry held in Item onto stored procedure parameters. The operation value chooses
 * insert, update, delete or filter and the matching ordered parameter name list. Filter also
 * passes a condition from GetFilterFields. IID, PNodeCode, HelpTitle and HelpContent are then
 * added whatever the operation.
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
    #region 系统帮助信实现类
    /// <summary>
    /// 系统帮助信实现类
    /// </summary>
    public class RDASystemSHelp
    {
        private TbSystemSHelp mItem;
        // 构造函数
        public RDASystemSHelp()
        {
            // An empty help entry lets both methods run before a caller assigns Item.
            Item = new TbSystemSHelp();
        }
        /// <summary>
        /// 设置或获取系统帮助信对象
        /// </summary>
        public TbSystemSHelp Item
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

            // UpdateState, or any value without a case, sets no CommandText; only the four field
            // parameters end up in the list.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_System_SHelp_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // IID leads both the insert and update lists; Delete uses IID alone.
                    dbparams.ProcParamters = "@IID,@PNodeCode,@HelpTitle,@HelpContent";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_System_SHelp_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@IID,@PNodeCode,@HelpTitle,@HelpContent";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_System_SHelp_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_SHelp_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    // The condition is declared with size 1000 and is the filter procedure's only
                    // listed argument.
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These are added after every case. IID goes as BigInt and the help body as NText, so
            // the body is not tied to a fixed string length; the title uses 50.
            dbparams.Add("IID", Item.IID, SqlDbType.BigInt);
            dbparams.Add("PNodeCode", Item.PNodeCode, 20);
            dbparams.Add("HelpTitle", Item.HelpTitle, 50);
            dbparams.Add("HelpContent", Item.HelpContent, SqlDbType.NText);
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

            // A zero IID adds no clause; IID 8 gives ' And IID='8''. Filtering by node code or
            // title is possible only through Item.SQLEx.
            if (mItem.IID != 0) { SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'"); }

            // Extra conditions in Item.SQLEx are appended as given; with neither set the result is
            // empty.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion

    }
    #endregion
}
