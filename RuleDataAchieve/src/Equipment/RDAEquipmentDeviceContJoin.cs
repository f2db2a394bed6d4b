/*
 * Turns the TbEquipmentDeviceContJoin row held in Item into a DbParamters bundle for the
 * Proc_Equipment_DeviceContJoin stored procedures. SQLParamters picks the procedure and its
 * parameter list from the requested DbParamtersEnum, then adds ContJoinID, ContID and DeviceID
 * from Item. Only the Filter case also calls GetFilterFields to build the SQLEx text. Item must be
 * filled before SQLParamters is called, because each call reads the values Item holds at that
 * moment.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentDeviceContJoin 的摘要说明
    /// </summary>
    public class RDAEquipmentDeviceContJoin
    {

        /// <summary>
        /// Backing field shared by the Item property and GetFilterFields. The constructor fills it,
        /// so it stays non-null unless a caller assigns null, in which case SQLParamters throws a
        /// NullReferenceException when it reads the columns.
        /// </summary>
        private TbEquipmentDeviceContJoin mItem = null;

        public RDAEquipmentDeviceContJoin()
        {
            Item = new TbEquipmentDeviceContJoin();
        }

        public TbEquipmentDeviceContJoin Item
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
            // Only the procedure name and its @-prefixed list differ per case. Insert leaves out
            // @ContJoinID, while Update and Delete carry it as the row key.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_DeviceContJoin_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@ContID,@DeviceID";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_DeviceContJoin_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@ContJoinID,@ContID,@DeviceID";
                    break;
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_DeviceContJoin_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@ContJoinID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_DeviceContJoin_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These three are added after the switch whatever Type was, so every bundle holds all
            // columns, and ProcParamters names the ones the chosen procedure lists.
            Paramter.Add("ContJoinID", Item.ContJoinID, SqlDbType.BigInt);
            Paramter.Add("ContID", Item.ContID, SqlDbType.BigInt);
            Paramter.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // Every clause starts with " And". ContJoinID 12 with SQLEx " And ContID=3" gives "
            // And ContJoinID='12' And ContID=3", and ContJoinID 0 with SQLEx null gives an empty
            // string.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.ContJoinID != 0)
            {
                SQLStr.Append(" And ContJoinID='" + mItem.ContJoinID.ToString() + "'");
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
