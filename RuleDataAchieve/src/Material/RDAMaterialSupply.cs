/*
 * Produces the stored-procedure parameter set for a supplier record held in Item. SQLParamters
 * picks the procedure by operation kind: insert, update or delete keyed by CorpCode, a filter
 * query, or a GetMaxNum query. Both queries receive the same condition fragment, which
 * GetFilterFields builds from CorpCode and the entity's SQLEx text. All ten supplier fields are
 * added after the switch, whatever the kind.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialSupply
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, and it becomes null only if a
        /// caller assigns null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialSupply mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialSupply()
        {
            this.Item = new DBComTables.Material.TbMaterialSupply();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialSupply Item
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
		/// 供应商信息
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
					#region 新增供应商信息
                    DBM.CommandText = "Proc_Material_Supply_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Ten names, in the same order as the field parameters added after the switch;
					// Update repeats the list.
					DBM.ProcParamters = "@CorpCode,@CommID,@CorpName,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新供应商信息
                    DBM.CommandText = "Proc_Material_Supply_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@CorpCode,@CommID,@CorpName,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除供应商信息
                    DBM.CommandText = "Proc_Material_Supply_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete is keyed by CorpCode alone.
					DBM.ProcParamters = "@CorpCode";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查供应商信息 
                    DBM.CommandText = "Proc_Material_Supply_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                case DbParamtersEnum.GetMaxNum:
                    #region 查供应商信息获取最大值
                    // GetMaxNum takes the filter fragment as its only named parameter, just like
                    // Filter, so CorpCode and SQLEx on the entity shape its input the same way.
                    DBM.CommandText = "Proc_Material_Supply_GetMaxNum";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    DBM.ProcParamters = "@SQLEx";
                    tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
                    #endregion
                    break;
                // UpdateState sets no procedure; only the field parameters come back.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("CorpCode", mItem.CorpCode, 20);
            DBM.Add("CommID", mItem.CommID, 20);
            DBM.Add("CorpName", mItem.CorpName, 100);
            DBM.Add("CorpProperty", mItem.CorpProperty, 20);
            DBM.Add("Linkman", mItem.Linkman, 50);
            DBM.Add("Telephone", mItem.Telephone, 50);
            DBM.Add("Address", mItem.Address, 100);
            DBM.Add("Production", mItem.Production, 50);
            // Appraise and Memo are given the NText type, while the other text fields pass a
            // numeric argument.
            DBM.Add("Appraise", mItem.Appraise, System.Data.SqlDbType.NText);
            DBM.Add("Memo", mItem.Memo, System.Data.SqlDbType.NText);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.CorpCode != null)
            {
                // A non-null CorpCode becomes a quoted equality clause with single quotes doubled;
                // for example, c'2 gives And CorpCode='c''2'.
                SQLEx.Append(" And CorpCode='" + mItem.CorpCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Extra SQLEx text follows word for word; with no CorpCode and no SQLEx, the
                // fragment is empty.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
