/*
 * Maps the street record held in Item onto stored procedure parameters. The operation value picks
 * the insert, update, delete or filter procedure and its ordered parameter name list. Filter also
 * carries a condition from GetFilterFields. StreetID, BoroughID and StreetName are then added for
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
    #region 街道定义信实现类
    /// <summary>
    /// 街道定义信实现类
    /// </summary>
    public class RDASystemStreet
    {
        private TbSystemStreet mItem;
        // 构造函数
        public RDASystemStreet()
        {
            // An empty street object keeps Item non-null until a caller replaces it.
            Item = new TbSystemStreet();
        }
        /// <summary>
        /// 设置或获取街道定义信对象
        /// </summary>
        public TbSystemStreet Item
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

            // UpdateState and any value without a case set no CommandText; the three fields are
            // still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_System_Street_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list StreetID, BoroughID and StreetName; Delete needs only
                    // StreetID.
                    dbparams.ProcParamters = "@StreetID,@BoroughID,@StreetName";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_System_Street_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@StreetID,@BoroughID,@StreetName";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_System_Street_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@StreetID";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_Street_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    // The condition string is declared with size 1000 and is the filter
                    // procedure's only listed argument.
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These are added after every case. Both IDs go as Int and StreetName uses length 200.
            dbparams.Add("StreetID", Item.StreetID, SqlDbType.Int);
            dbparams.Add("BoroughID", Item.BoroughID, SqlDbType.Int);
            dbparams.Add("StreetName", Item.StreetName, 200);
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

            // A StreetID of 0 means no ID clause; otherwise 305 gives ' And StreetID='305''.
            // Filtering by BoroughID needs Item.SQLEx.
            if (mItem.StreetID != 0) { SQLEx.Append(" And StreetID='" + mItem.StreetID.ToString() + "'"); }

            // Item.SQLEx, when set, follows unchanged; with neither set the result is an empty
            // string.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion

    }
    #endregion
}
