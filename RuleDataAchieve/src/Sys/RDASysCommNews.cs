/*
 * Produces stored-procedure call descriptions for community news rows, using the entity in Item as
 * the only data source. The caller sets Item's fields and calls SQLParamters with an operation
 * kind. The switch chooses the procedure and its argument list, and then all of Item's fields are
 * added as parameters. For Filter, GetFilterFields builds a condition text from InfoID and SQLEx,
 * and it is sent as one more parameter.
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
	public class RDASysCommNews 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysCommNews mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysCommNews()
        {
            // A fresh entity is assigned so Item is never null after construction. Neither method
            // checks for null, so a caller must not assign null.
            this.Item = new TbSysCommNews();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysCommNews Item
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
            // UpdateState has no body, and unhandled values behave the same way: the result then
            // has no command text or procedure argument list, only the field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_CommNews_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same nine arguments, CommID included. Changing a
                    // column means editing both strings and the Add calls below.
                    Para.ProcParamters = "@InfoID,@CommID,@Heading,@IssueDate,@InfoSource,@InfoType,@IsAudit,@InfoContent,@BullNum";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_CommNews_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@InfoID,@CommID,@Heading,@IssueDate,@InfoSource,@InfoType,@IsAudit,@InfoContent,@BullNum";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_CommNews_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_CommNews_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition string from GetFilterFields is added before the field
                    // parameters, bounded at 1000.
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // All fields are added for every operation, so the parameter set is the same apart
            // from SQLEx on Filter. CommID is passed as an Int, where the bulletin class uses a
            // string code.
            Para.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            Para.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Para.Add("Heading", Item.Heading, 50);
            Para.Add("IssueDate", Item.IssueDate, System.Data.SqlDbType.DateTime);
            Para.Add("InfoSource", Item.InfoSource, 20);
            Para.Add("InfoType", Item.InfoType, 20);
            Para.Add("IsAudit", Item.IsAudit, System.Data.SqlDbType.SmallInt);
            Para.Add("InfoContent", Item.InfoContent, System.Data.SqlDbType.NText);
            Para.Add("BullNum", Item.BullNum, System.Data.SqlDbType.Int);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");
            // Zero InfoID adds no key condition. Example: InfoID 7 and SQLEx null give " And
            // InfoID=7 ".
            if (mItem.InfoID!=0)
            {
                strWhere.Append(" And InfoID=" + mItem.InfoID.ToString() + " ");
            }

            // SQLEx is appended verbatim after the key condition, so it must begin with its own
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
