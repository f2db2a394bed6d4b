/*
 * Maps a Tb_HSPR_RoomChange record held in Item, whose type comes from the House table namespace,
 * onto stored-procedure calls for insert, update, delete, delete-all and filtered reads.
 * SQLParamters chooses the procedure by operation and then adds the ten record fields as typed
 * parameters. For Filter it first adds the condition string that GetFilterFields builds from
 * ChangeID and SQLEx.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.House;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_RoomChange 的数据访问规则层  
    /// </summary>
    public class RDAHSPRRoomChange
    {
        public RDAHSPRRoomChange()
        {
            Item = new TbHSPRRoomChange();
        }

        private TbHSPRRoomChange mItem;
        public TbHSPRRoomChange Item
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
                    dbParams.CommandText = "Proc_HSPR_RoomChange_Insert";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    // Insert names only @CommID and @OldRoomID, so only those two record values
                    // are listed for it, even though all ten fields are added below.
                    dbParams.ProcParamters = "@CommID,@OldRoomID";
                    break;
                case DbParamtersEnum.Update:
                    dbParams.CommandText = "Proc_HSPR_RoomChange_Update";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ChangeID,@CommID,@RoomID,@OldRoomID,@ChangeType,@ChangeDate,@UserCode,@DelDate,@DelUserCode,@IsDelete";
                    break;
                // Delete and DeleteAll call procedures whose names carry a _tmp part. Delete is
                // keyed by @ChangeID and DeleteAll by @CommID.
                case DbParamtersEnum.Delete:
                    dbParams.CommandText = "Proc_HSPR_RoomChange_tmp_Delete";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ChangeID";
                    break;
                case DbParamtersEnum.DeleteAll:
                    dbParams.CommandText = "Proc_HSPR_RoomChange_tmp_DeleteAll";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_HSPR_RoomChange_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // ChangeID, RoomID and OldRoomID go as BigInt and CommID as Int.
            dbParams.Add("ChangeID", Item.ChangeID, SqlDbType.BigInt);
            dbParams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParams.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dbParams.Add("OldRoomID", Item.OldRoomID, SqlDbType.BigInt);
            dbParams.Add("ChangeType", Item.ChangeType, SqlDbType.SmallInt);
            // ChangeDate and DelDate go as DateTime, ChangeType and IsDelete as SmallInt, and the
            // two user codes as size-20 strings.
            dbParams.Add("ChangeDate", Item.ChangeDate, SqlDbType.DateTime);
            dbParams.Add("UserCode", Item.UserCode, 20);
            dbParams.Add("DelDate", Item.DelDate, SqlDbType.DateTime);
            dbParams.Add("DelUserCode", Item.DelUserCode, 20);
            dbParams.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A ChangeID of zero adds no condition. ChangeID 3 with SQLEx null gives " And
            // ChangeID='3'", and with both unset the filter is an empty string.
            if (mItem.ChangeID != 0)
            {
                sbSQLParam.Append(" And ChangeID='" + mItem.ChangeID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
