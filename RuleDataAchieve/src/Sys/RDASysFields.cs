/*
 * Builds stored-procedure call descriptions for per-user field selection rows, keyed by ID. The
 * caller fills Item and calls SQLParamters. The switch picks the procedure and argument list, and
 * then all five fields are added as string parameters. For Filter, the condition is just Item's
 * SQLEx.
 */
using System;
using DBComTables;
using System.Text;
using DBComTables.Sys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 系统标头信息表 数据访问类
	/// 创建于 2017-01-23  
    /// </summary>
	public class RDASysFields 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysFields mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysFields()
        {
            // Item is initialised to an empty entity so it is not null before first use.
            this.Item = new TbSysFields();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysFields Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        #endregion

        #region 数据库操作


        /// <summary>
        /// 生成用于执行数据库操作的参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strWhere = new StringBuilder("");
            DbParamters Para = new DbParamters();
            String SQLEx = "";
            // Unhandled values such as UpdateState leave the command unset, but the field
            // parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_Fields_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update take the same five arguments, ID included, so the caller
                    // supplies ID on insert.
                    Para.ProcParamters = "@ID,@UserCode,@FiledsName,@FiledsCode,@TypeCode";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_Fields_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@ID,@UserCode,@FiledsName,@FiledsCode,@TypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_Fields_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on ID alone.
                    Para.ProcParamters = "@ID";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_Fields_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter condition is added before the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Every field here is a string. ID, UserCode and TypeCode are bounded at 36, and
            // FiledsName and FiledsCode at 3999.
            Para.Add("ID", Item.ID,36);
            Para.Add("UserCode", Item.UserCode,36);
            Para.Add("FiledsName", Item.FiledsName,3999);
            Para.Add("FiledsCode", Item.FiledsCode,3999);
            Para.Add("TypeCode", Item.TypeCode,36);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");

            // No key condition is built, so the result is SQLEx as given, or an empty string when
            // it is null.
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return (strWhere.ToString());
        }
        #endregion
	}
}
