/*
 * Builds the stored-procedure parameter set for a material outbound detail record held in Item.
 * SQLParamters chooses a procedure by operation kind: insert, update or delete of a row by IID, or
 * delete of a whole batch by OutBatchCode. Three query kinds also exist, and each receives the
 * same filter fragment from GetFilterFields. After the switch every entity field is added,
 * whatever the kind, and Item must hold a non-null entity before SQLParamters runs.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialOut
    {
        /// <summary>
        /// Entity read by both methods. The constructor fills it, so it is not null unless a caller
        /// replaces it with null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialOut mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialOut()
        {
            this.Item = new DBComTables.Material.TbMaterialOut();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialOut Item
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
		/// 出入库明细表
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
					#region 新增物资出入库
                    DBM.CommandText = "Proc_Material_Out_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Nine names, in the same order as the nine field parameters added after the
					// switch; Update repeats this list.
					DBM.ProcParamters = "@IID,@MaterialCode,@OutBatchCode,@OutTime,@OutAmount,@OutUnitPrice,@OutPlace,@ClientCode,@OutTypeCode";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新物资出入库
                    DBM.CommandText = "Proc_Material_Out_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@IID,@MaterialCode,@OutBatchCode,@OutTime,@OutAmount,@OutUnitPrice,@OutPlace,@ClientCode,@OutTypeCode";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除物资出入库
                    DBM.CommandText = "Proc_Material_Out_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// A single detail row is removed by its IID.
					DBM.ProcParamters = "@IID";
					#endregion
					break;
                case DbParamtersEnum.DeleteMain:
                    #region 删除出入库主表记录
                    DBM.CommandText = "Proc_Material_Out_Two_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    // DeleteMain calls the batch procedure and names only @OutBatchCode, so it is
                    // keyed by batch code rather than by row IID.
                    DBM.ProcParamters = "@OutBatchCode";
                    #endregion
                    break;
				case DbParamtersEnum.Filter:
					#region 查物资出入库 
                    DBM.CommandText = "Proc_Material_Out_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    // Filter, LiveFilter and ListFilter differ only in procedure name; each one
                    // gets the same fragment from GetFilterFields.
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                case DbParamtersEnum.LiveFilter:
					#region 查物资出入库 
                    DBM.CommandText = "Proc_Material_Out_Filter_All";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    DBM.ProcParamters = "@SQLEx";
                    tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.ListFilter:
                    #region 查物资出库列表
                    DBM.CommandText = "Proc_Material_Out_Filter_Two";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    DBM.ProcParamters = "@SQLEx";
                    tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
                    #endregion
                    break;
                // UpdateState and SearchFilter set no command, so the returned set then holds only
                // the field parameters.
                case DbParamtersEnum.UpdateState:
					break;
                case DbParamtersEnum.SearchFilter:
                    break;
			}
            // IID goes as BigInt, MaterialCode as a uniqueidentifier, OutTime as DateTime, and the
            // amount and unit price as Decimal.
            DBM.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
            DBM.Add("MaterialCode", mItem.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            DBM.Add("OutBatchCode", mItem.OutBatchCode, 20);
            DBM.Add("OutTime", mItem.OutTime, System.Data.SqlDbType.DateTime);
            DBM.Add("OutAmount", mItem.OutAmount, System.Data.SqlDbType.Decimal);
            DBM.Add("OutUnitPrice", mItem.OutUnitPrice, System.Data.SqlDbType.Decimal);
            DBM.Add("OutPlace", mItem.OutPlace, 100);
            DBM.Add("ClientCode", mItem.ClientCode, 50);
            DBM.Add("OutTypeCode", mItem.OutTypeCode, 50);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // An IID of 0 means no IID clause; any other value, such as 15, adds And IID='15'.
            // Being numeric, it needs no quote escaping.
            if (mItem.IID!=0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Free-form SQLEx text from the entity follows the IID clause unchanged; if
                // neither is set, the result is empty.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
