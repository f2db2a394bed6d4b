/*
 * Turns one inner-estimate configuration record into a stored-procedure call description. The
 * caller fills Item, then calls SQLParamters with a command type and gets back a new DbParamters
 * that names the procedure, lists the parameter names it takes, and carries every field of Item as
 * a parameter. Only Filter adds one more argument, a condition string that GetFilterFields builds
 * from Item.SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：内部干系人评价配置
    /// </summary>
    public class RDASysInnerEstimateSet
    {
        // 内部干系人评价配置数据集对象。
        private DBComTables.Sys.TbSysInnerEstimateSet mItem;

        /// <summary>
        /// 数据访问层：内部干系人评价配置类构造函数
        /// </summary>
        public RDASysInnerEstimateSet()
        {
            // Starts with an empty record so SQLParamters can read fields without a null check. If
            // Item is later set to null, SQLParamters throws, because every path reads Item's
            // fields.
            Item = new DBComTables.Sys.TbSysInnerEstimateSet();
        }

        /// <summary>
        /// 获取或设置内部干系人评价配置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysInnerEstimateSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能：根据指令类型获取对应的存储指令和参数
        /// </summary>
        /// <param name="Type">指令的类型</param>
        /// <returns>返回对应的数据存储的指令和参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            // There is no default branch. UpdateState and any type not listed here set no
            // CommandText or CommandType, so the result then holds only the field parameters added
            // below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_InnerEstimateSet_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names no @InnEstID. Update and Delete pass @InnEstID to identify the
                    // row.
                    rValue.ProcParamters = "@DepCode,@RoleCode,@Content,@StanName,@Estimate,@Memo";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_InnerEstimateSet_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@InnEstID,@DepCode,@RoleCode,@Content,@StanName,@Estimate,@Memo";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_InnerEstimateSet_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@InnEstID";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_InnerEstimateSet_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    // The filter condition travels as a single string parameter with a length of
                    // 1000.
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These parameters are added after the switch for every command type, so ProcParamters
            // is what names the subset each procedure takes. The third argument is either a length
            // or a SqlDbType.
            rValue.Add("InnEstID", Item.InnEstID, System.Data.SqlDbType.BigInt);
            rValue.Add("DepCode", Item.DepCode, 20);
            rValue.Add("RoleCode", Item.RoleCode, 20);
            rValue.Add("Content", Item.Content, 50);
            rValue.Add("StanName", Item.StanName, 50);
            rValue.Add("Estimate", Item.Estimate, 50);
            rValue.Add("Memo", Item.Memo, 100);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // With SQLEx null the result is an empty string. Otherwise SQLEx is passed through
            // unchanged, so it must already be a complete condition fragment for the filter
            // procedure.
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
