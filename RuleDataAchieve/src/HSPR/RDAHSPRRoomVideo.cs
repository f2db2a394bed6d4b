/*
 * Builds stored-procedure call data for one TbHSPRRoomVideo record, which stores a room, its old
 * and new customer IDs, a change date and a user code. SQLParamters selects the procedure name and
 * parameter-name list per operation, then adds every Item field. Filter also receives a SQLEx
 * condition from GetFilterFields. Item has to be populated before the call, since values are read
 * from it then.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;


namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRoomVideo
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it uses the same record
        /// SQLParamters reads.
        /// </summary>
        private TbHSPRRoomVideo mItem;

        /// <summary>
        /// Creates an empty record so Item can be filled field by field without first assigning a
        /// new one.
        /// </summary>
        public RDAHSPRRoomVideo()
        {
            Item = new TbHSPRRoomVideo();
        }

        /// <summary>
        /// 表 TbHSPRRoomVideo 的实例
        /// </summary>
         public TbHSPRRoomVideo Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取对象方法参数集合
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";

            // Type decides only the command text and name list. Every case, UpdateState included,
            // continues to the Add calls, and there is no GetMaxNum case here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                     paramters.CommandText = "Proc_HSPR_RoomVideo_Insert";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // The Insert list omits @IID while the Update list below starts with it. An
                    // insert therefore does not name IID, but an update and a delete both need IID
                    // set on Item.
                    paramters.ProcParamters = "@LiveID,@CommID,@RoomID,@OldCustID,@NewCustID,@ChangeDate,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_HSPR_RoomVideo_Update";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@LiveID,@CommID,@RoomID,@OldCustID,@NewCustID,@ChangeDate,@UserCode";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_HSPR_RoomVideo_Delete";
                    paramters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by IID alone.
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_HSPR_RoomVideo_Filter";
                    paramters.CommandType = CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    // Filter adds SQLEx, sized 1000, before the field values.
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }

            // IID is added even for Insert, whose name list does not include it. IDs pass BigInt
            // (CommID Int), ChangeDate DateTime, and UserCode size 50.
            paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            paramters.Add("LiveID", Item.LiveID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("OldCustID", Item.OldCustID, System.Data.SqlDbType.BigInt);
            paramters.Add("NewCustID", Item.NewCustID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChangeDate", Item.ChangeDate, System.Data.SqlDbType.DateTime);
            paramters.Add("UserCode", Item.UserCode, 50);
            return paramters;
        }

        /// <summary>
        /// 获取SQL语句过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder outFilterFields = new StringBuilder("");
            // An IID of 0 adds no key clause. Example: IID 30 with SQLEx " And RoomID=9" gives "
            // And IID='30' And RoomID=9".
            if (mItem.IID != 0)
            {
                outFilterFields.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            // A null SQLEx is skipped. Any other value is appended unchanged and should carry its
            // own leading " And".
            if (mItem.SQLEx != null)
            {
                outFilterFields.Append(mItem.SQLEx.ToString());
            }
            return outFilterFields.ToString();
        }
    }
}
