/*
 * Produces stored-procedure call descriptions for department leader assignments, where a row links
 * a DepCode, an OprLevelCode and a UserCode. The caller fills Item and calls SQLParamters with an
 * operation kind. The switch sets the procedure and argument list, and then all four fields are
 * added as parameters. For Filter, the condition comes only from Item's SQLEx.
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
	/// 创建于 2016/05/07  
    /// </summary>
	public class RDASysDepartmentLeader 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysDepartmentLeader mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysDepartmentLeader()
        {
            // An empty entity is assigned here so Item is not null before first use.
            this.Item = new TbSysDepartmentLeader();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysDepartmentLeader Item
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
            // UpdateState and any value with no case leave the command unset, while the four field
            // parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_DepartmentLeader_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists no @InfoId, while Update and Delete are keyed on it.
                    Para.ProcParamters = "@DepCode,@OprLevelCode,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_DepartmentLeader_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update takes InfoId first, followed by the same three fields as Insert.
                    Para.ProcParamters = "@InfoId,@DepCode,@OprLevelCode,@UserCode";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_DepartmentLeader_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_DepartmentLeader_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter condition is added before the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // InfoId is passed as an Int here, while related classes use BigInt for their keys.
            Para.Add("InfoId", Item.InfoId,System.Data.SqlDbType.Int);
            Para.Add("DepCode", Item.DepCode,20);
            Para.Add("OprLevelCode", Item.OprLevelCode,20);
            Para.Add("UserCode", Item.UserCode,20);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");

            // No key condition is built here, so the result is SQLEx as given, or an empty string
            // when it is null.
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return (strWhere.ToString());
        }
        #endregion
	}
}
