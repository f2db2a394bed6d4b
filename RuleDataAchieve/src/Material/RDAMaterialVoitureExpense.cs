/*
 * Builds the stored-procedure parameter set for a vehicle expense record held in Item.
 * SQLParamters maps each operation kind to a procedure: insert, update and delete by IID, a filter
 * query, and a Calculate query. Calculate takes a date range, a flag and the filter fragment.
 * GetFilterFields builds that fragment from a non-zero IID and the entity's SQLEx text. All
 * expense fields, plus StartDate, EndDate and Flag, are added after the switch for every kind, so
 * the Calculate inputs also come from the entity.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialVoitureExpense
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, so it is non-null unless a caller
        /// assigns null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialVoitureExpense mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialVoitureExpense()
        {
            this.Item = new DBComTables.Material.TbMaterialVoitureExpense();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialVoitureExpense Item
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
		/// 车辆费用信息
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
					#region 新增车辆费用信息
                    DBM.CommandText = "Proc_Material_VoitureExpense_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Seventeen names, in the order of the first seventeen field adds; StartDate,
					// EndDate and Flag are not named here. Update repeats the list.
					DBM.ProcParamters = "@IID,@VoitureCode,@UserCode,@UseTime,@FuelExpense,@PassbyExpense,@ParkingExpense,@CarWashExpense,@MaintenanceExpense,@RepairExpense,@MaintainRoadExpense,@CheckExpense,@TaxExpense,@InsuranceExpense,@AmerceExpense,@OtherExpense,@Memo";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新车辆费用信息
                    DBM.CommandText = "Proc_Material_VoitureExpense_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@IID,@VoitureCode,@UserCode,@UseTime,@FuelExpense,@PassbyExpense,@ParkingExpense,@CarWashExpense,@MaintenanceExpense,@RepairExpense,@MaintainRoadExpense,@CheckExpense,@TaxExpense,@InsuranceExpense,@AmerceExpense,@OtherExpense,@Memo";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除车辆费用信息
                    DBM.CommandText = "Proc_Material_VoitureExpense_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete is keyed by IID alone.
					DBM.ProcParamters = "@IID";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查车辆费用信息 
                    DBM.CommandText = "Proc_Material_VoitureExpense_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                case DbParamtersEnum.Calculate:
					#region 查车辆费用信息 
                    DBM.CommandText = "Proc_Material_VoitureExpenseCalculate_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    // Calculate names a date range, Flag and SQLEx. The first three are filled
                    // from the entity after the switch, and SQLEx just below.
                    DBM.ProcParamters = "@StartDate,@EndDate,@Flag,@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                // UpdateState sets no command text; only the field parameters come back.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
            DBM.Add("VoitureCode", mItem.VoitureCode, 20);
            DBM.Add("UserCode", mItem.UserCode, 20);
            DBM.Add("UseTime", mItem.UseTime, System.Data.SqlDbType.DateTime);
            // Each of the twelve expense amounts, from fuel to other, is typed Decimal.
            DBM.Add("FuelExpense", mItem.FuelExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("PassbyExpense", mItem.PassbyExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("ParkingExpense", mItem.ParkingExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("CarWashExpense", mItem.CarWashExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("MaintenanceExpense", mItem.MaintenanceExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("RepairExpense", mItem.RepairExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("MaintainRoadExpense", mItem.MaintainRoadExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("CheckExpense", mItem.CheckExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("TaxExpense", mItem.TaxExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("InsuranceExpense", mItem.InsuranceExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("AmerceExpense", mItem.AmerceExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("OtherExpense", mItem.OtherExpense, System.Data.SqlDbType.Decimal);
            DBM.Add("Memo", mItem.Memo, System.Data.SqlDbType.NText);
            // These are the range and flag inputs for Calculate, yet they are added for every
            // kind, not only Calculate.
            DBM.Add("StartDate", mItem.StartDate, System.Data.SqlDbType.DateTime);
            DBM.Add("EndDate", mItem.EndDate, System.Data.SqlDbType.DateTime);
            DBM.Add("Flag", mItem.Flag, System.Data.SqlDbType.Int);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // An IID of 0 skips the clause, while an IID of 3 gives And IID='3'. Because Calculate
            // also sends this fragment, a non-zero IID lands there too.
            if (mItem.IID!=0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx text is appended unchanged; the result is empty when IID is 0 and SQLEx is
                // null.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
