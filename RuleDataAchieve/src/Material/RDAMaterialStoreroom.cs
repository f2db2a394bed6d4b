/*
 * Builds the stored-procedure parameter set for a storeroom record held in Item. SQLParamters
 * selects an insert, update, delete or filter procedure by operation kind, then always adds the
 * two entity fields, StoreroomCode and StoreroomName. For filtering, GetFilterFields turns
 * StoreroomCode and the entity's SQLEx text into one condition fragment, which is passed as a
 * single parameter.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialStoreroom
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, so it is non-null unless replaced
        /// with null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialStoreroom mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialStoreroom()
        {
            this.Item = new DBComTables.Material.TbMaterialStoreroom();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialStoreroom Item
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
		/// 仓库基本信息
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
					#region 新增仓库基本信息
                    DBM.CommandText = "Proc_Material_Storeroom_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update name both fields; Delete below names only the code.
					DBM.ProcParamters = "@StoreroomCode,@StoreroomName";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新仓库基本信息
                    DBM.CommandText = "Proc_Material_Storeroom_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@StoreroomCode,@StoreroomName";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除仓库基本信息
                    DBM.CommandText = "Proc_Material_Storeroom_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@StoreroomCode";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查仓库基本信息 
                    DBM.CommandText = "Proc_Material_Storeroom_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    // Added before the two field parameters, so a Filter set holds SQLEx,
                    // StoreroomCode and StoreroomName.
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                // UpdateState leaves the command text unset and returns just the two field
                // parameters.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("StoreroomCode", mItem.StoreroomCode, 20);
            DBM.Add("StoreroomName", mItem.StoreroomName, 50);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.StoreroomCode!=null)
            {
                // Quotes in the code are doubled, so x'1 yields And StoreroomCode='x''1'; a null
                // code adds no clause.
                SQLEx.Append(" And StoreroomCode='" + mItem.StoreroomCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Any extra condition text in the entity is appended unchanged; the result is
                // empty when both values are null.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
