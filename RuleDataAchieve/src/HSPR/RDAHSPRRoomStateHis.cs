/*
 * Builds stored-procedure calls for a room-state change record: community, room, old and new
 * state, user, date and memo. Its record type comes from DBComTables.House. SQLParamters picks the
 * procedure and name list by command type and adds all eight field values. For Filter it first
 * adds the condition from GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

//调用公共命名空间
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 业务层：对应后台RoomStateHis
    /// </summary>
    public class RDAHSPRRoomStateHis
    {
        /// <summary>
        /// The record both methods read. The constructor gives it a new record.
        /// </summary>
        private DBComTables.House.TbHSPRRoomStateHis mItem;
        public RDAHSPRRoomStateHis()
        {
            Item = new DBComTables.House.TbHSPRRoomStateHis();
        }
        /// <summary>
        /// 获取设置属性
        /// </summary>
        public DBComTables.House.TbHSPRRoomStateHis Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        //创建存储过程
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbFields = new StringBuilder("");
            DbParamters DbParam = new DbParamters();
            string txtFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbParam.CommandText = "Proc_HSPR_RoomStateHis_Insert";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@CommID,@RoomID,@NewRoomState,@RoomState,@UserCode,@ChangeDate,@ChangeMemo";
                    break;
                case DbParamtersEnum.Update:
                    DbParam.CommandText = "Proc_HSPR_RoomStateHis_Update";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    // Update names only @IID, @UserCode and @ChangeDate. The room, the two states
                    // and the memo are not in its list.
                    DbParam.ProcParamters = "@IID,@UserCode,@ChangeDate";
                    break;
                case DbParamtersEnum.Delete:
                    DbParam.CommandText = "Proc_HSPR_RoomStateHis_Delete";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    DbParam.CommandText = "Proc_HSPR_RoomStateHis_Filter";
                    DbParam.CommandType = CommandType.StoredProcedure;
                    DbParam.ProcParamters = "@SQLEx";
                    //获取搜索条件
                    txtFields = GetFilterFields();
                    // Only Filter adds the condition text, under SQLEx with 1000.
                    DbParam.Add("SQLEx", txtFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // All eight values are added for every Type. Both states go as Int, RoomID as BigInt
            // and ChangeDate as DateTime.
            DbParam.Add("IID", mItem.IID, SqlDbType.BigInt);
            DbParam.Add("CommID", mItem.CommID, SqlDbType.Int);
            DbParam.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            DbParam.Add("NewRoomState", mItem.NewRoomState, SqlDbType.Int);
            DbParam.Add("RoomState", mItem.RoomState, SqlDbType.Int);
            DbParam.Add("UserCode", mItem.UserCode, 20);
            DbParam.Add("ChangeDate", mItem.ChangeDate, SqlDbType.DateTime);
            DbParam.Add("ChangeMemo", mItem.ChangeMemo, 200);

            return DbParam;
        }

        //创建过滤条件
        private string GetFilterFields()
        {
            StringBuilder sbFields = new StringBuilder("");
            // IID 0 adds no term. Otherwise the ID is quoted: 20 gives " And IID='20'", and any
            // SQLEx text follows it as given.
            if (mItem.IID != 0)
            {
                sbFields.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbFields.Append(mItem.SQLEx.ToString());
            }
            return sbFields.ToString();
        }
    }

}
