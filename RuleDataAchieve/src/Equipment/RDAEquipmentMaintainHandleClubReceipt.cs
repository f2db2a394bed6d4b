/*
 * Maps one row of a log of withdrawn maintenance or repair records (IID, CommID, HandleID,
 * ReceiptSign) onto stored-procedure calls. SQLParamters picks the procedure and the names it
 * takes by operation type, then adds all four columns from Item. Only Filter runs GetFilterFields,
 * which builds a condition from IID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 科室设备保养或维修记录撤销记录 操作规则类
    /// 日期:2015-08-22 10:42:37
    /// </summary>
    public class RDAEquipmentMaintainHandleClubReceipt
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentMaintainHandleClubReceipt mItem;
        /// <summary>
        /// 设备 科室设备保养或维修记录撤销记录 信息
        /// </summary>
        public RDAEquipmentMaintainHandleClubReceipt()
        {
            // Creating the row here keeps Item non-null, which the field reads in SQLParamters
            // depend on.
            Item = new DBComTables.Equipment.TbEquipmentMaintainHandleClubReceipt();
        }
        /// <summary>
        /// 设备 科室设备保养或维修记录撤销记录 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentMaintainHandleClubReceipt Item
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

            // Insert names CommID, HandleID and ReceiptSign without IID. Update names all four,
            // and Delete names IID alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    //系统自动生成流水号(IID)
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Club_Receipt_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@CommID,@HandleID,@ReceiptSign";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Club_Receipt_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					// Update and Delete both name IID, so Item.IID must hold the record's serial
					// number before those calls.
					_Parameter.ProcParamters = "@IID,@CommID,@HandleID,@ReceiptSign";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Club_Receipt_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_MaintainHandle_Club_Receipt_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.UpdateState:			
					break;
			}
			
			// Added for every type after the switch. All three IDs go in as BigInt, and
			// ReceiptSign goes in as text with a numeric third argument.
			_Parameter.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("HandleID", Item.HandleID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("ReceiptSign", Item.ReceiptSign, 20);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            // IID 30 with a null SQLEx gives " And IID='30'". IID 0 with SQLEx " And HandleID=9"
            // gives just " And HandleID=9".
            if (mItem.IID != 0) builder.Append(" And IID='" + mItem.IID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
