/*
 * Builds stored-procedure call descriptions for department rows, whose DepCode values form a tree.
 * A child code is its parent's code plus two characters. The caller fills Item and calls
 * SQLParamters. Besides the usual insert, update, delete and filter cases, GetTreeNodeMaxChildNum
 * builds a condition that selects the direct children of Item.DepCode. All of Item's fields are
 * then added as parameters for every operation. For Filter, GetFilterFields turns DepCode and
 * SQLEx into a condition string.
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
	public class RDASysDepartment 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysDepartment mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysDepartment()
        {
            // Item is never null after construction. Both methods read DepCode and other fields
            // without a null check on Item itself.
            this.Item = new TbSysDepartment();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysDepartment Item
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
            StringBuilder strWhere2 = new StringBuilder("");
            DbParamters Para = new DbParamters();
            String SQLEx = "";
            int mSubStrLen = 0;
            int mLength = 0;
            // A null DepCode counts as length 0, so the tree query below then targets top-level
            // codes.
            if (Item.DepCode == null)
            {
                mSubStrLen = 0;
            }
            else
            {
                mSubStrLen = Item.DepCode.Length;
            }
            // Unhandled values, including UpdateState, leave the command unset and only the field
            // parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_Department_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update take the same eight arguments, so a new column must be
                    // added to both strings and to the Add calls.
                    Para.ProcParamters = "@DepCode,@DepName,@Principal,@Memo,@CommID,@IsDelete,@Sort,@IsHide";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_Department_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@DepCode,@DepName,@Principal,@Memo,@CommID,@IsDelete,@Sort,@IsHide";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_Department_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on DepCode alone.
                    Para.ProcParamters = "@DepCode";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_Department_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter text is added ahead of the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    Para.CommandText = "Proc_Sys_Department_GetMaxChildNum";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // A child code is two characters longer than its parent. Example: DepCode "01"
                    // gives mSubStrLen 2 and mLength 4, so the condition is " And
                    // (SUBSTRING(DepCode,1,2) = '01') AND (LEN(DepCode) = 4)". A null DepCode
                    // gives SUBSTRING(DepCode,1,0) = '' and a length of 2, which matches every
                    // two-character code.
                    mLength = mSubStrLen + 2;
                    // Single quotes in DepCode are doubled so the value stays inside the SQL
                    // string literal.
                    SQLEx = " And (SUBSTRING(DepCode,1," + mSubStrLen.ToString() + ") = '" + (Item.DepCode ?? "").Replace("'", "''") + "') AND (LEN(DepCode) = " + mLength.ToString() + ")";
                    strWhere2.Append(SQLEx);
                    Para.Add("SQLEx", strWhere2.ToString(), 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These are added for every Type, GetTreeNodeMaxChildNum included, after any SQLEx
            // parameter.
            Para.Add("DepCode", Item.DepCode,20);
            Para.Add("DepName", Item.DepName,50);
            Para.Add("Principal", Item.Principal,20);
            Para.Add("Memo", Item.Memo,1000);
            Para.Add("CommID", Item.CommID,System.Data.SqlDbType.Int);
            Para.Add("IsDelete", Item.IsDelete,System.Data.SqlDbType.SmallInt);
            Para.Add("Sort", Item.Sort,System.Data.SqlDbType.Int);
            Para.Add("IsHide", Item.IsHide,System.Data.SqlDbType.SmallInt);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");
            // A non-null DepCode gives an exact match, quote-doubled. Example: DepCode "01" gives
            // " And DepCode='01'". An empty string still adds " And DepCode=''".
            if (mItem.DepCode != null)
            {
                strWhere.Append(" And DepCode='" + mItem.DepCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx is appended as given after the DepCode condition, so it needs its own leading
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
