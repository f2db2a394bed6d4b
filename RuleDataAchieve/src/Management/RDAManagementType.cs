/*
 * Maps one management type entity to the parameter set its stored procedures expect. The caller
 * fills Item and then calls SQLParamters with an operation kind. The switch picks the procedure
 * name and its parameter name list. For a filter query, GetFilterFields turns the entity's Code
 * and its SQLEx text into a condition fragment. Both methods read the same mItem, so Item must
 * hold an entity before either runs.
 */
namespace RuleDataAchieve.Management
{
    public class RDAManagementType
    {
        /// <summary>
        /// Entity read by both SQLParamters and GetFilterFields. The constructor fills it. If a
        /// caller assigns null through Item, both methods throw a NullReferenceException on their
        /// first field access.
        /// </summary>
        private DBComTables.Management.TbManagementType mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAManagementType()
        {
            // Starts with an empty entity so SQLParamters can run before a caller supplies one.
            this.Item = new DBComTables.Management.TbManagementType();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Management.TbManagementType Item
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
        /// <summary>
		/// 事项类型
		/// </summary>
        /// <param name="Type">数据库参数实体类型</param>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
			System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters DBM = new KernelDev.DataAccess.DbParamters();

            string tmpStr = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					#region 新增事项类型
                    DBM.CommandText = "Proc_Management_Type_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// ProcParamters lists, in order, the parameter names this procedure takes;
					// Update below reuses the same seven names.
					DBM.ProcParamters = "@Code,@SortCode,@TypeName,@TypeCode,@Sort,@Memo,@IsDelete";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新事项类型
                    DBM.CommandText = "Proc_Management_Type_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@Code,@SortCode,@TypeName,@TypeCode,@Sort,@Memo,@IsDelete";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除事项类型
                    DBM.CommandText = "Proc_Management_Type_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete names only @Code, yet every entity field is still added after the
					// switch.
					DBM.ProcParamters = "@Code";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查事项类型 
                    DBM.CommandText = "Proc_Management_Type_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    // The filter fragment is added here, before the field parameters, so a Filter
                    // set holds SQLEx plus all seven fields.
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                // UpdateState sets no command text or name list; only the field parameters below
                // are added.
                case DbParamtersEnum.UpdateState:
					break;
			}
            // These adds run for every operation kind, so the returned set always carries all
            // seven entity fields.
            DBM.Add("Code", mItem.Code, 36);
            DBM.Add("SortCode", mItem.SortCode, 36);
            DBM.Add("TypeName", mItem.TypeName, 36);
            DBM.Add("TypeCode", mItem.TypeCode, 36);
            DBM.Add("Sort", mItem.Sort, 36);
            DBM.Add("Memo", mItem.Memo, 36);
            DBM.Add("IsDelete", mItem.IsDelete, System.Data.SqlDbType.Int);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.Code != null)
            {
                // Single quotes are doubled before the code is wrapped in quotes, so a'b becomes
                // the clause And Tb_Management_Type.Code='a''b'.
                SQLEx.Append(" And Tb_Management_Type.Code='" + mItem.Code.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The entity's SQLEx text is appended unchanged after the Code clause; with
                // neither set, the method returns an empty string.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
