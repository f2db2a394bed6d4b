/*
 * Builds a DbParamters object for the permission node record held in Item. Only the Filter
 * operation selects a procedure. It names the filter procedure and passes a condition string made
 * by GetFilterFields from the same Item. Any other operation value leaves the command text unset.
 * In every case the ten node fields are then added as parameters, so the returned list always has
 * the same field entries.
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
    #region 权限分类定义表信实现类
    /// <summary>
    /// 权限分类定义表信实现类
    /// </summary>
    public class RDASystemPowerNode
    {
        private TbSystemPowerNode mItem;
        // 构造函数
        public RDASystemPowerNode()
        {
            // An empty node object lets SQLParamters and GetFilterFields run before a caller
            // assigns Item.
            mItem = new TbSystemPowerNode();
        }
        /// <summary>
        /// 设置或获取权限分类定义表信对象
        /// </summary>
        public TbSystemPowerNode Item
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
            StringBuilder SBParent = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            string tmpFields = "";
            int ParentIIDLen = 0;
            // The prefix length is taken from PNodeCode, with null counting as 0.
            if (Item.PNodeCode == null) { ParentIIDLen = 0; } else { ParentIIDLen = Item.PNodeCode.Length; }

            switch (Type)
            {
                // Filter is the only case handled; the condition string is declared with size 1000
                // and is the procedure's single listed argument.
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_PowerNode_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
            }
            // These are added after the switch for every operation. Narrate goes as NText; the
            // codes, names and links go with their declared lengths; the flag, type and sort
            // values go as SmallInt.
            dbparams.Add("PNodeCode", Item.PNodeCode, 20);
            dbparams.Add("PNodeName", Item.PNodeName, 50);
            dbparams.Add("URLPage", Item.URLPage, 100);
            dbparams.Add("URLTarget", Item.URLTarget, 20);
            dbparams.Add("BackTitleImg", Item.BackTitleImg, 100);
            dbparams.Add("Narrate", Item.Narrate, SqlDbType.NText);
            dbparams.Add("InPopedom", Item.InPopedom, SqlDbType.SmallInt);
            dbparams.Add("Functions", Item.Functions, 200);
            dbparams.Add("NodeType", Item.NodeType, SqlDbType.SmallInt);
            dbparams.Add("PNodeSort", Item.PNodeSort, SqlDbType.SmallInt);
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

            // A null or empty node code adds no clause. Otherwise single quotes are doubled, so
            // the code A'1 becomes ' And PNodeCode='A''1' ' and stays one SQL literal.
            if ((mItem.PNodeCode != null) && (mItem.PNodeCode != "")) { SQLEx.Append(" And PNodeCode='" + mItem.PNodeCode.ToString().Replace("'", "''") + "' "); }

            // Caller-supplied extra conditions follow the code clause unchanged; with neither set
            // the result is an empty string.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion

    }
    #endregion
}
