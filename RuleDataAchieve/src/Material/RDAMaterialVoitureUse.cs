/*
 * Builds the stored-procedure parameter set for a vehicle trip record held in Item. SQLParamters
 * covers insert, update and delete by IID, a filter query, and a Calculate query that takes a date
 * range, a flag and the filter fragment. GetFilterFields builds that fragment from a non-zero IID
 * and the entity's SQLEx text. Every entity field is added after the switch, whatever the kind.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialVoitureUse
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, so it is non-null unless a caller
        /// assigns null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialVoitureUse mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialVoitureUse()
        {
            this.Item = new DBComTables.Material.TbMaterialVoitureUse();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialVoitureUse Item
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
		/// 车辆运行信息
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
					#region 新增车辆运行信息
                    DBM.CommandText = "Proc_Material_VoitureUse_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Thirteen names, which Update repeats. The add order below differs:
					// StartDate, EndDate and Flag come between EndMilemeter and IntendEndDate, and
					// Driver follows IntendEndDate.
					DBM.ProcParamters = "@IID,@VoitureCode,@UserCode,@UseStartTime,@UseEndTime,@InceptAddress,@MainContent,@StartMilemeter,@EndMilemeter,@Driver,@IntendEndDate,@UseNames,@Remark";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新车辆运行信息
                    DBM.CommandText = "Proc_Material_VoitureUse_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@IID,@VoitureCode,@UserCode,@UseStartTime,@UseEndTime,@InceptAddress,@MainContent,@StartMilemeter,@EndMilemeter,@Driver,@IntendEndDate,@UseNames,@Remark";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除车辆运行信息
                    DBM.CommandText = "Proc_Material_VoitureUse_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete is keyed by IID alone.
					DBM.ProcParamters = "@IID";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查车辆运行信息 
                    DBM.CommandText = "Proc_Material_VoitureUse_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                case DbParamtersEnum.Calculate:
					#region 查车辆运行信息 
                    DBM.CommandText = "Proc_Material_VoitureUseCalculate_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    // Calculate names a date range, Flag and SQLEx. The first three are filled
                    // from the entity after the switch, and SQLEx just below.
                    DBM.ProcParamters = "@StartDate,@EndDate,@Flag,@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                // UpdateState sets no command text; only the field parameters are returned.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
            DBM.Add("VoitureCode", mItem.VoitureCode, 20);
            DBM.Add("UserCode", mItem.UserCode, 20);
            DBM.Add("UseStartTime", mItem.UseStartTime, System.Data.SqlDbType.DateTime);
            DBM.Add("UseEndTime", mItem.UseEndTime, System.Data.SqlDbType.DateTime);
            DBM.Add("InceptAddress", mItem.InceptAddress, 100);
            DBM.Add("MainContent", mItem.MainContent, 200);
            DBM.Add("StartMilemeter", mItem.StartMilemeter, 30);
            DBM.Add("EndMilemeter", mItem.EndMilemeter, 30);
            // These are Calculate's range and flag, yet they are added for every kind, including
            // Insert and Update, whose name lists omit them.
            DBM.Add("StartDate", mItem.StartDate, System.Data.SqlDbType.DateTime);
            DBM.Add("EndDate", mItem.EndDate, System.Data.SqlDbType.DateTime);
            DBM.Add("Flag", mItem.Flag, System.Data.SqlDbType.Int);
            DBM.Add("IntendEndDate", mItem.IntendEndDate, System.Data.SqlDbType.DateTime);
            DBM.Add("Driver", mItem.Driver, 50);
            DBM.Add("UseNames", mItem.UseNames, 50);
            DBM.Add("Remark", mItem.Remark, System.Data.SqlDbType.NText);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // A zero IID means no clause, while an IID of 12 gives And IID='12'. Calculate
            // receives this same fragment.
            if (mItem.IID!=0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after the IID clause unchanged; the result is empty when
                // neither is set.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
