/*
 * Maps one maintenance or repair handling row onto stored-procedure calls. The row has two column
 * groups: dispatch fields (plan, sign, dispatcher, units, responsible and dealing persons,
 * content) and completion fields (dates, hours, expenses, acceptance, state, repair level, fault
 * type). Insert and Update name only the dispatch group, while UpdateDown sends HandleContent plus
 * the completion group to a separate procedure. For every type SQLParamters then adds all 21
 * columns from Item, and Filter and GetMaxNum get their SQLEx from GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 保养记录或维修记录科室 操作规则类
    /// 日期:2015-08-20 10:40:47
    /// </summary>
    public class RDAEquipmentMaintainHandle
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentMaintainHandle mItem;
        /// <summary>
        /// 设备 保养记录或维修记录科室 信息
        /// </summary>
        public RDAEquipmentMaintainHandle()
        {
            // The empty row keeps Item non-null, so the 21 field reads in SQLParamters work until
            // a caller assigns null.
            Item = new DBComTables.Equipment.TbEquipmentMaintainHandle();
        }
        /// <summary>
        /// 设备 保养记录或维修记录科室 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentMaintainHandle Item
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

            // This switch has no UpdateState case. A type with no matching case still gets the 21
            // column parameters, but CommandText and ProcParamters are not set here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@HandleID,@CommID,@PlanID,@HandleSign,@DispMan,@DispDate,@Units,@Responsible,@DealMan,@HandleContent";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@HandleID,@CommID,@PlanID,@HandleSign,@DispMan,@DispDate,@Units,@Responsible,@DealMan,@HandleContent";
                    break;
                // UpdateDown maps to the UpdateHandle procedure and names 13 parameters: HandleID,
                // HandleContent and the 11 completion columns. The dispatch fields are not named
                // in this list, yet they are still added below.
                case DbParamtersEnum.UpdateDown:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_UpdateHandle";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@HandleID,@HandleContent,@StartDate,@EndDate,@Hours,@Expenses,@DealSituation,@AcceptanceMan,@AcceptanceDate,@AcceptanceContent,@DealState,@RepairLevel,@FaultType";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@HandleID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_GetMaxNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					// GetMaxNum names CommID besides SQLEx, so both Item.CommID and the filter
					// text built from HandleID and SQLEx count here.
					_Parameter.ProcParamters = "@CommID,@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
			}
			
			// All 21 parameters are added for every type, with whatever values Item holds, even
			// when ProcParamters does not name them.
			_Parameter.Add("HandleID", Item.HandleID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
			_Parameter.Add("PlanID", Item.PlanID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("HandleSign", Item.HandleSign, 50);
			_Parameter.Add("DispMan", Item.DispMan, 20);
			_Parameter.Add("DispDate", Item.DispDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("Units", Item.Units, 50);
			_Parameter.Add("Responsible", Item.Responsible, 50);
			_Parameter.Add("DealMan", Item.DealMan, 50);
			_Parameter.Add("HandleContent", Item.HandleContent, 200);
			_Parameter.Add("StartDate", Item.StartDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("EndDate", Item.EndDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("Hours", Item.Hours, System.Data.SqlDbType.Int);
			// Expenses goes in as text with a numeric third argument, not as a number, so any
			// amount format is carried as a string.
			_Parameter.Add("Expenses", Item.Expenses, 50);
			_Parameter.Add("DealSituation", Item.DealSituation, 200);
			_Parameter.Add("AcceptanceMan", Item.AcceptanceMan, 50);
			_Parameter.Add("AcceptanceDate", Item.AcceptanceDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("AcceptanceContent", Item.AcceptanceContent, 200);
			_Parameter.Add("DealState", Item.DealState, System.Data.SqlDbType.SmallInt);
			_Parameter.Add("RepairLevel", Item.RepairLevel, 50);
			_Parameter.Add("FaultType", Item.FaultType, 50);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            // HandleID 12 with SQLEx " And PlanID=5" gives " And HandleID='12' And PlanID=5".
            // HandleID 0 leaves only SQLEx, and a null SQLEx on top of that gives an empty string.
            if (mItem.HandleID != 0) builder.Append(" And HandleID='" + mItem.HandleID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
