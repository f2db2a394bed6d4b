/*
 * Builds stored procedure parameters for the role record held in Item. The operation value selects
 * insert, update, delete, filter or the child-count lookup. Filter takes its condition from
 * GetFilterFields. The child lookup builds its own condition from RoleCode, treating a child as a
 * code two characters longer that starts with the parent code. RoleCode, RoleName and RoleDescribe
 * are added afterwards for every operation.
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
	#region 角色定义表信实现类
	/// <summary>
	/// 角色定义表信实现类
	/// </summary>
	public class RDASystemRole
	{
		private TbSystemRole mItem; 
		// 构造函数
		public RDASystemRole()
		{
			// Creates an empty role so Item is usable before a caller sets it.
			mItem = new TbSystemRole();
		}
		/// <summary>
		/// 设置或获取角色定义表信对象
		/// </summary>
		public TbSystemRole Item 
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
            int NextNodeLen = 0;
            int ParentIIDLen = 0;
            // Parent prefix length. A null RoleCode counts as 0, giving a prefix test that every
            // row passes.
            if (Item.RoleCode == null) { ParentIIDLen = 0; } else { ParentIIDLen = Item.RoleCode.Length; }

			switch (Type)
			{
				case DbParamtersEnum.Insert:
					dbparams.CommandText = "Proc_System_Role_Insert";
					dbparams.CommandType = CommandType.StoredProcedure;
					// Insert and Update share the three-field list; Delete keys on RoleCode alone.
					dbparams.ProcParamters = "@RoleCode,@RoleName,@RoleDescribe";
					break;
				case DbParamtersEnum.Update:
					dbparams.CommandText = "Proc_System_Role_Update";
					dbparams.CommandType = CommandType.StoredProcedure;
					dbparams.ProcParamters = "@RoleCode,@RoleName,@RoleDescribe";
					break;
				case DbParamtersEnum.Delete:
					dbparams.CommandText = "Proc_System_Role_Delete";
					dbparams.CommandType = CommandType.StoredProcedure;
					dbparams.ProcParamters = "@RoleCode";
					break;
				case DbParamtersEnum.Filter:
					dbparams.CommandText = "Proc_System_Role_Filter";
					dbparams.CommandType = CommandType.StoredProcedure;
					dbparams.ProcParamters = "@SQLEx";
					tmpFields = GetFilterFields();
					dbparams.Add("SQLEx", tmpFields, 1000);
					break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    dbparams.CommandText = "Proc_System_Role_GetMaxChildNum";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    // Example: RoleCode 0103 (length 4) gives NextNodeLen 6 and the condition '
                    // And (SUBSTRING(RoleCode,1,4) = '0103') AND (LEN(RoleCode) = 6)', which
                    // matches direct children such as 010301. A null code selects the
                    // two-character top-level roles.
                    NextNodeLen = ParentIIDLen + 2;
                    // Quotes in the code are doubled so the value stays a single SQL string
                    // literal.
                    tmpFields = " And (SUBSTRING(RoleCode,1," + ParentIIDLen.ToString() + ") = '" + (Item.RoleCode == null ? "" : Item.RoleCode.Replace("'", "''")) + "') AND (LEN(RoleCode) = " + NextNodeLen.ToString() + ")";
                    SBParent.Append(tmpFields);
                    dbparams.Add("SQLEx", SBParent.ToString(), 1000);
                    break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// These are added after the switch whichever case ran; the code uses length 20, the
			// name 50, and the description goes as NText.
			dbparams.Add("RoleCode", Item.RoleCode, 20);
			dbparams.Add("RoleName", Item.RoleName, 50);
			dbparams.Add("@RoleDescribe", Item.RoleDescribe, SqlDbType.NText);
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

            // A null or empty RoleCode adds nothing. Otherwise the code, with quotes doubled,
            // becomes an equality clause followed by a space.
            if ((mItem.RoleCode != null) && (mItem.RoleCode != "")) { SQLEx.Append(" And RoleCode='" + mItem.RoleCode.ToString().Replace("'", "''") +"' "); }

			// Extra conditions from Item.SQLEx come last, unchanged; with neither set the result
			// is empty.
			if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

			return SQLEx.ToString();
		}
		#endregion

	}
	#endregion
}
