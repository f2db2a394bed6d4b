/*
 * Builds the stored-procedure parameter set for a material issue record held in Item, covering
 * insert, update, delete and filter. SQLParamters sets the procedure name and its parameter name
 * list for each operation kind. For Filter, it also adds a condition fragment from
 * GetFilterFields, which is keyed on a non-zero IID plus the entity's SQLEx text. All eight entity
 * fields are added afterwards, for every kind.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialUse
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, so it is non-null unless a caller
        /// assigns null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialUse mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialUse()
        {
            this.Item = new DBComTables.Material.TbMaterialUse();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialUse Item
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
		/// 领用信息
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
					#region 新增领用信息
                    DBM.CommandText = "Proc_Material_Use_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Eight names, in the order of the field adds below; Update repeats them, and
					// Delete names only @IID.
					DBM.ProcParamters = "@IID,@MaterialCode,@DepCode,@UserCode,@UseDate,@Ascription,@Manager,@UsePlace";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新领用信息
                    DBM.CommandText = "Proc_Material_Use_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@IID,@MaterialCode,@DepCode,@UserCode,@UseDate,@Ascription,@Manager,@UsePlace";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除领用信息
                    DBM.CommandText = "Proc_Material_Use_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@IID";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查领用信息 
                    DBM.CommandText = "Proc_Material_Use_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    // The filter fragment is the only named input of the filter procedure, though
                    // all eight fields are still added below.
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                // UpdateState sets no command text; the result holds only the field parameters.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
            DBM.Add("MaterialCode", mItem.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            DBM.Add("DepCode", mItem.DepCode, 20);
            DBM.Add("UserCode", mItem.UserCode, 20);
            // UseDate is sent as SmallDateTime, while IID goes as BigInt and MaterialCode as a
            // uniqueidentifier.
            DBM.Add("UseDate", mItem.UseDate, System.Data.SqlDbType.SmallDateTime);
            DBM.Add("Ascription", mItem.Ascription, 100);
            DBM.Add("Manager", mItem.Manager, 50);
            DBM.Add("UsePlace", mItem.UsePlace, 100);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // A zero IID means no IID clause; an IID of 7 gives And IID='7'.
            if (mItem.IID!=0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx text is appended after the IID clause without change; with neither set,
                // the result is empty.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
