/*
 * Turns the calibration-plan entity in Item into a DbParamters object that names one stored
 * procedure and carries the plan's fields. SQLParamters chooses the procedure and its
 * parameter-name list from the DbParamtersEnum value. For Filter and GetMaxNum it adds an SQLEx
 * condition, and for every operation it adds all plan fields. GetFilterFields derives that
 * condition from CPID and the entity's SQLEx, so Item must be filled before the call.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 校准计划
    /// </summary>
	public class RDAEquipmentCalibrationPlan
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentCalibrationPlan()
        {
            // Gives Item a default entity so the methods below can read its fields without a prior
            // assignment.
            Item = new TbEquipmentCalibrationPlan();
        }

        private TbEquipmentCalibrationPlan mItem;
        /// <summary>
        /// 校准计划
        /// </summary>
        public TbEquipmentCalibrationPlan Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  SQL DbParamters扩展方法
        /// </summary>
        /// <param name="Type">SQL扩展方法类型</param>
        /// <returns>SQL扩展方法</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Equipment_CalibrationPlan_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists all eleven fields, IsDis and IsDelete included.
                    paramters.ProcParamters = "@CPID,@CommID,@DeviceID,@CPMode,@LastCPDate,@CPCycle,@PlanDate,@CheckID,@Memo,@IsDis,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_CalibrationPlan_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update's list leaves out @IsDis and @IsDelete, though their values are still
                    // added below.
                    paramters.ProcParamters = "@CPID,@CommID,@DeviceID,@CPMode,@LastCPDate,@CPCycle,@PlanDate,@CheckID,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_CalibrationPlan_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CPID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_CalibrationPlan_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum uses the same filter text as Filter and also lists @CommID, whose
                // value is added with the entity fields below.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_CalibrationPlan_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // UpdateState, and any value without its own case, sets no command text and only
                // collects the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every case reaches this block, so the plan's fields always follow any SQLEx
            // parameter.
            paramters.Add("CPID", Item.CPID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            paramters.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            paramters.Add("CPMode", Item.CPMode, System.Data.SqlDbType.SmallInt);
            paramters.Add("LastCPDate", Item.LastCPDate, System.Data.SqlDbType.DateTime);
            paramters.Add("CPCycle", Item.CPCycle, System.Data.SqlDbType.Int);
            paramters.Add("PlanDate", Item.PlanDate, System.Data.SqlDbType.DateTime);
            paramters.Add("CheckID", Item.CheckID, System.Data.SqlDbType.BigInt);
            paramters.Add("Memo", Item.Memo, 500);
            paramters.Add("IsDis", Item.IsDis, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
            return paramters;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A CPID of 0 means no key condition; otherwise CPID 15, for example, gives " And
            // CPID='15'".
            if (mItem.CPID != 0)
            {
                sb.Append(" And CPID='" + mItem.CPID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key condition, so extra conditions must
                // bring their own leading " And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
