/*
 * Builds DbParamters bundles for the Proc_Equipment_DeviceMerchandise stored procedures from the
 * TbEquipmentDeviceMerchandise row in Item. SQLParamters selects the procedure by DbParamtersEnum,
 * including a DeleteAll case keyed only on MerchID. It then adds IID, DeviceID, CommID and MerchID
 * from Item. For Filter it also adds a SQLEx string from GetFilterFields, built from IID and
 * Item.SQLEx.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentDeviceMerchandise 的摘要说明
    /// </summary>
    public class RDAEquipmentDeviceMerchandise
    {

        /// <summary>
        /// Shared by the Item property and GetFilterFields. The constructor sets it, so a fresh
        /// instance can build parameters without any assignment.
        /// </summary>
        private TbEquipmentDeviceMerchandise mItem = null;

        public RDAEquipmentDeviceMerchandise()
        {
            Item = new TbEquipmentDeviceMerchandise();
        }

        public TbEquipmentDeviceMerchandise Item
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
                // Insert omits @IID, Update and Delete name it as the row key, and DeleteAll names
                // only @MerchID.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_DeviceMerchandise_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@DeviceID,@CommID,@MerchID";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_DeviceMerchandise_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@IID,@DeviceID,@CommID,@MerchID";
                    break;
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_DeviceMerchandise_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@IID";
                    break;
                // For DeleteAll only MerchID has to be set on Item, because the procedure list
                // names nothing else.
                case DbParamtersEnum.DeleteAll:
                    Paramter.CommandText = "Proc_Equipment_DeviceMerchandise_DeleteAll";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@MerchID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_DeviceMerchandise_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch, so the bundle always carries all four
            // columns. CommID is typed Int, the other three BigInt.
            Paramter.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramter.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            Paramter.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramter.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // IID 0 adds no clause, and IID 4 gives " And IID='4'". Item.SQLEx follows with no
            // separator, so a value like " And MerchID=9" yields " And IID='4' And MerchID=9".
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.IID != 0)
            {
                SQLStr.Append(" And IID='" + mItem.IID.ToString() + "'");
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
