/*
 * Builds a DbParamters object for one stored-procedure call on the device-calibration record in
 * Item, which carries DeviceID, CPID and CheckID alongside its own DCID key. SQLParamters selects
 * the procedure and parameter-name list from the DbParamtersEnum value. For Filter and GetMaxNum
 * it adds an SQLEx condition from GetFilterFields, and then it adds every record field for all
 * operations. Item must hold the values before the call.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备校准
    /// </summary>
	public class RDAEquipmentDeviceCheck
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentDeviceCheck()
        {
            // Supplies an empty record so a new instance can build parameters without Item being
            // assigned.
            Item = new TbEquipmentDeviceCheck();
        }

        private TbEquipmentDeviceCheck mItem;
        /// <summary>
        /// 设备校准
        /// </summary>
        public TbEquipmentDeviceCheck Item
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
                    paramters.CommandText = "Proc_Equipment_DeviceCheck_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists all seventeen fields, with IsDelete last.
                    paramters.ProcParamters = "@DCID,@CommID,@DeviceID,@CPID,@CPMode,@CheckID,@Memo,@SubmissionDate,@SubmissionUser,@CalibrationUnit,@CalibrationUser,@Telephone,@CheckFee,@CalibrationState,@CheckResults,@CPContent,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_DeviceCheck_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update's list omits @IsDelete, though its value is still added below.
                    paramters.ProcParamters = "@DCID,@CommID,@DeviceID,@CPID,@CPMode,@CheckID,@Memo,@SubmissionDate,@SubmissionUser,@CalibrationUnit,@CalibrationUser,@Telephone,@CheckFee,@CalibrationState,@CheckResults,@CPContent";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_DeviceCheck_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DCID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_DeviceCheck_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum reuses the Filter text and also lists @CommID, supplied by the field
                // block below.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_DeviceCheck_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // UpdateState, and any value without a case, sets no command text and collects
                // only the fields.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every case reaches this block, so the record's fields always follow any SQLEx
            // parameter.
            paramters.Add("DCID", Item.DCID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            paramters.Add("CPID", Item.CPID, System.Data.SqlDbType.BigInt);
            paramters.Add("CPMode", Item.CPMode, System.Data.SqlDbType.Int);
            paramters.Add("CheckID", Item.CheckID, System.Data.SqlDbType.BigInt);
            paramters.Add("Memo", Item.Memo, 200);
            paramters.Add("SubmissionDate", Item.SubmissionDate, System.Data.SqlDbType.DateTime);
            paramters.Add("SubmissionUser", Item.SubmissionUser, 50);
            paramters.Add("CalibrationUnit", Item.CalibrationUnit, 100);
            paramters.Add("CalibrationUser", Item.CalibrationUser, 50);
            paramters.Add("Telephone", Item.Telephone, 100);
            // CheckFee, CalibrationState and CheckResults pass the number 50 like the other text
            // fields rather than a SqlDbType.
            paramters.Add("CheckFee", Item.CheckFee, 50);
            paramters.Add("CalibrationState", Item.CalibrationState, 50);
            paramters.Add("CheckResults", Item.CheckResults, 50);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            paramters.Add("CPContent", Item.CPContent, 200);
            return paramters;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A DCID of 0 adds no key condition; a DCID of 7 gives " And DCID='7'".
            if (mItem.DCID != 0)
            {
                sb.Append(" And DCID='" + mItem.DCID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key condition and needs its own leading "
                // And" when non-empty.
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
