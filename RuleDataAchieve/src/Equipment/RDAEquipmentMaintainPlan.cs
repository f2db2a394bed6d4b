/*
 * Maps one maintenance or repair plan row for a device onto stored-procedure calls. The row
 * carries the plan, community, device and genre IDs, cycle, last and list dates, units, hours,
 * expenses, responsible person, memo, content, materials and two flags. SQLParamters picks the
 * procedure and parameter-name list by operation type, then adds all 16 columns from Item. Filter
 * and GetMaxNum take their SQLEx from GetFilterFields, which reads PlanID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 科室设备保养或维修计划表 操作规则类
    /// 日期:2015-08-20 09:15:53
    /// </summary>
    public class RDAEquipmentMaintainPlan
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentMaintainPlan mItem;
        /// <summary>
        /// 设备 科室设备保养或维修计划表 信息
        /// </summary>
        public RDAEquipmentMaintainPlan()
        {
            // The empty row keeps Item non-null, so SQLParamters can read all 16 fields without a
            // null check until a caller assigns null.
            Item = new DBComTables.Equipment.TbEquipmentMaintainPlan();
        }
        /// <summary>
        /// 设备 科室设备保养或维修计划表 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentMaintainPlan Item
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

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder builder = new StringBuilder("");
            DbParamters _Parameter = new DbParamters();
            string sFilterString = "";

            // Insert and Update share one 16-name list, so PlanID is supplied by the caller on
            // insert too. Delete keys on PlanID alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_MaintainPlan_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@PlanID,@CommID,@DeviceID,@GenreID,@Cycle,@LastDate,@ListDate,@Units,@WorkingHours,@Expenses,@Responsible,@Memo,@Content,@Materials,@IsDis,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_MaintainPlan_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@PlanID,@CommID,@DeviceID,@GenreID,@Cycle,@LastDate,@ListDate,@Units,@WorkingHours,@Expenses,@Responsible,@Memo,@Content,@Materials,@IsDis,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_MaintainPlan_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@PlanID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_MaintainPlan_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _Parameter.CommandText = "Proc_Equipment_MaintainPlan_GetMaxNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					// GetMaxNum names CommID as well as SQLEx. Both Item.CommID and the filter
					// text built from PlanID and SQLEx are named for this call.
					_Parameter.ProcParamters = "@CommID,@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.UpdateState:			
					break;
			}
			
			// These 16 adds run for every type, after any SQLEx, so a Delete or Filter call also
			// carries every column value from Item.
			_Parameter.Add("PlanID", Item.PlanID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
			_Parameter.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("GenreID", Item.GenreID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("Cycle", Item.Cycle, System.Data.SqlDbType.Int);
			_Parameter.Add("LastDate", Item.LastDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("ListDate", Item.ListDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("Units", Item.Units, 50);
			_Parameter.Add("WorkingHours", Item.WorkingHours, System.Data.SqlDbType.Int);
			_Parameter.Add("Expenses", Item.Expenses, 20);
			_Parameter.Add("Responsible", Item.Responsible, 50);
			_Parameter.Add("Memo", Item.Memo, 200);
			_Parameter.Add("Content", Item.Content, 500);
			_Parameter.Add("Materials", Item.Materials, 500);
			// IsDis and IsDelete are both sent as SmallInt.
			_Parameter.Add("IsDis", Item.IsDis, System.Data.SqlDbType.SmallInt);
			_Parameter.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            // PlanID 21 with SQLEx " And DeviceID=7" yields " And PlanID='21' And DeviceID=7".
            // PlanID 0 with a null SQLEx yields an empty string.
            if (mItem.PlanID != 0) builder.Append(" And PlanID='" + mItem.PlanID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
