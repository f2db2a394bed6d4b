/*
 * Maps a Tb_HSPR_KeyDoorDeviceSetting record held in Item onto stored-procedure calls for insert,
 * update, delete, filtered reads and a maximum-number lookup. SQLParamters picks the procedure by
 * operation and adds an SQLEx condition from GetFilterFields for Filter and GetMaxNum. It then
 * adds all twelve record fields, including DeviceAddRess, DeviceAddRessWifi and
 * DeviceAddRessWifiPwd.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_KeyDoorDeviceSetting 的数据访问规则层  
    /// </summary>
    public class RDAHSPRKeyDoorDeviceSetting
    {
        public RDAHSPRKeyDoorDeviceSetting()
        {
            Item = new TbHSPRKeyDoorDeviceSetting();
        }

        private TbHSPRKeyDoorDeviceSetting mItem;
        public TbHSPRKeyDoorDeviceSetting Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();
            string sqlWhereEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParams.CommandText = "Proc_HSPR_KeyDoorDeviceSetting_Insert";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@DoorID,@CommID,@DoorType,@DoorNum,@DoorName,@DeviceAddRess,@BuildSNum,@UnitSNum,@Memo,@IsDelete,@DeviceAddRessWifi,@DeviceAddRessWifiPwd";
                    break;
                case DbParamtersEnum.Update:
                    dbParams.CommandText = "Proc_HSPR_KeyDoorDeviceSetting_Update";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@DoorID,@CommID,@DoorType,@DoorNum,@DoorName,@DeviceAddRess,@BuildSNum,@UnitSNum,@Memo,@IsDelete,@DeviceAddRessWifi,@DeviceAddRessWifiPwd";
                    break;
                case DbParamtersEnum.Delete:
                    dbParams.CommandText = "Proc_HSPR_KeyDoorDeviceSetting_Delete";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@DoorID";
                    break;
                // Filter names only @SQLEx, whose size-1000 parameter is added here before the
                // record fields.
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_HSPR_KeyDoorDeviceSetting_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                // GetMaxNum names @CommID and @SQLEx. SQLEx is added here and CommID comes from
                // the common block after the switch, so the value passed is the record's CommID.
                case DbParamtersEnum.GetMaxNum:
                    dbParams.CommandText = "Proc_HSPR_KeyDoorDeviceSetting_GetMaxNum";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@CommID,@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // DoorID and BuildSNum go as BigInt, CommID and UnitSNum as Int, and DoorType and
            // IsDelete as SmallInt. The text fields are sized 50, except Memo at 200.
            dbParams.Add("DoorID", Item.DoorID, SqlDbType.BigInt);
            dbParams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParams.Add("DoorType", Item.DoorType, SqlDbType.SmallInt);
            dbParams.Add("DoorNum", Item.DoorNum, 50);
            dbParams.Add("DoorName", Item.DoorName, 50);
            dbParams.Add("DeviceAddRess", Item.DeviceAddRess, 50);
            dbParams.Add("BuildSNum", Item.BuildSNum, SqlDbType.BigInt);
            dbParams.Add("UnitSNum", Item.UnitSNum, SqlDbType.Int);
            dbParams.Add("Memo", Item.Memo, 200);
            dbParams.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            dbParams.Add("DeviceAddRessWifi", Item.DeviceAddRessWifi, 50);
            dbParams.Add("DeviceAddRessWifiPwd", Item.DeviceAddRessWifiPwd, 50);
            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A DoorID of zero means no door condition, and DoorID 15 gives " And DoorID='15'". A
            // non-null SQLEx is appended right after it with no separator, so any connector such
            // as " And " has to be part of SQLEx itself.
            if (mItem.DoorID != 0)
            {
                sbSQLParam.Append(" And DoorID='" + mItem.DoorID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
