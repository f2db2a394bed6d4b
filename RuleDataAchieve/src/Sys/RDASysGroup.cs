/*
 * Produces stored-procedure call descriptions for group rows, keyed by GroupCode. The caller fills
 * Item and calls SQLParamters. The switch chooses the procedure and argument list, and then all
 * seven fields are added as parameters whatever the operation. For Filter, GetFilterFields builds
 * a condition from GroupCode and SQLEx.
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
	public class RDASysGroup 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysGroup mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysGroup()
        {
            // Item is assigned an empty entity so both methods have an object to read.
            this.Item = new TbSysGroup();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysGroup Item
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
            // UpdateState, and values with no case, leave the command unset while the field
            // parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_Group_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert alone lists @UserCode.
                    Para.ProcParamters = "@GroupCode,@GroupName,@GroupDescribe,@CommID,@GroupLead,@GroupType,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_Group_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update lists the same arguments as Insert minus UserCode, so UserCode is not
                    // among the arguments named here.
                    Para.ProcParamters = "@GroupCode,@GroupName,@GroupDescribe,@CommID,@GroupLead,@GroupType";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_Group_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on GroupCode alone.
                    Para.ProcParamters = "@GroupCode";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_Group_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter text is added ahead of the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // GroupCode is bounded at 36. UserCode is added even for Update, where it is not
            // listed.
            Para.Add("GroupCode", Item.GroupCode, 36);
            Para.Add("GroupName", Item.GroupName, 40);
            Para.Add("GroupDescribe", Item.GroupDescribe, 1000);
            Para.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Para.Add("GroupLead", Item.GroupLead, 20);
            Para.Add("GroupType", Item.GroupType, System.Data.SqlDbType.Int);
            Para.Add("UserCode", Item.UserCode, 50);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");
            // A non-null GroupCode, even an empty one, adds an exact quote-doubled match. Example:
            // "G1" gives " And GroupCode='G1'".
            if (mItem.GroupCode != null)
            {
                strWhere.Append(" And GroupCode='" + mItem.GroupCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx is appended after the GroupCode condition unchanged, so it needs a leading
            // And.
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return (strWhere.ToString());
        }
        #endregion
	}
}
