/*
 * Produces DbParamters bundles for the Proc_Equipment_DeviceType stored procedures from the
 * TbEquipmentDeviceType row in Item. SQLParamters picks the procedure by DbParamtersEnum and then
 * adds all five columns of Item. Both Filter and GetMaxNum call GetFilterFields, which joins a
 * DeviceTypeID clause with Item.SQLEx, and pass the result as SQLEx. Item must be filled before
 * each call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentDeviceType 的摘要说明
    /// </summary>
    public class RDAEquipmentDeviceType
    {

        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so the two always refer to
        /// the same row.
        /// </summary>
        private TbEquipmentDeviceType mItem = null;

        public RDAEquipmentDeviceType()
        {
            Item = new TbEquipmentDeviceType();
        }

        public TbEquipmentDeviceType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region  操作参数

        /// <summary>
        /// SQL参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            #region Define
            System.Text.StringBuilder SQLValue = new System.Text.StringBuilder("");
            DbParamters Paramter = new DbParamters();
            string SQLEx = "";
            #endregion

            #region 设置参数
            switch (Type)
            {
                // Insert and Update share one list, @DeviceTypeID included, so an insert passes
                // Item's key value as well.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_DeviceType_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@DeviceTypeID,@CommID,@TypeID,@DeviceName,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_DeviceType_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@DeviceTypeID,@CommID,@TypeID,@DeviceName,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_DeviceType_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@DeviceTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_DeviceType_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;

                // GetMaxNum names @CommID alongside @SQLEx. Its SQLEx comes from the same
                // GetFilterFields call as Filter, so a DeviceTypeID set on Item narrows it too.
                case DbParamtersEnum.GetMaxNum:
                    Paramter.CommandText = "Proc_Equipment_DeviceType_GetMaxNum";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch. DeviceName is given 100 and Memo 200 as their
            // integer argument, while the numeric columns get a SqlDbType.
            Paramter.Add("DeviceTypeID", Item.DeviceTypeID, SqlDbType.BigInt);
            Paramter.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramter.Add("TypeID", Item.TypeID, SqlDbType.BigInt);
            Paramter.Add("DeviceName", Item.DeviceName, 100);
            Paramter.Add("Memo", Item.Memo, 200);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // DeviceTypeID 0 adds no clause, and DeviceTypeID 6 with SQLEx " And TypeID=2" gives "
            // And DeviceTypeID='6' And TypeID=2". A null SQLEx simply contributes nothing.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.DeviceTypeID != 0)
            {
                SQLStr.Append(" And DeviceTypeID='" + mItem.DeviceTypeID.ToString() + "'");
            }


            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }

            return SQLStr.ToString();
        }
        #endregion
    }
}
