/*
 * Builds stored-procedure call descriptions for maintenance records. SQLParamters sets the
 * procedure name and parameter-name list for the requested command type, then adds all five fields
 * of the record. For Filter, the only condition is the caller's SQLEx text, passed through
 * GetFilterFields.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：维护记录
    /// </summary>
    public class RDASysMaint
    {
        // 数据集对象。
        private DBComTables.Sys.TbSysMaint mItem;

        /// <summary>
        /// 维护记录类构造函数
        /// </summary>
        public RDASysMaint()
        {
            // The constructor creates an empty record so mItem is never null before the caller
            // assigns one.
            Item = new DBComTables.Sys.TbSysMaint();
        }

        /// <summary>
        /// 获取或设置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysMaint Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能：根据指令类型获取对应的存档指令和参数
        /// </summary>
        /// <param name="Type">指令的类型</param>
        /// <returns>返回对应的数据存储的指令和参数</returns>
       
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_Maint_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one list that includes @MaintCode, so Insert takes
                    // the code from the caller.
                    rValue.ProcParamters = "@MaintCode,@MaintContent,@UserCode,@MaintDate,@Flag";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_Maint_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MaintCode,@MaintContent,@UserCode,@MaintDate,@Flag";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_Maint_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MaintCode";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_Maint_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                // UpdateState sets no procedure, so only the field parameters below end up in the
                // result.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // mItem is the same object the Item property returns. MaintContent and UserCode are
            // both limited to a length of 30.
            rValue.Add("MaintCode", mItem.MaintCode, System.Data.SqlDbType.Int);
            rValue.Add("MaintContent", mItem.MaintContent, 30);
            rValue.Add("UserCode", mItem.UserCode,30);
            rValue.Add("MaintDate", mItem.MaintDate, System.Data.SqlDbType.DateTime);
            rValue.Add("Flag", mItem.Flag, System.Data.SqlDbType.Int);
            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // With no SQLEx the filter string is empty. Otherwise it is used unchanged.
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}
